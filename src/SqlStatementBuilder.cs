using Npgsql;
using System;
using System.Collections;
using System.Data;
using System.Text;
using System.Windows.Forms;

internal sealed partial class SqlStatementBuilder
{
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

    public void SetMode(TransactionMode mode)
    {
        this.Mode = mode;
    }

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

    public void StartStatement(StatementKind table_type, string table_name)
    {
        if (this.database == null)
            return;
        if (this.Mode == TransactionMode.None && table_type == StatementKind.Select)
            MessageBox.Show(StringTable.Get(1859998499));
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

    public void AddWhere(string column, string comparison, object value, string which)
    {
        if (this.statementKind != StatementKind.Update && this.statementKind != StatementKind.Delete)
            return;
        this.whereColumns.Add(column);
        this.whereOperators.Add(comparison);
        this.whereValues.Add(value);
        this.whereJoins.Add(which);
    }

    public void SetPrefix(string what)
    {
        this.customSql = what;
    }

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
        string str = string.Empty;
        switch (this.statementKind)
        {
            case StatementKind.Insert:
                str = this.BuildInsert();
                break;
            case StatementKind.Update:
                str = this.BuildUpdate();
                break;
            case StatementKind.Delete:
                str = this.BuildDelete();
                break;
            case StatementKind.Execute:
                str = this.BuildExecute();
                break;
            case StatementKind.Select:
                str = this.BuildSelect();
                break;
        }
        this.sql.Append(str);
        this.columnValues = null;
        this.columnNames = null;
        this.whereColumns = null;
        this.whereValues = null;
        this.whereOperators = null;
        this.whereJoins = null;
        this.customSql = string.Empty;
        ++this.statementCount;
    }

