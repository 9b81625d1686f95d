using System;

/// <summary>
/// Sorts a database error message into the classes QueryBuilder acts on: 1 when the connection is
/// lost and must be reopened, 3 when the server cannot go on and the program ends, and 2 for a
/// statement that failed on its own. A server error starts with its five-character code.
/// </summary>
internal sealed class ErrorClassifier
{
    private static readonly string[] ConnectionLostTexts = new string[]
    {
        "Exception while reading from stream",
        "Exception while writing to stream",
        "Exception while connecting",
        "Connection is not open",
        "connection is broken"
    };

    public string Message = string.Empty;

    public int Classify()
    {
        string message = Message == null ? string.Empty : Message;
        string code = message.Length > 5 && message[5] == ':' ? message.Substring(0, 5) : string.Empty;
        // Class 08 is a connection failure, and 57P01-57P03 mean the server shut the session down.
        if (code.StartsWith("08") || code.StartsWith("57P"))
        {
            return 1;
        }
        // Out of resources, a system error or an internal error of the server.
        if (code.StartsWith("53") || code.StartsWith("58") || code.StartsWith("XX"))
        {
            return 3;
        }
        foreach (string text in ConnectionLostTexts)
        {
            if (message.IndexOf(text, StringComparison.OrdinalIgnoreCase) >= 0)
            {
                return 1;
            }
        }
        return 2;
    }
}
