/*
 * Wraps one SQLite connection and one pending command, and offers two ways to run SQL. The raw way
 * is Prepare, optional AddParameter calls, then Execute for statements or FillTable for rows. The
 * builder way is Begin with a mode and table, Add calls that fill parallel lists, then Commit,
 * which generates parameterized INSERT, UPDATE, DELETE or SELECT text; a Select is only built
 * there, and FillTable then reads it. Both ways share _sQLiteCommand, and Connect or
 * ConnectRelative must open the connection first. Failures surface differently: a message box on
 * connect, the code 10 from Execute, and a DatabaseException from Commit.
 */
using System;
using System.Data;
using dd = DevExpress.XtraEditors;
using DevExpress.XtraGrid.Views.Grid;
using DevExpress.XtraEditors.Repository;
using System.Windows.Forms;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Drawing;
using DevExpress.XtraEditors.ViewInfo;

internal sealed partial class SqliteStatementBuilder
{
    /// <summary>
    /// Opened by Connect or ConnectRelative; every command made by Prepare or Commit is bound to
    /// it, so one of them must succeed first.
    /// </summary>
    private System.Data.SQLite.SQLiteConnection _sQLiteConnection;

    /// <summary>
    /// Set by Prepare or Commit. Execute and a successful Commit other than a Select set it back to
    /// null, so AddParameter and FillTable need a new Prepare after either. After a Select Commit,
    /// FillTable reads the rows.
    /// </summary>
    private System.Data.SQLite.SQLiteCommand _sQLiteCommand = null;
    /// <summary>
    /// Set by Begin; it decides which lists Begin allocates, which Add methods take effect, and
    /// which statement Commit builds.
    /// </summary>
    private QueryKind _queryMode;
    private string _tableName;

    /// <summary>
    /// _aryFields and _aryValue are parallel: entry i of each is one column and its value, used by
    /// Insert and Update.
    /// </summary>
    private System.Collections.ArrayList _aryFields;
    private System.Collections.ArrayList _aryValue;
    /// <summary>
    /// Four parallel condition lists for Update and Delete: column, value, comparison operator, and
    /// the connector written after that condition.
    /// </summary>
    private System.Collections.ArrayList _aryWCondFields;
    private System.Collections.ArrayList _aryWCondValue;
    private System.Collections.ArrayList _aryWCondOperator;
    private System.Collections.ArrayList _aryWCondAnd;
    /// <summary>
    /// Parallel key columns and values for Select; they are compared with _whereCondOperator and
    /// joined with _whereCondAnd, both set by SetFilter.
    /// </summary>
    private System.Collections.ArrayList _aryCriteriaFields;
    private System.Collections.ArrayList _aryCriteriaValue;
    private string _whereCondOperator = string.Empty;
    private string _whereCondAnd = string.Empty;
    /// <summary>
    /// Last statement text, from Prepare or a Build method; GetCommandText returns it.
    /// </summary>
    private string _sql;

    public SqliteStatementBuilder()
    {
    }

