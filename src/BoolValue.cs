/*
 * Holds one bool, which SetValue fills through Convert.ToBoolean and GetObjectValue hands back
 * boxed; type id 19 names this class in the CopyFrom switches.
 */
using System;

internal sealed partial class BoolValue : PlainValue
{
    private bool value;
    public BoolValue()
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
}
