using System;

/// <summary>
/// The part the simple value holders share: a clone keeps the value and the value type, and CopyFrom
/// takes the other holder's value type, then its value through SetValue.
/// </summary>
internal abstract class PlainValue : ValueNode
{
    public override ValueNode Clone()
    {
        return (ValueNode)MemberwiseClone();
    }

    public override ValueNode CopyFrom(ValueNode d)
    {
        SetValueType(d.GetValueType());
        SetValue(d.GetObjectValue());
        return this;
    }
}

/// <summary>
/// Holds a short. Its type id is 13.
/// </summary>
internal sealed class Int16Value : PlainValue
{
    private short value;
    public short GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = Convert.ToInt16(obj); }
    public override int GetTypeId() { return 13; }
}

/// <summary>
/// Holds a long. Its type id is 7.
/// </summary>
internal sealed class LongValue : PlainValue
{
    private long value;
    public long GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = Convert.ToInt64(obj); }
    public override int GetTypeId() { return 7; }
}

/// <summary>
/// Holds a double. Its type id is 12.
/// </summary>
internal sealed class DoubleValue : PlainValue
{
    private double value;
    public double GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = Convert.ToDouble(obj); }
    public override int GetTypeId() { return 12; }
}

/// <summary>
/// Holds a float. Its type id is 21.
/// </summary>
internal sealed class FloatValue : PlainValue
{
    private float value;
    public float GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = Convert.ToSingle(obj); }
    public override int GetTypeId() { return 21; }
}

/// <summary>
/// Holds a native-sized unsigned integer. Its type id is 18.
/// </summary>
internal sealed class PointerValue : PlainValue
{
    private nuint value;
    public nuint GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = obj is nuint n ? n : (nuint)Convert.ToUInt64(obj); }
    public override int GetTypeId() { return 18; }
}

/// <summary>
/// Holds an unsigned short. Its type id is 20.
/// </summary>
internal sealed class UShortValue : PlainValue
{
    private ushort value;
    public ushort GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = Convert.ToUInt16(obj); }
    public override int GetTypeId() { return 20; }
}

/// <summary>
/// Holds a char. Its type id is 11.
/// </summary>
internal sealed class CharValue : PlainValue
{
    private char value;
    public char GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = Convert.ToChar(obj); }
    public override int GetTypeId() { return 11; }
}

/// <summary>
/// Holds any object as it is. Its type id is 5.
/// </summary>
internal sealed class BinaryValue : PlainValue
{
    private object value;
    public object GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = obj; }
    public override int GetTypeId() { return 5; }
}

/// <summary>
/// Holds a method pointer. Its type id is 17.
/// </summary>
internal sealed class MethodValue : PlainValue
{
    private nint value;
    public nint GetMethodPointer() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = obj is nint p ? p : (nint)Convert.ToInt64(obj); }
    public override int GetTypeId() { return 17; }
}
