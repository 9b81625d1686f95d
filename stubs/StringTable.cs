// Stand-in for the build's hidden string table. The real table decrypts each id into its text;
// that table is not in the project and the strings are not restored here. Every id reads back as
// its own number in decimal, so captions show numbers and SQL built from these ids fails at the
// server.
internal static class StringTable
{
    public static string GetString(int id)
    {
        return id.ToString(System.Globalization.CultureInfo.InvariantCulture);
    }

    public static string Get(int id)
    {
        return GetString(id);
    }
}
