/*
 * Abstract typed value whose GetObjectValue and SetValue forward to the subclass's Value getter
 * and setter. It also stores a Type that callers can read or replace.
 */
using System;
using System.CodeDom.Compiler;

internal abstract class TypedValue : OperandBase
{
    public abstract object Value();

    public abstract void Value(object newValue);

    public abstract bool IsSameAs(TypedValue other);

    protected TypedValue()
    {
    }

    public override object GetObjectValue()
    {
        return Value();
    }

    public override void SetValue(object newValue)
    {
        Value(newValue);
    }

    public Type ValueType()
    {
        return valueType;
    }

    public void ValueType(Type newType)
    {
        valueType = newType;
    }

    private Type valueType;
}
