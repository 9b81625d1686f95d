/*
 * Mutable holder for six numbers: a signed offset and length, and unsigned width, height, depth
 * and stride. Each is read by a method with no arguments and set by an overload of the same name
 * that takes the new value. Nothing checks the values or relates one to another, and all start at
 * zero.
 */
using System.CodeDom.Compiler;

internal sealed class BlockGeometry
{
    public BlockGeometry()
    {
    }

    public int Offset()
    {
        return offset;
    }

    public void Offset(int newOffset)
    {
        offset = newOffset;
    }

    public int Length()
    {
        return length;
    }

    public void Length(int newLength)
    {
        length = newLength;
    }

    public uint Width()
    {
        return width;
    }

    public void Width(uint newWidth)
    {
        width = newWidth;
    }

    public uint Height()
    {
        return height;
    }

    public void Height(uint newHeight)
    {
        height = newHeight;
    }

    public uint Depth()
    {
        return depth;
    }

    public void Depth(uint newDepth)
    {
        depth = newDepth;
    }

    public uint Stride()
    {
        return stride;
    }

    public void Stride(uint newStride)
    {
        stride = newStride;
    }

    /// <summary>
    /// Offset and length are signed while the four dimensions are unsigned, so only offset and
    /// length can hold negative values.
    /// </summary>
    private int offset;
    private int length;
    private uint width;
    private uint height;
    private uint depth;
    private uint stride;
}
