/// <summary>
/// Pairs display text, which ToString returns for list controls, with a separate value that
/// GetItemValue returns.
/// </summary>
internal sealed class DisplayItem
{
	private string text = string.Empty;

	private string value = string.Empty;

	public DisplayItem(string text, string value)
	{
		this.text = text;
		this.value = value;
	}

	public override string ToString()
	{
		return this.text;
	}

	public string GetItemValue()
	{
		return this.value;
	}
}
