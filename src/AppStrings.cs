/// <summary>
/// Shared application text fields, each starting as an empty string until assigned.
/// </summary>
internal sealed class AppStrings
{
	public static string Caption = string.Empty;

	public static string Message = string.Empty;

	public static string Prefix = string.Empty;

	public static string Suffix = string.Empty;

	public static string Header = string.Empty;

	public static string Footer = string.Empty;

	public static string Separator = string.Empty;

	public static string Tag = string.Empty;

	public static string Note = string.Empty;

	public static string Hint = string.Empty;

	public static string Format = string.Empty;

	/// <summary>
	/// Fills the fields through Invoker; until this runs they stay empty.
	/// </summary>
	public static void Initialize()
	{
		Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "5U%?o-RL,a", null);
	}
}
