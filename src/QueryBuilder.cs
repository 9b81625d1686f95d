/*
 * Builds and runs PostgreSQL commands through Npgsql in two ways. One is raw text from
 * SetCommandText plus added parameters. The other is a mode picked by SetMode, whose Add methods
 * fill parallel lists that ExecuteStatement turns into SQL text and named parameters. The
 * NpgsqlCommand is a shared field: SetCommandText creates it, the Add*Parameter methods attach to
 * it, and TryExecute, FillTable and ExecuteStatement null it after a run, so each run needs fresh
 * setup. Before running, TryExecute and ExecuteStatement reopen the shared AppConfig.Connection
 * when it is not open and switch to it. Errors are classified by ErrorClassifier into status
 * codes, reconnects or application exit, or rethrown as DatabaseException.
 */
using System;
using System.Collections;
using System.Data;
using Npgsql;
using System.Windows.Forms;

public sealed class QueryBuilder
{
    /// <summary>
    /// Decides which lists SetMode allocates, which Add methods accept input, and which builder
    /// ExecuteStatement runs.
    /// </summary>
    public enum QueryMode
    {
        Insert,
        Update,
        Conditions,
        TwoKeyRows,
        ThreeKeyRows
    }

    /// <summary>
    /// Connection given to each new command; starts as the constructor's database connection and
    /// becomes AppConfig.Connection's after a successful reopen.
    /// </summary>
    private NpgsqlConnection connection;
    /// <summary>
    /// Current command; null until SetCommandText or ExecuteStatement creates it, and set back to
    /// null after a run completes.
    /// </summary>
    private NpgsqlCommand command;
    private QueryMode mode;
    private DatabaseConnection database;
    /// <summary>
    /// Applied only once SetTimeout has set timeoutSet; otherwise SetCommandText uses
    /// defaultTimeout.
    /// </summary>
    private int timeout = 60000;
    private string tableName;
    private string commandText;
    private int defaultTimeout;
    private bool timeoutSet;
    /// <summary>
    /// columns and values are parallel: values[i] belongs to columns[i], and the builders read both
    /// at the same index.
    /// </summary>
    private ArrayList columns;
    private ArrayList values;
    /// <summary>
    /// The four condition lists are parallel and always appended together by AddCondition, so index
    /// j gives one condition's column, operator, value and suffix.
    /// </summary>
    private ArrayList conditionColumns;
    private ArrayList conditionValues;
    private ArrayList conditionOperators;
    private ArrayList conditionSuffixes;
    /// <summary>
    /// Row lists for the key modes; the count of secondKeyValues drives the builder loops, so the
    /// other key lists must hold at least as many entries.
    /// </summary>
    private ArrayList secondKeyValues;
    private ArrayList firstKeyValues;
    private string firstKeyColumn = string.Empty;
    private ArrayList thirdKeyValues;
    private string secondKeyColumn = string.Empty;
    private string thirdKeyColumn = string.Empty;
    private ConnectionFactory connectionFactory;

    /// <summary>
    /// The connection comes from the given database object. TryExecute and ExecuteStatement can
    /// later swap it for the shared AppConfig.Connection connection if that one had to be reopened.
    /// </summary>
    public QueryBuilder(DatabaseConnection db)
    {
        this.connection = db.GetConnection();
        this.database = db;
        this.connectionFactory = ConnectionFactory.GetInstance();
        this.timeoutSet = false;
    }

    /// <summary>
    /// Takes effect on the next SetCommandText; a command already created keeps its timeout.
    /// </summary>
    public void SetTimeout(int value)
    {
        this.timeout = value;
        this.timeoutSet = true;
    }

    public void SetCommandText(string text)
    {
        this.commandText = text;
        // A new command here drops any parameters added earlier, so AddParameter and
        // AddDateParameter must come after this call.
        this.command = new NpgsqlCommand();
        this.command.Connection = this.connection;
        this.command.CommandText = this.GetCommandText();
        if (this.timeoutSet)
        {
            this.command.CommandTimeout = this.timeout;
        }
        else
        {
            this.command.CommandTimeout = this.defaultTimeout;
        }
    }

