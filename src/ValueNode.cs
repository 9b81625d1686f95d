/*
 * Holds a single typed value behind a common abstract node that tracks a numeric type id and a
 * recorded Type. ByteValue is the byte form: it accepts any object through SetValue, copies from
 * other nodes through CopyFrom by switching on the source's type id, and clones itself along with
 * its recorded Type.
 */
using System;

abstract partial class ValueNode
{
    /// <summary>
    /// Null until SetValueType is called, because no constructor sets it.
    /// </summary>
    private Type currentType;
    public abstract void SetValue(object obj);
    public abstract ValueNode Clone();
    public abstract ValueNode CopyFrom(ValueNode node);
    public abstract object GetObjectValue();
    public abstract int GetTypeId();
    public Type GetValueType() { return currentType; }
    public void SetValueType(Type type) { currentType = type; }
}
sealed class ByteValue : ValueNode
{
    private byte value;        
    public ByteValue() {}
    public byte Value() { return value; }
    public void Value(byte value) { this.value = value;}
    /// <summary>
    /// Returns a separate node with the same byte and recorded Type, so changing the copy leaves
    /// the original untouched.
    /// </summary>
    public override ValueNode Clone() {
        ByteValue byteValue = new ByteValue();
        byteValue.Value(value);
        byteValue.SetValueType(GetValueType());
        return byteValue;            
    }
    public override object GetObjectValue()
    {
        return Value();
    }
    /// <summary>
    /// The listed numeric types are cast without overflow checking in the default unchecked
    /// context, so int 300 becomes 44.
    /// </summary>
    public override void SetValue(object obj)
    {
        if (obj is short) { Value((byte)(short)obj); return; }
        if (obj is int) { Value((byte)(int)obj); return; }
        if (obj is long) { Value((byte)(long)obj); return; }
        if (obj is ushort) { Value((byte)(ushort)obj); return; }
        if (obj is uint) { Value((byte)(uint)obj); return; }
        if (obj is ulong) { Value((byte)(ulong)obj); return; }
        // A cast truncates toward zero, so 3.7f stores 3.
        if (obj is float) { Value((byte)(float)obj); return; }
        if (obj is double) { Value((byte)(double)obj); return; }
        // Everything not listed, such as byte, sbyte, decimal, bool or string, goes through
        // Convert.ToByte, which range-checks and throws OverflowException when out of range.
        Value(Convert.ToByte(obj));
    }        
    public override int GetTypeId()
    {
        return 10;
    }
    /// <summary>
    /// Returns this so calls can be chained.
    /// </summary>
    public override ValueNode CopyFrom(ValueNode d)
    {
        // The recorded Type is taken from the source before the value is converted, so it has
        // already changed even if the conversion then throws.
        SetValueType(d.GetValueType());
        switch (d.GetTypeId())
        {
            case 19: Value(Convert.ToByte(((BoolValue)d).GetValue())); break;
            case 10: Value(((ByteValue)d).Value()); break;
            case 13: Value((byte)((Int16Value)d).GetValue()); break;
            case 8: Value((byte)((DecimalValue)d).Value()); break;
            case 7: Value((byte)((LongValue)d).GetValue()); break;
            case 4: Value((byte)((SByteValueWrapper)d).GetSByteValue()); break;
            case 22: Value(Convert.ToByte(((EnumValueWrapper)d).GetEnumValue())); break;
            case 12: Value((byte)((DoubleValue)d).GetValue()); break;
            case 21: Value((byte)((FloatValue)d).GetValue()); break;
            case 15: Value((byte)(int)((IntPtrValue)d).Value()); break;
            case 18: Value((byte)(uint)((PointerValue)d).GetValue()); break;
            case 20: Value((byte)((UShortValue)d).GetValue()); break;
            case 2: Value((byte)((UInt32Value)d).Value()); break;
            case 11: Value((byte)((CharValue)d).GetValue()); break;
            case 5: Value(Convert.ToByte(((BinaryValue)d).GetValue())); break;
            // A type id not listed in the cases, including any node type that has no case here,
            // throws.
            default: throw new ArgumentOutOfRangeException();
        }            
        return this;
    }
}
