using System;

/// <summary>
/// A failed statement, with the database's own error code.
/// </summary>
public sealed class DatabaseException : Exception
{
    private readonly string code;

    public DatabaseException(string message, string code) : base(message)
    {
        this.code = code;
    }

    public string Code
    {
        get { return this.code; }
    }
}
