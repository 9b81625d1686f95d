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
