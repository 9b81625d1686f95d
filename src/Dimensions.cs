/// <summary>
/// Mutable value pair of an integer width and height.
/// </summary>
internal struct Dimensions
{
    public int Width;

    public int Height;
}