    public string GetCommandText()
    {
        return this.commandText;
    }

    /// <summary>
    /// Needs SetCommandText first, since command is null before it and after a TryExecute or
    /// FillTable run; Npgsql infers the database type from the value.
    /// </summary>
    public void AddParameter(string name, object value)
    {
        this.command.Parameters.AddWithValue(name, value);
    }

    public void AddDateParameter(string name, System.DateTime value)
    {
        // The DbType is set explicitly instead of being inferred from the value as AddWithValue
        // would.
        NpgsqlParameter parameter = new NpgsqlParameter();
        parameter.DbType = DbType.DateTime;
        parameter.ParameterName = name;
        parameter.Value = value;
        this.command.Parameters.Add(parameter);
    }

    /// <summary>
    /// Unlike TryExecute, errors propagate to the caller, no reconnect is tried, the command is
    /// kept, and every completed run returns 0.
    /// </summary>
    public int ExecuteCommand()
    {
        this.command.ExecuteNonQuery();
        return 0;
    }

    /// <summary>
    /// Returns 0 on success; -1 if the reopen fails or the error is class 1 or an unlisted class;
    /// 10 for classes 2 and 3.
    /// </summary>
    public int TryExecute()
    {
        int status = -1;
        // The check and reopen use the shared AppConfig.Connection connection, not this.connection. The
        // field is repointed only after a successful reopen.
        if (AppConfig.Connection.GetConnection().State != ConnectionState.Open)
        {
            AppConfig.Connection.Close();
            if (AppConfig.Connection.Open() == 0)
            {
                this.connection = AppConfig.Connection.GetConnection();
                this.database = AppConfig.Connection;
            }
            else
            {
                return status;
            }
        }
        try
        {
            this.command.ExecuteNonQuery();
            status = 0;
        }
        catch (NpgsqlException exception)
        {
            // Classification works from the exception message text only.
            int errorClass = new ErrorClassifier
            {
                Message = exception.Message
            }.Classify();
            if (errorClass != 1)
            {
                if (errorClass != 2)
                {
                    if (errorClass == 3)
                    {
                        // Class 3 shuts down the application; the 10 still goes back to the caller
                        // on the stack.
                        System.Windows.Forms.Application.Exit();
                        System.Windows.Forms.Application.ExitThread();
                        return 10;
                    }
                }
                else
                {
                    return 10;
                }
            }
            else if (this.connection.FullState == ConnectionState.Broken || this.connection.State == ConnectionState.Open)
            {
                AppConfig.Connection.Close();
                AppConfig.Connection.Open();
            }
        }
        // Cleared only on paths that reach here, so the next run needs SetCommandText again; the
        // early returns leave the command in place.
        this.command = null;
        return status;
    }

    /// <summary>
    /// Fills a new DataTable named by name from the current command and returns it through
    /// dataTable, replacing the caller's object; returns 0 on success and 10 on any exception.
    /// </summary>
    public int FillTable(string name, ref System.Data.DataTable dataTable)
    {
        System.Data.DataTable table;
        int status = -1;
        // Always a fresh table, so the Clear calls below act on an empty table.
        table = new System.Data.DataTable(name);
        table.Columns.Clear();
        table.Clear();
        NpgsqlDataAdapter adapter = new NpgsqlDataAdapter(this.command);
        try
        {
            adapter.Fill(table);
            status = 0;
        }
        catch (System.Exception exception)
        {
            // Every failure reports 10, class 1 included after its reconnect; dataTable then
            // receives the empty table.
            status = 10;
            int errorClass = new ErrorClassifier
            {
                Message = exception.Message
            }.Classify();
            if (errorClass == 1)
            {
                if (this.connection.FullState == ConnectionState.Broken || this.connection.State == ConnectionState.Open)
                {
                    AppConfig.Connection.Close();
                    AppConfig.Connection.Open();
                }
            }
            else
            {
                if (errorClass == 2)
                {
                    return 10;
                }
                if (errorClass == 3)
                {
                    System.Windows.Forms.Application.Exit();
                    System.Windows.Forms.Application.ExitThread();
                    return 10;
                }
            }
        }
        this.command = null;
        dataTable = table;
        adapter.Dispose();
        adapter = null;
        return status;
    }

