using System;

internal sealed partial class ByteValue2 : ValueNode
{
    /// <summary>
    /// The single flag this holder wraps. It is false until assigned.
    /// </summary>
    private bool value;
    public ByteValue2()
    {
        // Nothing
    }
    public bool GetValue()
    {
        return value;
    }
    public override object GetObjectValue()
    {
        return GetValue();
    }
    public override void SetValue(object obj)
    {
        value = Convert.ToBoolean(obj);
    }
    public override int GetTypeId()
    {
        return 19;
    }
    public override ValueNode Clone()
    {
        ByteValue2 clone = new ByteValue2();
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
