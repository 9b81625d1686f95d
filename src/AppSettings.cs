/*
 * Keeps program-wide settings as public static fields that any code may read or overwrite at any
 * time, so they act as shared mutable state with no locking or validation here. Defaults are fixed
 * in the initializers: mostly empty strings and true/false flags, a few numbers, and some texts
 * fetched from StringTable by number when the class is first used. Initialize, LoadStoredValue and
 * Release hold no logic of their own. Each hands the code stream from Invoker and a key string to
 * the interpreter, which does the work. ConnectionFactory's constructor calls Initialize right
 * after building its controls.
 */
using System;

public sealed partial class AppSettings
{
    /// <summary>
    /// With no initializer these hold the enum value zero until something assigns them.
    /// </summary>
    public static AppSettings.UserRole PrimaryPolicy;
    public static AppSettings.AccessLevel SecondaryPolicy;

    public AppSettings()
    {

    }

    /// <summary>
    /// Both counters start at zero, and nothing in this class changes them.
    /// </summary>
    public static int RetryCount = 0;
    public static int ErrorCount = 0;
    public static string ClientName = String.Empty;
    public static string ClientVersion = String.Empty;
    /// <summary>
    /// Static initializers run in declaration order the first time AppSettings is touched, so every
    /// StringTable.Get call here happens then.
    /// </summary>
    public static string DefaultTitle = StringTable.Get(1859997187);
    public static string ServerAddress = String.Empty;
    public static string ServerHost = String.Empty;
    public static string UserName = String.Empty;
    public static string Password = String.Empty;
    public static string Domain = String.Empty;
    public static string DatabaseName = String.Empty;
    public static string ConnectionString = String.Empty;
    public static string ProxyAddress = String.Empty;
    public static string ProxyUser = String.Empty;
    public static string ProxyPassword = String.Empty;
    public static int TimeoutSeconds = 10;
    public static string DateFormat = StringTable.Get(1859997241);
    public static int PageSize = 10;
    public static string TimeFormat = StringTable.Get(1859997239);
    public static int MinLength = 2;
    public static int MaxLength = 2;
    public static int DecimalDigits = 2;
    public static int RoundingDigits = 2;
    public static int IndentSize = 2;
    public static double Ratio = 10d;
    public static int StartMonth = 1;
    public static int StartYear = 2011;
    public static int EndMonth = 12;
    public static int EndYear = 2011;
    public static int EndDay = 1;
    public static string Culture = String.Empty;
    public static bool AutoSave = true;
    public static bool ShowWarnings = true;
    public static bool ShowHints = true;
    public static string ReportTitle = String.Empty;
    public static string ReportFooter = String.Empty;
    public static bool UseCache = true;
    public static string CachePath = String.Empty;
    public static string LogPath = String.Empty;
    public static string ExportPath = String.Empty;
    public static string ImportPath = String.Empty;
    /// <summary>
    /// TemplatePath shares its StringTable number with FooterStyle, CellStyle, DefaultFont and
    /// CaptionFont, so all five start from the same entry.
    /// </summary>
    public static string TemplatePath = StringTable.Get(1859997229);
    public static string OutputPath = String.Empty;
    public static bool IsDebugMode = false;
    public static int ServerPort = 0;
    public static string ServerPassword = String.Empty;
    public static string ServerUser = String.Empty;
    public static string Comment = String.Empty;
    public static string Label = String.Empty;
    public static bool RequireLogin = true;
    /// <summary>
    /// 900000; read as milliseconds that is 900 seconds, which is 15 minutes.
    /// </summary>
    public static int SessionTimeoutMs = 900000;
    public static string Token = String.Empty;
    public static string Secret = String.Empty;
    public static bool IsLocked = false;
    public static string FirstName = String.Empty;
    public static string LastName = String.Empty;
    public static string Email = String.Empty;
    public static string Phone = String.Empty;
    public static string Address = String.Empty;
    public static string City = String.Empty;
    public static string Region = String.Empty;
    public static string PostalCode = String.Empty;
    public static string Country = String.Empty;
    public static string Company = String.Empty;
    public static string Department = String.Empty;
    public static string JobTitle = String.Empty;
    public static string Website = String.Empty;
    public static string Fax = String.Empty;
    public static string Mobile = String.Empty;
    public static string Nickname = String.Empty;
    public static string Gender = String.Empty;
    public static string Nationality = String.Empty;
    public static double Balance = 0d;
    public static string CurrencyCode = String.Empty;
    public static string Symbol = String.Empty;
    public static string Unit = String.Empty;
    public static string Category = String.Empty;
    public static string Group = String.Empty;
    public static string Role = String.Empty;
    public static bool IsActive = true;
    /// <summary>
    /// MaxItems defaults to 100, ten times PageSize; nothing here enforces any link between the
    /// two.
    /// </summary>
    public static int MaxItems = 100;
    public static bool IsVisible = true;
    public static string KeyName = String.Empty;
    public static string KeyValue = String.Empty;
    public static string Header = String.Empty;
    public static string Footer = String.Empty;
    /// <summary>
    /// HeaderStyle, HeaderAlignment and ColorName use one StringTable number; RowStyle,
    /// AltRowStyle, BodyAlignment and FooterAlignment use another.
    /// </summary>
    public static string HeaderStyle = StringTable.Get(1859997221);
    public static string FooterStyle = StringTable.Get(1859997229);
    public static string RowStyle = StringTable.Get(1859997661);
    public static string AltRowStyle = StringTable.Get(1859997661);
    public static string CellStyle = StringTable.Get(1859997229);
    /// <summary>
    /// default(ThemeMode) is the enum value zero, the same as leaving the initializer out.
    /// </summary>
    public static AppSettings.ThemeMode DisplayMode = default(AppSettings.ThemeMode);
    public static bool UseSsl = false;
    public static bool UseFallback = true;
    public static bool AllowGuest = false;
    public static bool ShowSplash = true;
    public static bool CheckUpdates = true;
    public static bool EnableSound = true;
    public static bool EnableAnimation = true;
    public static bool IsReadOnly = false;
    public static bool IsTrial = false;
    public static bool IsLocalized = true;
    public static bool IsOffline = false;
    public static string Language = String.Empty;
    public static string Theme = String.Empty;
    public static string HeaderAlignment = StringTable.Get(1859997221);
    public static string BodyAlignment = StringTable.Get(1859997661);
    public static string FooterAlignment = StringTable.Get(1859997661);
    /// <summary>
    /// IsPrinting, IsExporting, IsImporting and IsSyncing all start false; setting and clearing
    /// them is left to other code.
    /// </summary>
    public static bool IsPrinting = false;
    public static bool IsExporting = false;
    public static bool IsImporting = false;
    public static bool IsSyncing = false;
    public static string DefaultFont = StringTable.Get(1859997229);
    public static string TitleFont = StringTable.Get(1859997653);
    public static string SubtitleFont = StringTable.Get(1859997644);
    public static string CaptionFont = StringTable.Get(1859997229);
    public static string Watermark = String.Empty;
    public static string Prefix = String.Empty;
    public static string Suffix = String.Empty;
    public static string Separator = String.Empty;
    public static string Delimiter = String.Empty;
    /// <summary>
    /// DateMask and TimeMask come from their own StringTable numbers, distinct from those of
    /// DateFormat and TimeFormat.
    /// </summary>
    public static string DateMask = StringTable.Get(1859997691);
    public static string TimeMask = StringTable.Get(1859997674);
    public static bool IsDirty = false;
    public static string ColorName = StringTable.Get(1859997221);
    /// <summary>
    /// ForeColor and BackColor start from the same StringTable entry, so both colours are equal
    /// until one is set.
    /// </summary>
    public static string ForeColor = StringTable.Get(1859997594);
    public static string BackColor = StringTable.Get(1859997594);
    public static string Filter = String.Empty;
    public static string SortOrder = String.Empty;
    public static string GroupBy = String.Empty;
    public static bool IsSorted = false;
    public static bool IsFiltered = false;
    public static bool IsGrouped = false;
    public static string SearchText = String.Empty;
    public static string Query = String.Empty;
    public static string Keyword = String.Empty;
    public static string Pattern = String.Empty;
    /// <summary>
    /// Each of the ten message texts below comes from its own StringTable number, fetched once when
    /// the class initializes.
    /// </summary>
    public static string InfoMessage = StringTable.Get(1859997586);
    public static string WarningMessage = StringTable.Get(1859997576);
    public static string ErrorMessage = StringTable.Get(1859997626);
    public static string SuccessMessage = StringTable.Get(1859997609);
    public static string ConfirmMessage = StringTable.Get(1859997606);
    public static string CancelMessage = StringTable.Get(1859997524);
    public static string SaveMessage = StringTable.Get(1859997562);
    public static string DeleteMessage = StringTable.Get(1859997544);
    public static string LoadMessage = StringTable.Get(1859997470);
    public static string ExitMessage = StringTable.Get(1859997452);
    public static string SourcePath = String.Empty;
    public static string TargetPath = String.Empty;
    public static string BackupPath = String.Empty;
    public static string RestorePath = String.Empty;
    public static string VersionInfo = String.Empty;

    /// <summary>
    /// Runs the routine for this key with no arguments. Any exception from the interpreter
    /// propagates to the caller, such as the ConnectionFactory constructor.
    /// </summary>
    public static void Initialize()
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "6m<cs-RL.`", null);
    }

    public static string LoadStoredValue()
    {
        // Evaluate returns an object that is cast to string. A null passes through, while a result
        // of another type throws InvalidCastException.
        return (string)Invoker.GetInterpreter().Evaluate(Invoker.GetCodeStream(), ":*Li(-RL/7", null);
    }

    public static void Release()
    {
        // Takes no arguments and returns nothing; its effect lies wholly in the interpreter
        // routine for this key.
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "80T3\"-RL-&", null);
    }
}
