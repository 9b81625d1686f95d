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
}
