using System;

/// <summary>
/// Holds a short. Its type id is 13.
/// </summary>
internal sealed class Int16Value : ValueNode
{
    private short value;
    public short GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = Convert.ToInt16(obj); }
    public override int GetTypeId() { return 13; }
    public override ValueNode Clone()
    {
        Int16Value clone = new Int16Value();
        clone.value = value;
        clone.SetValueType(GetValueType());
        return clone;
    }
    public override ValueNode copy(ValueNode d)
    {
        SetValueType(d.GetValueType());
        SetValue(d.GetObjectValue());
        return this;
    }
}

/// <summary>
/// Holds a long. Its type id is 7.
/// </summary>
internal sealed class LongValue : ValueNode
{
    private long value;
    public long GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = Convert.ToInt64(obj); }
    public override int GetTypeId() { return 7; }
    public override ValueNode Clone()
    {
        LongValue clone = new LongValue();
        clone.value = value;
        clone.SetValueType(GetValueType());
        return clone;
    }
    public override ValueNode copy(ValueNode d)
    {
        SetValueType(d.GetValueType());
        SetValue(d.GetObjectValue());
        return this;
    }
}

/// <summary>
/// Holds a double. Its type id is 12.
/// </summary>
internal sealed class DoubleValue : ValueNode
{
    private double value;
    public double GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = Convert.ToDouble(obj); }
    public override int GetTypeId() { return 12; }
    public override ValueNode Clone()
    {
        DoubleValue clone = new DoubleValue();
        clone.value = value;
        clone.SetValueType(GetValueType());
        return clone;
    }
    public override ValueNode copy(ValueNode d)
    {
        SetValueType(d.GetValueType());
        SetValue(d.GetObjectValue());
        return this;
    }
}

/// <summary>
/// Holds a float. Its type id is 21.
/// </summary>
internal sealed class DoubleValue2 : ValueNode
{
    private float value;
    public float GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = Convert.ToSingle(obj); }
    public override int GetTypeId() { return 21; }
    public override ValueNode Clone()
    {
        DoubleValue2 clone = new DoubleValue2();
        clone.value = value;
        clone.SetValueType(GetValueType());
        return clone;
    }
    public override ValueNode copy(ValueNode d)
    {
        SetValueType(d.GetValueType());
        SetValue(d.GetObjectValue());
        return this;
    }
}

/// <summary>
/// Holds a native-sized unsigned integer. Its type id is 18.
/// </summary>
internal sealed class PointerValue : ValueNode
{
    private nuint value;
    public nuint GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = obj is nuint n ? n : (nuint)Convert.ToUInt64(obj); }
    public override int GetTypeId() { return 18; }
    public override ValueNode Clone()
    {
        PointerValue clone = new PointerValue();
        clone.value = value;
        clone.SetValueType(GetValueType());
        return clone;
    }
    public override ValueNode copy(ValueNode d)
    {
        SetValueType(d.GetValueType());
        SetValue(d.GetObjectValue());
        return this;
    }
}

/// <summary>
/// Holds a ushort. Its type id is 20.
/// </summary>
internal sealed class UShortValue : ValueNode
{
    private ushort value;
    public ushort GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = Convert.ToUInt16(obj); }
    public override int GetTypeId() { return 20; }
    public override ValueNode Clone()
    {
        UShortValue clone = new UShortValue();
        clone.value = value;
        clone.SetValueType(GetValueType());
        return clone;
    }
    public override ValueNode copy(ValueNode d)
    {
        SetValueType(d.GetValueType());
        SetValue(d.GetObjectValue());
        return this;
    }
}

/// <summary>
/// Holds a char. Its type id is 11.
/// </summary>
internal sealed class CharValue : ValueNode
{
    private char value;
    public char GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = Convert.ToChar(obj); }
    public override int GetTypeId() { return 11; }
    public override ValueNode Clone()
    {
        CharValue clone = new CharValue();
        clone.value = value;
        clone.SetValueType(GetValueType());
        return clone;
    }
    public override ValueNode copy(ValueNode d)
    {
        SetValueType(d.GetValueType());
        SetValue(d.GetObjectValue());
        return this;
    }
}

/// <summary>
/// Holds any object as is. Its type id is 5.
/// </summary>
internal sealed class BinaryValue : ValueNode
{
    private object value;
    public object GetValue() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = obj; }
    public override int GetTypeId() { return 5; }
    public override ValueNode Clone()
    {
        BinaryValue clone = new BinaryValue();
        clone.value = value;
        clone.SetValueType(GetValueType());
        return clone;
    }
    public override ValueNode copy(ValueNode d)
    {
        SetValueType(d.GetValueType());
        SetValue(d.GetObjectValue());
        return this;
    }
}

/// <summary>
/// Holds a method pointer. Its type id is 17.
/// </summary>
internal sealed class MethodValue : ValueNode
{
    private nint value;
    public nint GetMethodPointer() { return value; }
    public override object GetObjectValue() { return value; }
    public override void SetValue(object obj) { value = obj is nint p ? p : (nint)Convert.ToInt64(obj); }
    public override int GetTypeId() { return 17; }
    public override ValueNode Clone()
    {
        MethodValue clone = new MethodValue();
        clone.value = value;
        clone.SetValueType(GetValueType());
        return clone;
    }
    public override ValueNode copy(ValueNode d)
    {
        SetValueType(d.GetValueType());
        SetValue(d.GetObjectValue());
        return this;
    }
}
