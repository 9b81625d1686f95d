/// <summary>
/// Cursor contract: MoveNext returns bool, Current returns object, plus Reset.
/// </summary>
internal interface IRowCursor
{
    bool MoveNext();

    object Current();

    void Reset();
}
