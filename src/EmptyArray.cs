/*
 * Holds one shared zero-length array per element type T for reuse.
 */
using System.CodeDom.Compiler;

internal static class EmptyArray<T>
{
    public static readonly T[] Empty = new T[0];
}
