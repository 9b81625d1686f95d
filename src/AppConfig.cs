/// <summary>
/// Two StringTable texts and a shared DatabaseConnection field that starts as null.
/// </summary>
internal sealed class AppConfig
{
    public AppConfig()
    {

    }

    public static string PrimaryLabel = StringTable.Get(1860000014);
    public static string SecondaryLabel = StringTable.Get(1859999433);
    public static DatabaseConnection Connection = null;
}