    /// <summary>
    /// Allocates only the lists the chosen mode uses, and the other modes' lists keep what they
    /// held, so a mode's Add methods work only after SetMode with that mode.
    /// </summary>
    public void SetMode(QueryMode value, string table)
    {
        this.mode = value;
        this.tableName = table;
        switch (this.mode)
        {
            case QueryMode.Insert:
                this.columns = new ArrayList();
                this.values = new ArrayList();
                return;

            case QueryMode.Update:
                this.columns = new ArrayList();
                this.values = new ArrayList();
                this.conditionColumns = new ArrayList();
                this.conditionValues = new ArrayList();
                this.conditionOperators = new ArrayList();
                this.conditionSuffixes = new ArrayList();
                return;

            case QueryMode.Conditions:
                this.conditionColumns = new ArrayList();
                this.conditionValues = new ArrayList();
                this.conditionOperators = new ArrayList();
                this.conditionSuffixes = new ArrayList();
                return;

            // Key column names are reset too, so SetTableInfo or SetIndexedInfo must follow before
            // ExecuteStatement.
            case QueryMode.TwoKeyRows:
                this.secondKeyValues = new ArrayList();
                this.firstKeyValues = new ArrayList();
                this.secondKeyColumn = string.Empty;
                this.firstKeyColumn = string.Empty;
                return;

            case QueryMode.ThreeKeyRows:
                this.secondKeyValues = new ArrayList();
                this.firstKeyValues = new ArrayList();
                this.thirdKeyValues = new ArrayList();
                this.secondKeyColumn = string.Empty;
                this.firstKeyColumn = string.Empty;
                this.thirdKeyColumn = string.Empty;
                return;

            default:
                return;
        }
    }

    /// <summary>
    /// Calls outside Insert mode are ignored without error; every Add and Set*Info method below
    /// uses the same mode gate.
    /// </summary>
    public void AddColumn(string column, object value)
    {
        if (this.mode != QueryMode.Insert)
        {
            return;
        }
        this.columns.Add(column);
        this.values.Add(value);
    }

    /// <summary>
    /// Uses the same columns and values lists as AddColumn but is accepted only in Update mode.
    /// </summary>
    public void AddSetColumn(string column, object value)
    {
        if (this.mode != QueryMode.Update)
        {
            return;
        }
        this.columns.Add(column);
        this.values.Add(value);
    }

    /// <summary>
    /// The suffix is written into the built text after this condition's placeholder.
    /// </summary>
    public void AddCondition(string column, string op, object value, string suffix)
    {
        if (this.mode != QueryMode.Update && this.mode != QueryMode.Conditions)
        {
            return;
        }
        this.conditionColumns.Add(column);
        this.conditionOperators.Add(op);
        this.conditionValues.Add(value);
        this.conditionSuffixes.Add(suffix);
    }

    /// <summary>
    /// Arguments come second value first, but BuildTwoKeyStatement binds firstValue to the first
    /// key column.
    /// </summary>
    public void AddRowValue(string secondValue, object firstValue)
    {
        if (this.mode != QueryMode.TwoKeyRows)
        {
            return;
        }
        this.secondKeyValues.Add(secondValue);
        this.firstKeyValues.Add(firstValue);
    }

    /// <summary>
    /// Takes the first column before the second, the reverse of AddRowValue's argument order.
    /// </summary>
    public void SetTableInfo(string firstColumn, string secondColumn)
    {
        if (this.mode != QueryMode.TwoKeyRows)
        {
            return;
        }
        this.secondKeyColumn = secondColumn;
        this.firstKeyColumn = firstColumn;
    }

