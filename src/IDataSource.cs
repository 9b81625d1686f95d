/// <summary>
/// Source whose OpenReader call hands back an IRowCursor over its rows.
/// </summary>
internal interface IDataSource
{
    IRowCursor OpenReader();
}
