/*
 * Holds a native-sized integer (nint) and turns other value nodes into it. SetValue accepts only a
 * boxed nint. CopyFrom switches on the source's type id, casts the node to that id's class,
 * converts the value to nint and copies the value type. Unlike DecimalValue, it also accepts id 17
 * and takes that node's method pointer. Clone copies both the pointer and the value type into a
 * new node.
 */
using System;

internal sealed class IntPtrValue : ValueNode
{
    private nint pointer;
    public IntPtrValue()
    {
    }
    public nint Value()
    {
        return this.pointer;
    }
    public void Value(nint value)
    {
        this.pointer = value;
    }
    public override ValueNode Clone()
    {
        IntPtrValue result;
        result = new IntPtrValue();
        result.Value(this.pointer);
        result.SetValueType(this.GetValueType());
        return result;
    }
    public override object GetObjectValue()
    {
        return this.Value();
    }
    /// <summary>
    /// Unboxing needs an object that really is a boxed nint (IntPtr); a boxed int or long throws
    /// InvalidCastException, so other numbers must come in through CopyFrom.
    /// </summary>
    public override void SetValue(object value)
    {
        this.Value((nint)value);
    }
    public override int GetTypeId()
    {
        return 15;
    }
    public override ValueNode CopyFrom(ValueNode source)
    {
        // The value type is set first, so it has already changed when an unknown id throws
        // ArgumentOutOfRangeException.
        SetValueType(source.GetValueType());
        switch (source.GetTypeId())
        {
            case 15:
                this.Value(((IntPtrValue)source).Value());
                break;
            case 10:
                this.Value((nint)((ByteValue)source).Value());
                break;
            case 13:
                this.Value((nint)((Int16Value)source).GetValue());
                break;
            case 8:
                this.Value((nint)((DecimalValue)source).Value());
                break;
            case 4:
                this.Value((nint)((SByteValueWrapper)source).GetSByteValue());
                break;
            case 20:
                this.Value((nint)((UShortValue)source).GetValue());
                break;
            case 2:
                this.Value((nint)(long)((UInt32Value)source).Value());
                break;
            case 7:
                this.Value((nint)((LongValue)source).GetValue());
                break;
            case 11:
                this.Value((nint)(long)((CharValue)source).GetValue());
                break;
            case 5:
                this.Value((nint)((BinaryValue)source).GetValue());
                break;
            case 21:
                // The float goes through long before nint, which drops the fraction: 2.7 gives 2.
                this.Value((nint)(long)((FloatValue)source).GetValue());
                break;
            case 22:
                // The enum value is widened to long; in a 32-bit process the IntPtr constructor
                // throws OverflowException for values outside the int range.
                this.Value(new IntPtr(Convert.ToInt64(((EnumValueWrapper)source).GetEnumValue())));
                break;
            case 12:
                this.Value((nint)(long)((DoubleValue)source).GetValue());
                break;
            case 17:
                MethodValue method;
                method = (MethodValue)source;
                // A method node gives its pointer directly, with no numeric conversion.
                this.Value(method.GetMethodPointer());
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }
}
