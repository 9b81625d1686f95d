/*
 * Loads key/value settings rows from a PostgreSQL database into the static Values dictionary and
 * pushes each recognised key onto a field of AppSettings. Load runs ExecuteCommand on a worker
 * thread over the connection built by the string constructor, and that path also decodes header
 * and footer images from a third column. LoadValues does the same key/value work over a
 * caller-supplied connection and leaves the images alone. GetValue reads Values back, and
 * AdvanceMonth and GetMonthRange use the stored closing-month setting to work out the twelve-month
 * period that contains a date.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Data;
using Npgsql;
using System.Drawing;
using System.Threading;

sealed class DatabaseConnector
{
    /// <summary>
    /// Created only by the string constructor; ExecuteCommand opens it when needed and closes it
    /// when done.
    /// </summary>
    private NpgsqlConnection conn;
    private string ConnectionString = "";
    /// <summary>
    /// Only Load assigns this, and only Stop reads it.
    /// </summary>
    private Thread thread;
    private Exception loadError;
    /// <summary>
    /// Set by the string constructor, so GetInstance returns the most recently constructed
    /// connector, or null before any has been built.
    /// </summary>
    private static DatabaseConnector instance = null;
    /// <summary>
    /// Static, so every instance and every static helper shares the settings from whichever load
    /// ran last.
    /// </summary>
    public static Dictionary<string, string> Values = new Dictionary<string, string>();        
    /// <summary>
    /// Set only when a row with the matching key is read; a later load without that row keeps the
    /// previous image, because nothing clears these.
    /// </summary>
    public static Image HeaderImage = null;
    public static Image FooterImage = null;
    /// <summary>
    /// Stores the string, builds the connection without opening it, and registers this object as
    /// the shared instance.
    /// </summary>
    public DatabaseConnector(string connectionString) 
    {
        ConnectionString = connectionString;
        conn = new NpgsqlConnection(connectionString);
        instance = this;
    }
    /// <summary>
    /// Leaves conn unset and does not replace the shared instance.
    /// </summary>
    public DatabaseConnector() { }
    public static DatabaseConnector GetInstance()
    {
        return instance;
    }
    public void Load()
    {
        // The caller blocks until the worker thread finishes, so Load returns only after every
        // setting and image has been read. A failure on the worker is thrown here, to the caller.
        loadError = null;
        // The exception is captured rather than left to escape, because an unhandled exception on
        // a worker thread would end the process instead of reaching the caller of Load.
        thread = new Thread(new ThreadStart(delegate { try { ExecuteCommand(); } catch (Exception ex) { loadError = ex; } }));
        thread.Start();
        thread.Join();
        if (loadError != null)
            throw loadError;
    }
    /// <summary>
    /// Any exception from Abort is swallowed, including a null reference when Load has never run.
    /// </summary>
    public void Stop()
    {
        try
        {
            thread.Abort();
        }
        catch (Exception)
        {
        }
    }
    /// <summary>
    /// Reads only the first two columns, so HeaderImage and FooterImage stay as they were.
    /// </summary>
    public void LoadValues(DatabaseConnection connection)
    {
        // ExecuteReader needs an open connection, and this method neither opens nor closes the one
        // it is given.
        NpgsqlCommand command = new NpgsqlCommand(StringTable.Get(1859994789), connection.GetConnection());
        NpgsqlDataReader dr = command.ExecuteReader();
        // Values is cleared before reading, so a reload replaces the previous settings rather than
        // merging with them. Dictionary.Add throws if the query returns the same key twice; the
        // reader is closed even then.
        try
        {
            Values.Clear();
            while (dr.Read())
            {                
                Values.Add(ValueConverter.ToText(dr.GetValue(0)), ValueConverter.ToText(dr.GetValue(1)));
                ApplyValue(ValueConverter.ToText(dr.GetValue(0)), ValueConverter.ToText(dr.GetValue(1)));
            }
        }
        finally
        {
            dr.Close();
        }
        dr = null;
    }
    /// <summary>
    /// Each row carries a key in column 0, its text value in column 1 and, for image rows, bytes in
    /// column 2.
    /// </summary>
    private void ExecuteCommand()
    {            
        // Opens only from the Closed state; in any other state the query runs on the connection as
        // it is.
        if (conn.State == ConnectionState.Closed)
        {
            conn.Open();
        }
        try
        {
            // Open sits outside the try, so a failed Open throws before the finally and there is
            // no Close to run.
            NpgsqlCommand command = new NpgsqlCommand(StringTable.Get(1859994741), conn);
            NpgsqlDataReader dr = command.ExecuteReader();
            Values.Clear();            
            while (dr.Read())
            {
                // Add runs before ApplyValue, so a duplicate key throws before that row's setting
                // is applied; earlier rows stay applied.
                Values.Add(ValueConverter.ToText(dr.GetValue(0)), ValueConverter.ToText(dr.GetValue(1)));
                ApplyValue(ValueConverter.ToText(dr.GetValue(0)), ValueConverter.ToText(dr.GetValue(1)));
                // Every row goes through ApplyValue first; column 2 is read only for the two image
                // keys and ignored for all others.
                if (ValueConverter.ToText(dr.GetValue(0)).Equals(StringTable.Get(1859994675)))
                {
                    HeaderImage = ValueConverter.ByteToImage(dr.GetValue(2));
                }
                else if (ValueConverter.ToText(dr.GetValue(0)).Equals(StringTable.Get(1859994668)))
                {
                    FooterImage = ValueConverter.ByteToImage(dr.GetValue(2));
                }
            }
            dr.Close();
            dr = null;
        }
        finally
        {
            // Closing the connection also ends an open reader.
            conn.Close();
        }
    }
    /// <summary>
    /// Compares the id with each key in turn, and the first match wins. An id that matches no key
    /// changes nothing here but stays in Values.
    /// </summary>
    private void ApplyValue(string id, string value)
    {
        // Convert.ToInt32 throws FormatException on text that is not an integer, and that ends the
        // calling load loop with Values only partly filled.
        if (id == StringTable.Get(1859995095))
        {
            AppSettings.UploadCategoryH2 = Convert.ToInt32(value);
        }
        else if (id == StringTable.Get(1859995135))
        {
            AppSettings.UploadCategoryH3 = Convert.ToInt32(value);
        }
        else if (id == StringTable.Get(1859995105))
        {
            AppSettings.UploadCategoryH = Convert.ToInt32(value);
        }
        else if (id == StringTable.Get(1859995025))
        {
            AppSettings.NumberSetting1 = Convert.ToInt32(value);
        }
        else if (id == StringTable.Get(1859995067))
        {
            AppSettings.UploadCategoryH5 = Convert.ToInt32(value);
        }
        else if (id == StringTable.Get(1859995052))
        {
            AppSettings.UploadCategoryH6 = Convert.ToInt32(value);
        }
        else if (id == StringTable.Get(1859994966))
        {
            AppSettings.UploadCategoryH7 = Convert.ToInt32(value);
        }
        else if (id == StringTable.Get(1859995002))
        {
            AppSettings.Interval = Convert.ToDouble(value);
        }
        else if (id == StringTable.Get(1859994990))
        {
            // A value that matches none of the three strings leaves DisplayMode unchanged.
            if (value.Equals(StringTable.Get(1859993927)))
            {
                AppSettings.DisplayMode = AppSettings.ThemeMode.Fast;
            }
            else if (value.Equals(StringTable.Get(1859993981)))
            {
                AppSettings.DisplayMode = AppSettings.ThemeMode.Instan;
            }
            else if (value.Equals(StringTable.Get(1859993962)))
            {
                AppSettings.DisplayMode = AppSettings.ThemeMode.Regular;
            }
        }
        else if (id == StringTable.Get(1859994909))
        {
            // The flag is true only for an exact, case-sensitive match with one string; any other
            // text, including empty, gives false.
            if (value.Equals(StringTable.Get(1859997661)))
            {
                AppSettings.FlagSetting1 = true;
            }
            else
            {
                AppSettings.FlagSetting1 = false;
            }
        }
        else if (id == StringTable.Get(1859994880))
        {
            AppSettings.NumberSetting2 = Convert.ToInt32(value);
        }
        else if (id == StringTable.Get(1859994921))
        {
            AppSettings.NumberSetting3 = Convert.ToInt32(value);
        }
        else if (id == StringTable.Get(1859994321))
        {
            // AdvanceMonth uses the same key, but reads its text from Values rather than this
            // field.
            AppSettings.ClosingMonth = Convert.ToInt32(value);
        }
        else if (id == StringTable.Get(1859994361))
        {
            AppSettings.NumberSetting4 = Convert.ToInt32(value);
        }
        else if (id == StringTable.Get(1859994339))
        {
            AppSettings.NumberSetting5 = Convert.ToInt32(value);
        }
        else if (id == StringTable.Get(1859994262))
        {
            AppSettings.Footer2 = value;
        }
        else if (id == StringTable.Get(1859994299))
        {
            if (value.Equals(StringTable.Get(1859997661)))
            {
                AppSettings.PreviewInvoice = true;
            }
            else
            {
                AppSettings.PreviewInvoice = false;
            }
        }
        else if (id == StringTable.Get(1859995770))
        {
            AppSettings.TextSetting1 = value;
        }
        else if (id == StringTable.Get(1859994275))
        {
            AppSettings.TextSetting2 = value;
        }
        else if (id == StringTable.Get(1859994192))
        {
            AppSettings.AppName = value;
        }
        else if (id == StringTable.Get(1859994177))
        {
            AppSettings.TextSetting3 = value;
        }
        else if (id == StringTable.Get(1859994231))
        {
            AppSettings.ServerIp = value;
        }
        else if (id == StringTable.Get(1859994138))
        {
            AppSettings.ConnectionStringDB = value;
        }
        else if (id == StringTable.Get(1859994114))
        {
            AppSettings.Port = value;
        }
        else if (id == StringTable.Get(1859994152))
        {
            if (value == StringTable.Get(1859997661))
            {
                AppSettings.FlagSetting2 = true;
            }
            else
            {
                AppSettings.FlagSetting2 = false;
            }
        }
        else if (id == StringTable.Get(1859994591))
        {
            if (value == StringTable.Get(1859997661))
            {
                AppSettings.FlagSetting3 = true;
            }
            else
            {
                AppSettings.FlagSetting3 = false;
            }
        }
        else if (id == StringTable.Get(1859994575))
        {
            if (value == StringTable.Get(1859997661))
            {
                AppSettings.FlagSetting4 = true;
            }
            else
            {
                AppSettings.FlagSetting4 = false;
            }
        }
        else if (id == StringTable.Get(1859994610))
        {
            AppSettings.TextSetting4 = value;
        }
        else if (id == StringTable.Get(1859994599))
        {
            AppSettings.TextSetting5 = value;
        }
        else if (id == StringTable.Get(1859994507))
        {
            AppSettings.TextSetting6 = value;
        }
        else if (id == StringTable.Get(1859994544))
        {
            AppSettings.TextSetting7 = value;
        }
        else if (id == StringTable.Get(1859994450))
        {
            AppSettings.TextSetting8 = value;
        }
        else if (id == StringTable.Get(1859994494))
        {
            AppSettings.TextSetting9 = value;
        }
        else if (id == StringTable.Get(1859994465))
        {
            AppSettings.CopyFileLog = value;
        }
        else if (id == StringTable.Get(1859994378))
        {
            AppSettings.AdminPassword = value;
        }
        else if (id == StringTable.Get(1859994428))
        {
            AppSettings.TextSetting10 = value;
        }
        else if (id == StringTable.Get(1859994406))
        {
            AppSettings.CopyFileBackup = value;
        }
        else if (id == StringTable.Get(1859993800))
        {
            AppSettings.TextSetting11 = value;
        }
        else if (id == StringTable.Get(1859993842))
        {
            if (value == StringTable.Get(1859997661))
            {
                AppSettings.LoginRequired = true;
            }
            else
            {
                AppSettings.LoginRequired = false;
            }
        }
        else if (id == StringTable.Get(1859993758))
        {
            AppSettings.NamaAplikasi = value;
        }
        else if (id == StringTable.Get(1859993730))
        {
            AppSettings.TextSetting12 = value;
        }
        else if (id == StringTable.Get(1859993776))
        {
            AppSettings.ImageFolder = value;
        }
        else if (id == StringTable.Get(1859993766))
        {
            AppSettings.TextSetting13 = value;
        }
        else if (id == StringTable.Get(1859993679))
        {
            if (value == StringTable.Get(1859997661))
            {
                AppSettings.FlagSetting5 = true;
            }
            else
            {
                AppSettings.FlagSetting5 = false;
            }
        }
        else if (id == StringTable.Get(1859993712))
        {
            if (value == StringTable.Get(1859997661))
            {
                AppSettings.FlagSetting6 = true;
            }
            else
            {
                AppSettings.FlagSetting6 = false;
            }
        }
        else if (id == StringTable.Get(1859993696))
        {
            AppSettings.NumberSetting6 = Convert.ToInt32(value);
        }
        else if (id == StringTable.Get(1859993613))
        {
            AppSettings.LayoutH1 = value;
        }
        else if (id == StringTable.Get(1859993662))
        {
            AppSettings.LayoutH2 = value;
        }
        else if (id == StringTable.Get(1859993640))
        {
            AppSettings.LayoutH3 = value;
        }
        else if (id == StringTable.Get(1859994074))
        {
            AppSettings.LayoutH4 = value;
        }
        else if (id == StringTable.Get(1859994062))
        {
            AppSettings.LayoutH5 = value;
        }
        else if (id == StringTable.Get(1859994098))
        {
            AppSettings.LayoutH6 = value;
        }
        else if (id == StringTable.Get(1859994086))
        {
            AppSettings.LayoutH7 = value;
        }
        else if (id == StringTable.Get(1859993994))
        {
            AppSettings.LayoutH8 = value;
        }
        else if (id == StringTable.Get(1859994046))
        {
            AppSettings.LayoutH9 = value;
        }
        else if (id == StringTable.Get(1859994018))
        {
            AppSettings.LayoutH10 = value;
        }
        else if (id == StringTable.Get(1859993942))
        {
            AppSettings.LayoutH11 = value;
        }
    }
    /// <summary>
    /// Returns an empty string for a missing key instead of throwing; a null key still throws from
    /// TryGetValue.
    /// </summary>
    public static string GetValue(string key)
    {
        string found = string.Empty;
        string result = string.Empty;
        if (Values.TryGetValue(key, out found))
        {
            result = found;
        }
        return result;
    }
    /// <summary>
    /// Turns a month and year into the period that ends in the closing month: on return, month and
    /// year give its start and closingMonth and endYear give its end.
    /// </summary>
    public static void AdvanceMonth(ref int month, out int closingMonth, ref int year, out int endYear)
    {
        int startMonth = 0;
        int lastMonth = 0;
        int startYear = year;
        int nextYear = 0;
        // If the closing-month key is absent, GetValue gives an empty string and Convert.ToInt32
        // throws FormatException.
        lastMonth = Convert.ToInt32(GetValue(StringTable.Get(1859994321)));
        // A closing month of 12 makes the period January to December of the same year, whatever
        // the input month.
        if (lastMonth == 12)
        {
            startMonth = 1;
            nextYear = startYear;
        }
        else
        {
            startMonth = lastMonth + 1;
            // With closing month 3, February of year Y is on or before the close, so the period
            // runs April Y-1 to March Y, while May of Y gives April Y to March Y+1.
            if (month <= lastMonth)
            {
                nextYear = startYear;
                startYear--;
            }
            else
            {
                nextYear = startYear + 1;
            }
        }
        month = startMonth;
        closingMonth = lastMonth;
        year = startYear;
        endYear = nextYear;
    }
    /// <summary>
    /// The range is inclusive at both ends: start is midnight on the first day of the period, and
    /// end is the last millisecond of the closing month.
    /// </summary>
    public static void GetMonthRange(DateTime date, out DateTime start, out DateTime end)
    {
        int month = date.Month;
        int year = date.Year;
        int closingMonth;
        int endYear;
        AdvanceMonth(ref month, out closingMonth, ref year, out endYear);
        DateTime first = new DateTime(year, month, 1);
        // Taking the first of the closing month, adding one month and then subtracting 1 ms lands
        // on that month's final instant whatever its length; closing month 3 of Y+1 gives the last
        // millisecond of 31 March Y+1.
        DateTime last = new DateTime(endYear, closingMonth, 1).AddMonths(1).AddMilliseconds(-1d);
        start = first;
        end = last;
    }
}