    public void AddIndexedValue(string secondValue, object firstValue, object thirdValue)
    {
        if (this.mode != QueryMode.ThreeKeyRows)
        {
            return;
        }
        this.secondKeyValues.Add(secondValue);
        this.firstKeyValues.Add(firstValue);
        this.thirdKeyValues.Add(thirdValue);
    }

    public void SetIndexedInfo(string firstColumn, string secondColumn, string thirdColumn)
    {
        if (this.mode != QueryMode.ThreeKeyRows)
        {
            return;
        }
        this.secondKeyColumn = secondColumn;
        this.firstKeyColumn = firstColumn;
        this.thirdKeyColumn = thirdColumn;
    }

    /// <summary>
    /// Builds the statement for the current mode on a fresh command, runs it and returns 0; returns
    /// -1 only when the reopen fails, and database errors are thrown as DatabaseException instead
    /// of returned.
    /// </summary>
    public int ExecuteStatement()
    {
        string str = string.Empty;
        int status = -1;
        if (AppConfig.Connection.GetConnection().State != ConnectionState.Open)
        {
            AppConfig.Connection.Close();
            if (AppConfig.Connection.Open() == 0)
            {
                this.connection = AppConfig.Connection.GetConnection();
                this.database = AppConfig.Connection;
            }
            else
            {
                return status;
            }
        }
        this.command = new NpgsqlCommand();
        this.command.Connection = this.connection;
        // A mode outside the enum leaves the command without text.
        switch (this.mode)
        {
            case QueryMode.Insert:
                this.BuildInsert();
                break;

            case QueryMode.Update:
                this.BuildUpdate();
                break;

            case QueryMode.Conditions:
                this.BuildConditionStatement();
                break;

            case QueryMode.TwoKeyRows:
                this.BuildTwoKeyStatement();
                break;

            case QueryMode.ThreeKeyRows:
                this.BuildThreeKeyStatement();
                break;
        }
        try
        {
            this.command.ExecuteNonQuery();
            status = 0;
        }
        catch (NpgsqlException ex)
        {
            // Only a PostgresException carries SqlState; other Npgsql errors give a null code and
            // fall to the raw-message branch.
            string code = (ex as PostgresException)?.SqlState;
            // Two SqlState values read from StringTable get a replacement message from
            // StringTable; any other code uses the exception text.
            if (code == StringTable.Get(1859998313))
            {
                str = StringTable.Get(1859998227);
            }
            else if (code == StringTable.Get(1859998310))
            {
                str = StringTable.Get(1859998246);
            }
            else
            {
                str = ex.Message;
            }
            throw new DatabaseException(str, code);
        }
        // Only the Insert, Update and Conditions lists are dropped; key-row lists and column names
        // stay until the next SetMode, and a thrown error skips this clearing entirely.
        this.command = null;
        this.columns = null;
        this.values = null;
        this.conditionColumns = null;
        this.conditionValues = null;
        this.conditionOperators = null;
        this.conditionSuffixes = null;
        return status;
    }

    /// <summary>
    /// Example: columns [a, b] give columnList a+sep+b and valueList p+a+sep+p+b, where sep and p
    /// come from StringTable; parameters are named p+a and p+b, so each column name also names its
    /// parameter and must be unique.
    /// </summary>
    private void BuildInsert()
    {
        string template = StringTable.Get(1859999265);
        string columnList = string.Empty;
        string valueList = string.Empty;
        // The separator goes after every entry except the last.
        for (int i = 0; i < this.columns.Count; i++)
        {
            if (i + 1 < this.columns.Count)
            {
                columnList = columnList + this.columns[i] + StringTable.Get(1860001002);
                valueList = valueList + StringTable.Get(1859998706) + this.columns[i] + StringTable.Get(1860001002);
            }
            else
            {
                columnList += this.columns[i];
                valueList = valueList + StringTable.Get(1859998706) + this.columns[i];
            }
        }
        this.commandText = string.Format(template, this.tableName, columnList, valueList);
        this.command.CommandText = this.commandText;
        this.command.Parameters.Clear();
        for (int i = 0; i < this.values.Count; i++)
        {
            // Loops over values but indexes columns; both are filled together, so their counts
            // match.
            this.command.Parameters.AddWithValue(StringTable.Get(1859998706) + this.columns[i], this.values[i]);
        }
    }