    public int Execute(out string what)
    {
        string str1;
        int result = -1;
        string empty = string.Empty;
        if (this.database == null)
        {
            what = StringTable.Get(1859997894);
            return 2;
        }
        if (this.Mode == TransactionMode.None)
        {
            if (connection.State != ConnectionState.Open)
            {
                int num3 = this.database.Open();
                connection = this.database.GetConnection();

                if (num3 != 0)
                {
                    what = empty;
                    return result;
                }
            }
            this.command = new NpgsqlCommand();
            this.command.Connection = this.connection;
            string str2 = this.sql.ToString();
            this.command.CommandText = str2;
            for (int num1 = 0; num1 < this.ParameterCount(); ++num1)
                this.command.Parameters.AddWithValue(this.parameterNames[num1].ToString(), this.parameterValues[num1]);
            try
            {
                this.command.ExecuteNonQuery();
                this.sql = null;
                this.columnValues = null;
                this.columnNames = null;
                result = 0;
            }
            catch (NpgsqlException ex)
            {
                str1 = ex.Message;
                empty = str1;
                if (str1.Length >= 34 && str1.Remove(0, 34).Equals(StringTable.Get(1859997932)))
                    str1 = str1.Remove(0, 34);
                if (str1.Equals(StringTable.Get(1859997882)) || str1.Equals(StringTable.Get(1859997786)) || str1.Equals(StringTable.Get(1859997932)))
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
            if (this.errorCount > 0)
            {
                this.transaction.Rollback();
                empty = this.errors.ToString();
                result = 1;
            }
            else
            {
                this.transaction.Commit();
                empty = string.Empty;
                result = 0;
            }
        }
        what = empty;
        return result;
    }

    private string BuildInsert()
    {
        string str1 = StringTable.Get(1859997705);
        string str3 = string.Empty;
        string str4 = string.Empty;
        for (int index = 0; index < this.columnNames.Count; ++index)
        {
            if (index + 1 < this.columnNames.Count)
            {
                str3 = str3 + this.columnNames[index] + StringTable.Get(1860001002);
                str4 = str4 + StringTable.Get(1859998706) + this.columnNames[index] + StringTable.Get(1859997734) + this.statementCount.ToString() + StringTable.Get(1860001002);
            }
            else
            {
                str3 = str3 + this.columnNames[index];
                str4 = str4 + StringTable.Get(1859998706) + this.columnNames[index] + StringTable.Get(1859997734) + this.statementCount.ToString();
            }
        }
        string str5 = string.Format(str1, this.tableName, str3, str4);
        if (this.Mode == TransactionMode.Transaction)
            this.ClearParameters();
        for (int index = 0; index < this.columnValues.Count; ++index)
            this.AddParameter(StringTable.Get(1859998706) + this.columnNames[index] + StringTable.Get(1859997734) + this.statementCount.ToString(), this.columnValues[index]);
        if (this.Mode == TransactionMode.Transaction && this.errorCount == 0)
        {
            NpgsqlCommand npgsqlCommand = new NpgsqlCommand(str5, this.connection);
            for (int num2 = 0; num2 < this.ParameterCount(); ++num2)
                npgsqlCommand.Parameters.AddWithValue(this.parameterNames[num2].ToString(), this.parameterValues[num2]);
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
        return str5;
    }

    private string BuildUpdate()
    {
        string str1 = StringTable.Get(1859998162);
        string str2 = string.Empty;
        string str3 = string.Empty;
        for (int index = 0; index < this.columnNames.Count; ++index)
        {
            if (index + 1 < this.columnNames.Count)
                str2 = str2 + this.columnNames[index] + StringTable.Get(1859998698) + this.columnNames[index] + StringTable.Get(1859998196) + this.statementCount.ToString() + StringTable.Get(1860001002);
            else
                str2 = str2 + this.columnNames[index] + StringTable.Get(1859998698) + this.columnNames[index] + StringTable.Get(1859998196) + this.statementCount.ToString() + StringTable.Get(1859999617);
        }
        for (int index = 0; index < this.whereColumns.Count; ++index)
            str3 = str3 + this.whereColumns[index] + StringTable.Get(1859999617) + this.whereOperators[index] + StringTable.Get(1859998695) + this.whereColumns[index] + StringTable.Get(1859998176) + index.ToString() + this.statementCount.ToString() + StringTable.Get(1859999617) + this.whereJoins[index] + StringTable.Get(1859999617);
        if (str3.Trim().Equals(string.Empty))
            str3 = StringTable.Get(1859999664);
        string str5 = string.Format(str1, this.tableName, str2, str3);
        if (this.Mode == TransactionMode.Transaction)
            this.ClearParameters();
        for (int index = 0; index < this.columnValues.Count; ++index)
            this.AddParameter(StringTable.Get(1859998706) + this.columnNames[index] + StringTable.Get(1859998196) + this.statementCount.ToString(), this.columnValues[index]);
        for (int index = 0; index < this.whereColumns.Count; ++index)
            this.AddParameter(StringTable.Get(1859998706) + this.whereColumns[index] + StringTable.Get(1859998176) + index.ToString() + this.statementCount.ToString(), this.whereValues[index]);
        if (this.Mode == TransactionMode.Transaction && this.errorCount == 0)
        {
            NpgsqlCommand npgsqlCommand = new NpgsqlCommand(str5, this.connection);
            for (int num3 = 0; num3 < this.ParameterCount(); ++num3)
                npgsqlCommand.Parameters.AddWithValue(this.parameterNames[num3].ToString(), this.parameterValues[num3]);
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
        return str5;
    }

    private string BuildDelete()
    {
        string str1 = StringTable.Get(1859998108);
        string str2 = string.Empty;
        for (int index = 0; index < this.whereColumns.Count; ++index)
            str2 = str2 + this.whereColumns[index] + StringTable.Get(1859999617) + this.whereOperators[index] + StringTable.Get(1859998695) + this.whereColumns[index] + index.ToString() + this.statementCount.ToString() + StringTable.Get(1859999617) + this.whereJoins[index] + StringTable.Get(1859999617);
        if (str2.Trim().Equals(string.Empty))
            str2 = StringTable.Get(1859999664);
        string s1 = string.Format(str1, this.tableName, str2);
        if (this.Mode == TransactionMode.Transaction)
            this.ClearParameters();
        for (int index = 0; index < this.whereColumns.Count; ++index)
            this.AddParameter(StringTable.Get(1859998706) + this.whereColumns[index] + index.ToString() + this.statementCount.ToString(), this.whereValues[index]);
        if (this.Mode == TransactionMode.Transaction && this.errorCount == 0)
        {
            NpgsqlCommand npgsqlCommand = new NpgsqlCommand(s1, this.connection);
            for (int num2 = 0; num2 < this.ParameterCount(); ++num2)
                npgsqlCommand.Parameters.AddWithValue(this.parameterNames[num2].ToString(), this.parameterValues[num2]);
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
        return s1;
    }

    private string BuildExecute()
    {
        string str1 = this.customSql + StringTable.Get(1859998129);
        for (int index = 0; index < this.columnNames.Count; ++index)
        {
            string str3 = StringTable.Get(1859998706) + this.columnNames[index].ToString();
            str1 = str1.Replace(str3, str3 + StringTable.Get(1859998121) + this.statementCount.ToString());
        }
        if (this.Mode == TransactionMode.Transaction)
            this.ClearParameters();
        for (int index = 0; index < this.columnValues.Count; ++index)
            this.AddParameter(StringTable.Get(1859998706) + this.columnNames[index] + StringTable.Get(1859998121) + this.statementCount.ToString(), this.columnValues[index]);
        if (this.Mode == TransactionMode.Transaction && this.errorCount == 0)
        {
            NpgsqlCommand npgsqlCommand = new NpgsqlCommand(str1, this.connection);
            for (int num2 = 0; num2 < this.ParameterCount(); ++num2)
                npgsqlCommand.Parameters.AddWithValue(this.parameterNames[num2].ToString(), this.parameterValues[num2]);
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
        return str1;
    }

    private string BuildSelect()
    {
        if (this.errorCount != 0)
        {
            this.selectResult = 2;
            return string.Empty;
        }
        string str1 = this.customSql + StringTable.Get(1859998129);
        this.selectResult = -1;
        for (int index = 0; index < this.columnNames.Count; ++index)
        {
            string str2 = StringTable.Get(1859998706) + this.columnNames[index].ToString();
            str1 = str1.Replace(str2, str2 + StringTable.Get(1859998121) + this.statementCount.ToString());
        }
        this.ClearParameters();
        for (int index = 0; index < this.columnValues.Count; ++index)
            this.AddParameter(StringTable.Get(1859998706) + this.columnNames[index] + StringTable.Get(1859998121) + this.statementCount.ToString(), this.columnValues[index]);
        NpgsqlCommand npgsqlCommand = new NpgsqlCommand(str1, this.connection);
        for (int num2 = 0; num2 < this.ParameterCount(); ++num2)
            npgsqlCommand.Parameters.AddWithValue(this.parameterNames[num2].ToString(), this.parameterValues[num2]);
        DataTable dataTable = new DataTable(StringTable.Get(1859998117));
        dataTable.Columns.Clear();
        dataTable.Clear();
        NpgsqlDataAdapter npgsqlDataAdapter = new NpgsqlDataAdapter(npgsqlCommand);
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
        this.resultTable = dataTable.Copy();
        return str1;
    }

    private NpgsqlConnection connection;
    private NpgsqlCommand command;
    private NpgsqlTransaction transaction;
    private StatementKind statementKind;
    private DatabaseConnection database;
    private string tableName;
    private StringBuilder sql;
    private ArrayList columnNames;
    private ArrayList columnValues;
    private ArrayList parameterNames;
    private ArrayList parameterValues;
    private ArrayList whereColumns;
    private ArrayList whereValues;
    private ArrayList whereOperators;
    private ArrayList whereJoins;
    private System.Data.DataTable resultTable;
    private int statementCount;
    private int errorCount;
    private StringBuilder errors;
    private string customSql = string.Empty;
    private int selectResult = -1;

    public TransactionMode Mode;
}
