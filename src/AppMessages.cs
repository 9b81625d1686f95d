/// <summary>
/// The caption that the message boxes show.
/// </summary>
internal sealed class AppMessages
{
    public static string Title = string.Empty;

    public static void Initialize()
    {
        Title = AppSettings.DefaultTitle;
    }
}