    private void BuildUpdate()
    {
        string template = StringTable.Get(1859999728);
        string setList = string.Empty;
        string conditionList = string.Empty;
        for (int i = 0; i < this.columns.Count; i++)
        {
            if (i + 1 < this.columns.Count)
            {
                // Each set entry pairs a column with a placeholder named after the same column;
                // the last entry ends with a different StringTable string instead of the
                // separator.
                setList = setList + this.columns[i] + StringTable.Get(1859998698) + this.columns[i] + StringTable.Get(1860001002);
            }
            else
            {
                setList = setList + this.columns[i] + StringTable.Get(1859998698) + this.columns[i] + StringTable.Get(1859999617);
            }
        }
        // Placeholders add the condition index, e.g. column id at indexes 0 and 1 gives id0 and
        // id1, so one column can appear in several conditions without clashing with its set
        // parameter.
        for (int j = 0; j < this.conditionColumns.Count; j++)
        {
            conditionList = conditionList + this.conditionColumns[j] + StringTable.Get(1859999617) + this.conditionOperators[j] + StringTable.Get(1859998695) + this.conditionColumns[j] + j.ToString() + StringTable.Get(1859999617) + this.conditionSuffixes[j] + StringTable.Get(1859999617);
        }
        // An empty condition list becomes a fixed StringTable string, so the template still gets
        // text.
        if (conditionList.Trim().Equals(string.Empty))
        {
            conditionList = StringTable.Get(1859999664);
        }
        this.commandText = string.Format(template, this.tableName, setList, conditionList);
        this.command.CommandText = this.commandText;
        this.command.Parameters.Clear();
        for (int i = 0; i < this.values.Count; i++)
        {
            this.command.Parameters.AddWithValue(StringTable.Get(1859998706) + this.columns[i], this.values[i]);
        }
        // These names must match the placeholders built above: prefix plus column plus index.
        for (int i = 0; i < this.conditionColumns.Count; i++)
        {
            this.command.Parameters.AddWithValue(StringTable.Get(1859998706) + this.conditionColumns[i] + i.ToString(), this.conditionValues[i]);
        }
    }

    /// <summary>
    /// Builds the same condition text and fallback as BuildUpdate, formatted into a template that
    /// takes only the table name and conditions.
    /// </summary>
    private void BuildConditionStatement()
    {
        string template = StringTable.Get(1859999651);
        string conditionList = string.Empty;
        for (int i = 0; i < this.conditionColumns.Count; i++)
        {
            conditionList = conditionList + this.conditionColumns[i] + StringTable.Get(1859999617) + this.conditionOperators[i] + StringTable.Get(1859998695) + this.conditionColumns[i] + i.ToString() + StringTable.Get(1859999617) + this.conditionSuffixes[i] + StringTable.Get(1859999617);
        }
        if (conditionList.Trim().Equals(string.Empty))
        {
            conditionList = StringTable.Get(1859999664);
        }
        this.commandText = string.Format(template, this.tableName, conditionList);
        this.command.CommandText = this.commandText;
        this.command.Parameters.Clear();
        for (int i = 0; i < this.conditionColumns.Count; i++)
        {
            this.command.Parameters.AddWithValue(StringTable.Get(1859998706) + this.conditionColumns[i] + i.ToString(), this.conditionValues[i]);
        }
    }

