/// <summary>
/// One column of a table that FieldDescriptor describes.
/// </summary>
internal sealed class ColumnInfo
{
}
