/// <summary>
/// The statement SqliteStatementBuilder.Begin prepares.
/// </summary>
internal enum QueryKind
{
    Insert,
    Update,
    Delete,
    Select
}

/// <summary>
/// The statement SqlStatementBuilder.StartStatement prepares.
/// </summary>
internal enum StatementKind
{
    Insert,
    Update,
    Delete,
    Execute,
    Select,
    Query,
    Command
}

/// <summary>
/// Whether SqlStatementBuilder runs its statements one by one or inside one transaction.
/// </summary>
internal enum TransactionMode
{
    None,
    Transaction
}

internal enum OrderSide
{
    Side1,
    Side2
}

internal enum PriceType
{
    Type0,
    Type1,
    Type2
}

internal enum ProductKind
{
    Kind0, Kind1, Kind2, Kind3, Kind4, Kind5, Kind6, Kind7, Kind8, Kind9,
    Kind10, Kind11, Kind12, Kind13, Kind14, Kind15, Kind16, Kind17, Kind18, Kind19,
    Kind20, Kind21, Kind22, Kind23, Kind24, Kind25, Kind26, Kind27, Kind28, Kind29,
    Kind30, Kind31, Kind32, Kind33, Kind34, Kind35, Kind36, Kind37, Kind38, Kind39,
    Kind40, Kind41, Kind42
}

internal enum ReportKind
{
    Kind0, Kind1, Kind2, Kind3, Kind4, Kind5, Kind7, Kind8, Kind9,
    Kind10, Kind11, Kind12, Kind13, Kind14, Kind15, Kind16, Kind17, Kind18, Kind19,
    Kind20, Kind21, Kind22, Kind23, Kind24
}

internal enum NoticeKind
{
    Kind0, Kind1, Kind2, Kind3, Kind4
}

internal enum StampKind
{
    Kind0, Kind1, Kind2, Kind3
}

internal enum FieldMode
{
}

/// <summary>
/// Which records RecordPickerForm lists: all of them, only active or only inactive ones. None
/// adds no condition either.
/// </summary>
public enum FilterMode
{
    None,
    All,
    Active,
    Inactive
}