    /// <summary>
    /// Joins one statement per row into a single command text, with placeholders suffixed by the
    /// row index; two rows give placeholders for indexes 0 and 1 and four parameters, and no rows
    /// give empty text.
    /// </summary>
    private void BuildTwoKeyStatement()
    {
        string statements = string.Empty;
        for (int i = 0; i < this.secondKeyValues.Count; i++)
        {
            statements = statements + StringTable.Get(1859999554) + this.tableName + StringTable.Get(1859999612) + this.firstKeyColumn + StringTable.Get(1859998622) + i.ToString() + StringTable.Get(1859999512) + this.secondKeyColumn + StringTable.Get(1859998606) + i.ToString() + StringTable.Get(1859999547);
        }
        this.commandText = statements;
        this.command.CommandText = this.commandText;
        this.command.Parameters.Clear();
        for (int i = 0; i < this.secondKeyValues.Count; i++)
        {
            // Parameter names are fixed StringTable prefixes plus the index, not column names, so
            // they match the placeholders whatever the key columns are called.
            this.command.Parameters.AddWithValue(StringTable.Get(1859998655) + i.ToString(), this.firstKeyValues[i]);
            this.command.Parameters.AddWithValue(StringTable.Get(1859998634) + i.ToString(), this.secondKeyValues[i]);
        }
    }

    /// <summary>
    /// Same scheme as BuildTwoKeyStatement with a third column and value per row, giving three
    /// parameters per row.
    /// </summary>
    private void BuildThreeKeyStatement()
    {
        string statements = string.Empty;
        for (int i = 0; i < this.secondKeyValues.Count; i++)
        {
            statements = statements + StringTable.Get(1859999554) + this.tableName + StringTable.Get(1859999612) + this.firstKeyColumn + StringTable.Get(1859998622) + i.ToString() + StringTable.Get(1859998630) + this.secondKeyColumn + StringTable.Get(1859998606) + i.ToString() + StringTable.Get(1859998551) + this.thirdKeyColumn + StringTable.Get(1859998529) + i.ToString() + StringTable.Get(1859998579);
        }
        this.commandText = statements;
        this.command.CommandText = this.commandText;
        this.command.Parameters.Clear();
        for (int i = 0; i < this.secondKeyValues.Count; i++)
        {
            this.command.Parameters.AddWithValue(StringTable.Get(1859998655) + i.ToString(), this.firstKeyValues[i]);
            this.command.Parameters.AddWithValue(StringTable.Get(1859998634) + i.ToString(), this.secondKeyValues[i]);
            this.command.Parameters.AddWithValue(StringTable.Get(1859998568) + i.ToString(), this.thirdKeyValues[i]);
        }
    }

    /// <summary>
    /// Returns 1 if the query built from table and column yields any row, 0 if it yields none, and
    /// -1 when FillTable reports failure.
    /// </summary>
    public int CheckExists(string table, string column)
    {
        string text = string.Format(StringTable.Get(1859998936), table, column);
        this.SetCommandText(text);
        int status = -1;
        // FillTable swaps this object for its own table through ref.
        System.Data.DataTable dataTable = new System.Data.DataTable();
        dataTable.TableName = table;
        // FillTable returns only 0 or 10, so any failure takes this branch.
        if (this.FillTable(table, ref dataTable) > 0)
        {
            return status;
        }
        if (dataTable.Rows.Count > 0)
        {
            status = 1;
        }
        else
        {
            status = 0;
        }
        return status;
    }

    /// <summary>
    /// Same check with one bound value, whose parameter name from StringTable must be referenced by
    /// the template.
    /// </summary>
    public int CheckExistsWithParam(string table, string column, object value)
    {
        string text = string.Format(StringTable.Get(1859998565), table, column);
        this.SetCommandText(text);
        this.AddParameter(StringTable.Get(1859998513), value);
        int status = -1;
        System.Data.DataTable dataTable = new System.Data.DataTable();
        dataTable.TableName = table;
        // FillTable assigns dataTable on every path that returns 0, so Rows below is read from its
        // table.
        dataTable = null;
        if (this.FillTable(table, ref dataTable) > 0)
        {
            return status;
        }
        if (dataTable.Rows.Count > 0)
        {
            status = 1;
        }
        else
        {
            status = 0;
        }
        return status;
    }
}
