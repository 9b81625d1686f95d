/*
 * Holds a uint for the value-node hierarchy. The typed Value pair stores the number,
 * GetObjectValue and SetValue expose it as object, and Clone copies both the number and the value
 * type. CopyFrom converts from another node chosen by its type id, and this class reports id 2.
 */
using System;
using System.CodeDom.Compiler;

internal sealed class UInt32Value : ValueNode
{
    public UInt32Value()
    {
    }

    public uint Value()
    {
        return value;
    }

    public void Value(uint newValue)
    {
        value = newValue;
    }

    public override object GetObjectValue()
    {
        return Value();
    }

    /// <summary>
    /// Short, int, long, ulong, float and double use explicit casts, which do not throw in an
    /// unchecked context, so int -1 becomes 4294967295. Anything else goes through
    /// Convert.ToUInt32, which throws for out-of-range or unconvertible input.
    /// </summary>
    public override void SetValue(object source)
    {
        if (source is short)
        {
            Value((uint)(short)source);
            return;
        }
        if (source is int)
        {
            Value((uint)(int)source);
            return;
        }
        if (source is long)
        {
            Value((uint)(long)source);
            return;
        }
        if (source is ulong)
        {
            Value((uint)(ulong)source);
            return;
        }
        if (source is float)
        {
            Value((uint)(float)source);
            return;
        }
        if (source is double)
        {
            Value((uint)(double)source);
            return;
        }
        Value(Convert.ToUInt32(source));
    }

    public override ValueNode Clone()
    {
        UInt32Value copy = new UInt32Value();
        copy.Value(value);
        copy.SetValueType(GetValueType());
        return copy;
    }

    public override int GetTypeId()
    {
        return 2;
    }

    /// <summary>
    /// The value type is copied before the switch, so an unknown id changes it before
    /// ArgumentOutOfRangeException is thrown. Each of the fifteen cases casts the source to the
    /// node class for that id, so the id must match the class. Returns this.
    /// </summary>
    public override ValueNode CopyFrom(ValueNode source)
    {
        SetValueType(source.GetValueType());
        switch (source.GetTypeId())
        {
        case 19:
            Value((uint)Convert.ToByte(((BoolValue)source).GetValue()));
            break;
        case 10:
            Value((uint)((ByteValue)source).Value());
            break;
        case 13:
            Value((uint)((Int16Value)source).GetValue());
            break;
        case 8:
            Value((uint)((DecimalValue)source).Value());
            break;
        case 4:
            Value((uint)((SByteValueWrapper)source).GetSByteValue());
            break;
        case 20:
            Value((uint)((UShortValue)source).GetValue());
            break;
        case 2:
            Value(((UInt32Value)source).Value());
            break;
        case 7:
            Value((uint)((LongValue)source).GetValue());
            break;
        case 11:
            Value((uint)((CharValue)source).GetValue());
            break;
        case 22:
            // The enum, binary and bool cases go through Convert, which throws on overflow instead
            // of wrapping.
            Value(Convert.ToUInt32(((EnumValueWrapper)source).GetEnumValue()));
            break;
        case 5:
            Value(Convert.ToUInt32(((BinaryValue)source).GetValue()));
            break;
        case 15:
            Value((uint)(int)((IntPtrValue)source).Value());
            break;
        case 18:
            Value((uint)((PointerValue)source).GetValue());
            break;
        case 21:
            Value((uint)((FloatValue)source).GetValue());
            break;
        case 12:
            Value((uint)((DoubleValue)source).GetValue());
            break;
        default:
            throw new ArgumentOutOfRangeException();
        }
        return this;
    }

    private uint value;
}