    /// <summary>
    /// Opens the database file at dataSource. Returns 0 when it opens, or 1 after showing the error
    /// in a message box.
    /// </summary>
    public int Connect(string dataSource)
    {
        int result = -1;

        try
        {
            _sQLiteConnection = new System.Data.SQLite.SQLiteConnection("Data Source=" + dataSource + ";New=False;Version=3;");
            _sQLiteConnection.Open();
            result = 0;
        }
        catch (Exception ex)
        {
            result = 1;
            MessageBox.Show("Open Connection is Fail, the error is : " + ex.Message, AppMessages.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }            

        return result;
    }

    public int ConnectRelative(string alamatDB)
    {
        int iResult = -1;

        try
        {
            // The path is taken relative to the application's startup folder, so "data\app.db"
            // becomes StartupPath followed by "\data\app.db".
            _sQLiteConnection = new System.Data.SQLite.SQLiteConnection("Data Source=" + Application.StartupPath + @"\" + alamatDB
                + ";New=False;Version=3;");
            _sQLiteConnection.Open();
            iResult = 0;
        }
        catch (Exception ex)
        {
            iResult = 1;
            MessageBox.Show("Open Connection is Fail, the error is : " + ex.Message, AppMessages.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        return iResult;
    }

    /// <summary>
    /// Closes only an open connection; any exception, including one from a connection that was
    /// never created, is swallowed.
    /// </summary>
    public void Disconnect()
    {
        try
        {
            if (_sQLiteConnection.State == ConnectionState.Open)
            {
                _sQLiteConnection.Close();
            }
        }
        catch (System.Exception)
        {
        }
    }

    /// <summary>
    /// Replaces dT with a new table named tableName, filled from the command set by Prepare. It always
    /// returns 0.
    /// </summary>
    public int FillTable(string tableName, ref System.Data.DataTable dT)
    {
        dT = new System.Data.DataTable(tableName);
        using (System.Data.SQLite.SQLiteDataReader sQLiteDataReader = _sQLiteCommand.ExecuteReader())
        {
            dT.Load(sQLiteDataReader);
            sQLiteDataReader.Close();
        }
        return 0;
    }

    /// <summary>
    /// Starts a raw-SQL command and discards any pending command along with its parameters. Call
    /// AddParameter afterwards, then Execute or FillTable.
    /// </summary>
    public void Prepare(string query)
    {
        _sql = query;
        _sQLiteCommand = new System.Data.SQLite.SQLiteCommand();
        _sQLiteCommand.Connection = _sQLiteConnection;
        _sQLiteCommand.CommandText = _sql;            
    }

    public string GetCommandText()
    {
        return _sql;
    }

    public void AddParameter(string param, object val)
    {
        _sQLiteCommand.Parameters.AddWithValue(param, val);
    }

    /// <summary>
    /// Runs the pending command without reading rows. Returns 0, or 10 on an SQLite error; other
    /// exceptions propagate and leave the command in place.
    /// </summary>
    public int Execute()
    {
        int result = -1;
        
        try
        {
            _sQLiteCommand.ExecuteNonQuery();
            result = 0;
        }
        catch (System.Data.SQLite.SQLiteException)
        {
            result = 10;
        }
        
        _sQLiteCommand = null;            
        return result;
    }  

    /// <summary>
    /// Starts a builder statement. Only the lists its mode uses are re-created, so values from an
    /// earlier Begin of that mode are dropped; lists of other modes are left as they were.
    /// </summary>
    public void Begin(QueryKind queryMode, string tableName)
    {
        _queryMode = queryMode;
        _tableName = tableName;

        switch (_queryMode)
        {
            case QueryKind.Insert:
                _aryFields = new System.Collections.ArrayList();
                _aryValue = new System.Collections.ArrayList();
                break;
            case QueryKind.Update:
                _aryFields = new System.Collections.ArrayList();
                _aryValue = new System.Collections.ArrayList();
                _aryWCondFields = new System.Collections.ArrayList();
                _aryWCondValue = new System.Collections.ArrayList();
                _aryWCondOperator = new System.Collections.ArrayList();
                _aryWCondAnd = new System.Collections.ArrayList();
                break;
            case QueryKind.Delete:
                _aryWCondFields = new System.Collections.ArrayList();
                _aryWCondValue = new System.Collections.ArrayList();
                _aryWCondOperator = new System.Collections.ArrayList();
                _aryWCondAnd = new System.Collections.ArrayList();
                break;
            case QueryKind.Select:
                _aryCriteriaFields = new System.Collections.ArrayList();
                _aryCriteriaValue = new System.Collections.ArrayList();
                // Select resets the operator and connector, so SetFilter has to be called again
                // for each Select with keys.
                _whereCondAnd = string.Empty;
                _whereCondOperator = string.Empty;
                break;
            default:
                break;
        }
    }

    /// <summary>
    /// Insert only; calls in any other mode are ignored. The field name also serves as its
    /// parameter name.
    /// </summary>
    public void AddColumn(string field, object val)
    {
        if (_queryMode != QueryKind.Insert)
            return;

        _aryFields.Add(field);
        _aryValue.Add(val);
    }

    /// <summary>
    /// Update only; adds one SET column, and calls in other modes are ignored.
    /// </summary>
    public void AddUpdateColumn(string field, object val)
    {
        if (_queryMode != QueryKind.Update)
            return;

        _aryFields.Add(field);
        _aryValue.Add(val);
    }

    /// <summary>
    /// Update or Delete only. fieldAnd is written after this condition, so the last condition's
    /// connector should be empty, for example "AND" and then "".
    /// </summary>
    public void AddCondition(string field, string fieldOperator, object val, string fieldAnd)
    {
        if (_queryMode != QueryKind.Update && _queryMode != QueryKind.Delete)
            return;

        _aryWCondFields.Add(field);
        _aryWCondOperator.Add(fieldOperator);
        _aryWCondValue.Add(val);
        _aryWCondAnd.Add(fieldAnd);
    }

    /// <summary>
    /// Select only; adds a key column that is compared with its value using the SetFilter operator.
    /// </summary>
    public void AddKey(string field, object val)
    {
        if (_queryMode != QueryKind.Select)
            return;

        _aryCriteriaFields.Add(field);
        _aryCriteriaValue.Add(val);
    }

    /// <summary>
    /// The first argument becomes the comparison operator between each key and its value, and the
    /// second the connector between keys, as in SetFilter("=", "AND").
    /// </summary>
    public void SetFilter(string field, string val)
    {
        if (_queryMode != QueryKind.Select)
            return;

        _whereCondAnd = val;
        _whereCondOperator = field;
    }

    /// <summary>
    /// Builds the statement for the current mode on a new command. A Select returns 0 without
    /// running. Other modes run at once and return 0, or on an SQLite error throw DatabaseException
    /// carrying the message and error code.
    /// </summary>
    public int Commit()
    { 
        int result = -1;
        
        _sQLiteCommand = new System.Data.SQLite.SQLiteCommand();
        _sQLiteCommand.Connection = _sQLiteConnection;

        switch (_queryMode)
        {
            case QueryKind.Insert: BuildInsert(); break;
            case QueryKind.Update: BuildUpdate(); break;
            case QueryKind.Delete: BuildDelete(); break;
            case QueryKind.Select: BuildSelect(); break;
            default:
                break;
        }
        // A Select is only built here. Its rows are read by FillTable.
        if (_queryMode == QueryKind.Select)
            return 0;

        try
        {
            _sQLiteCommand.ExecuteNonQuery();
            result = 0;
        }
        catch (System.Data.SQLite.SQLiteException sqleEx)
        {
            result = 1;
            throw new DatabaseException(sqleEx.Message, sqleEx.ErrorCode.ToString());
        }
        
        // Reached only after a successful non-Select statement; the lists are now null, so further
        // Add calls need a new Begin.
        _sQLiteCommand = null;            
        _aryFields = null;
        _aryValue = null;
        _aryWCondFields = null;
        _aryWCondValue = null;
        _aryWCondOperator = null;
        _aryWCondAnd = null;

        return result;
    }

    private void BuildInsert()
    {
        int i;
        string fields = string.Empty;
        string strValues = string.Empty;

        int nCount = 0;
        nCount = _aryFields.Count;
        for (i = 0; i < nCount; i++)
        {
            // A comma follows every field except the last.
            if (i + 1 < nCount)
            {
                fields = fields + _aryFields[i] + ", ";
                strValues = strValues + "@" + _aryFields[i] + ", ";
            }
            else
            {
                fields = fields + _aryFields[i];
                strValues = strValues + "@" + _aryFields[i];
            }
        }

        _sql = string.Format(@"INSERT INTO {0} ({1}) VALUES ({2})", _tableName, fields, strValues);

        _sQLiteCommand.CommandText = _sql;

        _sQLiteCommand.Parameters.Clear();

        nCount = _aryValue.Count;
        for(i = 0; i < nCount; i++)
        {
            _sQLiteCommand.Parameters.AddWithValue("@" + _aryFields[i], _aryValue[i]);
        }
    }

    private void BuildUpdate()
    {
        int i;
        string fieldName = string.Empty;
        string whereParam = string.Empty;

        int nCount;
        nCount = _aryFields.Count;
        for (i = 0; i < nCount; i++)
        {
            if (i + 1 < nCount)
            {
                fieldName = fieldName + _aryFields[i] + " = @" + _aryFields[i] + ", ";
            }
            else
            {
                fieldName = fieldName + _aryFields[i] + " = @" + _aryFields[i] + " ";
            }
        }

        nCount = _aryWCondFields.Count;
        for (i = 0; i < nCount; i++)
        {
            whereParam = whereParam + _aryWCondFields[i] + " " + _aryWCondOperator[i] + " @" + _aryWCondFields[i]  + i.ToString() + " " + _aryWCondAnd[i] + " ";
        }
        // With no conditions the WHERE becomes 1 = 1, so every row is updated.
        if(whereParam.Trim().Equals(string.Empty))
        {
            whereParam = "1 = 1";
        }            
        _sql = string.Format(@"UPDATE {0} SET {1} WHERE {2}", _tableName, fieldName, whereParam);          
        _sQLiteCommand.CommandText = _sql;
        _sQLiteCommand.Parameters.Clear();

        nCount = _aryValue.Count;
        for (i = 0; i < nCount; i++)
        {
            _sQLiteCommand.Parameters.AddWithValue("@" + _aryFields[i], _aryValue[i]);
        }

        nCount = _aryWCondFields.Count;
        for (i = 0; i < nCount; i++)
        {
            _sQLiteCommand.Parameters.AddWithValue("@" + _aryWCondFields[i] + i.ToString(), _aryWCondValue[i]);
        }
    }

    /// <summary>
    /// Builds the same indexed WHERE as BuildUpdate; with no conditions every row is deleted.
    /// </summary>
    private void BuildDelete()
    {
        int i;
        string whereParam = string.Empty;

        int nCount;
        nCount = _aryWCondFields.Count;
        for (i = 0; i < nCount; i++)
        {
            whereParam = whereParam + _aryWCondFields[i] + " " + _aryWCondOperator[i] + " @" + _aryWCondFields[i] + i.ToString() + " " + _aryWCondAnd[i] + " ";
        }
        if (whereParam.Trim().Equals(string.Empty))
        {
            whereParam = "1 = 1";
        }  
        _sql = string.Format(@"DELETE FROM {0} WHERE {1}", _tableName, whereParam);
        _sQLiteCommand.CommandText = _sql;
        _sQLiteCommand.Parameters.Clear();

        nCount = _aryWCondFields.Count;
        for (i = 0; i < nCount; i++)
        {                
            _sQLiteCommand.Parameters.AddWithValue("@" + _aryWCondFields[i] + i.ToString(), _aryWCondValue[i]);
        }
    }

    private void BuildSelect()
    {
        string whereParam = string.Empty;

        int nCount = 0;
        nCount = _aryCriteriaFields.Count;
        for (int i = 0; i < nCount; i++)
        {
            // The connector goes between keys, not after the last one.
            whereParam = whereParam + _aryCriteriaFields[i] + " " + _whereCondOperator + " @value" + i.ToString() + " " + (i + 1 < nCount ? _whereCondAnd : string.Empty) + " ";
        }
        // With no keys every row in the table is selected.
        if (whereParam.Trim().Equals(string.Empty))
        {
            whereParam = "1 = 1";
        }
        _sql = string.Format(@"SELECT * FROM {0} WHERE {1}", _tableName, whereParam);
        _sQLiteCommand.CommandText = _sql;
        _sQLiteCommand.Parameters.Clear();

        nCount = _aryCriteriaFields.Count;
        for (int i = 0; i < nCount; i++)
        {
            _sQLiteCommand.Parameters.AddWithValue("@value" + i.ToString(), _aryCriteriaValue[i]);
        }
    }

    /// <summary>
    /// Selects the fieldName columns from the table named by fieldValue, so HasRows("id", "users")
    /// runs "Select id from users". Returns 1 if any row came back, else 0; the command stays
    /// pending.
    /// </summary>
    public int HasRows(string fieldName, string fieldValue)
    {
        string queryStr = string.Format("Select {0} from {1}", fieldName, fieldValue);

        Prepare(queryStr);

        int result = -1;
        System.Data.DataTable dt = new DataTable();
        dt.TableName = fieldName;

        if (FillTable(fieldName, ref dt) > 0)
            return result;

        if (dt.Rows.Count > 0)
            result = 1;
        else
            result = 0;

        return result;
    }        

    /// <summary>
    /// Here the first argument is the table and the second the column list, the reverse of HasRows.
    /// Rows are filtered on company_id equal to data, and the method returns 1 if any match, else
    /// 0.
    /// </summary>
    public int ExistsWhere(string fieldName, string fieldValue, object data)
    {
        string queryStr = string.Format("Select {1} from {0} where company_id = @company_id", fieldName, fieldValue);

        Prepare(queryStr);
        AddParameter("@company_id", data);

        int result = -1;
        System.Data.DataTable dt = new DataTable();
        dt.TableName = fieldName;
        // FillTable replaces dt with a fresh table, so this null is never read.
        dt = null;

        if (FillTable(fieldName, ref dt) > 0)
            return result;

        if (dt.Rows.Count > 0)
            result = 1;
        else
            result = 0;

        return result;
    }
}
