/*
 * Wraps a database connection to answer single-value lookups, evaluate date- and quantity-based
 * rate rules, generate sequence codes, and fill DevExpress combo boxes, checked lists and lookup
 * editors from query results or in-memory LookupTables collections. Nearly every query method
 * creates a fresh QueryBuilder in the shared query field, sets command text and parameters, and
 * calls FillTable. A return above zero is treated as failure and gives an empty, zero or default
 * value. Results are read from the first row through ValueConverter, so extra rows are ignored
 * except where a method loops over them. The static allocation and quantity helpers instead run on
 * a QueryBuilder passed in by the caller and update DataTables the caller owns.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

/// <summary>
/// Each instance keeps only the connection and the most recently created QueryBuilder; query
/// methods replace that builder at the start of each call, so nothing but the connection carries
/// from one call to the next.
/// </summary>
internal sealed class LookupService
{
    /// <summary>
    /// Connection given to the constructor; every QueryBuilder created in this class is built on
    /// it.
    /// </summary>
    private DatabaseConnection connection;
    /// <summary>
    /// Holds the builder of the latest query; methods overwrite it before use rather than reusing a
    /// previous call's builder.
    /// </summary>
    private QueryBuilder query;
    private ValueConverter converter = new ValueConverter();

    public LookupService(DatabaseConnection h1)
    {
        this.connection = h1;
    }

    /// <summary>
    /// Returns a fixed column of the first row of a parameterless query, or an empty string when
    /// FillTable reports failure or the table is null or empty.
    /// </summary>
    public string FetchFirstString()
    {
        DataTable dt;
        string _Result = string.Empty;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859989159));
        dt = null;

        // FillTable returns a status where any value above zero means failure; only zero or below
        // lets the code go on to read dt.
        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return _Result;

        if (dt != null && dt.Rows.Count > 0)
            _Result = ValueConverter.ToText(dt.Rows[0][StringTable.Get(1859989092)]);

        dt = null;

        return _Result;
    }

    /// <summary>
    /// Same single-row read as FetchFirstString, but key is bound as a parameter, so the first
    /// matching row decides the result.
    /// </summary>
    public string FetchStringByKey(string key)
    {
        DataTable dt;
        string _Result = string.Empty;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859989013));
        this.query.AddParameter(StringTable.Get(1859985325), key);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return _Result;

        if (dt != null && dt.Rows.Count > 0)
            _Result = ValueConverter.ToText(dt.Rows[0][StringTable.Get(1859992074)]);

        dt = null;

        return _Result;
    }

    /// <summary>
    /// Returns the first row's value as a double, or 0 when the query fails or returns no row, so a
    /// stored 0 and a missing row look the same to the caller.
    /// </summary>
    public double FetchFirstDouble()
    {
        DataTable dt;
        double _Result = 0;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859989461));
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return _Result;

        if (dt != null && dt.Rows.Count > 0)
            _Result = ValueConverter.ToDouble(dt.Rows[0][StringTable.Get(1859989407)]);

        dt = null;

        return _Result;
    }

    /// <summary>
    /// Reports whether the keyed query returns at least one row; a failed query or a null table
    /// both give false.
    /// </summary>
    public bool RowExists(string key)
    {
        DataTable dt;
        bool _Result = false;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859989386));
        this.query.AddParameter(StringTable.Get(1859985325), key);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return _Result;

        if (dt == null)
            return _Result;

        // Rows are counted by enumeration and any count above zero gives true, which is the same
        // test as Rows.Count > 0.
        int row_cnt = 0;
        foreach (DataRow dr in dt.Rows)
            row_cnt++;

        if (row_cnt > 0)
            _Result = true;

        dt = null;

        return _Result;
    }

    /// <summary>
    /// prefix and key become part of the command text itself between fixed fragments, while value
    /// travels as a bound parameter. Returns 0 on failure or when no row comes back.
    /// </summary>
    public int FetchIntWithParameter(string key, string prefix, object value)
    {
        DataTable dt;
        int _Result = 0;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859989322) + prefix + StringTable.Get(1859989374) + key + StringTable.Get(1859999512) + prefix + StringTable.Get(1859989349));
        this.query.AddParameter(StringTable.Get(1859989269), value);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return _Result;

        if (dt != null && dt.Rows.Count > 0)
            _Result = ValueConverter.ToInt(dt.Rows[0][StringTable.Get(1859989249)]);

        dt = null;

        return _Result;
    }

    /// <summary>
    /// Same command opening and column as FetchIntWithParameter, but with only prefix and key
    /// spliced in and no bound value or trailing fragment.
    /// </summary>
    public int FetchIntByPair(string key, string prefix)
    {
        DataTable dt;
        int _Result = 0;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859989322) + prefix + StringTable.Get(1859989374) + key);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return _Result;

        if (dt != null && dt.Rows.Count > 0)
            _Result = ValueConverter.ToInt(dt.Rows[0][StringTable.Get(1859989249)]);

        dt = null;

        return _Result;
    }

    /// <summary>
    /// Gives the next number of a sequence: the first row's value plus one, or 1 when there is no
    /// row, formatted with a fixed format string. A stored 41 gives 42 before formatting; a failed
    /// query gives the formatted 1.
    /// </summary>
    public string NextSequenceText(string key, string prefix)
    {
        DataTable dt;
        int number = 1;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859989299) + prefix + StringTable.Get(1859989374) + key + StringTable.Get(1859989281));
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return number.ToString(StringTable.Get(1859988696));

        // dt is read without a null check, so this path relies on FillTable producing a table
        // whenever it reports success.
        if (dt.Rows.Count > 0)
        {
            number = ValueConverter.ToInt(dt.Rows[0][StringTable.Get(1859989249)]);
            number++;
        }
        else
            number = 1;

        string _Result = number.ToString(StringTable.Get(1859988696));
        dt = null;

        return _Result;
    }

    /// <summary>
    /// Produces the next code under AppSettings.GroupCode. With a usable previous code it returns
    /// the group code followed by that code's number plus one; otherwise it returns the group code,
    /// the current time in a fixed pattern and a formatted 1.
    /// </summary>
    public string GenerateNextCode(string key, string prefix)
    {
        int number = 1;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859989299) + prefix + StringTable.Get(1859988687) + key + StringTable.Get(1859988706));
        // Only the group code is bound as a parameter; prefix and key are spliced into the command
        // text.
        this.query.AddParameter(StringTable.Get(1859988654), AppSettings.GroupCode);
        DataTable dt = null;

        // On failure the same time-based starting code as the no-rows path is returned, so callers
        // cannot tell a failed query from an empty history.
        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return AppSettings.GroupCode + DateTime.Now.ToString(StringTable.Get(1859988572)) + number.ToString(StringTable.Get(1859988555));

        // The first row whose trimmed code is non-blank decides the result; blank rows are skipped
        // and later rows are never read.
        foreach (DataRow dr in dt.Rows)
        {
            string lastCode = ValueConverter.ToText(dr[StringTable.Get(1859989249)]).Trim();
            if (!lastCode.Equals(string.Empty))
            {
                int start = AppSettings.GroupCode.Length;
                // Exactly ten characters after the group-code prefix are parsed, so lastCode must
                // be at least GroupCode.Length + 10 long or Substring throws. With group code AB
                // and last code AB0000000041 the slice is 0000000041, number becomes 42 and the
                // result is AB42, built with number.ToString() and no format.
                number = ValueConverter.ToInt(lastCode.Substring(start, 10));
                number++;
                dt = null;
                return AppSettings.GroupCode + number.ToString();
            }
        }

        // Reached when there are no rows or every code is blank: numbering starts again at 1 under
        // the current time.
        number = 1;
        string _Result = AppSettings.GroupCode + DateTime.Now.ToString(StringTable.Get(1859988572)) + number.ToString(StringTable.Get(1859988555));
        dt = null;

        return _Result;
    }

    /// <summary>
    /// Every rule row for the item and group is checked in query order. The first row in its period
    /// sets the out rates; when none is, all four rates come back as zero.
    /// </summary>
    public int ApplyRateRulesForDate(string itemCode, string groupCode, DateTime docDate, double basePrice, ref double rate1, ref double rate2, ref double rate3, ref double rate4)
    {
        // -1 stays for a failed query or an empty result; once rows are read the method returns 0
        // whether or not any rule matched.
        int result = -1;
        DataTable dt;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859988548));
        this.query.AddParameter(StringTable.Get(1859985325), itemCode);
        this.query.AddParameter(StringTable.Get(1859985245), groupCode);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return result;

        // Returning here leaves the ref rates exactly as the caller passed them, since only the
        // loop below zeroes them.
        if (dt.Rows.Count <= 0)
            return result;

        foreach (DataRow dr in dt.Rows)
        {
            // Cleared per row so that when no row matches, the outputs hold zeros rather than
            // values from before the call.
            rate1 = 0;
            rate2 = 0;
            rate3 = 0;
            rate4 = 0;

            string ruleType = ValueConverter.ToText(dr[StringTable.Get(1859988738)]);
            string valueType = ValueConverter.ToText(dr[StringTable.Get(1859988796)]);
            DateTime startDate = ValueConverter.ToDateTime(dr[StringTable.Get(1859988771)]);
            DateTime endDate = ValueConverter.ToDateTime(dr[StringTable.Get(1859988189)]);
            DateTime startTime = ValueConverter.ToDateTime(dr[StringTable.Get(1859988173)]);
            DateTime endTime = ValueConverter.ToDateTime(dr[StringTable.Get(1859988223)]);

            // Three rule kinds are chosen by comparing the type column with fixed strings. The
            // first compares the full document timestamp with start and end, inclusive. The second
            // compares dates only and also needs the time of day inside the row's window. The
            // third needs the row's flag for the document's weekday plus the time window. Any
            // other type never matches.
            bool inPeriod = false;
            if (ruleType.Equals(StringTable.Get(1859997661)))
                inPeriod = docDate >= startDate && docDate <= endDate;
            else if (ruleType.Equals(StringTable.Get(1859997221)))
                inPeriod = docDate.Date >= startDate.Date && docDate.Date <= endDate.Date && InTimeRange(docDate, startTime, endTime);
            else if (ruleType.Equals(StringTable.Get(1860005388)))
                inPeriod = MatchesDay(dr, docDate.DayOfWeek) && InTimeRange(docDate, startTime, endTime);

            if (inPeriod)
            {
                rate1 = ValueConverter.ToDouble(dr[StringTable.Get(1859988136)]);
                rate2 = ValueConverter.ToDouble(dr[StringTable.Get(1859988058)]);
                rate3 = ValueConverter.ToDouble(dr[StringTable.Get(1859988052)]);
                rate4 = ValueConverter.ToDouble(dr[StringTable.Get(1859988038)]);
                // When the value type equals the same fixed string that selects the second rule
                // kind, rate1 becomes a percentage of basePrice: 5 on a base of 50 gives 10. A
                // basePrice of 0 yields infinity or NaN under double division instead of an
                // exception.
                if (valueType.Equals(StringTable.Get(1859997221)))
                    rate1 = rate1 / basePrice * 100d;
                // break keeps the first matching row's rates; later rows in query order are not
                // looked at.
                break;
            }
        }

        result = 0;
        return result;
    }

    /// <summary>
    /// The first rule row that applies decides the outputs; when none applies, amount and both
    /// texts come back empty. As in the rate method, -1 means a failed query or no rows, and 0
    /// means the rows were evaluated.
    /// </summary>
    public int ApplyTextRateRulesForDate(string itemCode, string groupCode, DateTime docDate, double quantity, ref double amount, ref string text1, ref string text2)
    {
        int result = -1;
        DataTable dt;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859988067));
        this.query.AddParameter(StringTable.Get(1859985325), itemCode);
        this.query.AddParameter(StringTable.Get(1859985245), groupCode);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return result;

        // With no rows, amount and both texts keep the caller's values, because they are only
        // cleared inside the loop.
        if (dt.Rows.Count <= 0)
            return result;

        foreach (DataRow dr in dt.Rows)
        {
            amount = 0;
            text1 = string.Empty;
            text2 = string.Empty;

            string ruleType = ValueConverter.ToText(dr[StringTable.Get(1859988738)]);
            string ruleGroup = ValueConverter.ToText(dr[StringTable.Get(1859988270)]);
            string ruleItem = ValueConverter.ToText(dr[StringTable.Get(1859985265)]);
            double minQuantity = ValueConverter.ToDouble(dr[StringTable.Get(1859987677)]);
            DateTime startDate = ValueConverter.ToDateTime(dr[StringTable.Get(1859988771)]);
            DateTime endDate = ValueConverter.ToDateTime(dr[StringTable.Get(1859988189)]);
            DateTime startTime = ValueConverter.ToDateTime(dr[StringTable.Get(1859988173)]);
            DateTime endTime = ValueConverter.ToDateTime(dr[StringTable.Get(1859988223)]);
            bool multiply = ValueConverter.ToBool(dr[StringTable.Get(1859987660)]);
            // Whole multiples of the minimum quantity: 7 against a minimum of 3 gives 2, and 2
            // against 3 gives 0. A minimum of 0 makes the multiplier infinite or NaN under double
            // division.
            double multiplier = Math.Floor(quantity / minQuantity);

            bool isDateRule = ruleType.Equals(StringTable.Get(1859997661));
            bool inPeriod = false;
            if (isDateRule)
                inPeriod = docDate >= startDate && docDate <= endDate;
            else if (ruleType.Equals(StringTable.Get(1859997221)))
                inPeriod = docDate.Date >= startDate.Date && docDate.Date <= endDate.Date && InTimeRange(docDate, startTime, endTime);
            else if (ruleType.Equals(StringTable.Get(1860005388)))
                inPeriod = MatchesDay(dr, docDate.DayOfWeek) && InTimeRange(docDate, startTime, endTime);

            // Besides being in period, the row's item and group columns must equal the arguments
            // exactly under ordinal comparison, so case or spacing differences skip the row.
            if (!inPeriod || !itemCode.Equals(ruleItem) || !groupCode.Equals(ruleGroup))
                continue;

            if (multiply)
            {
                // With multiply on, a rule of the first kind applies at any quantity, while the
                // other kinds need a non-zero quantity of at least the minimum. The amount is the
                // row amount times the whole-multiple count: 7 against a minimum of 3 with a row
                // amount of 5 gives 10. A first-kind rule below the minimum still matches and
                // stops the loop, giving amount 0 with the row's texts.
                if (isDateRule || (quantity >= minQuantity && !quantity.Equals(0d)))
                {
                    amount = multiplier * ValueConverter.ToDouble(dr[StringTable.Get(1859987708)]);
                    text1 = ValueConverter.ToText(dr[StringTable.Get(1859987681)]);
                    text2 = ValueConverter.ToText(dr[StringTable.Get(1859987600)]);
                    break;
                }
            }
            else if (quantity.Equals(minQuantity) && !quantity.Equals(0d))
            {
                amount = ValueConverter.ToDouble(dr[StringTable.Get(1859987708)]);
                text1 = ValueConverter.ToText(dr[StringTable.Get(1859987681)]);
                text2 = ValueConverter.ToText(dr[StringTable.Get(1859987600)]);
                break;
            }
        }

        result = 0;
        return result;
    }

    /// <summary>
    /// Inclusive at both ends and compared as TimeKey numbers, so a window whose start key is
    /// greater than its end key matches no time at all.
    /// </summary>
    private static bool InTimeRange(DateTime value, DateTime startTime, DateTime endTime)
    {
        long current = TimeKey(value);
        return current >= TimeKey(startTime) && current <= TimeKey(endTime);
    }

    /// <summary>
    /// Formats the value with a fixed pattern and parses the text as a 64-bit integer;
    /// Convert.ToInt64 throws FormatException if the formatted text is not an integer.
    /// </summary>
    private static long TimeKey(DateTime value)
    {
        return Convert.ToInt64(value.ToString(StringTable.Get(1859988080)));
    }

    /// <summary>
    /// Each of the seven flag columns is tested against its own weekday; since the day equals only
    /// one of them, at most one test can pass and the result is that day's flag.
    /// </summary>
    private static bool MatchesDay(DataRow dr, DayOfWeek day)
    {
        int matches = 0;
        if (ValueConverter.ToBool(dr[StringTable.Get(1859988207)]) && day == DayOfWeek.Monday)
            matches++;
        if (ValueConverter.ToBool(dr[StringTable.Get(1859988198)]) && day == DayOfWeek.Tuesday)
            matches++;
        if (ValueConverter.ToBool(dr[StringTable.Get(1859988125)]) && day == DayOfWeek.Wednesday)
            matches++;
        if (ValueConverter.ToBool(dr[StringTable.Get(1859988116)]) && day == DayOfWeek.Thursday)
            matches++;
        if (ValueConverter.ToBool(dr[StringTable.Get(1859988099)]) && day == DayOfWeek.Friday)
            matches++;
        if (ValueConverter.ToBool(dr[StringTable.Get(1859988154)]) && day == DayOfWeek.Saturday)
            matches++;
        if (ValueConverter.ToBool(dr[StringTable.Get(1859988145)]) && day == DayOfWeek.Sunday)
            matches++;
        return matches > 0;
    }

    /// <summary>
    /// A unit code that is blank after trimming returns 0 with zeros and no query. A failed query
    /// or a null table returns -1 with zeros. Otherwise 0 is returned and the first row, if any,
    /// fills the four amounts and the text.
    /// </summary>
    public int LoadItemAmounts(string unitCode, string itemCode, out string text, out double amount1, out double amount2, out double amount3, out double amount4)
    {
        DataTable dt;
        int result = -1;
        text = string.Empty;

        if (unitCode.Trim().Equals(string.Empty))
        {
            amount1 = 0;
            amount2 = 0;
            amount3 = 0;
            amount4 = 0;
            result = 0;
            return result;
        }

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859987589));
        this.query.AddParameter(StringTable.Get(1859985325), itemCode);
        this.query.AddParameter(StringTable.Get(1859987517), unitCode);
        dt = null;
        // out parameters must be assigned on every path, so the zeros are set before FillTable can
        // cause an early return.
        amount1 = 0;
        amount2 = 0;
        amount3 = 0;
        amount4 = 0;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return result;

        if (dt != null)
        {
            result = 0;
            if (dt.Rows.Count > 0)
            {
                DataRow dr = dt.Rows[0];
                amount1 = ValueConverter.ToDouble(dr[StringTable.Get(1859987502)]);
                amount2 = ValueConverter.ToDouble(dr[StringTable.Get(1859987931)]);
                amount3 = ValueConverter.ToDouble(dr[StringTable.Get(1859987920)]);
                amount4 = ValueConverter.ToDouble(dr[StringTable.Get(1859987917)]);
                text = ValueConverter.ToText(dr[StringTable.Get(1860005473)]);
            }
        }

        dt = null;
        return result;
    }

    /// <summary>
    /// Returns -1 with table null on failure; otherwise 0 and whatever table FillTable produced,
    /// which may have no rows.
    /// </summary>
    private int LoadSummaryRows(string key, out DataTable table)
    {
        int result = -1;
        DataTable dt = null;
        table = null;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859987962));
        this.query.AddParameter(StringTable.Get(1859987835), key);

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return result;

        table = dt;
        result = 0;
        return result;
    }

    /// <summary>
    /// Same contract as LoadSummaryRows, with four keys bound in the order given.
    /// </summary>
    private int LoadTotalsRows(string key1, string key2, string key3, string key4, out DataTable table)
    {
        int result = -1;
        DataTable dt = null;
        table = null;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859987826));
        this.query.AddParameter(StringTable.Get(1859987037), key1);
        this.query.AddParameter(StringTable.Get(1859987019), key2);
        this.query.AddParameter(StringTable.Get(1859987009), key3);
        this.query.AddParameter(StringTable.Get(1859987071), key4);

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return result;

        table = dt;
        result = 0;
        return result;
    }

    /// <summary>
    /// Outputs start at zero and every row goes through ReadTypedAmount, which assigns rather than
    /// adds. With several rows the last row's count and type win, and amount keeps the value from
    /// the last row whose type was 1 or 2.
    /// </summary>
    public void LoadSummaryByType(string key, ref double amount, ref int count, ref int type)
    {
        DataTable dt = null;
        amount = 0;
        count = 0;
        type = 0;

        // The status code is ignored; a failure shows up as dt staying null.
        this.LoadSummaryRows(key, out dt);
        if (dt == null)
            return;

        foreach (DataRow dr in dt.Rows)
            ReadTypedAmount(dr, ref amount, ref count, ref type);
    }

    /// <summary>
    /// Like LoadSummaryByType but with four output slots. Each row's category column, 1 to 4, picks
    /// the slot it overwrites; rows with any other category are ignored, and within a slot the last
    /// row wins.
    /// </summary>
    public void FillTotalsByCategory(string key1, string key2, string key3, string key4, ref double amount1, ref double amount2, ref double amount3, ref double amount4, ref int count1, ref int count2, ref int count3, ref int count4, ref int type1, ref int type2, ref int type3, ref int type4)
    {
        DataTable dt = null;
        amount1 = 0;
        amount2 = 0;
        amount3 = 0;
        amount4 = 0;
        count1 = 0;
        count2 = 0;
        count3 = 0;
        count4 = 0;
        type1 = 0;
        type2 = 0;
        type3 = 0;
        type4 = 0;

        this.LoadTotalsRows(key1, key2, key3, key4, out dt);
        if (dt == null)
            return;

        foreach (DataRow dr in dt.Rows)
        {
            switch (ValueConverter.ToInt(dr[StringTable.Get(1859986987)]))
            {
                case 1:
                    ReadTypedAmount(dr, ref amount1, ref count1, ref type1);
                    break;
                case 2:
                    ReadTypedAmount(dr, ref amount2, ref count2, ref type2);
                    break;
                case 3:
                    ReadTypedAmount(dr, ref amount3, ref count3, ref type3);
                    break;
                case 4:
                    ReadTypedAmount(dr, ref amount4, ref count4, ref type4);
                    break;
            }
        }
    }

    /// <summary>
    /// Count and type are always read from the row. Type 1 or 2 chooses which amount column is
    /// read; for any other type amount is left as it was, zero for a first row or the previous
    /// row's value.
    /// </summary>
    private static void ReadTypedAmount(DataRow dr, ref double amount, ref int count, ref int type)
    {
        count = ValueConverter.ToInt(dr[StringTable.Get(1859987061)]);
        type = ValueConverter.ToInt(dr[StringTable.Get(1859987045)]);
        if (type == 1)
            amount = ValueConverter.ToDouble(dr[StringTable.Get(1859986954)]);
        else if (type == 2)
            amount = ValueConverter.ToDouble(dr[StringTable.Get(1859987003)]);
    }

    /// <summary>
    /// Replaces the items with four fixed entries without changing the current edit value.
    /// </summary>
    public void FillTypeComboItems(ComboBoxEdit combo)
    {
        combo.Properties.Items.Clear();
        combo.Properties.Items.Add(StringTable.Get(1859986976));
        combo.Properties.Items.Add(StringTable.Get(1859987411));
        combo.Properties.Items.Add(StringTable.Get(1859987400));
        combo.Properties.Items.Add(StringTable.Get(1859987450));
    }

    /// <summary>
    /// Three fixed entries, with the first one selected by setting EditValue to the same string.
    /// </summary>
    public void FillStatusComboItems(ComboBoxEdit combo)
    {
        combo.Properties.Items.Clear();
        combo.Properties.Items.Add(StringTable.Get(1859987438));
        combo.Properties.Items.Add(StringTable.Get(1859987428));
        combo.Properties.Items.Add(StringTable.Get(1859987350));
        combo.EditValue = StringTable.Get(1859987438);
    }

    /// <summary>
    /// Adds every CodeFlags key in enumeration order and selects the last key whose flag byte is
    /// non-zero; with no such key the edit value becomes an empty string. For flags A=0, B=1, C=1
    /// the selection is C.
    /// </summary>
    public void FillCodeComboItems(ComboBoxEdit combo)
    {
        string selected = string.Empty;
        combo.Properties.Items.Clear();
        foreach (KeyValuePair<string, byte> item in LookupTables.CodeFlags)
        {
            combo.Properties.Items.Add(item.Key);
            if (item.Value != 0)
                selected = item.Key;
        }
        combo.EditValue = selected;
    }

    /// <summary>
    /// A blank first item allows picking no name; the other items are the DisplayNames keys, with
    /// no selection made.
    /// </summary>
    public void FillNamedComboItems(ComboBoxEdit combo)
    {
        combo.Properties.Items.Clear();
        combo.Properties.Items.Add(string.Empty);
        foreach (KeyValuePair<string, string> item in LookupTables.DisplayNames)
            combo.Properties.Items.Add(item.Key);
    }

    /// <summary>
    /// Returns the DisplayNames value for key, trimmed; when TryGetValue leaves value null the
    /// result stays empty.
    /// </summary>
    public string LookupDisplayName(string key)
    {
        string value = string.Empty;
        string result = string.Empty;
        LookupTables.DisplayNames.TryGetValue(key, out value);
        if (value != null)
            result = value.Trim();
        return result;
    }

    /// <summary>
    /// Same lookup as LookupDisplayName, against AlternateNames.
    /// </summary>
    public string LookupAlternateName(string key)
    {
        string value = string.Empty;
        string result = string.Empty;
        LookupTables.AlternateNames.TryGetValue(key, out value);
        if (value != null)
            result = value.Trim();
        return result;
    }

    /// <summary>
    /// Lists the RestrictedEntries keys and then sets the edit value to the current group code.
    /// </summary>
    public void FillComboWithDefault(ComboBoxEdit combo, bool flag)
    {
        combo.Properties.Items.Clear();
        foreach (KeyValuePair<string, string> item in LookupTables.RestrictedEntries)
            combo.Properties.Items.Add(item.Key);
        combo.EditValue = AppSettings.GroupCode;
    }

    /// <summary>
    /// Same as FillComboWithDefault with a blank item first; the edit value is still the group
    /// code, not the blank.
    /// </summary>
    public void FillComboWithEmptyDefault(ComboBoxEdit combo, bool flag)
    {
        combo.Properties.Items.Clear();
        combo.Properties.Items.Add(string.Empty);
        foreach (KeyValuePair<string, string> item in LookupTables.RestrictedEntries)
            combo.Properties.Items.Add(item.Key);
        combo.EditValue = AppSettings.GroupCode;
    }

    /// <summary>
    /// Fills through FillComboForRole, then disables the editor for Cashier and Guest so those
    /// roles keep the group code set there.
    /// </summary>
    public void FillComboByAccessLevel(ComboBoxEdit combo, bool flag)
    {
        FillComboForRole(combo);
        if (AppSettings.PrimaryPolicy == AppSettings.UserRole.Cashier || AppSettings.PrimaryPolicy == AppSettings.UserRole.Guest)
            combo.Enabled = false;
    }

    /// <summary>
    /// Same fill as FillComboByAccessLevel, but Operator is disabled as well as Cashier and Guest.
    /// </summary>
    public void FillComboByMode(ComboBoxEdit combo, FieldMode mode, bool flag)
    {
        FillComboForRole(combo);
        if (AppSettings.PrimaryPolicy == AppSettings.UserRole.Cashier || AppSettings.PrimaryPolicy == AppSettings.UserRole.Guest || AppSettings.PrimaryPolicy == AppSettings.UserRole.Operator)
            combo.Enabled = false;
    }

    /// <summary>
    /// Cashier sees RestrictedEntries and every other role sees Entries. SelectedIndex 0 is set
    /// first and then replaced by EditValue, so the shown value ends as the group code.
    /// </summary>
    private static void FillComboForRole(ComboBoxEdit combo)
    {
        combo.Properties.Items.Clear();
        if (AppSettings.PrimaryPolicy == AppSettings.UserRole.Cashier)
        {
            foreach (KeyValuePair<string, string> item in LookupTables.RestrictedEntries)
                combo.Properties.Items.Add(item.Key);
        }
        else
        {
            foreach (KeyValuePair<string, string> item in LookupTables.Entries)
                combo.Properties.Items.Add(item.Key);
        }
        combo.SelectedIndex = 0;
        combo.EditValue = AppSettings.GroupCode;
    }

    /// <summary>
    /// Lists the Entries keys and selects the first.
    /// </summary>
    public void FillComboFromList(ComboBoxEdit combo, bool flag)
    {
        combo.Properties.Items.Clear();
        foreach (KeyValuePair<string, string> item in LookupTables.Entries)
            combo.Properties.Items.Add(item.Key);
        combo.SelectedIndex = 0;
    }

    /// <summary>
    /// Lists the SecondEntries keys and selects the first.
    /// </summary>
    public void FillComboFromSecondList(ComboBoxEdit combo, bool flag)
    {
        combo.Properties.Items.Clear();
        foreach (KeyValuePair<string, string> item in LookupTables.SecondEntries)
            combo.Properties.Items.Add(item.Key);
        combo.SelectedIndex = 0;
    }

    /// <summary>
    /// Index 1 is the first real entry, because index 0 is the blank added first.
    /// </summary>
    public void FillComboWithBlankAndList(ComboBoxEdit combo, bool flag)
    {
        combo.Properties.Items.Clear();
        combo.Properties.Items.Add(string.Empty);
        foreach (KeyValuePair<string, string> item in LookupTables.SecondEntries)
            combo.Properties.Items.Add(item.Key);
        combo.SelectedIndex = 1;
    }

    /// <summary>
    /// Lists the ThirdEntries keys and selects the first.
    /// </summary>
    public void FillComboFromThirdList(ComboBoxEdit combo, bool flag)
    {
        combo.Properties.Items.Clear();
        foreach (KeyValuePair<string, string> item in LookupTables.ThirdEntries)
            combo.Properties.Items.Add(item.Key);
        combo.SelectedIndex = 0;
    }

    /// <summary>
    /// Lists the SelectableEntries keys and selects the first.
    /// </summary>
    public void FillComboWithSelectedIndex(ComboBoxEdit combo)
    {
        combo.Properties.Items.Clear();
        foreach (KeyValuePair<string, string> item in LookupTables.SelectableEntries)
            combo.Properties.Items.Add(item.Key);
        combo.SelectedIndex = 0;
    }

    /// <summary>
    /// Unlike FillComboWithSelectedIndex, index 0 here is the blank item, so the combo starts with
    /// no choice.
    /// </summary>
    public void FillComboWithBlankFirst(ComboBoxEdit combo)
    {
        combo.Properties.Items.Clear();
        combo.Properties.Items.Add(string.Empty);
        foreach (KeyValuePair<string, string> item in LookupTables.SelectableEntries)
            combo.Properties.Items.Add(item.Key);
        combo.SelectedIndex = 0;
    }

    /// <summary>
    /// Lists the FourthEntries keys without setting a selection, so the previous edit value
    /// remains.
    /// </summary>
    public void FillComboFromFourthList(ComboBoxEdit combo)
    {
        combo.Properties.Items.Clear();
        foreach (KeyValuePair<string, string> item in LookupTables.FourthEntries)
            combo.Properties.Items.Add(item.Key);
    }

    /// <summary>
    /// Items are cleared and typing is disabled before the query runs, so a failed query leaves an
    /// empty, pick-only combo. Each row adds the text of one fixed column.
    /// </summary>
    public void FillComboFromQuery(ComboBoxEdit combo, string key)
    {
        this.query = new QueryBuilder(this.connection);
        combo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        combo.Properties.Items.Clear();
        this.query.SetCommandText(StringTable.Get(1859987328));
        this.query.AddParameter(StringTable.Get(1859985325), key);
        DataTable dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return;

        foreach (DataRow dr in dt.Rows)
            combo.Properties.Items.Add(ValueConverter.ToText(dr[StringTable.Get(1859985250)]));

        dt = null;
    }

    /// <summary>
    /// Blank item first, then the FifthEntries keys; no selection is made.
    /// </summary>
    public void FillComboFromFifthList(ComboBoxEdit combo)
    {
        combo.Properties.Items.Clear();
        combo.Properties.Items.Add(string.Empty);
        foreach (KeyValuePair<string, string> item in LookupTables.FifthEntries)
            combo.Properties.Items.Add(item.Key);
    }

    /// <summary>
    /// Lists the SixthEntries keys with no selection.
    /// </summary>
    public void FillComboFromSixthList(ComboBoxEdit combo)
    {
        combo.Properties.Items.Clear();
        foreach (KeyValuePair<string, string> item in LookupTables.SixthEntries)
            combo.Properties.Items.Add(item.Key);
    }

    /// <summary>
    /// Lists the SeventhEntries keys with no selection.
    /// </summary>
    public void FillComboFromSeventhList(ComboBoxEdit combo)
    {
        combo.Properties.Items.Clear();
        foreach (KeyValuePair<string, string> item in LookupTables.SeventhEntries)
            combo.Properties.Items.Add(item.Key);
    }

    /// <summary>
    /// Each SixthEntries pair becomes a checked, enabled item with the key as its value and the
    /// dictionary value as its description.
    /// </summary>
    public void FillCheckListFromList(CheckedListBoxControl list)
    {
        list.Items.Clear();
        foreach (KeyValuePair<string, string> item in LookupTables.SixthEntries)
            list.Items.Add(item.Key, item.Value, CheckState.Checked, true);
    }

    /// <summary>
    /// Like FillComboFromQuery with a different command and column, but the edit value is cleared
    /// first, so even a failed query leaves nothing selected.
    /// </summary>
    public void FillComboFromQueryClearing(ComboBoxEdit combo, string key)
    {
        this.query = new QueryBuilder(this.connection);
        combo.EditValue = string.Empty;
        combo.Properties.TextEditStyle = TextEditStyles.DisableTextEditor;
        combo.Properties.Items.Clear();
        this.query.SetCommandText(StringTable.Get(1859987299));
        this.query.AddParameter(StringTable.Get(1859985325), key);
        DataTable dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return;

        foreach (DataRow dr in dt.Rows)
            combo.Properties.Items.Add(ValueConverter.ToText(dr[StringTable.Get(1859992123)]));

        dt = null;
    }

    /// <summary>
    /// Items are cleared only after a successful query, so on failure the combo keeps its previous
    /// items.
    /// </summary>
    public void FillComboFromSimpleQuery(ComboBoxEdit combo)
    {
        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859986625));
        DataTable dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return;

        combo.Properties.Items.Clear();
        foreach (DataRow dr in dt.Rows)
            combo.Properties.Items.Add(ValueConverter.ToText(dr[StringTable.Get(1859986570)]));

        dt = null;
    }

    /// <summary>
    /// Same as FillComboFromSimpleQuery with a different command, reading the same column
    /// FillComboFromQuery reads.
    /// </summary>
    public void FillComboFromColumnQuery(ComboBoxEdit combo)
    {
        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859986560));
        DataTable dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return;

        combo.Properties.Items.Clear();
        foreach (DataRow dr in dt.Rows)
            combo.Properties.Items.Add(ValueConverter.ToText(dr[StringTable.Get(1859985250)]));

        dt = null;
    }

    /// <summary>
    /// On success replaces the list with one checked, enabled item per row, taking the value from
    /// the column BindCodeNameLookUp calls code and the description from the one it calls name; on
    /// failure the old items stay.
    /// </summary>
    public void FillCheckListFromQuery(CheckedListBoxControl list, string key)
    {
        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859986506));
        this.query.AddParameter(StringTable.Get(1859986432), key);
        DataTable dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return;

        list.Items.Clear();
        foreach (DataRow dr in dt.Rows)
            list.Items.Add(ValueConverter.ToDisplayText(dr[StringTable.Get(1859986492)]), ValueConverter.ToDisplayText(dr[StringTable.Get(1859986473)]), CheckState.Checked, true);

        dt = null;
    }

    /// <summary>
    /// Parameterless counterpart of FillCheckListFromQuery with the same item layout and the same
    /// keep-on-failure rule.
    /// </summary>
    public void FillCheckListFromSimpleQuery(CheckedListBoxControl list)
    {
        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859986470));
        DataTable dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return;

        list.Items.Clear();
        foreach (DataRow dr in dt.Rows)
            list.Items.Add(ValueConverter.ToDisplayText(dr[StringTable.Get(1859986492)]), ValueConverter.ToDisplayText(dr[StringTable.Get(1859986473)]), CheckState.Checked, true);

        dt = null;
    }

    /// <summary>
    /// Builds a plain text column with no format, shown, default alignment and no sort order.
    /// </summary>
    private static LookUpColumnInfo TextColumn(string fieldName, string caption, int width)
    {
        return new LookUpColumnInfo(fieldName, caption, width, FormatType.None, string.Empty, true, HorzAlignment.Default, ColumnSortOrder.None);
    }

    /// <summary>
    /// Columns are appended, not replaced, so callers clear Columns first; without that, repeated
    /// setup would add the columns again.
    /// </summary>
    private static void BindLookUp(LookUpEdit edit, DataTable table, string displayMember, string valueMember, params LookUpColumnInfo[] columns)
    {
        edit.Properties.DisplayMember = displayMember;
        edit.Properties.ValueMember = valueMember;
        edit.Properties.TextEditStyle = TextEditStyles.Standard;
        edit.Properties.DataSource = table;
        edit.Properties.Columns.AddRange(columns);
    }

    /// <summary>
    /// Resets the editor, then binds table so it shows the name column and stores the code column,
    /// with widths 30 and 70 and each column captioned with its own field name.
    /// </summary>
    private static void BindCodeNameLookUp(LookUpEdit edit, DataTable table)
    {
        string code = StringTable.Get(1859986492);
        string name = StringTable.Get(1859986473);
        edit.Properties.Columns.Clear();
        edit.Properties.DataSource = null;
        BindLookUp(edit, table, name, code, TextColumn(code, code, 30), TextColumn(name, name, 70));
    }

    /// <summary>
    /// Inserting at position 0 puts the blank row first, giving an empty choice; the table must
    /// contain both columns or the assignment throws.
    /// </summary>
    private static void InsertBlankRow(DataTable table, string firstColumn, string secondColumn)
    {
        DataRow blank = table.NewRow();
        blank[firstColumn] = string.Empty;
        blank[secondColumn] = string.Empty;
        table.Rows.InsertAt(blank, 0);
    }

    /// <summary>
    /// Returns null on failure; otherwise the rows with a blank row first. The Setup*LookUps
    /// methods bind this one table instance to all their editors.
    /// </summary>
    private DataTable LoadCodeNameTable(string key)
    {
        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859985989));
        this.query.AddParameter(StringTable.Get(1859986432), key);
        DataTable dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return null;

        InsertBlankRow(dt, StringTable.Get(1859986492), StringTable.Get(1859986473));
        return dt;
    }

    /// <summary>
    /// Binds the editor to a fixed query filled under a fixed table name, showing a name column and
    /// storing the code, with captions from fixed strings. On failure the editor is left with no
    /// columns and no data source.
    /// </summary>
    public void SetupLookUpWithCodeColumns(LookUpEdit edit)
    {
        DataTable dt;
        string tableName = StringTable.Get(1859986925);
        edit.Properties.Columns.Clear();
        edit.Properties.DataSource = null;
        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859986833));
        dt = null;

        if (this.query.FillTable(tableName, ref dt) > 0)
            return;

        string code = StringTable.Get(1859986492);
        string name = StringTable.Get(1859986780);
        InsertBlankRow(dt, code, name);
        BindLookUp(edit, dt, name, code, TextColumn(code, StringTable.Get(1859997609), 30), TextColumn(name, StringTable.Get(1859986766), 70));
        dt = null;
    }

    /// <summary>
    /// Same steps as SetupLookUpWithCodeColumns with a different command, display column and
    /// caption.
    /// </summary>
    public void SetupLookUpWithAltColumns(LookUpEdit edit)
    {
        DataTable dt;
        string tableName = StringTable.Get(1859986925);
        edit.Properties.Columns.Clear();
        edit.Properties.DataSource = null;
        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859986808));
        dt = null;

        if (this.query.FillTable(tableName, ref dt) > 0)
            return;

        string code = StringTable.Get(1859986492);
        string name = StringTable.Get(1859986749);
        InsertBlankRow(dt, code, name);
        BindLookUp(edit, dt, name, code, TextColumn(code, StringTable.Get(1859997609), 30), TextColumn(name, StringTable.Get(1859986732), 70));
        dt = null;
    }

    /// <summary>
    /// Same steps against another table name and command, with different code and display columns.
    /// </summary>
    public void SetupLookUpWithSecondaryColumns(LookUpEdit edit)
    {
        DataTable dt;
        string tableName = StringTable.Get(1859986130);
        edit.Properties.Columns.Clear();
        edit.Properties.DataSource = null;
        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859986115));
        dt = null;

        if (this.query.FillTable(tableName, ref dt) > 0)
            return;

        string code = StringTable.Get(1859985265);
        string name = StringTable.Get(1859992074);
        InsertBlankRow(dt, code, name);
        BindLookUp(edit, dt, name, code, TextColumn(code, StringTable.Get(1859997609), 30), TextColumn(name, StringTable.Get(1859986100), 70));
        dt = null;
    }

    /// <summary>
    /// Builds the table in memory from NumericEntries instead of querying: a blank row with value
    /// 0, then one row per entry. Display and value member are both the code column, and the value
    /// column uses numeric formatting with a fixed format string.
    /// </summary>
    public void SetupLookUpWithNumericValues(LookUpEdit edit)
    {
        string code = StringTable.Get(1859986492);
        string value = StringTable.Get(1859986001);
        DataTable dt = new DataTable(StringTable.Get(1859986081));
        dt.Columns.Add(code);
        dt.Columns.Add(value, typeof(double));
        edit.EditValue = string.Empty;

        DataRow blank = dt.NewRow();
        blank[code] = string.Empty;
        blank[value] = 0m;
        dt.Rows.Add(blank);

        foreach (KeyValuePair<string, double> item in LookupTables.NumericEntries)
        {
            DataRow dr = dt.NewRow();
            dr[code] = item.Key;
            dr[value] = item.Value;
            dt.Rows.Add(dr);
        }

        edit.Properties.Columns.Clear();
        edit.Properties.DataSource = null;
        BindLookUp(edit, dt, code, code,
            TextColumn(code, code, 60),
            new LookUpColumnInfo(value, value, 40, FormatType.Numeric, StringTable.Get(1859985997), true, HorzAlignment.Default, ColumnSortOrder.None));
        dt = null;
    }

    /// <summary>
    /// Clears the edit value, loads the code/name table for key and binds it. For one fixed key,
    /// when LookupDisplayMode differs from a fixed string, the editor shows the code instead of the
    /// name; the stored value is the code either way.
    /// </summary>
    public void SetupLookUpForKey(LookUpEdit edit, string key)
    {
        edit.EditValue = string.Empty;
        DataTable dt = LoadCodeNameTable(key);
        if (dt == null)
            return;

        string code = StringTable.Get(1859986492);
        string name = StringTable.Get(1859986473);
        edit.Properties.Columns.Clear();
        edit.Properties.DataSource = null;

        string display = name;
        if (key.Equals(StringTable.Get(1859985980)) && !AppSettings.LookupDisplayMode.Equals(StringTable.Get(1859985963)))
            display = code;

        BindLookUp(edit, dt, display, code, TextColumn(code, code, 30), TextColumn(name, name, 70));
        dt = null;
    }

    /// <summary>
    /// Both editors get the same table instance. On failure their edit values are already cleared,
    /// but columns and data source are left as they were.
    /// </summary>
    public void SetupTwoLookUps(LookUpEdit first, LookUpEdit second, string key)
    {
        first.EditValue = string.Empty;
        second.EditValue = string.Empty;
        DataTable dt = LoadCodeNameTable(key);
        if (dt == null)
            return;

        BindCodeNameLookUp(first, dt);
        BindCodeNameLookUp(second, dt);
        dt = null;
    }

    /// <summary>
    /// Same as SetupTwoLookUps for four editors sharing one loaded table.
    /// </summary>
    public void SetupFourLookUps(LookUpEdit first, LookUpEdit second, LookUpEdit third, LookUpEdit fourth, string key)
    {
        first.EditValue = string.Empty;
        second.EditValue = string.Empty;
        third.EditValue = string.Empty;
        fourth.EditValue = string.Empty;
        DataTable dt = LoadCodeNameTable(key);
        if (dt == null)
            return;

        BindCodeNameLookUp(first, dt);
        BindCodeNameLookUp(second, dt);
        BindCodeNameLookUp(third, dt);
        BindCodeNameLookUp(fourth, dt);
        dt = null;
    }

    /// <summary>
    /// Array form of the same steps for eight editors: clear each value, load the table once, then
    /// bind every editor to it.
    /// </summary>
    public void SetupEightLookUps(LookUpEdit first, LookUpEdit second, LookUpEdit third, LookUpEdit fourth, LookUpEdit fifth, LookUpEdit sixth, LookUpEdit seventh, LookUpEdit eighth, string key)
    {
        LookUpEdit[] edits = new LookUpEdit[] { first, second, third, fourth, fifth, sixth, seventh, eighth };
        foreach (LookUpEdit edit in edits)
            edit.EditValue = string.Empty;

        DataTable dt = LoadCodeNameTable(key);
        if (dt == null)
            return;

        foreach (LookUpEdit edit in edits)
            BindCodeNameLookUp(edit, dt);
        dt = null;
    }

    /// <summary>
    /// Shows and stores the code column; the second column displays a different name column than
    /// BindCodeNameLookUp uses, with captions from the caller.
    /// </summary>
    private static void BindCaptionedLookUp(LookUpEdit edit, DataTable table, string codeCaption, string nameCaption)
    {
        string code = StringTable.Get(1859986492);
        BindLookUp(edit, table, code, code, TextColumn(code, codeCaption, 30), TextColumn(StringTable.Get(1859986363), nameCaption, 70));
    }

    /// <summary>
    /// Captions come from AppSettings, and the queried rows get a blank first row before binding.
    /// On failure the editor is left with no columns and no data source.
    /// </summary>
    public void SetupLookUpWithTextColumns(LookUpEdit edit)
    {
        DataTable dt;
        string tableName = StringTable.Get(1859986387);
        string codeCaption = AppSettings.CaptionCode;
        string nameCaption = AppSettings.CaptionName;
        edit.Properties.Columns.Clear();
        edit.Properties.DataSource = null;
        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859986373));
        dt = null;

        if (this.query.FillTable(tableName, ref dt) > 0)
            return;

        InsertBlankRow(dt, StringTable.Get(1859986492), StringTable.Get(1859986363));
        BindCaptionedLookUp(edit, dt, codeCaption, nameCaption);
        dt = null;
    }

    /// <summary>
    /// Two editors are cleared and then bound to one queried table with the same AppSettings
    /// captions.
    /// </summary>
    public void SetupTwoLookUpsWithColumns(LookUpEdit first, LookUpEdit second)
    {
        DataTable dt;
        string tableName = StringTable.Get(1859986387);
        string codeCaption = AppSettings.CaptionCode;
        string nameCaption = AppSettings.CaptionName;
        first.Properties.Columns.Clear();
        first.Properties.DataSource = null;
        second.Properties.Columns.Clear();
        second.Properties.DataSource = null;
        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859986373));
        dt = null;

        if (this.query.FillTable(tableName, ref dt) > 0)
            return;

        InsertBlankRow(dt, StringTable.Get(1859986492), StringTable.Get(1859986363));
        BindCaptionedLookUp(first, dt, codeCaption, nameCaption);
        BindCaptionedLookUp(second, dt, codeCaption, nameCaption);
        dt = null;
    }

    /// <summary>
    /// Clears the value, queries without parameters, adds a blank row and binds name-showing,
    /// code-storing columns; a failed query returns after only the value was cleared.
    /// </summary>
    public void SetupLookUpWithNamedColumns(LookUpEdit edit)
    {
        edit.EditValue = string.Empty;
        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859986346));
        DataTable dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return;

        InsertBlankRow(dt, StringTable.Get(1859986492), StringTable.Get(1859986473));
        BindCodeNameLookUp(edit, dt);
        dt = null;
    }

    /// <summary>
    /// Same as SetupLookUpWithNamedColumns for two editors sharing one table.
    /// </summary>
    public void SetupTwoLookUpsNamed(LookUpEdit first, LookUpEdit second)
    {
        first.EditValue = string.Empty;
        second.EditValue = string.Empty;
        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859986346));
        DataTable dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return;

        InsertBlankRow(dt, StringTable.Get(1859986492), StringTable.Get(1859986473));
        BindCodeNameLookUp(first, dt);
        BindCodeNameLookUp(second, dt);
        dt = null;
    }

    /// <summary>
    /// Returns the name column of the first row for the bound code, or empty on failure or no row.
    /// </summary>
    public string FetchFirstNameByCode(string code)
    {
        DataTable dt;
        string _Result = string.Empty;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859986290));
        this.query.AddParameter(StringTable.Get(1859986235), code);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return _Result;

        if (dt != null && dt.Rows.Count > 0)
            _Result = ValueConverter.ToText(dt.Rows[0][StringTable.Get(1859986473)]);

        dt = null;

        return _Result;
    }

    /// <summary>
    /// Uses the cell's own ToString, so a DBNull cell adds an empty item. Items are cleared only
    /// after a successful query.
    /// </summary>
    public void FillComboFromDataTable(ComboBoxEdit combo)
    {
        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859986231));
        DataTable dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return;

        combo.Properties.Items.Clear();
        foreach (DataRow dr in dt.Rows)
            combo.Properties.Items.Add(dr[StringTable.Get(1859985608)].ToString());

        dt = null;
    }

    /// <summary>
    /// Restricted list for Cashier and Guest, full list for every other role; unlike
    /// FillComboForRole, Guest also gets the restricted list here, and no value is selected.
    /// </summary>
    public void FillRepositoryComboItems(RepositoryItemComboBox comboItem)
    {
        comboItem.Items.Clear();
        if (AppSettings.PrimaryPolicy == AppSettings.UserRole.Cashier || AppSettings.PrimaryPolicy == AppSettings.UserRole.Guest)
        {
            foreach (KeyValuePair<string, string> item in LookupTables.RestrictedEntries)
                comboItem.Items.Add(item.Key);
        }
        else
        {
            foreach (KeyValuePair<string, string> item in LookupTables.Entries)
                comboItem.Items.Add(item.Key);
        }
    }

    /// <summary>
    /// Pick-only list of the FifthEntries keys, without the blank item FillComboFromFifthList adds.
    /// </summary>
    public void FillRepositoryComboFromList(RepositoryItemComboBox comboItem)
    {
        comboItem.TextEditStyle = TextEditStyles.DisableTextEditor;
        comboItem.Items.Clear();
        foreach (KeyValuePair<string, string> item in LookupTables.FifthEntries)
            comboItem.Items.Add(item.Key);
    }

    /// <summary>
    /// Pick-only list of the SixthEntries keys.
    /// </summary>
    public void FillRepositoryComboFromSecondList(RepositoryItemComboBox comboItem)
    {
        comboItem.TextEditStyle = TextEditStyles.DisableTextEditor;
        comboItem.Items.Clear();
        foreach (KeyValuePair<string, string> item in LookupTables.SixthEntries)
            comboItem.Items.Add(item.Key);
    }

    /// <summary>
    /// Repository counterpart of FillComboFromQuery: items are cleared before the query, so a
    /// failure leaves the list empty.
    /// </summary>
    public void FillRepositoryComboFromQuery(RepositoryItemComboBox comboItem, string key)
    {
        this.query = new QueryBuilder(this.connection);
        comboItem.TextEditStyle = TextEditStyles.DisableTextEditor;
        comboItem.Items.Clear();
        this.query.SetCommandText(StringTable.Get(1859987328));
        this.query.AddParameter(StringTable.Get(1859985325), key);
        DataTable dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return;

        foreach (DataRow dr in dt.Rows)
            comboItem.Items.Add(ValueConverter.ToText(dr[StringTable.Get(1859985250)]));

        dt = null;
    }

    /// <summary>
    /// Pick-only list of the FourthEntries keys.
    /// </summary>
    public void FillRepositoryComboFromThirdList(RepositoryItemComboBox comboItem)
    {
        comboItem.TextEditStyle = TextEditStyles.DisableTextEditor;
        comboItem.Items.Clear();
        foreach (KeyValuePair<string, string> item in LookupTables.FourthEntries)
            comboItem.Items.Add(item.Key);
    }

    /// <summary>
    /// An empty unit or the first fixed unit string multiplies by factor, the second divides, and
    /// any other unit gives 0. The result is rounded to AppSettings.RoundingDigits: 3 times 2.5
    /// gives 7.5 and 10 divided by 4 gives 2.5. Math.Round throws if that digit count is outside 0
    /// to 15.
    /// </summary>
    public double ApplyUnitFactor(string unit, double factor, double quantity)
    {
        double result = 0;
        if (unit.Equals(StringTable.Get(1860005465)) || unit.Equals(string.Empty))
            result = quantity * factor;
        else if (unit.Equals(StringTable.Get(1860003119)))
            result = quantity / factor;

        result = Math.Round(result, AppSettings.RoundingDigits);
        return result;
    }

    /// <summary>
    /// Returns the factor stored for the trimmed unit, or for DefaultUnit when unit is empty. A
    /// missing key or a stored value of zero or less gives 1.0, so the result is never zero or
    /// negative.
    /// </summary>
    public double GetConversionFactor(string unit)
    {
        double result = 0;
        string unitKey = unit.Trim();
        if (unit.Equals(string.Empty))
            unitKey = AppSettings.DefaultUnit;

        LookupTables.ConversionFactors.TryGetValue(unitKey, out result);

        if (result <= 0)
            result = 1.0;

        return result;
    }

    /// <summary>
    /// A missing key gives an empty symbol, which callers treat as no symbol.
    /// </summary>
    public string GetUnitSymbol(string unit)
    {
        string result = string.Empty;
        string unitKey = unit.Trim();
        if (unit.Equals(string.Empty))
            unitKey = AppSettings.DefaultUnit;

        // On a miss TryGetValue may leave result null, so it is set back to empty.
        if (!LookupTables.UnitSymbols.TryGetValue(unitKey, out result))
            result = string.Empty;

        return result;
    }

    /// <summary>
    /// Returns 1 on a failed query. It returns 0 with factor set only when a row exists, and otherwise
    /// returns the raw FillTable result. The four text outputs are written only when classification
    /// display is on.
    /// </summary>
    public int LoadOptionDetails(string unit, ref double factor, ref string classification1, ref string classification2, ref string classification3, ref string classification4)
    {
        int result = -1;
        DataTable db;
        string unitKey = unit.Trim();
        if (unit.Equals(string.Empty))
            unitKey = AppSettings.DefaultUnit;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859985604));
        this.query.AddParameter(StringTable.Get(1859985543), unitKey);

        db = null;

        result = this.query.FillTable(StringTable.Get(1859996294), ref db);

        if (result > 0)
            return 1;

        // db is read without a null check, so this relies on FillTable producing a table when it
        // reports success. With no row, factor and all four texts keep the caller's values.
        if (db.Rows.Count > 0)
        {
            result = 0;
            factor = ValueConverter.ToDouble(db.Rows[0][StringTable.Get(1859985591)]);

            if (AppSettings.ShowClassification)
            {
                classification1 = ValueConverter.ToText(db.Rows[0][StringTable.Get(1859985580)]);
                classification2 = ValueConverter.ToText(db.Rows[0][StringTable.Get(1859985491)]);
                classification3 = ValueConverter.ToText(db.Rows[0][StringTable.Get(1859985473)]);
                classification4 = ValueConverter.ToText(db.Rows[0][StringTable.Get(1859985526)]);
            }
        }

        return result;
    }

    /// <summary>
    /// Returns the first row's text, falling back to DefaultUnit when that text is empty or no row
    /// exists. A failed query returns empty and skips the fallback.
    /// </summary>
    public string FetchFirstTextOrDefault(string code)
    {
        string result = string.Empty;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859985508));
        this.query.AddParameter(StringTable.Get(1859986235), code);
        DataTable dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return result;

        if (dt.Rows.Count > 0)
            result = ValueConverter.ToText(dt.Rows[0][StringTable.Get(1859989092)]);

        if (result.Equals(string.Empty))
            result = AppSettings.DefaultUnit;

        return result;
    }

    /// <summary>
    /// All eleven outputs start empty; a blank code, a failed query or no row returns them that
    /// way, otherwise the first row fills them from eleven columns.
    /// </summary>
    public void LoadDetailedRecord(string code, out string field1, out string field2, out string field3, out string field4, out string field5, out string field6, out string field7, out string field8, out string field9, out string field10, out string field11)
    {
        DataTable dt;
        field1 = string.Empty;
        field2 = string.Empty;
        field3 = string.Empty;
        field4 = string.Empty;
        field5 = string.Empty;
        field6 = string.Empty;
        field7 = string.Empty;
        field8 = string.Empty;
        field9 = string.Empty;
        field10 = string.Empty;
        field11 = string.Empty;

        if (code.Trim().Equals(string.Empty))
            return;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1859985443));
        this.query.AddParameter(StringTable.Get(1859985909), code);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return;

        if (dt.Rows.Count > 0)
        {
            DataRow dr = dt.Rows[0];
            field1 = ValueConverter.ToText(dr[StringTable.Get(1859985894)]);
            field2 = ValueConverter.ToText(dr[StringTable.Get(1859985811)]);
            field3 = ValueConverter.ToText(dr[StringTable.Get(1859985805)]);
            field4 = ValueConverter.ToText(dr[StringTable.Get(1859985855)]);
            field5 = ValueConverter.ToText(dr[StringTable.Get(1859986492)]);
            field6 = ValueConverter.ToText(dr[StringTable.Get(1859985837)]);
            field7 = ValueConverter.ToText(dr[StringTable.Get(1859985754)]);
            field8 = ValueConverter.ToText(dr[StringTable.Get(1859985751)]);
            field9 = ValueConverter.ToText(dr[StringTable.Get(1859985740)]);
            field10 = ValueConverter.ToText(dr[StringTable.Get(1859985785)]);
            field11 = ValueConverter.ToText(dr[StringTable.Get(1859985782)]);
        }
    }

    /// <summary>
    /// Both wrappers only choose the command and the parameter name; LoadNames does the rest.
    /// </summary>
    public void LoadNamesByCode(string code, out string name1, out string name2)
    {
        LoadNames(StringTable.Get(1859985763), StringTable.Get(1859985715), code, out name1, out name2);
    }

    public void LoadNamesByAlternateCode(string code, out string name1, out string name2)
    {
        LoadNames(StringTable.Get(1859985711), StringTable.Get(1860034291), code, out name1, out name2);
    }

    /// <summary>
    /// Returns two name columns from the first row, or two empty strings when the code is blank,
    /// the query fails or no row matches.
    /// </summary>
    private void LoadNames(string commandText, string parameterName, string code, out string name1, out string name2)
    {
        DataTable dt;
        name1 = string.Empty;
        name2 = string.Empty;

        if (code.Trim().Equals(string.Empty))
            return;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(commandText);
        this.query.AddParameter(parameterName, code);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return;

        if (dt.Rows.Count > 0)
        {
            name1 = ValueConverter.ToText(dt.Rows[0][StringTable.Get(1859985894)]);
            name2 = ValueConverter.ToText(dt.Rows[0][StringTable.Get(1859985811)]);
        }
    }

    /// <summary>
    /// Joins six column values, each after its own fixed label fragment, and ends with the same
    /// fixed terminator BuildDetailText uses as its line end.
    /// </summary>
    private static string BuildDetailLine(DataRow dr)
    {
        return StringTable.Get(1860034143) + ValueConverter.ToText(dr[StringTable.Get(1859986473)])
            + StringTable.Get(1860034121) + ValueConverter.ToText(dr[StringTable.Get(1860034175)])
            + StringTable.Get(1860034154) + ValueConverter.ToText(dr[StringTable.Get(1860034074)])
            + StringTable.Get(1860034071) + ValueConverter.ToText(dr[StringTable.Get(1860034052)])
            + StringTable.Get(1860034102) + ValueConverter.ToText(dr[StringTable.Get(1860034084)])
            + StringTable.Get(1860034519) + ValueConverter.ToText(dr[StringTable.Get(1860034503)])
            + StringTable.Get(1860034550);
    }

    /// <summary>
    /// With a non-blank code and a successful query, every output starts empty or zero, the first
    /// row fills them, a zero term becomes DefaultTerm, and an empty or one specific status becomes
    /// DefaultStatus. With a blank code or a failed query, fixed fallback values are used, with
    /// status taken from the same string FillStatusComboItems selects.
    /// </summary>
    public void LoadPricingDetails(string code, out string name, out string detail, out string text, out string status, out string refCode, out int term, out double amount, out string note, out double value)
    {
        DataTable dt;

        if (!code.Trim().Equals(string.Empty))
        {
            this.query = new QueryBuilder(this.connection);
            this.query.SetCommandText(StringTable.Get(1860034286));
            this.query.AddParameter(StringTable.Get(1859986235), code);
            dt = null;

            if (this.query.FillTable(StringTable.Get(1859996294), ref dt) <= 0)
            {
                name = string.Empty;
                detail = string.Empty;
                text = string.Empty;
                status = string.Empty;
                refCode = string.Empty;
                term = 0;
                amount = 0;
                note = string.Empty;
                value = 0;

                if (dt.Rows.Count > 0)
                {
                    DataRow dr = dt.Rows[0];
                    detail = BuildDetailLine(dr);
                    name = ValueConverter.ToText(dr[StringTable.Get(1859986473)]);
                    text = ValueConverter.ToText(dr[StringTable.Get(1859989092)]);
                    status = ValueConverter.ToText(dr[StringTable.Get(1860034541)]);
                    refCode = ValueConverter.ToText(dr[StringTable.Get(1860034462)]);
                    term = ValueConverter.ToInt(dr[StringTable.Get(1860034440)]);
                    amount = ValueConverter.ToDouble(dr[StringTable.Get(1860034491)]);
                    note = ValueConverter.ToText(dr[StringTable.Get(1860034472)]);
                    value = ValueConverter.ToDouble(dr[StringTable.Get(1860034399)]);
                }

                // Runs even when no row was found, so an unmatched code still comes back with
                // DefaultTerm and DefaultStatus.
                if (term == 0)
                    term = AppSettings.DefaultTerm;

                if (status.Equals(StringTable.Get(1860034376)) || status.Equals(string.Empty))
                    status = AppSettings.DefaultStatus;

                return;
            }
        }

        // Fallback path: status and note get fixed strings while term stays 0, with none of the
        // defaults the success path substitutes.
        name = string.Empty;
        detail = string.Empty;
        text = string.Empty;
        status = StringTable.Get(1859987438);
        refCode = string.Empty;
        note = StringTable.Get(1859997229);
        value = 0;
        term = 0;
        amount = 0;
    }

    /// <summary>
    /// Builds seven caption-and-value lines from the first row, with captions from AppSettings; the
    /// seventh also carries the same labelled extra field BuildDetailLine ends with. A failed query
    /// or no row gives an empty string.
    /// </summary>
    public void BuildDetailText(string code, out string text)
    {
        DataTable dt;
        string result = string.Empty;
        string caption1 = AppSettings.CaptionCode;
        string caption2 = AppSettings.CaptionName;
        string caption3 = AppSettings.Caption3;
        string caption4 = AppSettings.Caption4;
        string caption5 = AppSettings.Caption5;
        string caption6 = AppSettings.Caption6;
        string caption7 = AppSettings.Caption7;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1860034426));
        this.query.AddParameter(StringTable.Get(1859986235), code);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
        {
            text = string.Empty;
            return;
        }

        if (dt.Rows.Count > 0)
        {
            DataRow dr = dt.Rows[0];
            string separator = StringTable.Get(1860033753);
            string lineEnd = StringTable.Get(1860034550);
            result = caption1 + separator + ValueConverter.ToText(dr[StringTable.Get(1859986492)]) + lineEnd
                + caption2 + separator + ValueConverter.ToText(dr[StringTable.Get(1859986363)]) + lineEnd
                + caption3 + separator + ValueConverter.ToText(dr[StringTable.Get(1860033751)]) + lineEnd
                + caption4 + separator + ValueConverter.ToText(dr[StringTable.Get(1860033734)]) + lineEnd
                + caption5 + separator + ValueConverter.ToText(dr[StringTable.Get(1860033781)]) + lineEnd
                + caption6 + separator + ValueConverter.ToText(dr[StringTable.Get(1860033764)]) + lineEnd
                + caption7 + separator + ValueConverter.ToText(dr[StringTable.Get(1860033675)])
                + StringTable.Get(1860034519) + ValueConverter.ToText(dr[StringTable.Get(1860034503)]) + lineEnd;
        }

        text = result;
    }

    /// <summary>
    /// Applies BuildDetailLine to the first row of a code query, or returns empty on failure or no
    /// row.
    /// </summary>
    public string BuildDetailSummary(string code)
    {
        DataTable dt;
        string result = string.Empty;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1860033722));
        this.query.AddParameter(StringTable.Get(1859986235), code);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return result;

        if (dt.Rows.Count > 0)
            result = BuildDetailLine(dt.Rows[0]);

        return result;
    }

    /// <summary>
    /// Both wrappers pass their own command and column to FetchTextByCode.
    /// </summary>
    public string FetchNameByCode(string code)
    {
        return FetchTextByCode(StringTable.Get(1860033570), code, StringTable.Get(1859986473));
    }

    public string FetchAltNameByCode(string code)
    {
        return FetchTextByCode(StringTable.Get(1860033936), code, StringTable.Get(1860033862));
    }

    /// <summary>
    /// Binds code under a fixed parameter name and returns the given column of the first row, or
    /// empty on failure or no row.
    /// </summary>
    private string FetchTextByCode(string commandText, string code, string column)
    {
        DataTable dt;
        string result = string.Empty;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(commandText);
        this.query.AddParameter(StringTable.Get(1859986235), code);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return result;

        if (dt.Rows.Count > 0)
            result = ValueConverter.ToText(dt.Rows[0][column]);

        return result;
    }

    public double GetDefaultRate(string code)
    {
        return 0;
    }

    /// <summary>
    /// Runs on the caller's builder. The FillTable status is ignored, so the caller receives
    /// whatever table it produced, possibly null.
    /// </summary>
    public DataTable LoadTableByName(string name, QueryBuilder builder)
    {
        DataTable dt = null;
        builder.SetCommandText(StringTable.Get(1860033907));
        builder.AddParameter(StringTable.Get(1859983578), name);
        builder.FillTable(StringTable.Get(1860033835), ref dt);
        return dt;
    }

    /// <summary>
    /// Same as LoadTableByName with a different command.
    /// </summary>
    public DataTable LoadTableByAlternate(string name, QueryBuilder builder)
    {
        DataTable dt = null;
        builder.SetCommandText(StringTable.Get(1860033825));
        builder.AddParameter(StringTable.Get(1859983578), name);
        builder.FillTable(StringTable.Get(1860033835), ref dt);
        return dt;
    }

    /// <summary>
    /// The rate is the int returned by CalculateRate. It is added to every row with the same code
    /// and type. When no row matches, one new row is added; a null table is first created with the
    /// code, type and rate columns.
    /// </summary>
    public DataTable MergeRateRows(ref DataTable table, string itemCode, double quantity, string arg3, string arg4, string typeCode)
    {
        TradeDataAccess trade = new TradeDataAccess(AppConfig.Connection);
        // The rate is computed once, before the table is examined, so every matching row receives
        // the same value.
        int rate = trade.CalculateRate(itemCode, typeCode, arg3, quantity, arg4);

        if (table != null)
        {
            bool found = false;
            // The loop does not stop at the first match, so duplicate rows with the same code and
            // type each get the rate added: a current 3 and a rate of 2 store 5.
            for (int i = 0; i < table.Rows.Count; i++)
            {
                DataRow dr = table.Rows[i];
                double current = ValueConverter.ToDouble(dr[StringTable.Get(1859993054)]);
                string rowCode = ValueConverter.ToText(dr[StringTable.Get(1859983744)]);
                string rowType = ValueConverter.ToText(dr[StringTable.Get(1859981402)]);
                // Code and type are compared with ==, which is ordinal and case-sensitive.
                if (itemCode == rowCode && rowType == typeCode)
                {
                    dr[StringTable.Get(1859993054)] = rate + current;
                    found = true;
                }
            }
            if (!found)
            {
                DataRow row = table.NewRow();
                row[StringTable.Get(1859983744)] = itemCode;
                row[StringTable.Get(1859981402)] = typeCode;
                row[StringTable.Get(1859993054)] = rate;
                table.Rows.Add(row);
            }
        }
        else
        {
            table = new DataTable();
            table.Columns.Add(StringTable.Get(1859983744));
            table.Columns.Add(StringTable.Get(1859981402));
            table.Columns.Add(StringTable.Get(1859993054), typeof(double));
            DataRow row = table.NewRow();
            row[StringTable.Get(1859983744)] = itemCode;
            row[StringTable.Get(1859981402)] = typeCode;
            row[StringTable.Get(1859993054)] = rate;
            table.Rows.Add(row);
        }

        return table;
    }

    /// <summary>
    /// Same FetchTextByCode pattern with its own command and column.
    /// </summary>
    public string FetchNoteByCode(string code)
    {
        return FetchTextByCode(StringTable.Get(1860033177), code, StringTable.Get(1859989800));
    }

    /// <summary>
    /// Same FetchTextByCode pattern, reading the column LoadPricingDetails reads as refCode.
    /// </summary>
    public string FetchCodeByKey(string code)
    {
        return FetchTextByCode(StringTable.Get(1860033115), code, StringTable.Get(1860034462));
    }

    /// <summary>
    /// First row's integer in the column LoadPricingDetails reads as term, or 0 on failure or no
    /// row.
    /// </summary>
    public int FetchIntByKey(string code)
    {
        DataTable dt;
        int result = 0;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1860033038));
        this.query.AddParameter(StringTable.Get(1859986235), code);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return result;

        if (dt.Rows.Count > 0)
            result = ValueConverter.ToInt(dt.Rows[0][StringTable.Get(1860034440)]);

        return result;
    }

    /// <summary>
    /// First row's double in the column LoadPricingDetails reads as amount, or 0 on failure or no
    /// row.
    /// </summary>
    public double FetchAmountByKey(string code)
    {
        DataTable dt;
        double result = 0;

        this.query = new QueryBuilder(this.connection);
        this.query.SetCommandText(StringTable.Get(1860033522));
        this.query.AddParameter(StringTable.Get(1859986235), code);
        dt = null;

        if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return result;

        if (dt.Rows.Count > 0)
            result = ValueConverter.ToDouble(dt.Rows[0][StringTable.Get(1860034491)]);

        return result;
    }

    /// <summary>
    /// Each character is looked up one at a time; SetCommandText gives each pass a new command, so
    /// only that character is bound. A character with no row adds nothing. One specific
    /// character is always kept as it is. A failed query returns the text built so far.
    /// </summary>
    public string ConcatenateMappedChars(string text)
    {
        string result = string.Empty;
        string mapped = string.Empty;
        this.query = new QueryBuilder(this.connection);

        for (int i = 0; i < text.Length; i++)
        {
            this.query.SetCommandText(StringTable.Get(1860033368));
            this.query.AddParameter(StringTable.Get(1859986235), text[i]);
            DataTable dt = null;
            mapped = string.Empty;

            if (this.query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
                return result;

            // When several rows match a character, only the first row's mapped column is used.
            if (dt.Rows.Count > 0)
                mapped = ValueConverter.ToText(dt.Rows[0][StringTable.Get(1860033306)]);

            if (text[i].ToString().Equals(StringTable.Get(1860033302)))
                mapped = text[i].ToString();

            result += mapped;
        }

        return result;
    }

    /// <summary>
    /// Both wrappers differ only in command text and read through FetchQuantity on the caller's
    /// builder.
    /// </summary>
    private static double FetchOpeningQuantity(string code, QueryBuilder builder)
    {
        return FetchQuantity(StringTable.Get(1860033294), code, builder);
    }

    private static double FetchAlternateOpeningQuantity(string code, QueryBuilder builder)
    {
        return FetchQuantity(StringTable.Get(1860033018), code, builder);
    }

    /// <summary>
    /// Returns the first row's quantity column as a double, or 0 on failure or no row, so a missing
    /// row and a stored zero look the same.
    /// </summary>
    private static double FetchQuantity(string commandText, string code, QueryBuilder builder)
    {
        double result = 0;
        builder.SetCommandText(commandText);
        builder.AddParameter(StringTable.Get(1859983578), code);
        DataTable dt = null;

        if (builder.FillTable(StringTable.Get(1859996294), ref dt) > 0)
            return result;

        if (dt != null && dt.Rows.Count > 0)
            result = ValueConverter.ToDouble(dt.Rows[0][StringTable.Get(1860032702)]);

        dt = null;
        return result;
    }

    /// <summary>
    /// Both entry points decide whether opening quantities come from the first or the alternate
    /// query and which pair of columns receives the assigned amount and supplies the used amount.
    /// </summary>
    public static void AllocateByRates(DataTable source, ref DataTable totals, DataTable extra, double discount, double tax, QueryBuilder builder)
    {
        Allocate(source, ref totals, extra, discount, tax, builder, false, StringTable.Get(1860032573), StringTable.Get(1860032557));
    }

    public static void AllocateByRatesWithType(DataTable source, ref DataTable totals, DataTable extra, double discount, double tax, QueryBuilder builder, string type)
    {
        Allocate(source, ref totals, extra, discount, tax, builder, true, StringTable.Get(1860032874), StringTable.Get(1860032793));
    }

    /// <summary>
    /// Allocates per-row amounts from per-code totals in two passes. The first pass makes sure
    /// totals has one row per code in source, seeded from the opening quantity plus matching extra
    /// rows; the second walks source rows in order and takes from those totals. totals and extra
    /// must be non-null tables with the referenced columns; a null source does nothing.
    /// </summary>
    private static void Allocate(DataTable source, ref DataTable totals, DataTable extra, double discount, double tax, QueryBuilder builder, bool useAlternate, string assignedColumn, string usedColumn)
    {
        if (source == null)
            return;

        string skipType = StringTable.Get(1860032600);
        string typeColumn = StringTable.Get(1860032685);
        string codeColumn = StringTable.Get(1860032587);
        string quantityColumn = StringTable.Get(1860032623);
        string takenColumn = StringTable.Get(1860032527);

        foreach (DataRow dr in source.Rows)
        {
            string rowType = ValueConverter.ToText(dr[typeColumn]);
            // Rows of the skip type are ignored here and again in the second pass.
            if (rowType.Equals(skipType))
                continue;

            string code = ValueConverter.ToText(dr[codeColumn]);
            // The opening quantity is queried for every eligible row, even when totals already has
            // a row for the code and the value is not used.
            double opening = useAlternate ? FetchAlternateOpeningQuantity(code, builder) : FetchOpeningQuantity(code, builder);
            string filter = StringTable.Get(1860032634) + code + StringTable.Get(1859994843);
            // Rows added earlier in this loop are visible to Select, so a code repeated in source
            // creates only one totals row.
            DataRow[] existing = totals.Select(filter);

            if (existing.Length == 0)
            {
                double added = 0;
                // Extra rows with the same code add their quantities: an opening of 40 plus extra
                // rows of 5 and 3 seeds 48, with nothing taken yet.
                foreach (DataRow extraRow in extra.Select(filter))
                    added += ValueConverter.ToDouble(extraRow[quantityColumn]);

                DataRow row = totals.NewRow();
                row[StringTable.Get(1860032542)] = code;
                row[quantityColumn] = opening + added;
                row[takenColumn] = 0;
                totals.Rows.Add(row);
            }
        }

        foreach (DataRow dr in source.Rows)
        {
            string rowType = ValueConverter.ToText(dr[typeColumn]);
            if (rowType.Equals(skipType))
                continue;

            string code = ValueConverter.ToText(dr[codeColumn]);
            double used = ValueConverter.ToDouble(dr[usedColumn]);
            double price = ValueConverter.ToDouble(dr[StringTable.Get(1860032978)]);
            double afterDiscount = price - discount / 100d * price;
            // wanted is the price less the discount percent, plus the tax percent of that
            // discounted price: price 100, discount 10 and tax 5 give 90 plus 4.5, so 94.5.
            double wanted = price - discount / 100d * price + tax / 100d * afterDiscount;

            // After the first pass there is normally one totals row per code; if totals already
            // held several, each is applied in turn and the last one's assignment stays on the
            // row.
            foreach (DataRow total in totals.Select(StringTable.Get(1860032634) + code + StringTable.Get(1859994843)))
            {
                double available;
                // For one specific row type the row's own used amount is added to what is
                // available, so that amount counts as available again.
                if (rowType.Equals(StringTable.Get(1860032974)))
                    available = ValueConverter.ToDouble(total[quantityColumn]) + used;
                else
                    available = ValueConverter.ToDouble(total[quantityColumn]);

                double taken = ValueConverter.ToDouble(total[takenColumn]);
                // If the remainder, available minus taken, cannot cover wanted, the row gets the
                // remainder and taken becomes available minus used; otherwise the row gets wanted
                // and taken grows by wanted minus used. With available 100, nothing taken and used
                // 0, a first row wanting 94.5 gets 94.5 and a second gets 5.5, leaving taken at
                // 100.
                if (wanted > available - taken)
                {
                    dr[assignedColumn] = available - taken;
                    total[takenColumn] = available - used;
                }
                else
                {
                    dr[assignedColumn] = wanted;
                    total[takenColumn] = taken + wanted - used;
                }
            }
        }
    }
}
