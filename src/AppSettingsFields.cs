using System;

/// <summary>
/// The settings that other files read and write under descriptive names that AppSettings.cs does
/// not declare. They start empty, zero or false like their neighbours until loaded.
/// </summary>
public sealed partial class AppSettings
{
    public enum UserRole
    {
        Cashier,
        Guest,
        Operator
    }

    public enum AccessLevel
    {
    }

    public enum ThemeMode
    {
        Fast,
        Instan,
        Regular
    }

    public static string GLOBALPREFIX = String.Empty;
    public static int UploadCategoryH = 0;
    public static int UploadCategoryH2 = 0;
    public static int UploadCategoryH3 = 0;
    public static int UploadCategoryH5 = 0;
    public static int UploadCategoryH6 = 0;
    public static int UploadCategoryH7 = 0;
    public static int NumberSetting1 = 0;
    public static int NumberSetting2 = 0;
    public static int NumberSetting3 = 0;
    public static int NumberSetting4 = 0;
    public static int NumberSetting5 = 0;
    public static int NumberSetting6 = 0;
    public static double Interval = 0d;
    public static int ClosingMonth = 0;
    public static bool FlagSetting1 = false;
    public static bool FlagSetting2 = false;
    public static bool FlagSetting3 = false;
    public static bool FlagSetting4 = false;
    public static bool FlagSetting5 = false;
    public static bool FlagSetting6 = false;
    public static bool PreviewInvoice = false;
    public static bool LoginRequired = false;
    public static bool ShowClassification = false;
    public static string Footer2 = String.Empty;
    public static string TextSetting1 = String.Empty;
    public static string TextSetting2 = String.Empty;
    public static string TextSetting3 = String.Empty;
    public static string TextSetting4 = String.Empty;
    public static string TextSetting5 = String.Empty;
    public static string TextSetting6 = String.Empty;
    public static string TextSetting7 = String.Empty;
    public static string TextSetting8 = String.Empty;
    public static string TextSetting9 = String.Empty;
    public static string TextSetting10 = String.Empty;
    public static string TextSetting11 = String.Empty;
    public static string TextSetting12 = String.Empty;
    public static string TextSetting13 = String.Empty;
    public static string AppName = String.Empty;
    public static string NamaAplikasi = String.Empty;
    public static string ServerIp = String.Empty;
    public static string ConnectionStringDB = String.Empty;
    public static string Port = String.Empty;
    public static string CopyFileLog = String.Empty;
    public static string CopyFileBackup = String.Empty;
    public static string AdminPassword = String.Empty;
    public static string ImageFolder = String.Empty;
    public static string LayoutH1 = String.Empty;
    public static string LayoutH2 = String.Empty;
    public static string LayoutH3 = String.Empty;
    public static string LayoutH4 = String.Empty;
    public static string LayoutH5 = String.Empty;
    public static string LayoutH6 = String.Empty;
    public static string LayoutH7 = String.Empty;
    public static string LayoutH8 = String.Empty;
    public static string LayoutH9 = String.Empty;
    public static string LayoutH10 = String.Empty;
    public static string LayoutH11 = String.Empty;
    public static string BranchCode = String.Empty;
    public static string OutletCode = String.Empty;
    public static string StationCode = String.Empty;
    public static string UserCode = String.Empty;
    public static string GroupCode = String.Empty;
    public static string TaxIncluded = String.Empty;
    public static string StockCheckMode = String.Empty;
    public static string LookupDisplayMode = String.Empty;
    public static string CaptionCode = String.Empty;
    public static string CaptionName = String.Empty;
    public static string Caption3 = String.Empty;
    public static string Caption4 = String.Empty;
    public static string Caption5 = String.Empty;
    public static string Caption6 = String.Empty;
    public static string Caption7 = String.Empty;
    public static string DefaultUnit = String.Empty;
    public static string DefaultStatus = String.Empty;
    public static int DefaultTerm = 0;
}
