/*
 * Two value holders with a shared copy protocol. ArrayElement points at one slot of an Array by
 * index and reads or writes it live, while StringValue holds a string. Each reports a type id, 3
 * and 6, and CopyFrom checks the source's id before casting, throwing ArgumentOutOfRangeException
 * for any kind it does not accept. Clone and CopyFrom share the array or string reference rather
 * than copying contents.
 */
using System;

internal sealed class ArrayElement : TypedValue
{
    private Array items;
    private long index;

    public ArrayElement()
    {

    }

    public Array GetItems()
    {
        return items;
    }

    public void SetItems(Array value)
    {
        this.items = value;
    }

    public long GetIndex()
    {
        return index;
    }

    public void SetIndex(long value)
    {
        this.index = value;
    }

    /// <summary>
    /// Reads the slot at call time, so later writes to the array by any holder of it show here.
    /// </summary>
    public override object Value()
    {
        return items.GetValue(index);
    }

    public override void Value(object value)
    {
        items.SetValue(value, index);
    }

    public override int GetTypeId()
    {
        return 3;
    }

    public override ValueNode CopyFrom(ValueNode src)
    {
        SetValueType(src.GetValueType());

        int count = src.GetTypeId();

        if (3 == count)
        {
            ArrayElement t = (ArrayElement)src;

            SetItems(t.GetItems());
            SetIndex(t.GetIndex());
            ValueType(t.ValueType());
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }

        return this;
    }

    public override ValueNode Clone()
    {
        ArrayElement cvt = new ArrayElement();

        cvt.SetItems(items);
        cvt.SetIndex(index);
        cvt.ValueType(ValueType());
        cvt.SetValueType(GetValueType());

        return cvt;
    }

    public override bool IsSameAs(TypedValue obj)
    {
        // Unchecked cast: an argument of another TypedValue type throws InvalidCastException. The
        // arrays must be the same instance, not just equal in contents.
        ArrayElement val = (ArrayElement)obj;

        return GetIndex() == val.GetIndex() && GetItems() == val.GetItems();
    }
}

internal sealed class StringValue : ValueNode
{
    private string strText;

    public StringValue()
    {

    }

    public string GetText()
    {
        return strText;
    }

    public void SetText(string value)
    {
        this.strText = value;
    }

    public override object GetObjectValue()
    {
        return GetText();
    }

    public override void SetValue(object value)
    {
        SetText((string)value);
    }

    public override int GetTypeId()
    {
        return 6;
    }

    public override ValueNode CopyFrom(ValueNode src)
    {
        SetValueType(src.GetValueType());

        int count = src.GetTypeId();

        // Accepts a BinaryValue (id 5), whose value is cast to string, or another StringValue (id
        // 6).
        if (count == 5)
        {
            SetText((string)((BinaryValue)src).GetValue());
        }
        else if (count == 6)
        {
            SetText(((StringValue)src).GetText());
        }
        else
        {
            throw new ArgumentOutOfRangeException();
        }

        return this;
    }

    public override ValueNode Clone()
    {
        StringValue cov = new StringValue();
        cov.SetText(strText);
        cov.SetValueType(GetValueType());
        return cov;
    }
}
