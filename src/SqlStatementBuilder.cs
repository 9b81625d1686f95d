/*
 * Builds parameterized PostgreSQL statements one at a time through Npgsql, and either batches them
 * or runs them inside a transaction. A caller calls StartStatement, adds columns, conditions or a
 * custom SQL prefix, then calls AppendStatement (or ExecuteInto for a select), and finally
 * Execute. In the default mode each statement's text goes into one buffer and its parameters
 * accumulate, and Execute sends everything as a single command. After BeginTransaction each
 * statement runs as soon as it is built, and Execute commits, or rolls back if any statement
 * failed. Every placeholder carries the statement counter, so the same column in two statements
 * gets two names.
 */
using Npgsql;
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;

internal sealed partial class SqlStatementBuilder
{
    /// <summary>
    /// Without a shared connection every field stays unset. Methods that check the database field
    /// then do nothing, and Execute reports code 2.
    /// </summary>
    public SqlStatementBuilder()
    {
        if (AppConfig.Connection == null)
            return;
        this.database = AppConfig.Connection;
        this.connection = AppConfig.Connection.GetConnection();
        this.sql = null;
        this.statementCount = 0;
        this.sql = new StringBuilder();
        this.parameterNames = new ArrayList();
        this.parameterValues = new ArrayList();
        this.errorCount = 0;
        this.selectResult = -1;
        this.errors = new StringBuilder();
        this.Mode = TransactionMode.None;
    }

    /// <summary>
    /// Same setup as the parameterless constructor, but taken from the given wrapper; null leaves
    /// the instance unset in the same way.
    /// </summary>
    public SqlStatementBuilder(DatabaseConnection source)
    {
        if (source == null)
            return;
        this.database = source;
        this.connection = source.GetConnection();
        this.sql = null;
        this.statementCount = 0;
        this.sql = new StringBuilder();
        this.parameterNames = new ArrayList();
        this.parameterValues = new ArrayList();
        this.errorCount = 0;
        this.selectResult = -1;
        this.errors = new StringBuilder();
        this.Mode = TransactionMode.None;
    }

    /// <summary>
    /// Execute in Transaction mode needs the transaction object that BeginTransaction creates, so
    /// entering that mode should go through BeginTransaction rather than this alone.
    /// </summary>
    public void SetMode(TransactionMode mode)
    {
        this.Mode = mode;
    }

    /// <summary>
    /// From here each builder runs its statement at once instead of only buffering it. Nothing here
    /// opens the connection, so it must already be open.
    /// </summary>
    public void BeginTransaction()
    {
        if (this.database == null)
            return;
        this.SetMode(TransactionMode.Transaction);
        this.transaction = this.connection.BeginTransaction();
    }

    public void StartStatement(StatementKind kind)
    {
        this.StartStatement(kind, string.Empty);
    }

    /// <summary>
    /// Resets the per-statement lists and the table name. AppendStatement nulls those lists, so
    /// this must run before each statement's AddColumn or AddWhere. In the default mode a select
    /// shows a notice but is still set up.
    /// </summary>
    public void StartStatement(StatementKind table_type, string table_name)
    {
        if (this.database == null)
            return;
        if (this.Mode == TransactionMode.None && table_type == StatementKind.Select)
            MessageBox.Show(StringTable.Get(1859998499));
        // Clears the last select status, so ExecuteInto on a non-select statement reports -1.
        this.selectResult = -1;
        this.statementKind = table_type;
        this.columnValues = new ArrayList();
        this.columnNames = new ArrayList();
        this.whereColumns = new ArrayList();
        this.whereValues = new ArrayList();
        this.whereOperators = new ArrayList();
        this.whereJoins = new ArrayList();
        this.tableName = table_name;
    }

    private void AddParameter(string name, object value)
    {
        this.parameterNames.Add(name);
        this.parameterValues.Add(value);
    }

    private void ClearParameters()
    {
        this.parameterNames.Clear();
        this.parameterValues.Clear();
    }

    private int ParameterCount()
    {
        return this.parameterNames.Count;
    }

    public void AddColumn(string name, object value)
    {
        if (this.database == null)
            return;
        this.columnNames.Add(name);
        this.columnValues.Add(value);
    }

    /// <summary>
    /// Conditions are kept only for Update and Delete statements; for other kinds the call is
    /// dropped silently. Each condition's join text is written after it, the last condition
    /// included.
    /// </summary>
    public void AddWhere(string column, string comparison, object value, string which)
    {
        if (this.statementKind != StatementKind.Update && this.statementKind != StatementKind.Delete)
            return;
        this.whereColumns.Add(column);
        this.whereOperators.Add(comparison);
        this.whereValues.Add(value);
        this.whereJoins.Add(which);
    }

