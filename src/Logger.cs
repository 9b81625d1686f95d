/// <summary>
/// The login window's log. Its use lives in the window's hidden code.
/// </summary>
internal sealed class Logger
{
}
