/*
 * Finds one item record by keyword and returns its fields through ref parameters. Each method
 * builds its SQL from a shared prefix, AppSettings.TimeFormat and its own suffix, binds the
 * upper-cased keyword as a parameter and fills a table through QueryBuilder. Exactly one row fills
 * the fields and returns 0. Zero or several rows open RecordPickerForm preset with the keyword,
 * which returns 1 if a record is picked there and -1 if not. A fill that reports failure returns
 * -1 and leaves every ref value unchanged.
 */
using System;
using System.Text;
using System.Data.SQLite;
using DevExpress.XtraEditors;
using System.Windows.Forms;
using System.Data;

internal sealed class ItemLookup
{
    /// <summary>
    /// The same connection is given to queryBuilder and lookupService in the constructor.
    /// </summary>
    private DatabaseConnection connection;
    private QueryBuilder queryBuilder;
    private LookupService lookupService;
    private ValueConverter converter = new ValueConverter();
    public ItemLookup(DatabaseConnection sqlconnection)
    {
        this.connection = sqlconnection;
        this.queryBuilder = new QueryBuilder(this.connection);
        this.lookupService = new LookupService(this.connection);
    }
    /// <summary>
    /// On the single-row path name is never assigned and keeps the caller's value; only a pick in
    /// the picker sets it.
    /// </summary>
    public int LookupItemByName(string keyword, ref string code, ref string name, ref string kind, ref string group, ref double amount, ref string unit, ref string note, ref string startDate, ref string endDate, ref double limit)
    {
        DataTable dtTemp;
        int rt = -1;
        string sql = "";

        // TimeFormat is joined into the SQL text, while the keyword goes in as a parameter.
        sql = StringTable.GetString(1860032781) + AppSettings.TimeFormat + StringTable.GetString(1860032083);
        this.queryBuilder.SetCommandText(sql);
        // ToUpper follows the current culture, and a null keyword throws NullReferenceException
        // here.
        this.queryBuilder.AddParameter(StringTable.GetString(1860032397), keyword.ToUpper());
        dtTemp = null;
        // Any positive return from FillTable counts as failure and ends the lookup with -1.
        if (this.queryBuilder.FillTable(StringTable.GetString(1859996294), ref dtTemp) > 0)
        {
            return rt;
        }
        // A keyword matching one row is copied at once, but matching none or three rows opens the
        // picker.
        if (dtTemp.Rows.Count == 1)
        {
            code = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1859983744)]);
            kind = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1860032444)]);
            group = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1859980202)]);
            amount = ValueConverter.ToDouble(dtTemp.Rows[0][StringTable.GetString(1859984809)]);
            unit = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1860032429)]);
            note = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1859982328)]);
            startDate = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1860032344)]);
            endDate = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1860032340)]);
            limit = ValueConverter.ToDouble(dtTemp.Rows[0][StringTable.GetString(1859984024)]);
            rt = 0;
        }
        else
        {
            RecordPickerForm picker;
            // A new picker is built on every call, with five true flags, FilterMode.None and an
            // empty string.
            picker = new RecordPickerForm(true, true, true, true, true, FilterMode.None, string.Empty);
            picker.SetSearchText(keyword);
            // Only a picker result of 1 counts as a choice; any other result returns -1 with the
            // ref values unchanged.
            if (picker.ShowPicker() == 1)
            {
                code = picker.GetSelectedCode();
                name = picker.GetSelectedName();
                kind = picker.GetSelectedKind();
                group = picker.GetSelectedGroup();
                amount = picker.GetSelectedAmount();
                unit = picker.GetSelectedUnit();
                note = picker.GetSelectedNote();
                startDate = picker.GetSelectedStartDate();
                endDate = picker.GetSelectedEndDate();
                limit = picker.GetSelectedLimit();
                rt = 1;
            }
            else
            {
                rt = -1;
            }
        }
        dtTemp = null;
        return rt;
    }
    /// <summary>
    /// This does the same as LookupItemByName except for the query suffix, so any change to the
    /// field mapping or return codes has to be made in both.
    /// </summary>
    public int LookupItemByKey(string keyword, ref string code, ref string name, ref string kind, ref string group, ref double amount, ref string unit, ref string note, ref string startDate, ref string endDate, ref double limit)
    {
        DataTable dtTemp;
        int rt = -1;
        string sql = "";

        // Only this suffix differs from the by-name query; the prefix, TimeFormat and parameter
        // name are the same.
        sql = StringTable.GetString(1860032781) + AppSettings.TimeFormat + StringTable.GetString(1860032320);
        this.queryBuilder.SetCommandText(sql);
        this.queryBuilder.AddParameter(StringTable.GetString(1860032397), keyword.ToUpper());
        dtTemp = null;
        if (this.queryBuilder.FillTable(StringTable.GetString(1859996294), ref dtTemp) > 0)
        {
            return rt;
        }
        if (dtTemp.Rows.Count == 1)
        {
            // name is not set on this single-row path either; it keeps the caller's value.
            code = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1859983744)]);
            kind = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1860032444)]);
            group = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1859980202)]);
            amount = ValueConverter.ToDouble(dtTemp.Rows[0][StringTable.GetString(1859984809)]);
            unit = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1860032429)]);
            note = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1859982328)]);
            startDate = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1860032344)]);
            endDate = ValueConverter.ToText(dtTemp.Rows[0][StringTable.GetString(1860032340)]);
            limit = ValueConverter.ToDouble(dtTemp.Rows[0][StringTable.GetString(1859984024)]);
            rt = 0;
        }
        else
        {
            RecordPickerForm picker;
            picker = new RecordPickerForm(true, true, true, true, true, FilterMode.None, string.Empty);
            picker.SetSearchText(keyword);
            // As in the by-name lookup, 1 means a record was picked and -1 means the picker was
            // left without one.
            if (picker.ShowPicker() == 1)
            {
                code = picker.GetSelectedCode();
                name = picker.GetSelectedName();
                kind = picker.GetSelectedKind();
                group = picker.GetSelectedGroup();
                amount = picker.GetSelectedAmount();
                unit = picker.GetSelectedUnit();
                note = picker.GetSelectedNote();
                startDate = picker.GetSelectedStartDate();
                endDate = picker.GetSelectedEndDate();
                limit = picker.GetSelectedLimit();
                rt = 1;
            }
            else
            {
                rt = -1;
            }
        }
        dtTemp = null;
        return rt;
    }
}