    /// <summary>
    /// Supplies the SQL text used by Execute- and Select-kind statements. AppendStatement clears it
    /// afterwards, so it must be set again for each statement.
    /// </summary>
    public void SetPrefix(string customSql)
    {
        this.customSql = customSql;
    }

    /// <summary>
    /// Builds the current statement and returns the select status: 0 filled, 1 query failed, 2
    /// skipped after an earlier error, -1 when no select ran. For a non-select statement the table
    /// is whatever the last select left.
    /// </summary>
    public int ExecuteInto(ref System.Data.DataTable table)
    {
        this.AppendStatement();
        table = this.resultTable;
        return this.selectResult;
    }

    public void AppendStatement()
    {
        if (this.database == null)
            return;
        // A statement kind not listed in the switch appends an empty string but still advances the
        // counter.
        string statement = string.Empty;
        switch (this.statementKind)
        {
            case StatementKind.Insert:
                statement = this.BuildInsert();
                break;
            case StatementKind.Update:
                statement = this.BuildUpdate();
                break;
            case StatementKind.Delete:
                statement = this.BuildDelete();
                break;
            case StatementKind.Execute:
                statement = this.BuildExecute();
                break;
            case StatementKind.Select:
                statement = this.BuildSelect();
                break;
        }
        this.sql.Append(statement);
        // Per-statement lists are dropped once built, so one statement cannot carry columns into
        // the next; bumping the counter gives the next statement a fresh placeholder suffix.
        this.columnValues = null;
        this.columnNames = null;
        this.whereColumns = null;
        this.whereValues = null;
        this.whereOperators = null;
        this.whereJoins = null;
        this.customSql = string.Empty;
        ++this.statementCount;
    }

