using System.Collections.Generic;

/// <summary>
/// The fixed lists that LookupService offers in its combo boxes. Their entries came from the
/// build's hidden strings, which are not restored, so every table is empty.
/// </summary>
internal static class LookupTables
{
    public static Dictionary<string, byte> CodeFlags = new Dictionary<string, byte>();
    public static Dictionary<string, string> DisplayNames = new Dictionary<string, string>();
    public static Dictionary<string, string> AlternateNames = new Dictionary<string, string>();
    public static Dictionary<string, string> RestrictedEntries = new Dictionary<string, string>();
    public static Dictionary<string, string> Entries = new Dictionary<string, string>();
    public static Dictionary<string, string> SecondEntries = new Dictionary<string, string>();
    public static Dictionary<string, string> ThirdEntries = new Dictionary<string, string>();
    public static Dictionary<string, string> FourthEntries = new Dictionary<string, string>();
    public static Dictionary<string, string> FifthEntries = new Dictionary<string, string>();
    public static Dictionary<string, string> SixthEntries = new Dictionary<string, string>();
    public static Dictionary<string, string> SeventhEntries = new Dictionary<string, string>();
    public static Dictionary<string, string> SelectableEntries = new Dictionary<string, string>();
    public static Dictionary<string, double> NumericEntries = new Dictionary<string, double>();
    public static Dictionary<string, double> ConversionFactors = new Dictionary<string, double>();
    public static Dictionary<string, string> UnitSymbols = new Dictionary<string, string>();
}
