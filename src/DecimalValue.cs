/*
 * Stores a 32-bit signed integer and turns other values into it. SetValue casts boxed numeric
 * types explicitly and passes anything else to Convert.ToInt32. CopyFrom reads the source node's
 * type id, casts the node to the class tied to that id, narrows its value to int and also takes
 * over the source's value type. Clone gives a separate node with the same number and value type,
 * and type id 8 is how other CopyFrom switches recognise this class.
 */
using System;

internal sealed class DecimalValue : ValueNode
{
    private int number;
    public DecimalValue()
    {
        // Nothing
    }
    public int Value()
    {
        return number;
    }
    public void Value(int value)
    {
        this.number = value;
    }
    public override object GetObjectValue()
    {
        return this.Value();
    }
    /// <summary>
    /// The explicit casts truncate toward zero, so a boxed double 3.9 becomes 3 and -3.9 becomes
    /// -3. The Convert.ToInt32 fallback handles int, strings and decimals, and it throws
    /// OverflowException when the value is out of range; a decimal 2.5m rounds to even and gives 2.
    /// </summary>
    public override void SetValue(object value)
    {
        if (value is long)
        {
            this.Value((int)((long)value));
        }
        else if (value is ushort)
        {
            this.Value((int)((ushort)value));
        }
        else if (value is uint)
        {
            this.Value((int)((uint)value));
        }
        else if (value is ulong)
        {
            this.Value((int)((ulong)value));
        }
        else if (value is float)
        {
            this.Value((int)((float)value));
        }
        else if (value is double)
        {
            this.Value((int)((double)value));
        }
        else
        {
            this.Value(Convert.ToInt32(value));
        }
    }
    public override ValueNode Clone()
    {
        DecimalValue clone = new DecimalValue();
        clone.Value(this.number);
        clone.SetValueType(GetValueType());
        return clone;
    }
    public override int GetTypeId()
    {
        return 8;
    }
    public override ValueNode CopyFrom(ValueNode source)
    {
        // The value type is copied before the switch, so it has already changed when an unknown id
        // throws.
        SetValueType(source.GetValueType());
        // Each case casts the source to the class its id belongs to; an id not listed throws
        // ArgumentOutOfRangeException.
        switch (source.GetTypeId())
        {
            case 19:
                // Convert.ToByte maps true to 1 and false to 0, which then widens to int.
                this.Value(Convert.ToByte(((BoolValue)source).GetValue()));
                break;
            case 10:
                this.Value(((ByteValue)source).Value());
                break;
            case 13:
                this.Value(((Int16Value)source).GetValue());
                break;
            case 8:
                this.Value(((DecimalValue)source).Value());
                break;
            case 4:
                this.Value(((SByteValueWrapper)source).GetSByteValue());
                break;
            case 20:
                this.Value(((UShortValue)source).GetValue());
                break;
            case 7:
                // Convert.ToInt32 on a long throws OverflowException outside the int range, unlike
                // the plain casts used in the float and double cases.
                this.Value(Convert.ToInt32(((LongValue)source).GetValue()));
                break;
            case 22:
                this.Value(Convert.ToInt32(((EnumValueWrapper)source).GetEnumValue()));
                break;
            case 5:
                this.Value(Convert.ToInt32(((BinaryValue)source).GetValue()));
                break;
            case 15:
                this.Value((int)((IntPtrValue)source).Value());
                break;
            case 18:
                this.Value((int)(uint)((PointerValue)source).GetValue());
                break;
            case 21:
                this.Value((int)((FloatValue)source).GetValue());
                break;
            case 12:
                this.Value((int)((DoubleValue)source).GetValue());
                break;
            case 11:
                this.Value((int)((CharValue)source).GetValue());
                break;
            case 2:
                this.Value((int)((UInt32Value)source).Value());
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }
}