    /// <summary>
    /// Return codes: 2 no database, 0 success, -1 connection could not be opened or mode
    /// unrecognized, 10 or 11 for a failed batch, 1 for a rolled-back transaction. The error text
    /// holds the message where there is one, and only NpgsqlException is caught.
    /// </summary>
    public int Execute(out string error)
    {
        string message;
        int result = -1;
        string errorText = string.Empty;
        if (this.database == null)
        {
            error = StringTable.Get(1859997894);
            return 2;
        }
        if (this.Mode == TransactionMode.None)
        {
            if (connection.State != ConnectionState.Open)
            {
                // Opens through the wrapper and re-reads its connection, so the field matches what
                // the wrapper now holds. A failed open returns -1 with an empty error and leaves
                // the buffer in place.
                int openStatus = this.database.Open();
                connection = this.database.GetConnection();

                if (openStatus != 0)
                {
                    error = errorText;
                    return result;
                }
            }
            this.command = new NpgsqlCommand();
            this.command.Connection = this.connection;
            this.command.CommandText = this.sql.ToString();
            // Every parameter gathered since construction is bound, because in this mode only a
            // select clears the list.
            for (int i = 0; i < this.ParameterCount(); ++i)
                this.command.Parameters.AddWithValue(this.parameterNames[i].ToString(), this.parameterValues[i]);
            try
            {
                this.command.ExecuteNonQuery();
                // On success the buffer is set to null rather than emptied, so this instance
                // accepts no further statements in this mode. The parameter lists are left as they
                // are.
                this.sql = null;
                this.columnValues = null;
                this.columnNames = null;
                result = 0;
            }
            catch (NpgsqlException ex)
            {
                message = ex.Message;
                errorText = message;
                // If the text after the first 34 characters equals one of the recognised messages,
                // that leading part is dropped before comparing. The returned error still holds
                // the full original message.
                if (message.Length >= 34 && message.Remove(0, 34).Equals(StringTable.Get(1859997932)))
                    message = message.Remove(0, 34);
                // The three recognised messages lead to a yes/no prompt, and yes reopens the
                // wrapper and refreshes the field. The batch is not retried, and 11 is returned
                // either way; any other database error returns 10.
                if (message.Equals(StringTable.Get(1859997882)) || message.Equals(StringTable.Get(1859997786)) || message.Equals(StringTable.Get(1859997932)))
                {
                    if (MessageBox.Show(StringTable.Get(1859997766), StringTable.Get(1859997715), MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.Yes)
                    {
                        this.database.Open();
                        connection = this.database.GetConnection();
                    }
                    result = 11;
                }
                else
                    result = 10;
            }
        }
        else if (this.Mode == TransactionMode.Transaction)
        {
            // The statements already ran as they were built, so this only commits, or rolls back
            // if a builder or a select counted an error, and then returns the collected messages.
            if (this.errorCount > 0)
            {
                this.transaction.Rollback();
                errorText = this.errors.ToString();
                result = 1;
            }
            else
            {
                this.transaction.Commit();
                errorText = string.Empty;
                result = 0;
            }
        }
        error = errorText;
        return result;
    }

    /// <summary>
    /// Builds an insert from a column list and a matching placeholder list. Each placeholder is the
    /// prefix, the column name, a separator and the statement counter. With columns a and b in
    /// statement 3, both placeholders end in 3, and only the first is followed by the list
    /// separator.
    /// </summary>
    private string BuildInsert()
    {
        string template = StringTable.Get(1859997705);
        string columnList = string.Empty;
        string valueList = string.Empty;
        for (int index = 0; index < this.columnNames.Count; ++index)
        {
            if (index + 1 < this.columnNames.Count)
            {
                columnList = columnList + this.columnNames[index] + StringTable.Get(1860001002);
                valueList = valueList + StringTable.Get(1859998706) + this.columnNames[index] + StringTable.Get(1859997734) + this.statementCount.ToString() + StringTable.Get(1860001002);
            }
            else
            {
                columnList = columnList + this.columnNames[index];
                valueList = valueList + StringTable.Get(1859998706) + this.columnNames[index] + StringTable.Get(1859997734) + this.statementCount.ToString();
            }
        }
        // The template receives the table name, the column list and the placeholder list as its
        // arguments 0, 1 and 2.
        string statement = string.Format(template, this.tableName, columnList, valueList);
        // In a transaction only this statement's parameters are bound, because it runs now; in the
        // default mode they keep accumulating for the single batched command.
        if (this.Mode == TransactionMode.Transaction)
            this.ClearParameters();
        for (int index = 0; index < this.columnValues.Count; ++index)
            this.AddParameter(StringTable.Get(1859998706) + this.columnNames[index] + StringTable.Get(1859997734) + this.statementCount.ToString(), this.columnValues[index]);
        // Once any earlier statement has failed, later ones are built but not run. A failure here
        // is counted and its message queued rather than thrown.
        if (this.Mode == TransactionMode.Transaction && this.errorCount == 0)
        {
            NpgsqlCommand npgsqlCommand = new NpgsqlCommand(statement, this.connection);
            for (int i = 0; i < this.ParameterCount(); ++i)
                npgsqlCommand.Parameters.AddWithValue(this.parameterNames[i].ToString(), this.parameterValues[i]);
            try
            {
                npgsqlCommand.ExecuteNonQuery();
            }
            catch (NpgsqlException ex)
            {
                ++this.errorCount;
                this.errors.Append(ex.Message + System.Environment.NewLine);
            }
            npgsqlCommand = null;
        }
        // The text is returned even after running here, so it also goes into the buffer.
        return statement;
    }

    /// <summary>
    /// Builds an update whose set items each pair a column with its placeholder. The items are
    /// joined by one separator, and the last ends with a different one.
    /// </summary>
    private string BuildUpdate()
    {
        string template = StringTable.Get(1859998162);
        string setList = string.Empty;
        string conditionList = string.Empty;
        for (int index = 0; index < this.columnNames.Count; ++index)
        {
            if (index + 1 < this.columnNames.Count)
                setList = setList + this.columnNames[index] + StringTable.Get(1859998698) + this.columnNames[index] + StringTable.Get(1859998196) + this.statementCount.ToString() + StringTable.Get(1860001002);
            else
                setList = setList + this.columnNames[index] + StringTable.Get(1859998698) + this.columnNames[index] + StringTable.Get(1859998196) + this.statementCount.ToString() + StringTable.Get(1859999617);
        }
        // Each condition is the column, the operator and a placeholder, followed by its join text.
        // The placeholder puts the condition index directly before the statement counter: index 1
        // in statement 2 gives the suffix 12.
        for (int index = 0; index < this.whereColumns.Count; ++index)
            conditionList = conditionList + this.whereColumns[index] + StringTable.Get(1859999617) + this.whereOperators[index] + StringTable.Get(1859998695) + this.whereColumns[index] + StringTable.Get(1859998176) + index.ToString() + this.statementCount.ToString() + StringTable.Get(1859999617) + this.whereJoins[index] + StringTable.Get(1859999617);
        // When no condition was added, a fixed clause from the string table takes the place of an
        // empty one.
        if (conditionList.Trim().Equals(string.Empty))
            conditionList = StringTable.Get(1859999664);
        string statement = string.Format(template, this.tableName, setList, conditionList);
        if (this.Mode == TransactionMode.Transaction)
            this.ClearParameters();
        for (int index = 0; index < this.columnValues.Count; ++index)
            this.AddParameter(StringTable.Get(1859998706) + this.columnNames[index] + StringTable.Get(1859998196) + this.statementCount.ToString(), this.columnValues[index]);
        for (int index = 0; index < this.whereColumns.Count; ++index)
            this.AddParameter(StringTable.Get(1859998706) + this.whereColumns[index] + StringTable.Get(1859998176) + index.ToString() + this.statementCount.ToString(), this.whereValues[index]);
        // Same rule as inserts: runs now only in a transaction with no earlier failure.
        if (this.Mode == TransactionMode.Transaction && this.errorCount == 0)
        {
            NpgsqlCommand npgsqlCommand = new NpgsqlCommand(statement, this.connection);
            for (int i = 0; i < this.ParameterCount(); ++i)
                npgsqlCommand.Parameters.AddWithValue(this.parameterNames[i].ToString(), this.parameterValues[i]);
            try
            {
                npgsqlCommand.ExecuteNonQuery();
            }
            catch (NpgsqlException ex)
            {
                ++this.errorCount;
                this.errors.Append(ex.Message + System.Environment.NewLine);
            }
            npgsqlCommand = null;
        }
        return statement;
    }

    /// <summary>
    /// Builds a delete from the table name and conditions. Unlike in updates, each placeholder
    /// joins the column, index and counter with no separator, so column id, index 0 and statement 5
    /// give id05 after the prefix.
    /// </summary>
    private string BuildDelete()
    {
        string template = StringTable.Get(1859998108);
        string conditionList = string.Empty;
        for (int index = 0; index < this.whereColumns.Count; ++index)
            conditionList = conditionList + this.whereColumns[index] + StringTable.Get(1859999617) + this.whereOperators[index] + StringTable.Get(1859998695) + this.whereColumns[index] + index.ToString() + this.statementCount.ToString() + StringTable.Get(1859999617) + this.whereJoins[index] + StringTable.Get(1859999617);
        // Same fallback clause as updates when no condition was added.
        if (conditionList.Trim().Equals(string.Empty))
            conditionList = StringTable.Get(1859999664);
        string statement = string.Format(template, this.tableName, conditionList);
        if (this.Mode == TransactionMode.Transaction)
            this.ClearParameters();
        for (int index = 0; index < this.whereColumns.Count; ++index)
            this.AddParameter(StringTable.Get(1859998706) + this.whereColumns[index] + index.ToString() + this.statementCount.ToString(), this.whereValues[index]);
        if (this.Mode == TransactionMode.Transaction && this.errorCount == 0)
        {
            NpgsqlCommand npgsqlCommand = new NpgsqlCommand(statement, this.connection);
            for (int i = 0; i < this.ParameterCount(); ++i)
                npgsqlCommand.Parameters.AddWithValue(this.parameterNames[i].ToString(), this.parameterValues[i]);
            try
            {
                npgsqlCommand.ExecuteNonQuery();
            }
            catch (NpgsqlException ex)
            {
                ++this.errorCount;
                this.errors.Append(ex.Message + System.Environment.NewLine);
            }
            npgsqlCommand = null;
        }
        return statement;
    }

    /// <summary>
    /// Runs the caller's SQL. Every occurrence of the prefix plus a column name is rewritten to add
    /// a separator and the statement counter, and the bound parameter gets the same name. For
    /// example, column id in statement 2 has each prefixed id extended with the separator and 2.
    /// </summary>
    private string BuildExecute()
    {
        string statement = this.customSql + StringTable.Get(1859998129);
        for (int index = 0; index < this.columnNames.Count; ++index)
        {
            string parameterName = StringTable.Get(1859998706) + this.columnNames[index].ToString();
            statement = statement.Replace(parameterName, parameterName + StringTable.Get(1859998121) + this.statementCount.ToString());
        }
        if (this.Mode == TransactionMode.Transaction)
            this.ClearParameters();
        for (int index = 0; index < this.columnValues.Count; ++index)
            this.AddParameter(StringTable.Get(1859998706) + this.columnNames[index] + StringTable.Get(1859998121) + this.statementCount.ToString(), this.columnValues[index]);
        if (this.Mode == TransactionMode.Transaction && this.errorCount == 0)
        {
            NpgsqlCommand npgsqlCommand = new NpgsqlCommand(statement, this.connection);
            for (int i = 0; i < this.ParameterCount(); ++i)
                npgsqlCommand.Parameters.AddWithValue(this.parameterNames[i].ToString(), this.parameterValues[i]);
            try
            {
                npgsqlCommand.ExecuteNonQuery();
            }
            catch (NpgsqlException ex)
            {
                ++this.errorCount;
                this.errors.Append(ex.Message + System.Environment.NewLine);
            }
            npgsqlCommand = null;
        }
        return statement;
    }

    /// <summary>
    /// Runs immediately in either mode and fills resultTable. If any statement has already failed,
    /// it skips the query, sets status 2 and returns an empty string, leaving the previous table in
    /// place.
    /// </summary>
    private string BuildSelect()
    {
        if (this.errorCount != 0)
        {
            this.selectResult = 2;
            return string.Empty;
        }
        string statement = this.customSql + StringTable.Get(1859998129);
        this.selectResult = -1;
        for (int index = 0; index < this.columnNames.Count; ++index)
        {
            string parameterName = StringTable.Get(1859998706) + this.columnNames[index].ToString();
            statement = statement.Replace(parameterName, parameterName + StringTable.Get(1859998121) + this.statementCount.ToString());
        }
        // Unlike the other builders, this clears parameters in every mode, so only this select's
        // values are bound to its query.
        this.ClearParameters();
        for (int index = 0; index < this.columnValues.Count; ++index)
            this.AddParameter(StringTable.Get(1859998706) + this.columnNames[index] + StringTable.Get(1859998121) + this.statementCount.ToString(), this.columnValues[index]);
        NpgsqlCommand npgsqlCommand = new NpgsqlCommand(statement, this.connection);
        for (int i = 0; i < this.ParameterCount(); ++i)
            npgsqlCommand.Parameters.AddWithValue(this.parameterNames[i].ToString(), this.parameterValues[i]);
        DataTable dataTable = new DataTable(StringTable.Get(1859998117));
        dataTable.Columns.Clear();
        dataTable.Clear();
        NpgsqlDataAdapter npgsqlDataAdapter = new NpgsqlDataAdapter(npgsqlCommand);
        // A failed fill sets status 1 and counts as an error, so a later transactional Execute
        // rolls back.
        try
        {
            ((System.Data.Common.DbDataAdapter)npgsqlDataAdapter).Fill(dataTable);
            this.selectResult = 0;
        }
        catch (NpgsqlException ex)
        {
            ++this.errorCount;
            this.errors.Append(ex.Message + System.Environment.NewLine);
            this.selectResult = 1;
        }
        npgsqlCommand = null;
        ((System.ComponentModel.Component)npgsqlDataAdapter).Dispose();
        npgsqlDataAdapter = null;
        this.resultTable = (System.Data.DataTable)null;
        // The caller receives a copy holding whatever rows the fill produced.
        this.resultTable = dataTable.Copy();
        return statement;
    }

    private NpgsqlConnection connection;
    private NpgsqlCommand command;
    private NpgsqlTransaction transaction;
    private StatementKind statementKind;
    private DatabaseConnection database;
    private string tableName;
    /// <summary>
    /// Statement text buffered in the default mode, sent as one command by Execute.
    /// </summary>
    private StringBuilder sql;
    private ArrayList columnNames;
    private ArrayList columnValues;
    /// <summary>
    /// parameterNames and parameterValues are parallel: entry i of one pairs with entry i of the
    /// other when binding.
    /// </summary>
    private ArrayList parameterNames;
    private ArrayList parameterValues;
    private ArrayList whereColumns;
    private ArrayList whereValues;
    private ArrayList whereOperators;
    private ArrayList whereJoins;
    private System.Data.DataTable resultTable;
    /// <summary>
    /// Incremented once per AppendStatement; every placeholder embeds it.
    /// </summary>
    private int statementCount;
    /// <summary>
    /// Counts failures from transactional builders and from selects; a nonzero count stops later
    /// statements from running and makes Execute roll back.
    /// </summary>
    private int errorCount;
    private StringBuilder errors;
    private string customSql = string.Empty;
    private int selectResult = -1;

    /// <summary>
    /// Public and writable, with the same effect as SetMode.
    /// </summary>
    public TransactionMode Mode;
}
