/*
 * Abstract base whose subclasses report a one-byte kind code through Kind.
 */
using System.CodeDom.Compiler;

internal abstract class DescriptorBase
{
    public abstract byte Kind();

    protected DescriptorBase()
    {
    }
}
