using System;
using System.Data;
using System.Windows.Forms;
using System.Threading;

internal sealed partial class TradeDataAccess
{
    /// <summary>
    /// Connection passed to the constructor. GetActiveSettings reuses it when it builds a
    /// replacement QueryBuilder, so this reference has to stay valid for the whole life of the
    /// instance.
    /// </summary>
    private DatabaseConnection connection;
    /// <summary>
    /// One query builder shared by every immediate method in the class. Each of those methods
    /// starts with SetCommandText on it and then binds its own parameters. GetActiveSettings
    /// replaces this reference with a new builder on the same connection.
    /// </summary>
    private QueryBuilder query;
    /// <summary>
    /// Gives GetUnitSymbol, whose result decides whether the unit-scaling methods multiply or
    /// divide by a quantity.
    /// </summary>
    private LookupService lookup;
    private ValueConverter converter = new ValueConverter();

    /// <summary>
    /// Builds both helpers on the same connection object, so immediate queries and unit-symbol
    /// lookups go through one connection.
    /// </summary>
    public TradeDataAccess(DatabaseConnection cpu)
    {
        connection = cpu;
        query = new QueryBuilder(connection);
        lookup = new LookupService(connection); 
    }

    /// <summary>
    /// Runs one fixed query with jumlah, pcbpb1 and a constant 0 as its three parameters, and
    /// returns the first row's result column as a double. A positive FillTable result, a null table
    /// and an empty table all give 0, so a true result of 0 cannot be told apart from a failed
    /// call.
    /// </summary>
    public double GetCalculatedAmount(double jumlah, double pcbpb1)
    {
        double hasil = 0;
        query.SetCommandText(StringTable.Get(1860006843));
        query.AddParameter(StringTable.Get(1860006734), jumlah);
        query.AddParameter(StringTable.Get(1860006724), pcbpb1);
        // The third parameter is always bound to the literal 0, whatever the caller passes.
        query.AddParameter(StringTable.Get(1860006770), 0);
        DataTable dtCal = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtCal) > 0)
        {
            return hasil;
        }
        if (dtCal != null && dtCal.Rows.Count > 0)
        {
            // Only row 0 is read. Any further rows the query returns are ignored.
            hasil = ValueConverter.ToDouble(dtCal.Rows[0][StringTable.Get(1860006764)]);
        }

        dtCal = null;
        return hasil;
    }

    /// <summary>
    /// Reads the date column from the first row of a fixed query. DateTime.Now on the local machine
    /// is captured before the query and stays the answer when no row comes back, so the value
    /// returned is not always one the query produced.
    /// </summary>
    public DateTime GetServerDate()
    {
        DateTime ld = DateTime.Now;
        DataTable dtMonitoring = null;
        query.SetCommandText(StringTable.Get(1860006687));
        // The FillTable return value is not checked here. The null and row-count test below covers
        // both a failed fill and an empty result.
        query.FillTable(StringTable.Get(1859996294), ref dtMonitoring);
        if (dtMonitoring != null && dtMonitoring.Rows.Count > 0)
        {
            ld = ValueConverter.ToDateTime(dtMonitoring.Rows[0][StringTable.Get(1860006707)]);
        }
        dtMonitoring = null;

        return ld;
    }

    /// <summary>
    /// Executes at once the same command text and the same twelve bindings that AddPurchaseEntry
    /// queues. It returns 0 when the command yields at least one row, and -1 on a failed fill or
    /// when there are no rows.
    /// </summary>
    public int CheckPurchaseEntry(string entryid, string kodetrans, DateTime datetrans, string kodesatuan, string kodeitem, string kodesupplierpla, double jumlah, string flagppn, double hargabeli, double disc1, double disc2)
    {
        int hasil = -1;
        double hargabelinetto;
        DataTable dtbuffer;
        // The discounts compound: disc1 comes off hargabeli, then disc2 comes off what remains.
        // With hargabeli 100, disc1 10 and disc2 5: 100 - 10 = 90, then 90 - 4.5 = 85.5. Nothing
        // clamps the percentages, so values over 100 produce a negative net price.
        hargabelinetto = (hargabeli - (disc1 / 100 * hargabeli));
        hargabelinetto -= (disc2 / 100 * hargabelinetto);
        query.SetCommandText(StringTable.Get(1860006691));
        query.AddParameter(StringTable.Get(1860005974), entryid);
        query.AddParameter(StringTable.Get(1860005959), kodetrans);
        query.AddParameter(StringTable.Get(1860006002), kodeitem);
        query.AddParameter(StringTable.Get(1860005996), datetrans);
        query.AddParameter(StringTable.Get(1860005917), kodesatuan);
        query.AddParameter(StringTable.Get(1860005897), AppSettings.UserCode);
        // Every purchase-entry variant in this class binds the constant 1 at this key.
        query.AddParameter(StringTable.Get(1860005895), 1);
        query.AddParameter(StringTable.Get(1860005939), kodesupplierpla);
        query.AddParameter(StringTable.Get(1860005923), jumlah);
        query.AddParameter(StringTable.Get(1860006365), flagppn);
        query.AddParameter(StringTable.Get(1860006351), hargabelinetto);
        query.AddParameter(StringTable.Get(1860006394), AppSettings.StationCode);
        dtbuffer = null;
        // A positive FillTable result counts as failure and returns -1 before the table is
        // examined.
        if (query.FillTable(StringTable.Get(1859996294), ref dtbuffer) > 0)
        {
            return hasil;
        }
        if (dtbuffer.Rows.Count > 0)
        {
            hasil = 0;
        }
        return hasil;
    }

    /// <summary>
    /// Queues on the caller's SqlStatementBuilder, without running it, the same command and
    /// bindings that CheckPurchaseEntry executes. Nothing reaches the database until the caller
    /// executes that builder. hasil is never reassigned, so the return value is -1 on every path
    /// and reports no status.
    /// </summary>
    public int AddPurchaseEntry(string entryid, string kodetrans, DateTime datetrans, string kodesatuan, string kodeitem, string kodesupplierpla, double jumlah, string flagppn, double hargabeli, double disc1, double disc2,
                                                                                                                                                                                                                                                        ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        double hargabelinetto;
        // This is the same two-step compounded discount as in CheckPurchaseEntry. The two
        // calculations must stay identical, or a checked entry and a queued entry would carry
        // different net prices for the same inputs.
        hargabelinetto = (hargabeli - (disc1 / 100 * hargabeli));
        hargabelinetto -= (disc2 / 100 * hargabelinetto);

        // This is the command text CheckPurchaseEntry executes directly. The two methods send the
        // same statement, one at once and one queued.
        msql = StringTable.Get(1860006691);

        // StartStatement gets no second argument here, unlike ApplyPurchaseEntry and most other
        // queued commands in this class, which pass a table entry as that argument.
        h.StartStatement(StatementKind.Command);
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005974), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005996), datetrans);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005897), AppSettings.UserCode);
        h.AddColumn(StringTable.Get(1860005895), 1);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), jumlah);
        h.AddColumn(StringTable.Get(1860006365), flagppn);
        h.AddColumn(StringTable.Get(1860006351), hargabelinetto);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);

        // Each queued method calls AppendStatement after its last AddColumn, so any new binding
        // has to go before this call.
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Queues a command text different from AddPurchaseEntry's, with fourteen bindings that add
    /// notes and a second code. Values are bound by position, and the parameter order of this
    /// signature differs from the other purchase-entry methods, so callers must pass arguments
    /// exactly in this method's order. Returns -1 on every path.
    /// </summary>
    public int AddNotedPurchaseEntry(string entryid, string kodeitem, string kodesupplierpla, string kodetransaksi, DateTime datetrans, string kodesatuan, string kodetrans, string notes, double qty, string flagppn, double hargabeli, double disc1, double disc2,
                                                                                                                                                                      ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        double hargabelinetto;
        // Uses the same compounded discount as the other purchase-entry methods. For example,
        // hargabeli 200 with disc1 5 and disc2 10 gives 190, then 171.
        hargabelinetto = (hargabeli - (disc1 / 100 * hargabeli));
        hargabelinetto -= (disc2 / 100 * hargabelinetto);

        msql = StringTable.Get(1860006378);

        h.StartStatement(StatementKind.Command);
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860006159), entryid);
        h.AddColumn(StringTable.Get(1860006204), kodeitem);
        h.AddColumn(StringTable.Get(1860005974), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005959), kodetransaksi);
        h.AddColumn(StringTable.Get(1860006002), kodetrans);
        h.AddColumn(StringTable.Get(1860005996), datetrans);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005897), AppSettings.UserCode);
        h.AddColumn(StringTable.Get(1860005895), 1);
        h.AddColumn(StringTable.Get(1860005939), notes);
        h.AddColumn(StringTable.Get(1860005923), qty);
        h.AddColumn(StringTable.Get(1860006365), flagppn);
        h.AddColumn(StringTable.Get(1860006351), hargabelinetto);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);

        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Queues a command text different from AddPurchaseEntry's, with the same twelve bindings in
    /// the same order, and passes a table entry as StartStatement's second argument. Returns -1 on
    /// every path.
    /// </summary>
    public int ApplyPurchaseEntry(string entryid, string kodetrans, DateTime datetrans, string kodesatuan, string kodeitem, string kodesupplierpla,
                                                                                                                                double jumlah, string flagppn, double hargabeli, double disc1, double disc2, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        double hargabelinetto;
        // The net price follows the same two-step discount rule as CheckPurchaseEntry and
        // AddPurchaseEntry.
        hargabelinetto = (hargabeli - (disc1 / 100 * hargabeli));
        hargabelinetto -= (disc2 / 100 * hargabelinetto);

        msql = StringTable.Get(1860006189);
        #region Insert To Buffer
        // This table entry is the same second argument that most Command statements in this class
        // pass to StartStatement.
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005974), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005996), datetrans);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005897), AppSettings.UserCode);
        h.AddColumn(StringTable.Get(1860005895), 1);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), jumlah);
        h.AddColumn(StringTable.Get(1860006365), flagppn);
        h.AddColumn(StringTable.Get(1860006351), hargabelinetto);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Queues a delete on one table. Side1 filters by entryid and kodeitem; Side2 filters by noref
    /// and kodeitem. Any other OrderSide value queues nothing. The method returns -1 in every case,
    /// so callers cannot learn from the result whether a delete was queued.
    /// </summary>
    public int RemoveEntry(string entryid, string noref, string kodeitem, OrderSide side, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        if (side == OrderSide.Side1)
        {
            h.StartStatement(StatementKind.Delete, StringTable.Get(1860005457));
            // In each delete, every AddWhere except the last passes the same table entry as its
            // fourth argument, and the last passes string.Empty. Keep that pattern when adding or
            // removing a condition.
            h.AddWhere(StringTable.Get(1860005447), StringTable.Get(1860007266), entryid, StringTable.Get(1860005493));
            h.AddWhere(StringTable.Get(1860005473), StringTable.Get(1860007266), kodeitem, string.Empty);
            h.AppendStatement();
        }
        // This is a separate if rather than an else-if, but one OrderSide value cannot equal both
        // sides, so at most one delete is queued per call.
        if (side == OrderSide.Side2)
        {
            h.StartStatement(StatementKind.Delete, StringTable.Get(1860005457));
            h.AddWhere(StringTable.Get(1860005406), StringTable.Get(1860007266), noref, StringTable.Get(1860005493));
            h.AddWhere(StringTable.Get(1860005473), StringTable.Get(1860007266), kodeitem, string.Empty);
            h.AppendStatement();
        }
        return hasil;
    }

    /// <summary>
    /// Queues a command only when aktif, after trimming, equals one of two accepted StringTable
    /// values; otherwise it returns -1 with nothing queued. string.Equals compares ordinally and is
    /// case-sensitive, so surrounding spaces are ignored but letter case is not. Returns -1 on
    /// every path.
    /// </summary>
    public int AddActiveEntry(string entryid, string kodetrans, DateTime datetrans, string kodesatuan, string aktif, string kodeitem, string kodesupplierpla, double hargabeli, string flagppn, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        // Trim needs a non-null aktif; a null value throws before the comparison runs.
        if (!aktif.Trim().Equals(StringTable.Get(1859997661)) && !aktif.Trim().Equals(StringTable.Get(1860005388)))
        {
            return hasil;
        }
        msql = StringTable.Get(1860005380);

        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005996), datetrans);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), hargabeli);
        h.AddColumn(StringTable.Get(1860006365), flagppn);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);
        // The last column is 0 here and 1 in AddActiveEntryFlagged. That value is the only
        // difference between the two methods.
        h.AddColumn(StringTable.Get(1860005810), 0);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Same gate, command text and bindings as AddActiveEntry, except that the last column is bound
    /// to 1. Returns -1 on every path.
    /// </summary>
    public int AddActiveEntryFlagged(string entryid, string kodetrans, DateTime datetrans, string kodesatuan, string aktif, string kodeitem, string kodesupplierpla, double hargabeli, string flagppn, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        if (!aktif.Trim().Equals(StringTable.Get(1859997661)) && !aktif.Trim().Equals(StringTable.Get(1860005388)))
        {
            return hasil;
        }
        msql = StringTable.Get(1860005380);

        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005996), datetrans);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), hargabeli);
        h.AddColumn(StringTable.Get(1860006365), flagppn);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);
        h.AddColumn(StringTable.Get(1860005810), 1);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Runs a read through the caller's SqlStatementBuilder and returns a price column. The builder
    /// is used for its ExecuteInto path here, so no AppendStatement follows and no statement is
    /// left queued by this call. The quantity slot is bound to the constant 1, and hargabelipcs
    /// goes in its own column.
    /// </summary>
    public double GetEntryPrice(string noref, string entryid, string kodetrans, DateTime datetrans, string kodesatuan, string kodeitem, string kodesupplierpla,
                                                                                                                                 double hargabelipcs, ref SqlStatementBuilder h)
    {
        double hasil = 0;
        string msql = string.Empty;
        msql = StringTable.Get(1860005794);
        System.Data.DataTable dtb = null;
        #region Insert To Buffer
        // StatementKind.Query, followed by ExecuteInto, reads rows back through the same builder
        // that the queuing methods fill.
        h.StartStatement(StatementKind.Query);
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005996), datetrans);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), 1);
        h.AddColumn(StringTable.Get(1860005064), noref);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);
        h.AddColumn(StringTable.Get(1860005112), hargabelipcs);
        // 0 here against 1 in GetEntryPriceFlagged is the only difference between the two methods.
        h.AddColumn(StringTable.Get(1860005810), 0);
        #endregion
        h.ExecuteInto(ref dtb);
        // Each row overwrites hasil, so the last row's value is returned. A row whose column fails
        // to convert is skipped by the empty catch and leaves the earlier value in place. With no
        // rows the result is 0.
        foreach (DataRow dr in dtb.Rows)
        {
            try
            {
                hasil = ValueConverter.ToDouble(dr[StringTable.Get(1860005109)]);
            }
            catch (Exception)
            {
            }
        }
        return hasil;
    }

    /// <summary>
    /// Identical to GetEntryPrice except that the final flag column is bound to 1. The last row's
    /// convertible value wins, and the result is 0 when there are no rows.
    /// </summary>
    public double GetEntryPriceFlagged(string noref, string entryid, string kodetrans, DateTime datetrans, string kodesatuan, string kodeitem, string kodesupplierpla,
                                                                                                                                 double hargabelipcs, ref SqlStatementBuilder h)
    {
        double hasil = 0;
        string msql = string.Empty;
        msql = StringTable.Get(1860005794);
        System.Data.DataTable dtb = null;
        #region Insert To Buffer
        h.StartStatement(StatementKind.Query);
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005996), datetrans);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), 1);
        h.AddColumn(StringTable.Get(1860005064), noref);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);
        h.AddColumn(StringTable.Get(1860005112), hargabelipcs);
        h.AddColumn(StringTable.Get(1860005810), 1);
        #endregion
        h.ExecuteInto(ref dtb);
        foreach (DataRow dr in dtb.Rows)
        {
            try
            {
                hasil = ValueConverter.ToDouble(dr[StringTable.Get(1860005109)]);
            }
            catch (Exception)
            {
            }
        }

        return hasil;
    }

    /// <summary>
    /// Accepts only the first of the two aktif values that AddActiveEntry allows; for anything else
    /// it returns 0 without touching the builder. Otherwise it reads through the caller's builder
    /// with hargabeli and flagppn, bound as AddActiveEntry binds them, and returns the last row's
    /// value from a different column than GetEntryPrice reads.
    /// </summary>
    public double GetActiveEntryPrice(string entryid, string kodetrans, DateTime datetrans, string kodesatuan, string aktif, string kodeitem, string kodesupplierpla,
                                                                                                                                 double hargabeli, string flagppn, ref SqlStatementBuilder h)
    {
        double hasil = 0;
        string msql = string.Empty;
        if (!aktif.Trim().Equals(StringTable.Get(1859997661)))
        {
            return hasil;
        }
        msql = StringTable.Get(1860005092);
        System.Data.DataTable dtb = null;
        #region Insert To Buffer
        h.StartStatement(StatementKind.Query);
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005996), datetrans);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), hargabeli);
        h.AddColumn(StringTable.Get(1860006365), flagppn);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);
        h.AddColumn(StringTable.Get(1860005810), 0);
        #endregion
        h.ExecuteInto(ref dtb);
        // There is no per-row catch here, unlike GetEntryPrice, so any exception from the
        // conversion reaches the caller.
        foreach (DataRow dr in dtb.Rows)
        {
            hasil = ValueConverter.ToDouble(dr[StringTable.Get(1860004893)]);
        }
        return hasil;
    }

    /// <summary>
    /// Queues a four-column command: entryid, kodetrans, kodesupplierpla and a trailing 0. Returns
    /// -1 on every path.
    /// </summary>
    public int AddSupplierLink(string entryid, string kodetrans, string kodesupplierpla, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        msql = StringTable.Get(1860004872);

        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005810), 0);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Queues the same command as AddSupplierLink with the trailing column set to 1. Its parameters
    /// are declared as entryid, kodesupplierpla, kodetrans and are bound by position, so
    /// kodesupplierpla lands in the column that AddSupplierLink fills with kodetrans. Callers
    /// switching between the two methods must reorder their arguments to keep the same column
    /// contents.
    /// </summary>
    public int AddSupplierLinkFlagged(string entryid, string kodesupplierpla, string kodetrans, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        msql = StringTable.Get(1860004872);

        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005939), kodetrans);
        h.AddColumn(StringTable.Get(1860005810), 1);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Queues a different command text with the same column keys and the same positional order as
    /// AddSupplierLinkFlagged, ending with a 0 flag. AddSupplierItemFlagged differs only by binding
    /// 1 there.
    /// </summary>
    public int AddSupplierItem(string entryid, string kodesupplierpla, string kodetrans, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        msql = StringTable.Get(1860005324);

        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005939), kodetrans);
        h.AddColumn(StringTable.Get(1860005810), 0);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Same as AddSupplierItem with the trailing column bound to 1. Returns -1 on every path.
    /// </summary>
    public int AddSupplierItemFlagged(string entryid, string kodesupplierpla, string kodetrans, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        msql = StringTable.Get(1860005324);

        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005939), kodetrans);
        h.AddColumn(StringTable.Get(1860005810), 1);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Uses the same two-value aktif gate as AddActiveEntry, then queues a command that carries
    /// noref under its own key where AddActiveEntry binds the date. No trailing flag column is
    /// bound. Returns -1 whether or not anything was queued.
    /// </summary>
    public int AddReferencedEntry(string entryid, string kodetrans, string noref, string kodesatuan, string aktif, string kodeitem, string kodesupplierpla, double hargabeli, string flagppn, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        // A rejected aktif returns before StartStatement, so the caller's builder is left exactly
        // as it was.
        if (!aktif.Trim().Equals(StringTable.Get(1859997661)) && !aktif.Trim().Equals(StringTable.Get(1860005388)))
        {
            return hasil;
        }
        msql = StringTable.Get(1860005305);

        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860005123), noref);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), hargabeli);
        h.AddColumn(StringTable.Get(1860006365), flagppn);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Has no aktif gate. It binds the quantity slot to 1 and flagppn's column to an empty string,
    /// and adds keterangan under its own key. Returns -1 on every path.
    /// </summary>
    public int AddReferenceEntry(string entryid, string kodetrans, string noref, string kodesatuan, string kodeitem, string kodesupplierpla, string keterangan, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        msql = StringTable.Get(1860005181);

        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860005123), noref);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), 1);
        h.AddColumn(StringTable.Get(1860006365), string.Empty);
        h.AddColumn(StringTable.Get(1860004535), keterangan);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Queues the same command and columns as AddReferencedEntry but accepts only the first aktif
    /// value. The second value, which AddReferencedEntry lets through, returns -1 here with nothing
    /// queued.
    /// </summary>
    public int AddReferencedEntryStrict(string entryid, string kodetrans, string noref, string kodesatuan, string aktif, string kodeitem, string kodesupplierpla, double hargabeli, string flagppn, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        if (!aktif.Trim().Equals(StringTable.Get(1859997661)))
        {
            return hasil;
        }
        msql = StringTable.Get(1860005305);
        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860005123), noref);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), hargabeli);
        h.AddColumn(StringTable.Get(1860006365), flagppn);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Queues a four-column command keyed by entryid, kodetrans, noref and kodesupplierpla, with no
    /// gate. Returns -1 on every path.
    /// </summary>
    public int AddEntryItem(string entryid, string kodetrans, string noref, string kodesupplierpla, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        msql = StringTable.Get(1860004513);
        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860005123), noref);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Works like AddReferencedEntry without the aktif gate, with nodetail under its own column key
    /// in place of noref. Returns -1 on every path.
    /// </summary>
    public int AddEntryDetail(string entryid, string kodetrans, string nodetail, string kodesatuan, string kodeitem, string kodesupplierpla, double hargabeli, string flagppn, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        msql = StringTable.Get(1860004377);
        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860004835), nodetail);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), hargabeli);
        h.AddColumn(StringTable.Get(1860006365), flagppn);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Binds the quantity slot to 1 and passes noref and hargabeli under the same two keys that
    /// GetEntryPrice uses for noref and hargabelipcs, so rows queued here line up with what that
    /// read binds.
    /// </summary>
    public int AddEntryDetailWithTax(string entryid, string kodetrans, string nodetail, string kodesatuan, string kodeitem, string kodesupplierpla, string noref, double hargabeli, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        msql = StringTable.Get(1860004765);
        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860004835), nodetail);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), 1);
        h.AddColumn(StringTable.Get(1860005064), noref);
        h.AddColumn(StringTable.Get(1860005112), hargabeli);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Same four-column shape as AddEntryItem, with nodetail under its own key in place of noref.
    /// </summary>
    public int AddEntryLink(string entryid, string kodetrans, string nodetail, string kodesupplierpla, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        msql = StringTable.Get(1860004624);
        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860004835), nodetail);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Same aktif gate and the same nine bound columns as AddReferencedEntry, sent with a different
    /// command text.
    /// </summary>
    public int AddActiveEntryDetail(string entryid, string kodetrans, string noref, string kodesatuan, string aktif, string kodeitem, string kodesupplierpla, double hargabeli, string flagppn, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        if (!aktif.Trim().Equals(StringTable.Get(1859997661)) && !aktif.Trim().Equals(StringTable.Get(1860005388)))
        {
            return hasil;
        }
        msql = StringTable.Get(1860004040);

        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860005123), noref);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), hargabeli);
        h.AddColumn(StringTable.Get(1860006365), flagppn);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Same four columns as AddEntryItem, sent with a different command text.
    /// </summary>
    public int AddEntryItemLink(string entryid, string kodetrans, string noref, string kodesupplierpla, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = StringTable.Get(1860003922);
        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860005123), noref);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// No aktif gate. It works like AddReferencedEntry with an extra nodokumen column, bound under
    /// the key that GetEntryPrice uses for noref.
    /// </summary>
    public int AddEntryDetailWithReference(string entryid, string kodetrans, string noref, string kodesatuan, string keterangan, string kodeitem, string kodesupplierpla, double hargabeli, string flagppn, string nodokumen, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        msql = StringTable.Get(1860003850);
        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860005123), noref);
        h.AddColumn(StringTable.Get(1860006002), kodeitem);
        h.AddColumn(StringTable.Get(1860005917), kodesatuan);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AddColumn(StringTable.Get(1860005923), hargabeli);
        h.AddColumn(StringTable.Get(1860006365), flagppn);
        h.AddColumn(StringTable.Get(1860005064), nodokumen);
        h.AddColumn(StringTable.Get(1860006394), AppSettings.StationCode);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// A third command with AddEntryItem's four-column shape. Returns -1 on every path.
    /// </summary>
    public int AddEntryItemRecord(string entryid, string kodetrans, string noref, string kodesupplierpla, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string msql = string.Empty;
        msql = StringTable.Get(1860004225);
        #region Insert To Buffer
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(msql);
        h.AddColumn(StringTable.Get(1860005767), entryid);
        h.AddColumn(StringTable.Get(1860005959), kodetrans);
        h.AddColumn(StringTable.Get(1860005123), noref);
        h.AddColumn(StringTable.Get(1860005939), kodesupplierpla);
        h.AppendStatement();
        #endregion

        return hasil;
    }

    /// <summary>
    /// Reads one stock figure and scales it by qty according to the unit symbol that lookup returns
    /// for kodesatuan: it multiplies for one symbol or an empty symbol, divides for another, and
    /// leaves -1 for any other symbol. For example, stock 5 with qty 12 gives 60 under the
    /// multiplying symbol and about 0.4167 under the dividing one. A failed fill or no rows also
    /// give -1.
    /// </summary>
    public double GetStockInUnit(string kodeitem, string kodesatuan, double qty, string kodegudang, string lokasi)
    {
        string fieldsyntax = string.Empty;
        double hasil = -1;
        double currentstock = 0;
        string tipesatuan = lookup.GetUnitSymbol(kodesatuan);
        // Equals is called on kodegudang, so a null value throws. An empty string selects the
        // fixed text that needs no column choice.
        if (kodegudang.Equals(string.Empty))
        {
            fieldsyntax = StringTable.Get(1860004211);
        }
        else
        {
            string colum = string.Empty;
            // Three lokasi values map to two column entries, with the first and third sharing one.
            // An unmatched lokasi leaves colum empty, and the text is then built with nothing
            // between its fixed pieces.
            if (lokasi.Equals(StringTable.Get(1860003346)))
            {
                colum = StringTable.Get(1860003343);
            }
            else if (lokasi.Equals(StringTable.Get(1860003369)))
            {
                colum = StringTable.Get(1860003367);
            }
            else if (lokasi.Equals(StringTable.Get(1860003784)))
            {
                colum = StringTable.Get(1860003343);
            }

            // The chosen entry is joined into the text three times rather than bound as a
            // parameter, and only the fixed table entries above can supply it.
            fieldsyntax = StringTable.Get(1860002889) + colum + StringTable.Get(1860002852) + colum + StringTable.Get(1860003145) + colum ;
        }
        query.SetCommandText(fieldsyntax);
        query.AddParameter(StringTable.Get(1860003095), kodeitem);
        query.AddParameter(StringTable.Get(1860003072), kodegudang);
        DataTable stockitem = null;
        if (query.FillTable(StringTable.Get(1859996294), ref stockitem) > 0)
        {
            return hasil;
        }

        if (stockitem.Rows.Count > 0)
        {
            currentstock = ValueConverter.ToDouble(stockitem.Rows[0][StringTable.Get(1860003121)]);
            try
            {
                // Only the unit symbol decides between multiplying and dividing. kodesatuan itself
                // is never bound into the stock query.
                if (tipesatuan.Equals(StringTable.Get(1860005465)) || tipesatuan.Equals(string.Empty))
                {
                    hasil = currentstock * qty;
                }
                else if (tipesatuan.Equals(StringTable.Get(1860003119)))
                {
                    // Double division does not throw on zero, so a qty of 0 here gives an infinite
                    // or NaN result rather than an exception.
                    hasil = currentstock / qty;
                }
            }
            catch (Exception)
            {
                hasil = 0;
            }
        }

        return hasil;
    }

    /// <summary>
    /// Reads through the caller's builder and returns the first row's raw stock column with no unit
    /// scaling, so qty and the unit symbol do not change the result. A positive ExecuteInto result
    /// or no rows give -1.
    /// </summary>
    public double GetStock(string kodeitem, string kodesatuan, double qty, string kodegudang, string lokasi, ref SqlStatementBuilder h)
    {
        System.Data.DataTable stockitem = null;
        string Msql = string.Empty;
        double hasil = -1;
        lookup.GetUnitSymbol(kodesatuan);
        if (kodegudang.Equals(string.Empty))
        {
            Msql = StringTable.Get(1860003111);
        }
        else
        {
            string colum = string.Empty;
            if (lokasi.Equals(StringTable.Get(1860003346)))
            {
                colum = StringTable.Get(1860003343);
            }
            else if (lokasi.Equals(StringTable.Get(1860003369)))
            {
                colum = StringTable.Get(1860003367);
            }
            else if (lokasi.Equals(StringTable.Get(1860003784)))
            {
                colum = StringTable.Get(1860003343);
            }

            // The lokasi column is chosen as in GetStockInUnit but is joined into a different
            // three-piece text, with its own parameter keys.
            Msql = StringTable.Get(1860002365) + colum + StringTable.Get(1860002693) + colum + StringTable.Get(1860002611) + colum ;
        }
        h.StartStatement(StatementKind.Query);
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1860002024), kodeitem);
        h.AddColumn(StringTable.Get(1860001946), kodegudang);
        if (h.ExecuteInto(ref stockitem) > 0)
        {
            return hasil;
        }
        if (stockitem.Rows.Count > 0)
        {
            hasil = ValueConverter.ToDouble(stockitem.Rows[0][StringTable.Get(1860003121)]);
        }
        return hasil;
    }

    /// <summary>
    /// Looks stock up by entryid rather than by item code. It always builds the column-based text,
    /// with no branch for an empty kodegudang, and an unmatched lokasi joins in an empty column.
    /// Returns the first row's raw value, or -1 on failure or no rows.
    /// </summary>
    public double GetEntryStock(string entryid, string kodesatuan, double qty, string kodegudang, string lokasi, ref SqlStatementBuilder h)
    {
        System.Data.DataTable stockitem= null;
        string Msql = string.Empty;
        double hasil = -1;
        lookup.GetUnitSymbol(kodesatuan);
        string colum = string.Empty;
        if (lokasi.Equals(StringTable.Get(1860003346)))
        {
            colum = StringTable.Get(1860003343);
        }
        else if (lokasi.Equals(StringTable.Get(1860003369)))
        {
            colum = StringTable.Get(1860003367);
        }
        else if (lokasi.Equals(StringTable.Get(1860003784)))
        {
            colum = StringTable.Get(1860003343);
        }

        // The middle piece differs from GetStock's, while the first and last pieces are shared
        // with it.
        Msql = StringTable.Get(1860002365) + colum + StringTable.Get(1860001940) + colum + StringTable.Get(1860002611) + colum ;
        h.StartStatement(StatementKind.Query);
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1860005447), entryid);
        h.AddColumn(StringTable.Get(1860001946), kodegudang);
        if (h.ExecuteInto(ref stockitem) > 0)
        {
            return hasil;
        }
        if (stockitem.Rows.Count > 0)
        {
            hasil = ValueConverter.ToDouble(stockitem.Rows[0][StringTable.Get(1860003121)]);
        }

        return hasil;
    }

    /// <summary>
    /// Works like GetStockInUnit with a different pair of query texts: an empty kodegudang picks
    /// one fixed text, otherwise the lokasi column is joined in, and the first row's value is then
    /// multiplied or divided by qty according to the unit symbol. Returns -1 on failure, no rows or
    /// an unrecognised symbol.
    /// </summary>
    public double GetAvailableStockInUnit(string kodeitem, string kodesatuan, double qty, string kodegudang, string lokasi)
    {
        string fieldsyntax = string.Empty;
        double hasil = -1;
        double currentstock = 0;
        string tipesatuan = lookup.GetUnitSymbol(kodesatuan);
        if (kodegudang.Equals(string.Empty))
        {
            fieldsyntax = StringTable.Get(1860001798);
        }
        else
        {
            string colum = string.Empty;
            if (lokasi.Equals(StringTable.Get(1860003346)))
            {
                colum = StringTable.Get(1860003343);
            }
            else if (lokasi.Equals(StringTable.Get(1860003369)))
            {
                colum = StringTable.Get(1860003367);
            }
            else if (lokasi.Equals(StringTable.Get(1860003784)))
            {
                colum = StringTable.Get(1860003343);
            }

            fieldsyntax = StringTable.Get(1860002064) + colum + StringTable.Get(1859985047) + colum + StringTable.Get(1859984900) + colum ;
        }
        query.SetCommandText(fieldsyntax);
        query.AddParameter(StringTable.Get(1860003095), kodeitem);
        query.AddParameter(StringTable.Get(1860003072), kodegudang);
        DataTable stockitem = null;
        if (query.FillTable(StringTable.Get(1859996294), ref stockitem) > 0)
        {
            return hasil;
        }
        if (stockitem.Rows.Count > 0)
        {
            currentstock = ValueConverter.ToDouble(stockitem.Rows[0][StringTable.Get(1860003121)]);
            try
            {
                if (tipesatuan.Equals(StringTable.Get(1860005465)) || tipesatuan.Equals(string.Empty))
                {
                    hasil = currentstock * qty;
                }
                else if (tipesatuan.Equals(StringTable.Get(1860003119)))
                {
                    hasil = currentstock / qty;
                }
            }
            catch (Exception)
            {
                hasil = 0;
            }
        }

        return hasil;
    }

    /// <summary>
    /// Builds the same query text as the immediate GetAvailableStockInUnit but runs it through the
    /// caller's builder with that path's parameter keys, then applies the same unit scaling. The
    /// two overloads should be changed together, or the queued and immediate paths will disagree.
    /// </summary>
    public double GetAvailableStockInUnit(string kodeitem, string kodesatuan, double qty, string kodegudang, string lokasi, ref SqlStatementBuilder h)
    {
        string fieldsyntax = string.Empty;
        double hasil = -1;
        double currentstock = 0;
        string tipesatuan = lookup.GetUnitSymbol(kodesatuan);
        if (kodegudang.Equals(string.Empty))
        {
            fieldsyntax = StringTable.Get(1860001798);
        }
        else
        {
            string colum = string.Empty;
            if (lokasi.Equals(StringTable.Get(1860003346)))
            {
                colum = StringTable.Get(1860003343);
            }
            else if (lokasi.Equals(StringTable.Get(1860003369)))
            {
                colum = StringTable.Get(1860003367);
            }
            else if (lokasi.Equals(StringTable.Get(1860003784)))
            {
                colum = StringTable.Get(1860003343);
            }

            fieldsyntax = StringTable.Get(1860002064) + colum + StringTable.Get(1859985047) + colum + StringTable.Get(1859984900) + colum ;
        }
        System.Data.DataTable stockitem = null;
        h.StartStatement(StatementKind.Query);
        h.SetPrefix(fieldsyntax);
        h.AddColumn(StringTable.Get(1860002024), kodeitem);
        h.AddColumn(StringTable.Get(1860001946), kodegudang);
        if (h.ExecuteInto(ref stockitem) > 0)
        {
            return hasil;
        }
        if (stockitem.Rows.Count > 0)
        {
            currentstock = ValueConverter.ToDouble(stockitem.Rows[0][StringTable.Get(1860003121)]);
            try
            {
                if (tipesatuan.Equals(StringTable.Get(1860005465)) || tipesatuan.Equals(string.Empty))
                {
                    hasil = currentstock * qty;
                }
                else if (tipesatuan.Equals(StringTable.Get(1860003119)))
                {
                    hasil = currentstock / qty;
                }
            }
            catch (Exception)
            {
                hasil = 0;
            }
        }

        return hasil;
    }

    /// <summary>
    /// Derives a cost from harga, an optional percentage discount and isi, then writes it at once.
    /// The unit symbol of satuan decides whether to multiply or divide; any other symbol leaves
    /// nilai at 0, and 0 is still written. With harga 100, diskon 10 and isi 12 under the
    /// multiplying symbol: 100 - 10 = 90, then 90 × 12 = 1080.
    /// </summary>
    public int UpdateItemCost(string kodeitem, string kodesatuan, double harga, double diskon, string satuan, double isi)
    {
        int hasil = -1;
        double nilai = 0;
        string tipesatuan = lookup.GetUnitSymbol(satuan);
        // A discount of zero or below leaves harga unchanged. Unlike the purchase-entry methods,
        // only one discount step is applied here.
        if (diskon > 0)
        {
            harga -= diskon / 100 * harga;
        }
        if (tipesatuan.Equals(StringTable.Get(1860005465)) || tipesatuan.Equals(string.Empty))
        {
            nilai = harga * isi;
        }
        else if (tipesatuan.Equals(StringTable.Get(1860003119)))
        {
            nilai = harga / isi;
        }
        query.SetCommandText(StringTable.Get(1859985398));
        query.AddParameter(StringTable.Get(1859985335), nilai);
        query.AddParameter(StringTable.Get(1859985325), kodeitem);
        query.AddParameter(StringTable.Get(1859985245), kodesatuan);
        query.AddParameter(StringTable.Get(1859985231), AppSettings.StationCode);
        // Returns 0 when the execute succeeds and 1 when it fails or throws.
        try
        {
            hasil = query.TryExecute() == 0 ? 0 : 1;
        }
        catch (Exception)
        {
            hasil = 1;
        }
        return hasil;
    }

    /// <summary>
    /// Computes nilai the same way as the immediate overload but queues the write on the caller's
    /// builder under its own column keys. It returns 0 on every path, so the caller learns nothing
    /// about the write's outcome until it executes the builder.
    /// </summary>
    public int UpdateItemCost(string kodeitem, string kodesatuan, double harga, double diskon, string satuan, double isi, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        double nilai = 0;
        string Msql = string.Empty;
        string tipesatuan = lookup.GetUnitSymbol(satuan);
        if (diskon > 0)
        {
            harga -= diskon / 100 * harga;
        }
        if (tipesatuan.Equals(StringTable.Get(1860005465)) || tipesatuan.Equals(string.Empty))
        {
            nilai = harga * isi;
        }
        else if (tipesatuan.Equals(StringTable.Get(1860003119)))
        {
            nilai = harga / isi;
        }
        Msql = StringTable.Get(1859985398);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859985274), nilai);
        h.AddColumn(StringTable.Get(1859985265), kodeitem);
        h.AddColumn(StringTable.Get(1859985250), kodesatuan);
        h.AddColumn(StringTable.Get(1859985181), AppSettings.StationCode);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Converts qty between two units of one item through a base amount: qty is divided by the
    /// source unit's content, then multiplied by the target unit's content, both read from the
    /// item's unit rows. Equal unit codes return qty unchanged without any query. Example: 24 from
    /// a unit with content 12 to a unit with content 1 gives 24 / 12 = 2, then 2 × 1 = 2.
    /// </summary>
    public double ConvertQuantity(string kodeitem, string satuanasal, string satuantujuan, double qty)
    {
        double hasil = 0;
        double isiasal = 0;
        double isitujuan = 0;
        double qtydasar = 0;
        double qtytujuan = 0;
        // An ordinal, case-sensitive comparison, so codes that differ only in case still go
        // through the query.
        if (satuanasal.Equals(satuantujuan))
        {
            return qty;
        }
        query.SetCommandText(StringTable.Get(1859985161));
        query.AddParameter(StringTable.Get(1859985325), kodeitem);
        System.Data.DataTable dtsatuan = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtsatuan) > 0)
        {
            return hasil;
        }
        // Every matching row overwrites isiasal, so a unit code listed twice resolves to its last
        // row.
        foreach (DataRow dr in dtsatuan.Rows)
        {
            if (ValueConverter.ToText(dr[StringTable.Get(1859985250)]).Equals(satuanasal))
            {
                isiasal = ValueConverter.ToDouble(dr[StringTable.Get(1859984638)]);
            }
        }
        // A missing or zero source content leaves qtydasar at 0, so the result becomes 0 rather
        // than an exception.
        if (isiasal != 0)
        {
            qtydasar = qty / isiasal;
        }
        foreach (DataRow dr in dtsatuan.Rows)
        {
            if (ValueConverter.ToText(dr[StringTable.Get(1859985250)]).Equals(satuantujuan))
            {
                isitujuan = ValueConverter.ToDouble(dr[StringTable.Get(1859984638)]);
            }
        }
        // Likewise, a missing or zero target content leaves the result at 0, whatever qty was.
        if (isitujuan != 0)
        {
            qtytujuan = qtydasar * isitujuan;
        }
        hasil = qtytujuan;
        return hasil;
    }

    /// <summary>
    /// Same query, loops and arithmetic as ConvertQuantity. A change to one should be mirrored in
    /// the other so both conversions give the same answer.
    /// </summary>
    public double ConvertUnitQuantity(string kodeitem, string satuanasal, string satuantujuan, double qty)
    {
        double hasil = 0;
        double isiasal = 0;
        double isitujuan = 0;
        double qtydasar = 0;
        double qtytujuan = 0;
        if (satuanasal.Equals(satuantujuan))
        {
            return qty;
        }
        query.SetCommandText(StringTable.Get(1859985161));
        query.AddParameter(StringTable.Get(1859985325), kodeitem);
        System.Data.DataTable dtsatuan = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtsatuan) > 0)
        {
            return hasil;
        }
        foreach (DataRow dr in dtsatuan.Rows)
        {
            if (ValueConverter.ToText(dr[StringTable.Get(1859985250)]).Equals(satuanasal))
            {
                isiasal = ValueConverter.ToDouble(dr[StringTable.Get(1859984638)]);
            }
        }
        if (isiasal != 0)
        {
            qtydasar = qty / isiasal;
        }
        foreach (DataRow dr in dtsatuan.Rows)
        {
            if (ValueConverter.ToText(dr[StringTable.Get(1859985250)]).Equals(satuantujuan))
            {
                isitujuan = ValueConverter.ToDouble(dr[StringTable.Get(1859984638)]);
            }
        }
        if (isitujuan != 0)
        {
            qtytujuan = qtydasar * isitujuan;
        }
        hasil = qtytujuan;
        return hasil;
    }

    /// <summary>
    /// Reads one value for kodeitem and kodetrans from a command assembled from three StringTable
    /// pieces, then scales it by qty using the unit symbol of kodesatuan, as GetStockInUnit does.
    /// Returns -1 on a failed fill, no rows, or a symbol that is neither the multiplying nor the
    /// dividing one.
    /// </summary>
    public double GetItemValueInUnit(string kodeitem, string kodetrans, string kodesatuan, double qty)
    {
        string Msql = string.Empty;
        double hasil = -1;
        double nilai = 0;
        string tipesatuan = lookup.GetUnitSymbol(kodesatuan);
        Msql = StringTable.Get(1859984621);
        Msql += StringTable.Get(1859984506);
        Msql += StringTable.Get(1859984855);
        query.SetCommandText(Msql);
        query.AddParameter(StringTable.Get(1859984825), kodeitem);
        query.AddParameter(StringTable.Get(1859985245), kodetrans);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb.Rows.Count > 0)
        {
            // Only row 0 is used. For value 8 and qty 3, the multiplying symbol gives 24 and the
            // dividing one about 2.667.
            nilai = ValueConverter.ToDouble(dtb.Rows[0][StringTable.Get(1859984809)]);
            try
            {
                if (tipesatuan.Equals(StringTable.Get(1860005465)) || tipesatuan.Equals(string.Empty))
                {
                    hasil = nilai * qty;
                }
                else if (tipesatuan.Equals(StringTable.Get(1860003119)))
                {
                    hasil = nilai / qty;
                }
            }
            catch (Exception)
            {
                hasil = 0;
            }
        }
        return hasil;
    }

    /// <summary>
    /// Returns a price column from the first row of a query bound with item, unit, member,
    /// quantity, price type and a starting price. A failed fill or no rows give 0, so a real zero
    /// price cannot be told apart from a failed lookup.
    /// </summary>
    public double GetPrice(string kodeitem, string kodesatuan, string kodemember, double qty, string tipeharga, double harga)
    {
        double hasil = 0;
        query.SetCommandText(StringTable.Get(1859984728));
        query.AddParameter(StringTable.Get(1859984825), kodeitem);
        query.AddParameter(StringTable.Get(1859984683), kodesatuan);
        query.AddParameter(StringTable.Get(1859984094), kodemember);
        query.AddParameter(StringTable.Get(1859984072), qty);
        query.AddParameter(StringTable.Get(1859984122), tipeharga);
        query.AddParameter(StringTable.Get(1859984111), harga);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0)
        {
            hasil = ValueConverter.ToDouble(dtb.Rows[0][StringTable.Get(1859984024)]);
        }
        dtb = null;
        return hasil;
    }

    /// <summary>
    /// Same six bindings plus kodecabang, sent with a different command text. The result is read
    /// from the same column as the six-argument overload.
    /// </summary>
    public double GetPrice(string kodeitem, string kodesatuan, string kodemember, double qty, string tipeharga, double harga, string kodecabang)
    {
        double hasil = 0;
        query.SetCommandText(StringTable.Get(1859984008));
        query.AddParameter(StringTable.Get(1859984825), kodeitem);
        query.AddParameter(StringTable.Get(1859984683), kodesatuan);
        query.AddParameter(StringTable.Get(1859984094), kodemember);
        query.AddParameter(StringTable.Get(1859984072), qty);
        query.AddParameter(StringTable.Get(1859984122), tipeharga);
        query.AddParameter(StringTable.Get(1859984111), harga);
        query.AddParameter(StringTable.Get(1859983893), kodecabang);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0)
        {
            hasil = ValueConverter.ToDouble(dtb.Rows[0][StringTable.Get(1859984024)]);
        }
        dtb = null;
        return hasil;
    }

    /// <summary>
    /// Reads a price by item code alone, from the same result column as GetPrice. Returns 0 on
    /// failure or no rows.
    /// </summary>
    public double GetItemPrice(string kodeitem)
    {
        double hasil = 0;
        query.SetCommandText(StringTable.Get(1859983877));
        query.AddParameter(StringTable.Get(1859984825), kodeitem);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0)
        {
            hasil = ValueConverter.ToDouble(dtb.Rows[0][StringTable.Get(1859984024)]);
        }
        dtb = null;
        return hasil;
    }

    /// <summary>
    /// Reads the first row's cost column for kodeitem. GetItemCostValue runs the same text with the
    /// same binding and returns the same value.
    /// </summary>
    public double GetItemCost(string kodeitem)
    {
        double hasil = 0;
        query.SetCommandText(StringTable.Get(1859984334));
        query.AddParameter(StringTable.Get(1859984825), kodeitem);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0)
        {
            hasil = ValueConverter.ToDouble(dtb.Rows[0][StringTable.Get(1859984319)]);
        }
        return hasil;
    }

    /// <summary>
    /// Returns the code column of the last row the query yields, because each row overwrites hasil.
    /// A failed fill or no rows give an empty string.
    /// </summary>
    public string LookupItemCode(string kodeitem)
    {
        string hasil = string.Empty;
        query.SetCommandText(StringTable.Get(1859984301));
        query.AddParameter(StringTable.Get(1859984825), kodeitem);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        foreach (DataRow dr in dtb.Rows)
        {
            hasil = ValueConverter.ToText(dr[StringTable.Get(1860005473)]);
        }
        return hasil;
    }

    /// <summary>
    /// Returns the first row's code column for currentid, or an empty string on failure or no rows.
    /// </summary>
    public string LookupCodeByReference(string currentid)
    {
        string hasil = string.Empty;
        query.SetCommandText(StringTable.Get(1859984232));
        query.AddParameter(StringTable.Get(1859983578), currentid);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0)
        {
            hasil = ValueConverter.ToText(dtb.Rows[0][StringTable.Get(1860005473)]);
        }
        return hasil;
    }

    /// <summary>
    /// Same as LookupCodeByReference, with a different command text and the same parameter key.
    /// </summary>
    public string LookupCodeByAlias(string currentid)
    {
        string hasil = string.Empty;
        query.SetCommandText(StringTable.Get(1859983574));
        query.AddParameter(StringTable.Get(1859983578), currentid);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0)
        {
            hasil = ValueConverter.ToText(dtb.Rows[0][StringTable.Get(1860005473)]);
        }
        return hasil;
    }

    /// <summary>
    /// Looks the barcode up on its own, then returns the factor only when the first row's item
    /// column equals kodeitem exactly. A barcode for another item, no row or a failed fill give 0.
    /// Only row 0 is compared, so when a barcode matches several rows, the later ones are never
    /// checked.
    /// </summary>
    public double GetUnitFactor(string kodeitem, string barcode)
    {
        double hasil = 0;
        query.SetCommandText(StringTable.Get(1859983488));
        query.AddParameter(StringTable.Get(1859983760), barcode);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0 && ValueConverter.ToText(dtb.Rows[0][StringTable.Get(1859983744)]) == kodeitem)
        {
            hasil = ValueConverter.ToDouble(dtb.Rows[0][StringTable.Get(1859983793)]);
        }
        return hasil;
    }

    /// <summary>
    /// Same barcode and item check as GetUnitFactor, against a different command text.
    /// </summary>
    public double GetAlternateUnitFactor(string kodeitem, string barcode)
    {
        double hasil = 0;
        query.SetCommandText(StringTable.Get(1859983789));
        query.AddParameter(StringTable.Get(1859983760), barcode);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0 && ValueConverter.ToText(dtb.Rows[0][StringTable.Get(1859983744)]) == kodeitem)
        {
            hasil = ValueConverter.ToDouble(dtb.Rows[0][StringTable.Get(1859983793)]);
        }
        return hasil;
    }

    /// <summary>
    /// Same command, binding and column as GetItemCost, so the two methods return the same value
    /// for the same item.
    /// </summary>
    public double GetItemCostValue(string kodeitem)
    {
        double hasil = 0;
        query.SetCommandText(StringTable.Get(1859984334));
        query.AddParameter(StringTable.Get(1859984825), kodeitem);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0)
        {
            hasil = ValueConverter.ToDouble(dtb.Rows[0][StringTable.Get(1859984319)]);
        }
        return hasil;
    }

    /// <summary>
    /// Returns the tax portion already contained in nilai, but only when AppSettings.TaxIncluded
    /// equals the accepted StringTable value and ppn is positive; otherwise 0. The portion is nilai
    /// minus nilai × 100 / (100 + ppn). With nilai 110 and ppn 10: 100 / 110 × 110 = 100, so the
    /// result is 10.
    /// </summary>
    public double GetTaxAmount(double nilai, double ppn)
    {
        double hasil = 0;
        double pembagi = 0;
        double seratus = 100;
        // Equals is ordinal and case-sensitive, so a setting that differs only in case or spacing
        // counts as not included.
        if (AppSettings.TaxIncluded.Equals(StringTable.Get(1859997661)))
        {
            if (ppn > 0)
            {
                pembagi = seratus + ppn;
                hasil = nilai - seratus / pembagi * nilai;
            }
            else
            {
                hasil = 0;
            }
        }
        else
        {
            hasil = 0;
        }
        return hasil;
    }

    /// <summary>
    /// Same included-tax formula as GetTaxAmount, without the setting check. With nilai 55.5 and
    /// ppn 11: 100 / 111 × 55.5 = 50, so the result is 5.5. A ppn of zero or below gives 0.
    /// </summary>
    public double CalculateTax(double nilai, double ppn)
    {
        double hasil = 0;
        double pembagi = 0;
        double seratus = 100;
        if (ppn > 0)
        {
            pembagi = seratus + ppn;
            hasil = nilai - seratus / pembagi * nilai;
        }
        else
        {
            hasil = 0;
        }
        return hasil;
    }

    /// <summary>
    /// Subtracts a percentage discount, rounding the discount amount (not the final value) to
    /// AppSettings.RoundingDigits decimals. A discount of zero or below returns nilai unchanged.
    /// With nilai 99.99, diskon 10 and 2 digits: 9.999 rounds to 10.00, and the result is 89.99.
    /// Math.Round here uses banker's rounding, so an exact midpoint goes to the even digit.
    /// </summary>
    public double ApplyDiscount(double nilai, double diskon)
    {
        double hasil = 0;
        double seratus = 100;
        if (diskon > 0)
        {
            hasil = nilai - Math.Round(nilai * (diskon / seratus), AppSettings.RoundingDigits);
        }
        else
        {
            hasil = nilai;
        }
        return hasil;
    }

    public double ReadEntryValues(string entryid, string noref, ref SqlStatementBuilder h)
    {
        double hasil = 0;
        string Msql = string.Empty;
        System.Data.DataTable dtb = null;
        Msql = StringTable.Get(1859983004);
        h.StartStatement(StatementKind.Query);
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859982902), entryid);
        h.AddColumn(StringTable.Get(1860005406), noref);
        if (h.ExecuteInto(ref dtb) > 0)
        {
            return hasil;
        }
        foreach (DataRow dr in dtb.Rows)
        {
            ValueConverter.ToDouble(dr[StringTable.Get(1859982887)]);
            ValueConverter.ToDouble(dr[StringTable.Get(1859983315)]);
        }
        return hasil;
    }

    /// <summary>
    /// Returns true when the query by kodeitem yields any row, and false on a failed fill or no
    /// rows.
    /// </summary>
    public bool ItemExists(string kodeitem, string kodesatuan)
    {
        System.Data.DataTable dtb;
        bool hasil = false;
        query.SetCommandText(StringTable.Get(1859983308));
        query.AddParameter(StringTable.Get(1859983236), kodeitem);
        dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0)
        {
            hasil = true;
        }
        dtb = null;
        return hasil;
    }

    /// <summary>
    /// Picks the command text from jenis: seven listed values share one text, and one further value
    /// uses ItemExists' text. The text is then run by kodeitem, and the method reports whether any
    /// row came back. The == comparisons on strings are ordinal and case-sensitive.
    /// </summary>
    public bool ItemExistsForType(string kodeitem, string kodesatuan, string jenis)
    {
        System.Data.DataTable dtb;
        bool hasil = false;
        string Msql = string.Empty;
        if (jenis == StringTable.Get(1859983284) || jenis == StringTable.Get(1859983267) || jenis == StringTable.Get(1859983194)
            || jenis == StringTable.Get(1859983185) || jenis == StringTable.Get(1859983176) || jenis == StringTable.Get(1859983175)
            || jenis == StringTable.Get(1859983230))
        {
            Msql = StringTable.Get(1859983212);
        }
        else if (jenis == StringTable.Get(1859983221))
        {
            Msql = StringTable.Get(1859983308);
        }
        query.SetCommandText(Msql);
        query.AddParameter(StringTable.Get(1859983236), kodeitem);
        dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0)
        {
            hasil = true;
        }
        dtb = null;
        return hasil;
    }

    /// <summary>
    /// Reads two counts from the first row and returns 2 when the first exceeds the second. A
    /// failed fill, or a first count not greater than the second, gives -1; a null table gives 3.
    /// For counts 5 and 3 the result is 2; for 3 and 3 it is -1.
    /// </summary>
    public int CheckItemCount(string kodeitem, string kodesatuan, string entryid, string kodetrans)
    {
        System.Data.DataTable dtb;
        int hasil = -1;
        query.SetCommandText(StringTable.Get(1859983142));
        query.AddParameter(StringTable.Get(1859983236), kodeitem);
        query.AddParameter(StringTable.Get(1859982399), entryid);
        query.AddParameter(StringTable.Get(1859982383), kodetrans);
        dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null)
        {
            int jumlah1 = ValueConverter.ToInt(dtb.Rows[0][StringTable.Get(1859982810)]);
            int jumlah2 = ValueConverter.ToInt(dtb.Rows[0][StringTable.Get(1859982804)]);
            if (jumlah1 > jumlah2)
            {
                hasil = 2;
            }
        }
        else
        {
            hasil = 3;
        }
        dtb = null;
        return hasil;
    }

    /// <summary>
    /// Same outcome codes as CheckItemCount, against a different text, with kodeitem under a
    /// different parameter key.
    /// </summary>
    public int CheckEntryCount(string kodeitem, string kodesatuan, string entryid, string kodetrans)
    {
        System.Data.DataTable dtb;
        int hasil = -1;
        query.SetCommandText(StringTable.Get(1859982790));
        query.AddParameter(StringTable.Get(1859982032), kodeitem);
        query.AddParameter(StringTable.Get(1859982399), entryid);
        query.AddParameter(StringTable.Get(1859982383), kodetrans);
        dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null)
        {
            int jumlah1 = ValueConverter.ToInt(dtb.Rows[0][StringTable.Get(1859982810)]);
            int jumlah2 = ValueConverter.ToInt(dtb.Rows[0][StringTable.Get(1859982804)]);
            if (jumlah1 > jumlah2)
            {
                hasil = 2;
            }
        }
        else
        {
            hasil = 3;
        }
        dtb = null;
        return hasil;
    }

    /// <summary>
    /// Same outcome codes again, with the query filtered by kodeitem and kodetrans only.
    /// </summary>
    public int CheckGroupCount(string kodeitem, string kodetrans)
    {
        System.Data.DataTable dtb;
        int hasil = -1;
        query.SetCommandText(StringTable.Get(1859982019));
        query.AddParameter(StringTable.Get(1859982032), kodeitem);
        query.AddParameter(StringTable.Get(1859982383), kodetrans);
        dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null)
        {
            int jumlah1 = ValueConverter.ToInt(dtb.Rows[0][StringTable.Get(1859982810)]);
            int jumlah2 = ValueConverter.ToInt(dtb.Rows[0][StringTable.Get(1859982804)]);
            if (jumlah1 > jumlah2)
            {
                hasil = 2;
            }
        }
        else
        {
            hasil = 3;
        }
        dtb = null;
        return hasil;
    }

    /// <summary>
    /// Queues one delete filtered by entryid and kodetrans. Returns 0 on every path.
    /// </summary>
    public int DeleteEntryDetails(string entryid, string kodetrans, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        h.StartStatement(StatementKind.Delete, StringTable.Get(1859981863));
        h.AddWhere(StringTable.Get(1859982282), StringTable.Get(1860007266), entryid, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859982328), StringTable.Get(1860007266), kodetrans, string.Empty);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Queues two deletes with the same two filters: the first on the table DeleteEntryDetails
    /// uses, the second on another table. They are queued in that order, one after the other, on
    /// the caller's builder.
    /// </summary>
    public int DeleteEntryRecords(string entryid, string kodetrans, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        h.StartStatement(StatementKind.Delete, StringTable.Get(1859981863));
        h.AddWhere(StringTable.Get(1859982282), StringTable.Get(1860007266), entryid, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859982328), StringTable.Get(1860007266), kodetrans, string.Empty);
        h.AppendStatement();
        h.StartStatement(StatementKind.Delete, StringTable.Get(1859982325));
        h.AddWhere(StringTable.Get(1859982282), StringTable.Get(1860007266), entryid, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859982328), StringTable.Get(1860007266), kodetrans, string.Empty);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Queues the same pair of deletes as DeleteEntryRecords, each with four conditions: entryid,
    /// kodeitem, kodetrans and kodegudang. Only the last condition in each delete passes
    /// string.Empty as its fourth argument.
    /// </summary>
    public int DeleteItemRecords(string entryid, string kodeitem, string kodegudang, string kodetrans, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        h.StartStatement(StatementKind.Delete, StringTable.Get(1859981863));
        h.AddWhere(StringTable.Get(1859982282), StringTable.Get(1860007266), entryid, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859983744), StringTable.Get(1860007266), kodeitem, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859982328), StringTable.Get(1860007266), kodetrans, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859982238), StringTable.Get(1860007266), kodegudang, string.Empty);
        h.AppendStatement();
        h.StartStatement(StatementKind.Delete, StringTable.Get(1859982325));
        h.AddWhere(StringTable.Get(1859982282), StringTable.Get(1860007266), entryid, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859983744), StringTable.Get(1860007266), kodeitem, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859982328), StringTable.Get(1860007266), kodetrans, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859982238), StringTable.Get(1860007266), kodegudang, string.Empty);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Same as DeleteItemRecords, but keyed by noref under its own column in place of entryid.
    /// </summary>
    public int DeleteLinkedRecords(string noref, string kodeitem, string kodegudang, string kodetrans, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        h.StartStatement(StatementKind.Delete, StringTable.Get(1859981863));
        h.AddWhere(StringTable.Get(1859982223), StringTable.Get(1860007266), noref, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859983744), StringTable.Get(1860007266), kodeitem, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859982328), StringTable.Get(1860007266), kodetrans, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859982238), StringTable.Get(1860007266), kodegudang, string.Empty);
        h.AppendStatement();
        h.StartStatement(StatementKind.Delete, StringTable.Get(1859982325));
        h.AddWhere(StringTable.Get(1859982223), StringTable.Get(1860007266), noref, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859983744), StringTable.Get(1860007266), kodeitem, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859982328), StringTable.Get(1860007266), kodetrans, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859982238), StringTable.Get(1860007266), kodegudang, string.Empty);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Queues a delete on the table AddEntryHistory inserts into, filtered by entryid and
    /// kodetrans.
    /// </summary>
    public int DeleteEntryHistory(string entryid, string kodetrans, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        h.StartStatement(StatementKind.Delete, StringTable.Get(1859982264));
        h.AddWhere(StringTable.Get(1859982282), StringTable.Get(1860007266), entryid, StringTable.Get(1860005493));
        h.AddWhere(StringTable.Get(1859982328), StringTable.Get(1860007266), kodetrans, string.Empty);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Queues a plain insert (StatementKind.Insert, no SetPrefix) into the table DeleteEntryHistory
    /// clears. Alongside the caller's fields it writes a fixed StringTable value and the constant
    /// 1. Returns 0 on every path.
    /// </summary>
    public int AddEntryHistory(string entryid, string kodetrans, DateTime tanggal, string kodeitem, double qty, string kodesatuan, string keterangan, string kodeuser, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        h.StartStatement(StatementKind.Insert, StringTable.Get(1859982264));
        h.AddColumn(StringTable.Get(1859982282), entryid);
        h.AddColumn(StringTable.Get(1859982241), keterangan);
        h.AddColumn(StringTable.Get(1859982160), kodetrans);
        h.AddColumn(StringTable.Get(1859982144), tanggal);
        h.AddColumn(StringTable.Get(1859982194), StringTable.Get(1859997239));
        h.AddColumn(StringTable.Get(1859982179), 1);
        h.AddColumn(StringTable.Get(1859982328), kodeitem);
        h.AddColumn(StringTable.Get(1859982104), qty);
        h.AddColumn(StringTable.Get(1859982091), kodesatuan);
        h.AddColumn(StringTable.Get(1859982139), kodeuser);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Queues a delete on another table, filtered by one condition on entryid.
    /// </summary>
    public int DeleteHistoryByEntry(string entryid, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        h.StartStatement(StatementKind.Delete, StringTable.Get(1859982133));
        h.AddWhere(StringTable.Get(1859981528), StringTable.Get(1860007266), entryid, string.Empty);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Queues a command binding six key fields under their own keys, and returns 0.
    /// </summary>
    public int UpdateItemLink(string noref, string kodeitem, string entryid, string kodedetail, string kodebarang, string kodetrans, double qty, ref SqlStatementBuilder h)
    {
        string Msql = StringTable.Get(1859981524);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859982902), entryid);
        h.AddColumn(StringTable.Get(1859981528), kodedetail);
        h.AddColumn(StringTable.Get(1859981486), noref);
        h.AddColumn(StringTable.Get(1859985265), kodeitem);
        h.AddColumn(StringTable.Get(1860005473), kodebarang);
        h.AddColumn(StringTable.Get(1859981402), kodetrans);
        h.AppendStatement();
        return 0;
    }

    /// <summary>
    /// Same as UpdateItemLink, with a different command text and qty bound as a seventh column.
    /// </summary>
    public int UpdateItemLinkWithValue(string noref, string kodeitem, string entryid, string kodedetail, string kodebarang, string kodetrans, double qty, ref SqlStatementBuilder h)
    {
        string Msql = StringTable.Get(1859981397);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859982902), entryid);
        h.AddColumn(StringTable.Get(1859981528), kodedetail);
        h.AddColumn(StringTable.Get(1859981486), noref);
        h.AddColumn(StringTable.Get(1859985265), kodeitem);
        h.AddColumn(StringTable.Get(1860005473), kodebarang);
        h.AddColumn(StringTable.Get(1859981402), kodetrans);
        h.AddColumn(StringTable.Get(1859981348), qty);
        h.AppendStatement();
        return 0;
    }

    /// <summary>
    /// Reads matching rows for kodegudang, noref and kodeitem through the caller's builder, then
    /// queues one insert per row that copies two of the row's values alongside the caller's fields.
    /// A non-zero ExecuteInto result or a null table stops the method before anything is queued,
    /// and zero rows queue nothing. Returns 0 on every path.
    /// </summary>
    public int CopyItemRecords(string noref, string kodeitem, string kodegudang, string entryid, string kodetrans, string keterangan, double qty, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        Msql = StringTable.Get(1859981776);
        System.Data.DataTable dtb = null;
        h.StartStatement(StatementKind.Query);
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859981674), kodegudang);
        h.AddColumn(StringTable.Get(1860005064), noref);
        h.AddColumn(StringTable.Get(1860005939), kodeitem);
        // This test is != 0, not the > 0 used elsewhere, so a negative ExecuteInto result also
        // stops the copy.
        if (h.ExecuteInto(ref dtb) != 0)
        {
            return hasil;
        }
        if (dtb == null)
        {
            return hasil;
        }
        foreach (DataRow dr in dtb.Rows)
        {
            string nilai1 = ValueConverter.ToText(dr[StringTable.Get(1859981594)]);
            string nilai2 = ValueConverter.ToText(dr[StringTable.Get(1859981581)]);
            // A new statement starts for each row after the read. The read itself is never
            // appended, so only the inserts stay queued.
            h.StartStatement(StatementKind.Insert, StringTable.Get(1859981863));
            h.AddColumn(StringTable.Get(1859982238), kodegudang);
            h.AddColumn(StringTable.Get(1859983744), kodeitem);
            h.AddColumn(StringTable.Get(1859982223), noref);
            h.AddColumn(StringTable.Get(1859982282), entryid);
            // DateTime.Now is read once per row, so rows copied in one call can carry slightly
            // different timestamps.
            h.AddColumn(StringTable.Get(1859981628), DateTime.Now);
            h.AddColumn(StringTable.Get(1859982328), kodetrans);
            h.AddColumn(StringTable.Get(1859982241), keterangan);
            h.AddColumn(StringTable.Get(1859982887), qty);
            // The two values read from the source row under two keys are written under two other
            // keys.
            h.AddColumn(StringTable.Get(1859981614), nilai1);
            h.AddColumn(StringTable.Get(1859981020), nilai2);
            h.AppendStatement();
        }
        return hasil;
    }

    /// <summary>
    /// Reads rows for the source warehouse kodegudangasal and queues copies of them under
    /// kodegudang. It then queues one more insert into a second table that records both warehouses.
    /// That last insert is queued even when no rows were copied, but not when the read fails or
    /// returns null.
    /// </summary>
    public int CopyItemRecordsWithHistory(string noref, string kodeitem, string kodegudang, string kodegudangasal, string entryid, string kodetrans, string keterangan, double qty, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        Msql = StringTable.Get(1859980994);
        System.Data.DataTable dtb = null;
        h.StartStatement(StatementKind.Query);
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859981674), kodegudangasal);
        h.AddColumn(StringTable.Get(1860005064), noref);
        h.AddColumn(StringTable.Get(1860005939), kodeitem);
        if (h.ExecuteInto(ref dtb) != 0)
        {
            return hasil;
        }
        if (dtb == null)
        {
            return hasil;
        }
        foreach (DataRow dr in dtb.Rows)
        {
            // Here the source columns are read by the same two keys that the insert writes, unlike
            // in CopyItemRecords.
            string nilai1 = ValueConverter.ToText(dr[StringTable.Get(1859981614)]);
            string nilai2 = ValueConverter.ToText(dr[StringTable.Get(1859981020)]);
            h.StartStatement(StatementKind.Insert, StringTable.Get(1859981863));
            h.AddColumn(StringTable.Get(1859982238), kodegudang);
            h.AddColumn(StringTable.Get(1859983744), kodeitem);
            h.AddColumn(StringTable.Get(1859982223), noref);
            h.AddColumn(StringTable.Get(1859982282), entryid);
            h.AddColumn(StringTable.Get(1859981628), DateTime.Now);
            h.AddColumn(StringTable.Get(1859982328), kodetrans);
            h.AddColumn(StringTable.Get(1859982241), keterangan);
            h.AddColumn(StringTable.Get(1859982887), qty);
            h.AddColumn(StringTable.Get(1859981614), nilai1);
            h.AddColumn(StringTable.Get(1859981020), nilai2);
            h.AppendStatement();
        }
        // Queued after the per-row inserts, so on execution it follows them in the builder's
        // order.
        h.StartStatement(StatementKind.Insert, StringTable.Get(1859982325));
        h.AddColumn(StringTable.Get(1859982238), kodegudang);
        h.AddColumn(StringTable.Get(1859980814), kodegudangasal);
        h.AddColumn(StringTable.Get(1859983744), kodeitem);
        h.AddColumn(StringTable.Get(1859982223), noref);
        h.AddColumn(StringTable.Get(1859982282), entryid);
        h.AddColumn(StringTable.Get(1859981628), DateTime.Now);
        h.AddColumn(StringTable.Get(1859982328), kodetrans);
        h.AddColumn(StringTable.Get(1859982241), keterangan);
        h.AddColumn(StringTable.Get(1859982887), qty);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Queues a command binding the item keys together with nilai1 and nilai2, and returns 0.
    /// </summary>
    public int UpdateItemDetail(string noref, string kodeitem, string entryid, string nilai1, string nilai2, string kodebarang, string kodetrans, double qty, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = StringTable.Get(1859980861);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859982902), entryid);
        h.AddColumn(StringTable.Get(1859981486), noref);
        h.AddColumn(StringTable.Get(1859985265), kodeitem);
        h.AddColumn(StringTable.Get(1860005473), kodebarang);
        h.AddColumn(StringTable.Get(1859981402), kodetrans);
        h.AddColumn(StringTable.Get(1859981191), nilai1);
        h.AddColumn(StringTable.Get(1859981239), nilai2);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Queues a mapping update that binds noref, both warehouses, nilai1, status, kodetrans,
    /// keterangan and kodeitem. Returns 0 on every path.
    /// </summary>
    public int UpdateItemMapping(string noref, string kodeitem, string kodegudang, string nilai1, string kodegudangasal, string status, string kodetrans, string keterangan, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        Msql = StringTable.Get(1859981223);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859982223), noref);
        h.AddColumn(StringTable.Get(1859982238), kodegudang);
        h.AddColumn(StringTable.Get(1859980814), kodegudangasal);
        h.AddColumn(StringTable.Get(1859981088), nilai1);
        h.AddColumn(StringTable.Get(1859980496), status);
        h.AddColumn(StringTable.Get(1859982328), kodetrans);
        h.AddColumn(StringTable.Get(1859980492), keterangan);
        h.AddColumn(StringTable.Get(1859983744), kodeitem);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Overload without kodegudangasal and nilai1. It binds nilai under its own key and uses a
    /// different command text.
    /// </summary>
    public int UpdateItemMapping(string noref, string kodeitem, string kodegudang, string status, string kodetrans, string nilai, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        Msql = StringTable.Get(1859980543);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859982223), noref);
        h.AddColumn(StringTable.Get(1859982238), kodegudang);
        h.AddColumn(StringTable.Get(1859980496), status);
        h.AddColumn(StringTable.Get(1859982328), kodetrans);
        h.AddColumn(StringTable.Get(1859980362), nilai);
        h.AddColumn(StringTable.Get(1859983744), kodeitem);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Runs a query with noref, kodegudang, kodetrans and keterangan at once. The filled table is
    /// not read, and the result is -1 whether or not the fill succeeds.
    /// </summary>
    public int QueryItemMapping(string noref, string kodegudang, string kodetrans, string keterangan)
    {
        int hasil = -1;
        query.SetCommandText(StringTable.Get(1859980356));
        query.AddParameter(StringTable.Get(1859982223), noref);
        query.AddParameter(StringTable.Get(1859982238), kodegudang);
        query.AddParameter(StringTable.Get(1859982328), kodetrans);
        query.AddParameter(StringTable.Get(1859980492), keterangan);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        dtb = null;
        return hasil;
    }

    /// <summary>
    /// Queues a command with the same four bindings that QueryItemMapping sends, under the same
    /// keys.
    /// </summary>
    public int UpdateMappingStatus(string noref, string kodegudang, string kodetrans, string keterangan, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        Msql = StringTable.Get(1859980331);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859982223), noref);
        h.AddColumn(StringTable.Get(1859982238), kodegudang);
        h.AddColumn(StringTable.Get(1859982328), kodetrans);
        h.AddColumn(StringTable.Get(1859980492), keterangan);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Works like QueryItemMapping with status as the first binding. Returns -1 on every path.
    /// </summary>
    public int QueryMappingState(string status, string kodegudang, string kodetrans, string keterangan)
    {
        int hasil = -1;
        query.SetCommandText(StringTable.Get(1859980697));
        query.AddParameter(StringTable.Get(1859980496), status);
        query.AddParameter(StringTable.Get(1859982238), kodegudang);
        query.AddParameter(StringTable.Get(1859982328), kodetrans);
        query.AddParameter(StringTable.Get(1859980492), keterangan);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        dtb = null;
        return hasil;
    }

    /// <summary>
    /// Queues status, kodegudang, kodetrans and keterangan under the same keys QueryMappingState
    /// binds.
    /// </summary>
    public int SetMappingState(string status, string kodegudang, string kodetrans, string keterangan, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        Msql = StringTable.Get(1859980611);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859980496), status);
        h.AddColumn(StringTable.Get(1859982238), kodegudang);
        h.AddColumn(StringTable.Get(1859982328), kodetrans);
        h.AddColumn(StringTable.Get(1859980492), keterangan);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Same four bindings as SetMappingState, sent with a different command text.
    /// </summary>
    public int ResetMappingState(string status, string kodegudang, string kodetrans, string keterangan, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        Msql = StringTable.Get(1859980585);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859980496), status);
        h.AddColumn(StringTable.Get(1859982238), kodegudang);
        h.AddColumn(StringTable.Get(1859982328), kodetrans);
        h.AddColumn(StringTable.Get(1859980492), keterangan);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Group-level counterpart of QueryMappingState with no kodegudang. Returns -1 on every path.
    /// </summary>
    public int QueryGroupState(string status, string kodetrans, string keterangan)
    {
        int hasil = -1;
        query.SetCommandText(StringTable.Get(1859979922));
        query.AddParameter(StringTable.Get(1859980496), status);
        query.AddParameter(StringTable.Get(1859982328), kodetrans);
        query.AddParameter(StringTable.Get(1859980492), keterangan);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        dtb = null;
        return hasil;
    }

    /// <summary>
    /// Queues status, kodetrans and keterangan, the three values QueryGroupState binds.
    /// </summary>
    public int SetGroupState(string status, string kodetrans, string keterangan, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        Msql = StringTable.Get(1859979855);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859980496), status);
        h.AddColumn(StringTable.Get(1859982328), kodetrans);
        h.AddColumn(StringTable.Get(1859980492), keterangan);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Same three bindings as SetGroupState, sent with a different command text.
    /// </summary>
    public int ResetGroupState(string status, string kodetrans, string keterangan, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        Msql = StringTable.Get(1859979835);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859980496), status);
        h.AddColumn(StringTable.Get(1859982328), kodetrans);
        h.AddColumn(StringTable.Get(1859980492), keterangan);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Returns the unit column of the first row for kodeitem, or an empty string on failure or no
    /// rows.
    /// </summary>
    public string GetItemUnit(string kodeitem)
    {
        string hasil = string.Empty;
        query.SetCommandText(StringTable.Get(1859980265));
        query.AddParameter(StringTable.Get(1859984825), kodeitem);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0)
        {
            hasil = ValueConverter.ToText(dtb.Rows[0][StringTable.Get(1859980202)]);
        }

        return hasil; 
    }

    /// <summary>
    /// Multiplies nilai by a factor read through the caller's builder for kodeitem and kodesatuan.
    /// A failed read or no row returns nilai unchanged, so an unknown unit acts like a factor of 1.
    /// With factor 12 and nilai 3 the result is 36.
    /// </summary>
    public double ConvertToBaseQuantity(string kodeitem, string kodesatuan, double nilai, ref SqlStatementBuilder h)
    {
        double hasil = nilai;
        System.Data.DataTable dtb = null;
        string Msql = StringTable.Get(1859980197);
        #region SQL
        h.StartStatement(StatementKind.Query);
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859983744), kodeitem);
        h.AddColumn(StringTable.Get(1859980202), kodesatuan);
        #endregion
        if (h.ExecuteInto(ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0)
        {
            hasil = ValueConverter.ToDouble(dtb.Rows[0][StringTable.Get(1859980135)]) * nilai;
        }    
        dtb = null;

        return hasil;
    }

    /// <summary>
    /// Same text and factor as the builder overload, but run at once and with nilai also bound as a
    /// parameter, under different keys. CheckWarehouseStock uses this overload.
    /// </summary>
    public double ConvertToBaseQuantity(string kodeitem, string kodesatuan, double nilai)
    {
        double hasil = nilai;
        System.Data.DataTable dtb = null;
        #region SQL
        query.SetCommandText(StringTable.Get(1859980197));
        query.AddParameter(StringTable.Get(1859984825), kodeitem);
        query.AddParameter(StringTable.Get(1859984094), kodesatuan);
        query.AddParameter(StringTable.Get(1859984072), nilai);
        #endregion
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb != null && dtb.Rows.Count > 0)
        {
            hasil = ValueConverter.ToDouble(dtb.Rows[0][StringTable.Get(1859980135)]) * nilai;
        }    
        dtb = null;

        return hasil;
    }

    /// <summary>
    /// Reads a quantity column for an item and unit, returning 0 on failure or no row.
    /// AddComponentMovements and AddPackageMovements call it inside their row loops, so each call
    /// resets the shared query builder's command.
    /// </summary>
    public double GetUnitQuantity(string kodeitem, string kodesatuan)
    {
        double hasil = 0;
        System.Data.DataTable dtbuffer = null;
        #region SQL
        query.SetCommandText(StringTable.Get(1859980048));
        query.AddParameter(StringTable.Get(1859984825), kodeitem);
        query.AddParameter(StringTable.Get(1859984094), kodesatuan);
        #endregion
        if (query.FillTable(StringTable.Get(1859996294), ref dtbuffer) > 0)
        {
            return hasil;
        }
        if (dtbuffer != null && dtbuffer.Rows.Count > 0)
        {
            hasil = ValueConverter.ToDouble(dtbuffer.Rows[0][StringTable.Get(1859982104)]);
        }
        dtbuffer = null;

        return hasil;
    }

    /// <summary>
    /// Returns -1 without touching the database when entryid is blank after trimming. Otherwise it
    /// computes monitoring - stocksetelah and runs two commands in turn. The returned value
    /// reflects only the second TryExecute. With monitoring 50 and stocksetelah 42, the change
    /// written is 8.
    /// </summary>
    public int UpdateStockChange(string entryid, string kodesatuan, string kodeitem, double stocksebelum, double stocksetelah, double monitoring)
    {
        double changestock = 0;
        int hasil = -1;
        string Msql = string.Empty;
        // Trim needs a non-null entryid; a null value throws here.
        if (entryid.Trim().Equals(string.Empty))
        {
            return hasil;
        }

        changestock = monitoring - stocksetelah;
        Msql = StringTable.Get(1859979484);
        query.SetCommandText(Msql);
        query.AddParameter(StringTable.Get(1859979430), changestock);
        query.AddParameter(StringTable.Get(1859982399), entryid);
        query.AddParameter(StringTable.Get(1859984825), kodeitem);
        hasil = query.TryExecute();
        // The second command reuses the shared builder right after the first one has executed.
        Msql = StringTable.Get(1859979344);
        query.SetCommandText(Msql);
        query.AddParameter(StringTable.Get(1859979773), kodesatuan);
        hasil = query.TryExecute();

        return hasil;
    }

    /// <summary>
    /// Queues the same two-step change on the caller's builder, with different command texts and
    /// keys. Returns -1 on every path, including when both statements are queued.
    /// </summary>
    public int UpdateStockChange(string entryid, string kodesatuan, string kodeitem, double stocksebelum, double stocksetelah, double monitoring, ref SqlStatementBuilder h)
    {
        double changestock = 0;
        int hasil = -1;
        string Msql = string.Empty;
        if (entryid.Trim().Equals(string.Empty))
        {
            return hasil;
        }
        changestock = monitoring - stocksetelah;
        Msql = StringTable.Get(1859979746);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859979627), changestock);
        h.AddColumn(StringTable.Get(1859982238), entryid);
        h.AddColumn(StringTable.Get(1859983744), kodeitem);
        h.AppendStatement();
        Msql = StringTable.Get(1859979622);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859982282), kodesatuan);
        h.AppendStatement();

        return hasil;
    }

    /// <summary>
    /// Same flow and arithmetic as UpdateStockChange, with its own pair of command texts.
    /// </summary>
    public int UpdateReturnStockChange(string entryid, string kodesatuan, string kodeitem, double stocksebelum, double stocksetelah, double monitoring)
    {
        double changestock = 0;
        int hasil = -1;
        string Msql = string.Empty;
        if (entryid.Trim().Equals(string.Empty))
        {
            return hasil;
        }

        changestock = monitoring - stocksetelah;
        Msql = StringTable.Get(1859978882);
        query.SetCommandText(Msql);
        query.AddParameter(StringTable.Get(1859979430), changestock);
        query.AddParameter(StringTable.Get(1859982399), entryid);
        query.AddParameter(StringTable.Get(1859984825), kodeitem);
        hasil = query.TryExecute();
        Msql = StringTable.Get(1859978767);
        query.SetCommandText(Msql);
        query.AddParameter(StringTable.Get(1859979773), kodesatuan);
        hasil = query.TryExecute();

        return hasil;
    }

    /// <summary>
    /// Queued counterpart of UpdateReturnStockChange. Its shape matches the queued
    /// UpdateStockChange, and it returns -1 on every path.
    /// </summary>
    public int UpdateReturnStockChange(string entryid, string kodesatuan, string kodeitem, double stocksebelum, double stocksetelah, double monitoring, ref SqlStatementBuilder h)
    {
        double changestock = 0;
        int hasil = -1;
        string Msql = string.Empty;
        if (entryid.Trim().Equals(string.Empty))
        {
            return hasil;
        }

        changestock = monitoring - stocksetelah;
        Msql = StringTable.Get(1859979178);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859979627), changestock);
        h.AddColumn(StringTable.Get(1859982238), entryid);
        h.AddColumn(StringTable.Get(1859983744), kodeitem);
        h.AppendStatement();
        Msql = StringTable.Get(1859979062);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859982282), kodesatuan);
        h.AppendStatement();

        return hasil;
    }

    /// <summary>
    /// Converts stocksetelah with the builder overload of ConvertToBaseQuantity, which runs a read
    /// on the same builder before this method starts its own statement. The converted amount is
    /// then queued with entryid and kodeitem. The conversion has to come first because the queued
    /// update carries its result.
    /// </summary>
    public void UpdateBaseStock(string entryid, string kodeitem, double stocksetelah, string kodegudang, ref SqlStatementBuilder h)
    {
        string Msql = string.Empty;
        double updatestock = ConvertToBaseQuantity(kodeitem, kodegudang, stocksetelah, ref h);
        Msql = StringTable.Get(1859978320);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859978272), updatestock);
        h.AddColumn(StringTable.Get(1859982902), entryid);
        h.AddColumn(StringTable.Get(1859985265), kodeitem);
        h.AppendStatement();
    }

    /// <summary>
    /// Returns 0 and queues nothing when entryid is blank; otherwise it queues kodesatuan, qty,
    /// kodeitem and entryid. Returns 0 either way.
    /// </summary>
    public int UpdateWarehouseEntry(string entryid, string kodegudang, string kodesatuan, double qty, string kodeitem, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        if (entryid.Trim().Equals(string.Empty))
        {
            return hasil;
        }
        Msql = StringTable.Get(1859978717);

        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1860005939), kodesatuan);
        h.AddColumn(StringTable.Get(1859978637), qty);
        h.AddColumn(StringTable.Get(1859978686), kodeitem);
        h.AddColumn(StringTable.Get(1859981674), entryid);
        h.AppendStatement();

        return hasil;
    }

    /// <summary>
    /// Runs the command at once and passes TryExecute's result straight back to the caller.
    /// </summary>
    public int UpdateWarehouseQuantity(string kodegudang, double qty)
    {
        query.SetCommandText(StringTable.Get(1859978668));
        query.AddParameter(StringTable.Get(1859978501), qty);
        query.AddParameter(StringTable.Get(1859979773), kodegudang);

        return query.TryExecute();
    }

    /// <summary>
    /// Queues the same command text on the caller's builder under different keys, and returns 0.
    /// </summary>
    public int UpdateWarehouseQuantity(string kodegudang, double qty, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        Msql = StringTable.Get(1859978668);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859978544), qty);
        h.AddColumn(StringTable.Get(1859982282), kodegudang);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Returns 0 for a blank kodesatuan without querying, -1 for a failed fill or no row, and
    /// otherwise the first row's conversion column. The distinct 0 and -1 let callers tell a blank
    /// code from a failed lookup.
    /// </summary>
    public double GetUnitConversion(string kodesatuan)
    {
        double hasil = -1;
        if (kodesatuan.Trim().Equals(string.Empty))
        {
            hasil = 0;
            return hasil;
        }
        query.SetCommandText(StringTable.Get(1859978540));
        query.AddParameter(StringTable.Get(1859977865), kodesatuan);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb.Rows.Count > 0)
        {
            hasil = ValueConverter.ToDouble(dtb.Rows[0][StringTable.Get(1859977860)]);
        }
        dtb = null;
        return hasil;
    }

    /// <summary>
    /// Uses the same two-value gate as AddActiveEntry. Returns 0 when the query yields a row, and
    /// -1 otherwise, including when the gate rejects Aktif.
    /// </summary>
    public int CheckLastCost(string entryid, string kodetrans, string kodeitem, double lastcost, string Aktif)
    {
        int hasil = -1;
        string Msql = string.Empty;
        if (!Aktif.Trim().Equals(StringTable.Get(1859997661)) && !Aktif.Trim().Equals(StringTable.Get(1860005388)))
        {
            return hasil;
        }
        Msql = StringTable.Get(1859977905);
        query.SetCommandText(Msql);
        query.AddParameter(StringTable.Get(1859985325), entryid);
        query.AddParameter(StringTable.Get(1859977838), kodetrans);
        query.AddParameter(StringTable.Get(1859985245), kodeitem);
        query.AddParameter(StringTable.Get(1859977752), lastcost);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb.Rows.Count > 0)
        {
            hasil = 0;
        }
        return hasil;
    }

    /// <summary>
    /// Queues a four-value update when Aktif is one of the two accepted values. This overload and
    /// the eight-argument one below return -1 on every path; the next two overloads return 0 on
    /// every path, including when Aktif is rejected.
    /// </summary>
    public int UpdateLastCost(string entryid, string kodetrans, string kodeitem, double lastcost, string Aktif, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string Msql = string.Empty;
        if (!Aktif.Trim().Equals(StringTable.Get(1859997661)) && !Aktif.Trim().Equals(StringTable.Get(1860005388)))
        {
            return hasil;
        }
        Msql = StringTable.Get(1859977749);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859985265), entryid);
        h.AddColumn(StringTable.Get(1859981402), kodetrans);
        h.AddColumn(StringTable.Get(1859985250), kodeitem);
        h.AddColumn(StringTable.Get(1859978179), lastcost);
        h.AppendStatement();

        return hasil;
    }

    /// <summary>
    /// Adds pcb2 and defaultprint to the bound values and uses its own command text.
    /// </summary>
    public int UpdateLastCost(string entryid, string kodetrans, string kodeitem, double lastcost, double pcb2, string Aktif, bool defaultprint, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string Msql = string.Empty;
        if (!Aktif.Trim().Equals(StringTable.Get(1859997661)) && !Aktif.Trim().Equals(StringTable.Get(1860005388)))
        {
            return hasil;
        }
        Msql = StringTable.Get(1859978233);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859985265), entryid);
        h.AddColumn(StringTable.Get(1859981402), kodetrans);
        h.AddColumn(StringTable.Get(1859985250), kodeitem);
        h.AddColumn(StringTable.Get(1859978179), lastcost);
        h.AddColumn(StringTable.Get(1859978072), pcb2);
        h.AddColumn(StringTable.Get(1859978057), defaultprint);
        h.AppendStatement();

        return hasil;
    }

    /// <summary>
    /// Binds lastcost, pcb2unit, pcb3unit and pcb3, under a key set different from the two
    /// overloads above.
    /// </summary>
    public int UpdateLastCost(string entryid, string kodetrans, string kodeitem, double lastcost, string pcb2unit,
                        string pcb3unit, double pcb3, string Aktif, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        if (!Aktif.Trim().Equals(StringTable.Get(1859997661)) && !Aktif.Trim().Equals(StringTable.Get(1860005388)))
        {
            return hasil;
        }
        Msql = StringTable.Get(1859978052);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859985265), entryid);
        h.AddColumn(StringTable.Get(1859977428), kodetrans);
        h.AddColumn(StringTable.Get(1859977413), kodeitem);
        h.AddColumn(StringTable.Get(1859977462), lastcost);
        h.AddColumn(StringTable.Get(1859977442), pcb2unit);
        h.AddColumn(StringTable.Get(1859977363), pcb3unit);
        h.AddColumn(StringTable.Get(1859977356), pcb3);
        h.AppendStatement();

        return hasil;
    }

    /// <summary>
    /// Adds pcb2, pcb4 and defaultprint to the previous overload's values, with its own command
    /// text.
    /// </summary>
    public int UpdateLastCost(string entryid, string kodetrans, string kodeitem, double lastcost, double pcb2, 
                        string pcb2unit, string pcb3unit, double pcb3, double pcb4, string Aktif, bool defaultprint, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        if (!Aktif.Trim().Equals(StringTable.Get(1859997661)) && !Aktif.Trim().Equals(StringTable.Get(1860005388)))
        {
            return hasil;
        }
        Msql = StringTable.Get(1859977400);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859985265), entryid);
        h.AddColumn(StringTable.Get(1859977428), kodetrans);
        h.AddColumn(StringTable.Get(1859977413), kodeitem);
        h.AddColumn(StringTable.Get(1859977462), lastcost);
        h.AddColumn(StringTable.Get(1859977259), pcb2);
        h.AddColumn(StringTable.Get(1859977442), pcb2unit);
        h.AddColumn(StringTable.Get(1859977363), pcb3unit);
        h.AddColumn(StringTable.Get(1859977356), pcb3);
        h.AddColumn(StringTable.Get(1859977254), pcb4);
        h.AddColumn(StringTable.Get(1859977681), defaultprint);              
        h.AppendStatement();

        return hasil;
    }

    /// <summary>
    /// Adds printpcb2 between pcb2 and pcb2unit. defaultprint goes under a key different from the
    /// one the previous overload uses.
    /// </summary>
    public int UpdateLastCost(string entryid, string kodetrans, string kodeitem, double lastcost, double pcb2, bool printpcb2,
                        string pcb2unit, string pcb3unit, double pcb3, double pcb4, string Aktif, bool defaultprint, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        if (!Aktif.Trim().Equals(StringTable.Get(1859997661)) && !Aktif.Trim().Equals(StringTable.Get(1860005388)))
        {
            return hasil;
        }
        Msql = StringTable.Get(1859977677);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859985265), entryid);
        h.AddColumn(StringTable.Get(1859977428), kodetrans);
        h.AddColumn(StringTable.Get(1859977413), kodeitem);
        h.AddColumn(StringTable.Get(1859977462), lastcost);
        h.AddColumn(StringTable.Get(1859977259), pcb2);
        h.AddColumn(StringTable.Get(1859977590), printpcb2);
        h.AddColumn(StringTable.Get(1859977442), pcb2unit);
        h.AddColumn(StringTable.Get(1859977363), pcb3unit);
        h.AddColumn(StringTable.Get(1859977356), pcb3);
        h.AddColumn(StringTable.Get(1859977254), pcb4);
        h.AddColumn(StringTable.Get(1859977569), defaultprint);
        h.AppendStatement();

        return hasil;
    }

    /// <summary>
    /// Same command and bindings as the eight-argument UpdateLastCost, but only the first accepted
    /// Aktif value passes. Returns -1 on every path.
    /// </summary>
    public int UpdateActiveLastCost(string entryid, string kodetrans, string kodeitem, double lastcost, double pcb2, string Aktif, bool defaultprint, ref SqlStatementBuilder h)
    {
        int hasil = -1;
        string Msql = string.Empty;
        if (!Aktif.Trim().Equals(StringTable.Get(1859997661)))
        {
            return hasil;
        }
        Msql = StringTable.Get(1859978233);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859985265), entryid);
        h.AddColumn(StringTable.Get(1859981402), kodetrans);
        h.AddColumn(StringTable.Get(1859985250), kodeitem);
        h.AddColumn(StringTable.Get(1859978179), lastcost);
        h.AddColumn(StringTable.Get(1859978072), pcb2);
        h.AddColumn(StringTable.Get(1859978057), defaultprint);
        h.AppendStatement();

        return hasil;
    }

    /// <summary>
    /// Same command and bindings as the twelve-argument UpdateLastCost, with the narrower one-value
    /// Aktif gate. Returns 0 on every path.
    /// </summary>
    public int UpdateActiveLastCost(string entryid, string kodetrans, string kodeitem, double lastcost, double pcb2,
                        string pcb2unit, string pcb3unit, double pcb3, double pcb4, string Aktif, bool defaultprint, ref SqlStatementBuilder h)
    {
        int hasil = 0;
        string Msql = string.Empty;
        if (!Aktif.Trim().Equals(StringTable.Get(1859997661)))
        {
            return hasil;
        }
        Msql = StringTable.Get(1859977400);
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859985265), entryid);
        h.AddColumn(StringTable.Get(1859977428), kodetrans);
        h.AddColumn(StringTable.Get(1859977413), kodeitem);
        h.AddColumn(StringTable.Get(1859977462), lastcost);
        h.AddColumn(StringTable.Get(1859977259), pcb2);
        h.AddColumn(StringTable.Get(1859977442), pcb2unit);
        h.AddColumn(StringTable.Get(1859977363), pcb3unit);
        h.AddColumn(StringTable.Get(1859977356), pcb3);
        h.AddColumn(StringTable.Get(1859977254), pcb4);
        h.AddColumn(StringTable.Get(1859977681), defaultprint);
        h.AppendStatement();

        return hasil;
    }

    /// <summary>
    /// Returns 0 when a row comes back for entryid and kodetrans, and -1 on failure or no rows.
    /// </summary>
    public int CheckEntryExists(string entryid, string kodetrans)
    {
        int hasil = -1;
        query.SetCommandText(StringTable.Get(1859977500));
        query.AddParameter(StringTable.Get(1859979773), entryid);
        query.AddParameter(StringTable.Get(1859982399), kodetrans);
        System.Data.DataTable dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            return hasil;
        }
        if (dtb.Rows.Count > 0)
        {
            hasil = 0;
        }
        return hasil;
    }

    /// <summary>
    /// Checks stock at once for one warehouse and unit. The result is false only when the stock
    /// read minus qty is negative, and then a warning box appears if showmessage is true. A failed
    /// fill returns true, so a read error lets the caller go ahead.
    /// </summary>
    public bool CheckStock(string kodegudang, double qty, string satuanbarang, bool showmessage)
    {
        System.Data.DataTable stockitem;
        double currentstock = 0;
        bool hasil = true;
        #region SQL
        query.SetCommandText(StringTable.Get(1859993341));
        query.AddParameter(StringTable.Get(1859993455), kodegudang);
        query.AddParameter(StringTable.Get(1859993373), satuanbarang);
        #endregion
        stockitem = null;
        if (query.FillTable(StringTable.Get(1859996294), ref stockitem) > 0)
        {
            hasil = true;
            return hasil;
        }
        // The last row's value wins. With no rows, currentstock stays 0 and any positive qty
        // fails. For stock 3 and qty 5: 3 - 5 = -2, which is below 0, so the result is false.
        foreach (DataRow dr in stockitem.Rows)
        {
            currentstock = ValueConverter.ToDouble(dr[StringTable.Get(1859993358)]);
        }
        if ((currentstock - qty) < 0)
        {
            if (showmessage)
            {
                // MessageBox.Show is modal, so this call blocks until the user closes the box.
                MessageBox.Show(StringTable.Get(1859993401) + kodegudang + StringTable.Get(1859993378), AppMessages.Title, 
                                                                                                 MessageBoxButtons.OK, MessageBoxIcon.Warning);
            }
            hasil = false;
        }

        stockitem = null;
        return hasil;
    }

    /// <summary>
    /// Decides whether a quantity may be taken from a warehouse, depending on statusstok and
    /// AppSettings.StockCheckMode. qty is first converted to base units. The method returns true at
    /// once when statusstok is not the accepted value, when the mode equals one skipping value, or
    /// when the stock read fails. The remaining modes either ask a Yes/No question, where No gives
    /// false, or warn and return false directly.
    /// </summary>
    public bool CheckWarehouseStock(string kodeitem, double qty, string kodesatuan, string kodegudang, string statusstok)
    {
        System.Data.DataTable dtb;
        double stokbarang = 0;
        double stokgudang = 0;
        bool hasil = true;

        // This conversion runs a query even when one of the early returns below follows it.
        double currentstock = ConvertToBaseQuantity(kodeitem, kodesatuan, qty);
        if (!statusstok.Equals(StringTable.Get(1859997661)))
        {
            hasil = true;
            return hasil;
        }
        if (AppSettings.StockCheckMode.Equals(StringTable.Get(1859997229)))
        {
            hasil = true;
            return hasil;
        }
        query.SetCommandText(StringTable.Get(1859992729));
        query.AddParameter(StringTable.Get(1859992637), kodeitem);
        query.AddParameter(StringTable.Get(1859993373), kodegudang);
        dtb = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dtb) > 0)
        {
            hasil = true;
            return hasil;
        }
        // The last row supplies both figures. With no rows both stay 0.
        foreach (DataRow dr in dtb.Rows)
        {
            stokbarang = ValueConverter.ToDouble(dr[StringTable.Get(1859992620)]);
            stokgudang = ValueConverter.ToDouble(dr[StringTable.Get(1859993054)]);
        }
        if (AppSettings.StockCheckMode.Equals(StringTable.Get(1859997661)))
        {
            // In this mode a stokbarang of zero or below passes without a prompt. Otherwise the
            // prompt appears when the stock left after the take would fall below stokbarang. With
            // stokgudang 10, currentstock 8 and stokbarang 5: 10 - 8 = 2, which is below 5, so the
            // user is asked.
            if (stokbarang <= 0)
            {
                hasil = true;
                return hasil;
            }
            // && short-circuits, so the dialog is shown only when the stock condition already
            // holds.
            if (((stokgudang - currentstock) < stokbarang) && (MessageBox.Show(StringTable.Get(1859993035) + kodeitem + StringTable.Get(1859993080) + stokbarang + StringTable.Get(1859992981),
                                        AppMessages.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No))
            {
                hasil = false;
            }
        }
        else if (AppSettings.StockCheckMode.Equals(StringTable.Get(1859997221)))
        {
            // In this mode the prompt appears only when the take would leave the warehouse stock
            // negative.
            if (((stokgudang - currentstock) < 0) && (MessageBox.Show(StringTable.Get(1859993035) + kodeitem +
                    StringTable.Get(1859992923), AppMessages.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question, MessageBoxDefaultButton.Button1) == DialogResult.No))
            {
                hasil = false;
            }
        }
        else if (AppSettings.StockCheckMode.Equals(StringTable.Get(1860005388)))
        {
            // This mode shows an OK warning and refuses without asking the user.
            if (((stokgudang - currentstock) < 0))
            {
                MessageBox.Show(StringTable.Get(1859993035) + kodeitem + StringTable.Get(1859992928), AppMessages.Title, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                hasil = false;
            }
        }
        // A mode that matches none of the branches falls through with hasil still true.
        dtb = null;

        return hasil;
    }

    /// <summary>
    /// Fills four out strings from the first row of a query by kodegudang and kodetrans. Each
    /// string stays empty on a failed fill or when no row comes back.
    /// </summary>
    public void GetActiveSettings(string kodegudang, string kodetrans, out string supplieraktif, out string gudangaktif, out string sat1aktif, out string sat2aktif)
    {
        string Msql = string.Empty;
        supplieraktif = string.Empty;
        gudangaktif = string.Empty;
        sat1aktif = string.Empty;
        sat2aktif = string.Empty;
        Msql = StringTable.Get(1859992282);
        // Replaces the shared query field with a new QueryBuilder on the same connection, so every
        // later immediate call on this instance uses the new builder.
        query = new QueryBuilder(connection);
        query.SetCommandText(Msql);
        query.AddParameter(StringTable.Get(1859985325), kodegudang);
        query.AddParameter(StringTable.Get(1859985245), kodetrans);
        System.Data.DataTable dt = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dt) > 0)
        {
            return;
        }
        if (dt.Rows.Count <= 0)
        {
            return;
        }
        DataRow dr = dt.Rows[0];
        gudangaktif = ValueConverter.ToText(dr[StringTable.Get(1859992074)]);
        supplieraktif = ValueConverter.ToText(dr[StringTable.Get(1859992123)]);
        sat1aktif = ValueConverter.ToText(dr[StringTable.Get(1859992105)]);
        sat2aktif = ValueConverter.ToText(dr[StringTable.Get(1859992101)]);
    }

    /// <summary>
    /// Queues one command with eight values bound by position. Callers such as
    /// AddComponentMovements pass values whose meaning differs from these parameter names, so the
    /// column each argument lands in is set only by its position. Returns 0.
    /// </summary>
    public int AddStockMovement(string kodegudang, string kodetrans, double qty, double harga, string kodesatuan, string kodesupplierpla, string kodeitem, string flag, ref SqlStatementBuilder h)
    {
        #region SQL
        string Msql = StringTable.Get(1859992529);
        #endregion
        int hasil = 0;
        h.StartStatement(StatementKind.Command, StringTable.Get(1860005465));
        h.SetPrefix(Msql);
        h.AddColumn(StringTable.Get(1859982238), kodegudang);
        h.AddColumn(StringTable.Get(1859992494), kodetrans);
        h.AddColumn(StringTable.Get(1859992409), qty);
        h.AddColumn(StringTable.Get(1859992404), harga);
        h.AddColumn(StringTable.Get(1859980202), kodesatuan);
        h.AddColumn(StringTable.Get(1859992391), kodesupplierpla);
        h.AddColumn(StringTable.Get(1859992433), kodeitem);
        h.AddColumn(StringTable.Get(1859982328), flag);
        h.AppendStatement();
        return hasil;
    }

    /// <summary>
    /// Reads rows for kodegudang and queues a movement for each row through AddStockMovement, with
    /// qty 0 and a price equal to the row's factor times GetUnitQuantity for the row's item and
    /// unit. FillTable's result is not checked; a null or empty table queues nothing. Returns 0.
    /// </summary>
    public int AddComponentMovements(string kodegudang, string kodeitem, ref SqlStatementBuilder h)
    {
        System.Data.DataTable departmentmitra;
        string namaitem, iddepartment;
        int hasil = 0;
        query.SetCommandText(StringTable.Get(1859992430));
        query.AddParameter(StringTable.Get(1859979773), kodegudang);
        departmentmitra = null;
        query.FillTable(StringTable.Get(1859996294), ref departmentmitra);
        if (departmentmitra != null && departmentmitra.Rows.Count > 0)
        {
            foreach (DataRow dr in departmentmitra.Rows)
            {
                string kodeitem1 = ValueConverter.ToText(dr[StringTable.Get(1859982902)]);
                namaitem = ValueConverter.ToText(dr[StringTable.Get(1859985265)]);
                iddepartment = ValueConverter.ToText(dr[StringTable.Get(1859985250)]);
                string pcb2a = ValueConverter.ToText(dr[StringTable.Get(1859991596)]);
                string pcb3a = ValueConverter.ToText(dr[StringTable.Get(1859992028)]);
                // GetUnitQuantity runs its own immediate query on the shared builder. The loop is
                // not affected because the table is already filled. A factor of 2 with a unit
                // quantity of 6 passes 12 as the price argument.
                double pcb = ValueConverter.ToDouble(dr[StringTable.Get(1859992015)]) * GetUnitQuantity(namaitem, iddepartment);
                // The arguments are shifted against AddStockMovement's names: the row's code goes
                // in as kodegudang, namaitem as kodetrans, iddepartment as kodesatuan, pcb2a and
                // pcb3a into the supplier and item slots, and kodeitem as flag.
                AddStockMovement(kodeitem1, namaitem, 0, pcb, iddepartment, pcb2a, pcb3a, kodeitem, ref h);
            }
        }
        departmentmitra = null;
        return hasil;
    }

    /// <summary>
    /// Same per-row loop and argument mapping as AddComponentMovements, over the rows of a
    /// different query.
    /// </summary>
    public int AddPackageMovements(string kodegudang, string kodeitem, ref SqlStatementBuilder h)
    {
        System.Data.DataTable departmentmitra;
        string namaitem, iddepartment;
        int hasil = 0;
        query.SetCommandText(StringTable.Get(1859992058));
        query.AddParameter(StringTable.Get(1859979773), kodegudang);
        departmentmitra = null;
        query.FillTable(StringTable.Get(1859996294), ref departmentmitra);
        if (departmentmitra != null && departmentmitra.Rows.Count > 0)
        {
            foreach (DataRow dr in departmentmitra.Rows)
            {
                string kodeitem1 = ValueConverter.ToText(dr[StringTable.Get(1859982902)]);
                namaitem = ValueConverter.ToText(dr[StringTable.Get(1859985265)]);
                iddepartment = ValueConverter.ToText(dr[StringTable.Get(1859985250)]);
                string pcb2a = ValueConverter.ToText(dr[StringTable.Get(1859991596)]);
                string pcb3a = ValueConverter.ToText(dr[StringTable.Get(1859992028)]);
                double pcb = ValueConverter.ToDouble(dr[StringTable.Get(1859992015)]) * GetUnitQuantity(namaitem, iddepartment);
                AddStockMovement(kodeitem1, namaitem, 0, pcb, iddepartment, pcb2a, pcb3a, kodeitem, ref h);
            }
        }
        departmentmitra = null;
        return hasil;
    }

    /// <summary>
    /// Reads the first row's conversion column for currentid, under the same column key
    /// GetUnitConversion reads. Returns 0 on failure or no row.
    /// </summary>
    public double GetConversionById(string currentid)
    {
        double hasil = 0;
        query.SetCommandText(StringTable.Get(1859991180));
        query.AddParameter(StringTable.Get(1859991129), currentid);
        System.Data.DataTable dta = null;
        if (query.FillTable(StringTable.Get(1859996294), ref dta) > 0)
        {
            return hasil;
        }
        if (dta != null && dta.Rows.Count > 0)
        {
            hasil = ValueConverter.ToDouble(dta.Rows[0][StringTable.Get(1859977860)]);
        }
        dta = null;
        return hasil;
    }

    /// <summary>
    /// Chooses one of two texts by comparing tipe with a single StringTable value, runs it for
    /// currentid, and returns the first row's code column or an empty string.
    /// </summary>
    public string GetCodeByType(string tipe, string currentid)
    {
        string hasil = string.Empty;
        System.Data.DataTable dt1;
        string msql1 = string.Empty;
        if (tipe == StringTable.Get(1859991113))
        {
            msql1 = StringTable.Get(1859991104);
        }
        else
        {
            msql1 = StringTable.Get(1859991093);
        }
        query.SetCommandText(msql1);
        query.AddParameter(StringTable.Get(1859983578), currentid);
        dt1 = null;
        // The FillTable result is ignored here. The null and row checks below cover a failed fill.
        query.FillTable(StringTable.Get(1859996294), ref dt1);
        if (dt1 != null && dt1.Rows.Count > 0)
        {
            hasil = ValueConverter.ToText(dt1.Rows[0][StringTable.Get(1859991450)]);
        }
        dt1 = null;
        return hasil;
    }

    /// <summary>
    /// Builds an id from a prefix and tanggal, inserts one record through its own
    /// SqlStatementBuilder, and executes it at once, returning the id on success. The ProductKind
    /// switch picks the text for the second column and the PriceType switch picks the price-type
    /// text; a value with no case leaves an empty string. A non-empty message from Execute makes
    /// the method throw instead of returning.
    /// </summary>
    public string CreateProductLog(ProductKind de, string kodemember, string kodedepartment, string kodesupplierpla, string tipemember, PriceType da, string keterangan, string alamat,
                                              string notelp, string kodepos, System.DateTime tanggal)
    {
        // Pauses 100 ms before building the id. The id depends only on the tanggal argument, not
        // on the clock, so two calls with the same tanggal give the same id.
        Thread.Sleep(100);
        // tanggal is formatted with a table format string, its millisecond is appended, and three
        // substrings are then removed. A millisecond of 7 appends one digit while 250 appends
        // three, so the ids are not fixed-width.
        string newId = StringTable.Get(1859991433) + (tanggal.ToString(StringTable.Get(1859991430)) + tanggal.Millisecond)
        .Replace(StringTable.Get(1859999617), "").Replace(StringTable.Get(1860003119), "").Replace(StringTable.Get(1859998706), "");
        string Msql = string.Empty;
        string Msql2 = string.Empty;
        string Msql3 = string.Empty;
        // This builder is created and executed inside the method, so the insert is not part of any
        // caller's batch and cannot be rolled back along with it.
        SqlStatementBuilder H = new SqlStatementBuilder();
        H.StartStatement(StatementKind.Insert, StringTable.Get(1859991465));
        switch(de)
        {
            case ProductKind.Kind0:
            Msql = StringTable.Get(1859991368);
            break;

            case ProductKind.Kind1:
            Msql = StringTable.Get(1859991417);
            break;

            case ProductKind.Kind2:
            Msql = StringTable.Get(1859991401);
            break;

            case ProductKind.Kind3:
            Msql = StringTable.Get(1859991315);
            break;

            case ProductKind.Kind4:
            Msql = StringTable.Get(1859991299);
            break;

            case ProductKind.Kind5:
            Msql = StringTable.Get(1859991357);
            break;

            case ProductKind.Kind6:
            Msql = StringTable.Get(1859991335);
            break;

            case ProductKind.Kind7:
            Msql = StringTable.Get(1859990729);
            break;

            case ProductKind.Kind8:
            Msql = StringTable.Get(1859990770);
            break;

            case ProductKind.Kind9:
            Msql = StringTable.Get(1859990685);
            break;

            case ProductKind.Kind10:
            Msql = StringTable.Get(1859990712);
            break;

            case ProductKind.Kind11:
            Msql = StringTable.Get(1859990688);
            break;

            case ProductKind.Kind12:
            Msql = StringTable.Get(1859990594);
            break;

            case ProductKind.Kind13:
            Msql = StringTable.Get(1859990636);
            break;

            case ProductKind.Kind14:
            Msql = StringTable.Get(1859990551);
            break;

            case ProductKind.Kind15:
            Msql = StringTable.Get(1859990533);
            break;

            case ProductKind.Kind16:
            Msql = StringTable.Get(1859990580);
            break;

            case ProductKind.Kind17:
            Msql = StringTable.Get(1859991004);
            break;

            case ProductKind.Kind18:
            Msql = StringTable.Get(1859991035);
            break;

            case ProductKind.Kind19:
            Msql = StringTable.Get(1859991016);
            break;

            case ProductKind.Kind20:
            Msql = StringTable.Get(1859990943);
            break;

            case ProductKind.Kind21:
            Msql = StringTable.Get(1859990926);
            break;

            case ProductKind.Kind22:
            Msql = StringTable.Get(1859990973);
            break;

            case ProductKind.Kind23:
            Msql = StringTable.Get(1859990947);
            break;

            case ProductKind.Kind24:
            Msql = StringTable.Get(1859990862);
            break;

            case ProductKind.Kind25:
            Msql = StringTable.Get(1859990899);
            break;

            case ProductKind.Kind26:
            Msql = StringTable.Get(1859990807);
            break;

            case ProductKind.Kind27:
            Msql = StringTable.Get(1859990833);
            break;

            case ProductKind.Kind28:
            Msql = StringTable.Get(1859990821);
            break;

            case ProductKind.Kind29:
            Msql = StringTable.Get(1859990214);
            break;

            case ProductKind.Kind30:
            Msql = StringTable.Get(1859990168);
            break;

            case ProductKind.Kind31:
            // This is the only case that adds runtime data: the upper-cased
            // AppSettings.BranchCode.
            Msql = StringTable.Get(1859990151) + AppSettings.BranchCode.ToUpper();
            break;

            case ProductKind.Kind32:
            Msql = StringTable.Get(1859990187);
            break;

            case ProductKind.Kind33:
            Msql = StringTable.Get(1859990105);
            break;

            case ProductKind.Kind35:
            Msql = StringTable.Get(1859990083);
            break;

            case ProductKind.Kind34:
            Msql = StringTable.Get(1859990126);
            break;

            case ProductKind.Kind37:
            Msql = StringTable.Get(1859990024);
            break;

            case ProductKind.Kind36:
            Msql = StringTable.Get(1859990073);
            break;

            case ProductKind.Kind38:
            Msql = StringTable.Get(1859990059);
            break;

            case ProductKind.Kind39:
            Msql = StringTable.Get(1859990480);
            break;

            case ProductKind.Kind40:
            Msql = StringTable.Get(1859990468);
            break;

            case ProductKind.Kind41:
            Msql = StringTable.Get(1859990506);
            break;

            case ProductKind.Kind42:
            Msql = StringTable.Get(1859990424);
            break;
        }
        // The generated id goes in the first column, and it is also the value returned to the
        // caller.
        H.AddColumn(StringTable.Get(1859990413), newId);
        H.AddColumn(StringTable.Get(1859990404), Msql);
        H.AddColumn(StringTable.Get(1859990455), kodemember);
        H.AddColumn(StringTable.Get(1859990435), kodedepartment);
        H.AddColumn(StringTable.Get(1859982902), kodesupplierpla);
        H.AddColumn(StringTable.Get(1860005406), tipemember);
        switch(da)
        {
            case PriceType.Type0:
            Msql3 = StringTable.Get(1859990353);
            break;

            case PriceType.Type1:
            Msql3 = StringTable.Get(1859990348);
            break;

            case PriceType.Type2:
            Msql3 = StringTable.Get(1859990399);
            break;
        }
        H.AddColumn(StringTable.Get(1859990378), Msql3);
        H.AddColumn(StringTable.Get(1859990368), keterangan);
        H.AddColumn(StringTable.Get(1859990300), alamat);
        H.AddColumn(StringTable.Get(1859990280), notelp);
        H.AddColumn(StringTable.Get(1859991450), kodepos);
        H.AddColumn(StringTable.Get(1859990329), tanggal);
        H.AppendStatement();
        // Execute reports through its out string; here an empty string means success.
        H.Execute(out Msql2);
        H = null;
        if (Msql2.Equals(string.Empty))
        {
            return newId;
        }
        else
        {
            // A failure comes out as a NullReferenceException carrying a table message, so callers
            // catching by exception type must catch that type.
            throw new System.NullReferenceException(StringTable.Get(1859990315));
        }
    }

    /// <summary>
    /// Uses the same id scheme, builder handling and success test as CreateProductLog, with a
    /// ReportKind switch choosing the stored text and fewer columns. A kind with no case stores an
    /// empty string.
    /// </summary>
    public string CreateReportLog(ReportKind de, string kodetransaksi, string kodemember, PriceType da, string keterangan, string alamat, string notelp, string kodepos, System.DateTime tanggal)
    {
        Thread.Sleep(100);
        string set;
        string newId = StringTable.Get(1859989698) + (tanggal.ToString(StringTable.Get(1859991430)) + tanggal.Millisecond)
        .Replace(StringTable.Get(1859999617), "").Replace(StringTable.Get(1860003119), "").Replace(StringTable.Get(1859998706), "");
        string Msql2 = string.Empty;
        string Msql3 = string.Empty;
        set = string.Empty;
        SqlStatementBuilder H = new SqlStatementBuilder();
        H.StartStatement(StatementKind.Insert, StringTable.Get(1859989759));
        switch(de)
        {
            case ReportKind.Kind0:
            set = StringTable.Get(1859989657);
            break;

            case ReportKind.Kind1:
            set = StringTable.Get(1859989654);
            break;

            case ReportKind.Kind5:
            set = StringTable.Get(1859989635);
            break;

            case ReportKind.Kind2:
            set = StringTable.Get(1859989695);
            break;

            case ReportKind.Kind13:
            set = StringTable.Get(1859989674);
            break;

            case ReportKind.Kind4:
            set = StringTable.Get(1859989595);
            break;

            case ReportKind.Kind3:
            set = StringTable.Get(1859989591);
            break;

            case ReportKind.Kind10:
            set = StringTable.Get(1859989571);
            break;

            case ReportKind.Kind11:
            set = StringTable.Get(1859989619);
            break;

            case ReportKind.Kind12:
            set = StringTable.Get(1859989606);
            break;

            case ReportKind.Kind15:
            set = StringTable.Get(1859989513);
            break;

            case ReportKind.Kind7:
            // These two cases store runtime settings, the upper-cased branch code and outlet code,
            // instead of a table string.
            set = AppSettings.BranchCode.ToUpper();
            break;

            case ReportKind.Kind8:
            set = AppSettings.OutletCode.ToUpper();
            break;

            case ReportKind.Kind9:
            set = StringTable.Get(1859989509);
            break;

            case ReportKind.Kind14:
            set = StringTable.Get(1859989551);
            break;

            case ReportKind.Kind18:
            set = StringTable.Get(1859989978);
            break;

            case ReportKind.Kind16:
            set = StringTable.Get(1859989961);
            break;

            case ReportKind.Kind17:
            set = StringTable.Get(1859990010);
            break;

            case ReportKind.Kind19:
            set = StringTable.Get(1859990004);
            break;

            case ReportKind.Kind20:
            set = StringTable.Get(1859989988);
            break;

            case ReportKind.Kind21:
            set = StringTable.Get(1859989911);
            break;

            case ReportKind.Kind22:
            set = StringTable.Get(1859989946);
            break;

            case ReportKind.Kind23:
            set = StringTable.Get(1859989941);
            break;

            case ReportKind.Kind24:
            set = StringTable.Get(1859989850);
            break;
        }
        H.AddColumn(StringTable.Get(1859990413), newId);
        H.AddColumn(StringTable.Get(1859990404), set);
        H.AddColumn(StringTable.Get(1859990455), kodetransaksi);
        H.AddColumn(StringTable.Get(1859990435), kodemember);
        switch (da)
        {
            case PriceType.Type0:
            Msql3 = StringTable.Get(1859990353);
            break;

            case PriceType.Type1:
            Msql3 = StringTable.Get(1859990348);
            break;

            case PriceType.Type2:
            Msql3 = StringTable.Get(1859990399);
            break;
        }
        H.AddColumn(StringTable.Get(1859990378), Msql3);
        H.AddColumn(StringTable.Get(1859990368), keterangan);
        H.AddColumn(StringTable.Get(1859990300), alamat);
        H.AddColumn(StringTable.Get(1859990280), notelp);
        H.AddColumn(StringTable.Get(1859991450), kodepos);
        H.AddColumn(StringTable.Get(1859990329), tanggal);
        H.AppendStatement();
        H.Execute(out Msql2);
        H = null;
        if (Msql2.Equals(string.Empty))
        {
            return newId;
        }
        else
        {
            throw new System.NullReferenceException(StringTable.Get(1859990315));
        }
    }

    /// <summary>
    /// Same pattern as CreateProductLog, with a NoticeKind switch choosing the stored text.
    /// NoticeKind.Kind3 stores the same table string as ProductKind.Kind15. A kind with no case
    /// stores an empty string.
    /// </summary>
    public string CreateNoticeLog(NoticeKind de, string kodestockopname, string kodesatuan, string gudang, string noreferensi, string keterangan, PriceType da,
                                          string kodeitem, string kodeuser, string alamat, string kodepos, System.DateTime tanggal)
    {
        Thread.Sleep(100);
        string newId = StringTable.Get(1859989833) + (tanggal.ToString(StringTable.Get(1859991430)) + tanggal.Millisecond)
        .Replace(StringTable.Get(1859999617), "").Replace(StringTable.Get(1860003119), "").Replace(StringTable.Get(1859998706), "");
        string Msql = string.Empty;
        string Msql2 = string.Empty;
        string Msql3 = string.Empty;
        SqlStatementBuilder H = new SqlStatementBuilder();
        H.StartStatement(StatementKind.Insert, StringTable.Get(1859989830));
        switch (de)
        {
            case NoticeKind.Kind0:
            Msql = StringTable.Get(1859989861);
            break;

            case NoticeKind.Kind1:
            Msql = StringTable.Get(1859989779);
            break;

            case NoticeKind.Kind2:
            Msql = StringTable.Get(1859989774);
            break;

            case NoticeKind.Kind3:
            Msql = StringTable.Get(1859990533);
            break;

            case NoticeKind.Kind4:
            Msql = StringTable.Get(1859989822);
            break;
        }
        // The id, the chosen text and the caller's fields are bound under the same keys the other
        // log methods use for their first columns.
        H.AddColumn(StringTable.Get(1859990413), newId);
        H.AddColumn(StringTable.Get(1859990404), Msql);
        H.AddColumn(StringTable.Get(1859990455), kodestockopname);
        H.AddColumn(StringTable.Get(1859990435), kodesatuan);
        H.AddColumn(StringTable.Get(1859982902), gudang);
        H.AddColumn(StringTable.Get(1860005406), noreferensi);
        H.AddColumn(StringTable.Get(1859989800), keterangan);
        switch (da)
        {
            case PriceType.Type0:
            Msql3 = StringTable.Get(1859990353);
            break;

            case PriceType.Type1:
            Msql3 = StringTable.Get(1859990348);
            break;

            case PriceType.Type2:
            Msql3 = StringTable.Get(1859990399);
            break;
        }
        H.AddColumn(StringTable.Get(1859990378), Msql3);
        H.AddColumn(StringTable.Get(1859990368), kodeitem);
        H.AddColumn(StringTable.Get(1859990300), kodeuser);
        H.AddColumn(StringTable.Get(1859990280), alamat);
        H.AddColumn(StringTable.Get(1859991450), kodepos);
        H.AddColumn(StringTable.Get(1859990329), tanggal);
        H.AppendStatement();
        H.Execute(out Msql2);
        H = null;
        if (Msql2.Equals(string.Empty))
        {
            return newId;
        }
        else
        {
            throw new System.NullReferenceException(StringTable.Get(1859990315));
        }

    }

    /// <summary>
    /// Builds its id from the short date string and long time string of tanggal with three
    /// substrings removed, and returns it after a successful immediate insert. There is no pause
    /// and no millisecond, so two calls whose tanggal falls in the same second give the same id.
    /// Both strings follow the current culture, so the id's shape changes with regional settings.
    /// </summary>
    public string CreateStampLog(StampKind de, string kodenontrade, string kodesatuan, string keterangan, string kodeitem, string kodeuser, string kodepos,
                                          System.DateTime tanggal)
    {
        string Msql = StringTable.Get(1859989210) + (tanggal.ToShortDateString()
         + tanggal.ToLongTimeString()).Replace(StringTable.Get(1859999617), "")
         .Replace(StringTable.Get(1860003119), "").Replace(StringTable.Get(1859998706), "");
        string Msql2 = string.Empty;
        string Msql4 = string.Empty;
        SqlStatementBuilder H = new SqlStatementBuilder();
        H.StartStatement(StatementKind.Insert, StringTable.Get(1859989207));
        switch (de)
        {
            case StampKind.Kind0:
            Msql2 = StringTable.Get(1859989234);
            break;

            case StampKind.Kind1:
            Msql2 = StringTable.Get(1859989217);
            break;

            case StampKind.Kind2:
            Msql2 = StringTable.Get(1859989131);
            break;

            case StampKind.Kind3:
            Msql2 = StringTable.Get(1859989180);
            break;
        }
        // Unlike the other log methods, the id is held in Msql, while Msql2 carries the text
        // chosen by the StampKind switch.
        H.AddColumn(StringTable.Get(1859990413), Msql);
        H.AddColumn(StringTable.Get(1859990404), Msql2);
        H.AddColumn(StringTable.Get(1859990455), kodenontrade);
        H.AddColumn(StringTable.Get(1859990435), kodesatuan);
        H.AddColumn(StringTable.Get(1859990368), keterangan);
        H.AddColumn(StringTable.Get(1859990300), kodeitem);
        H.AddColumn(StringTable.Get(1859990280), kodeuser);
        H.AddColumn(StringTable.Get(1859991450), kodepos);
        H.AddColumn(StringTable.Get(1859990329), tanggal);
        H.AppendStatement();
        H.Execute(out Msql4);
        H = null;
        // Success is judged on Msql4, the out string from Execute, not on Msql2.
        if (Msql4.Equals(string.Empty))
        {
            return Msql;
        }
        else
        {
            throw new System.NullReferenceException(StringTable.Get(1859990315));
        }
    }

    /// <summary>
    /// The rate comes from a query whose text is among the build's hidden strings, which are not
    /// restored, so it cannot be computed here.
    /// </summary>
    public int CalculateRate(string itemCode, string typeCode, string arg3, double quantity, string arg4)
    {
        throw new NotSupportedException("CalculateRate needs its hidden query, which is not in this build.");
    }
}
