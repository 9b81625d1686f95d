using System;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.SQLite;
using System.Data;

/// <summary>
/// Wraps one SQLite connection to the local settings database, with queries, single updates and a
/// batch that collects updates and sends them as one command string.
/// </summary>
internal sealed class SqliteDatabase
{
	public SQLiteConnection Connection;

	private string dbPath;

	private bool batchActive;

	private System.Collections.ArrayList batchFields;

	private System.Collections.ArrayList batchValues;

	public SqliteDatabase()
	{
		this.dbPath = AppSettings.DateMask;
	}

	public void InitBatch()
	{
		this.batchFields = new System.Collections.ArrayList();
		this.batchValues = new System.Collections.ArrayList();
		this.batchActive = true;
	}

	public void LoadSettings()
	{
		// Connection must already be assigned here; on a closed connection Connect replaces it
		// with a new one before querying.
		if (this.Connection.State == System.Data.ConnectionState.Closed)
		{
			this.Connect();
		}
		DataTable dataTable = this.Query(StringTable.Get(1859996177));
		foreach (DataRow dataRow in dataTable.Rows)
		{
			// Each row is applied in table order, so if a name appears twice the later row's value
			// wins.
			this.ApplySetting(ValueConverter.ToText(dataRow[StringTable.Get(1859996193)]), ValueConverter.ToText(dataRow[StringTable.Get(1859996336)]));
		}
	}

	private void ApplySetting(string name, string value)
	{
		// Value is trimmed before every comparison, so surrounding spaces never change a flag or
		// stored text; a null value would throw here.
		value = value.Trim();
		// Names not matched by any branch are ignored without error, and matching is exact and
		// case-sensitive.
		if (name == StringTable.Get(1859996626))
		{
			AppSettings.ShowWarnings = value.Equals(StringTable.Get(1859997661));
		}
		else if (name == StringTable.Get(1859996666))
		{
			AppSettings.ShowHints = value.Equals(StringTable.Get(1859997661));
		}
		else if (name == StringTable.Get(1859996654))
		{
			AppSettings.ReportTitle = value;
		}
		else if (name == StringTable.Get(1859996575))
		{
			AppSettings.ReportFooter = value;
		}
		else if (name == StringTable.Get(1859996554))
		{
			AppSettings.UseCache = value.Equals(StringTable.Get(1859997661));
		}
		else if (name == StringTable.Get(1859996605))
		{
			AppSettings.CachePath = value;
		}
		else if (name == StringTable.Get(1859996590))
		{
			AppSettings.LogPath = value;
		}
		else if (name == StringTable.Get(1859996505))
		{
			AppSettings.TemplatePath = value;
		}
		else if (name == StringTable.Get(1859996488))
		{
			AppSettings.IsLocked = value.Equals(StringTable.Get(1859997661));
		}
		else if (name == StringTable.Get(1859996521))
		{
			AppSettings.FirstName = value;
		}
		else if (name == StringTable.Get(1859996437))
		{
			AppSettings.LastName = value;
		}
		else if (name == StringTable.Get(1859996471))
		{
			AppSettings.Email = value;
		}
		else if (name == StringTable.Get(1859995863))
		{
			AppSettings.Phone = value;
		}
		else if (name == StringTable.Get(1859995889))
		{
			AppSettings.Address = value;
		}
		else if (name == StringTable.Get(1859995794))
		{
			AppSettings.City = value;
		}
		else if (name == StringTable.Get(1859995827))
		{
			AppSettings.Group = value;
		}
		else if (name == StringTable.Get(1859995728))
		{
			AppSettings.KeyName = value;
		}
		else if (name == StringTable.Get(1859995770))
		{
			AppSettings.KeyValue = value;
		}
		else if (name == StringTable.Get(1859995746))
		{
			AppSettings.ImportPath = value;
		}
		else if (name == StringTable.Get(1859995656))
		{
			AppSettings.Header = value;
			// The companion field bdd is set only for these two values; any other value leaves bdd
			// as it was.
			if (AppSettings.Header.Equals(StringTable.Get(1859995136)))
			{
				AppSettings.Footer = StringTable.Get(1859995199);
			}
			else if (AppSettings.Header.Equals(StringTable.Get(1859995188)))
			{
				AppSettings.Footer = StringTable.Get(1859995171);
			}
		}
		else if (name == StringTable.Get(1859995699))
		{
			AppSettings.Region = value;
		}
		else if (name == StringTable.Get(1859995687))
		{
			AppSettings.PostalCode = value;
		}
		else if (name == StringTable.Get(1859996104))
		{
			AppSettings.Country = value;
		}
		else if (name == StringTable.Get(1859996144))
		{
			AppSettings.Company = value;
		}
		else if (name == StringTable.Get(1859996135))
		{
			AppSettings.Department = value;
		}
		else if (name == StringTable.Get(1859996043))
		{
			AppSettings.JobTitle = value;
		}
		else if (name == StringTable.Get(1859996090))
		{
			AppSettings.Website = value;
		}
		else if (name == StringTable.Get(1859996075))
		{
			AppSettings.Fax = value;
		}
		else if (name == StringTable.Get(1859996068))
		{
			AppSettings.Mobile = value;
		}
		else if (name == StringTable.Get(1859995976))
		{
			AppSettings.Nickname = value;
		}
		else if (name == StringTable.Get(1859996029))
		{
			AppSettings.Gender = value;
		}
		else if (name == StringTable.Get(1859996002))
		{
			AppSettings.Nationality = value;
		}
		else if (name == StringTable.Get(1859995924))
		{
			if (value.Equals(StringTable.Get(1859997229)))
			{
				AppSettings.Balance = 0d;
			}
			else
			{
				AppSettings.Balance = System.Convert.ToDouble(value);
			}
		}
		else if (name == StringTable.Get(1859995964))
		{
			AppSettings.CurrencyCode = value;
		}
		else if (name == StringTable.Get(1859995940))
		{
			AppSettings.Unit = value;
		}
		else if (name == StringTable.Get(1859995343))
		{
			AppSettings.Role = value;
		}
		else if (name == StringTable.Get(1859995379))
		{
			AppSettings.Category = value;
		}
		else if (name == StringTable.Get(1859995290))
		{
			AppSettings.IsActive = value.Equals(StringTable.Get(1859997661));
		}
		else if (name == StringTable.Get(1859995267))
		{
			AppSettings.IsVisible = value.Equals(StringTable.Get(1859997661));
		}
		else if (name == StringTable.Get(1859995307))
		{
			// Inverted test: every value except this one turns the flag on, including an empty
			// value.
			AppSettings.IsGrouped = !value.Equals(StringTable.Get(1859997229));
		}
		else if (name == StringTable.Get(1859995218))
		{
			AppSettings.Token = value;
		}
		else if (name == StringTable.Get(1859995257))
		{
			AppSettings.Secret = value;
		}
		else if (name == StringTable.Get(1859995234))
		{
			AppSettings.ExportPath = value;
		}
		else if (name == StringTable.Get(1859995152))
		{
			AppSettings.TargetPath = value;
		}
	}

	public int Connect()
	{
		// Returns 0 on success and 1 on failure, after showing the error with the path; -1 is
		// never returned.
		int result = -1;
		try
		{
			// Path is re-read at each connect, so the value set in the constructor is replaced.
			this.dbPath = AppSettings.LoadStoredValue();
			this.Connection = new System.Data.SQLite.SQLiteConnection(StringTable.Get(1859999299) + this.dbPath + StringTable.Get(1859999344));
			this.Connection.Open();
			result = 0;
		}
		catch (System.Exception ex)
		{
			result = 1;
			System.Windows.Forms.MessageBox.Show(StringTable.Get(1859995615) + this.dbPath + StringTable.Get(1859995639) + ex.Message, AppMessages.Title, System.Windows.Forms.MessageBoxButtons.OK, System.Windows.Forms.MessageBoxIcon.Hand);
		}
		return result;
	}

	public void RefreshFirstInt()
	{
		this.ReadFirstInt();
	}

	private int ReadFirstInt()
	{
		DataTable dataTable = new DataTable(StringTable.Get(1859995544));
		string text = StringTable.Get(1859995530);
		// Stays -1 when there are no rows or the query throws; errors are swallowed without a
		// message.
		int result = -1;
		SQLiteCommand sQLiteCommand = new SQLiteCommand(this.Connection);
		sQLiteCommand.CommandText = text;
		try
		{
			SQLiteDataReader reader = sQLiteCommand.ExecuteReader();
			dataTable.Load(reader);
			reader.Close();
			if (dataTable.Rows.Count > 0)
			{
				result = ValueConverter.ToInt(dataTable.Rows[0][StringTable.Get(1859995559)]);
			}
		}
		catch (System.Exception)
		{
		}
		return result;
	}

	private void ExecuteForId(int id)
	{
		string sql = StringTable.Get(1859995477) + id;
		this.ExecuteCommand(sql);
	}

	public void Disconnect()
	{
		// Exceptions from Close are swallowed; if Connection is still null the resulting exception
		// is swallowed too.
		try
		{
			if (this.Connection.State == System.Data.ConnectionState.Open)
			{
				this.Connection.Close();
			}
		}
		catch (System.Exception)
		{
		}
	}

	public System.Data.DataTable Query(string sql)
	{
		System.Data.DataTable dataTable = new System.Data.DataTable(StringTable.Get(1859995544));
		System.Data.SQLite.SQLiteCommand sQLiteCommand = new System.Data.SQLite.SQLiteCommand(this.Connection);
		sQLiteCommand.CommandText = sql;
		// On failure the error is shown and an empty table is returned, so callers cannot tell a
		// failed query from an empty result.
		try
		{
			using (System.Data.SQLite.SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader())
			{
				dataTable.Load(sQLiteDataReader);
				sQLiteDataReader.Close();
			}
		}
		catch (System.Exception ex)
		{
			System.Windows.Forms.MessageBox.Show(ex.Message);
		}
		return dataTable;
	}

	public int ExecuteCommand(string sql)
	{
		// Returns 0 on success, 1 on any failure; the exception itself is discarded.
		int result = -1;
		System.Data.SQLite.SQLiteCommand sQLiteCommand = new System.Data.SQLite.SQLiteCommand(this.Connection);
		sQLiteCommand.CommandText = sql;
		try
		{
			sQLiteCommand.ExecuteNonQuery();
			result = 0;
		}
		catch (System.Exception)
		{
			result = 1;
		}
		return result;
	}

	public string QueryString(string key)
	{
		// Single quotes in the key are doubled so it stays inside the quoted literal.
		string sql = StringTable.Get(1859995411) + EscapeSql(key) + StringTable.Get(1859994843);
		System.Data.DataTable dataTable2 = this.Query(sql);
		string text = string.Empty;
		System.Collections.IEnumerator enumerator = dataTable2.Rows.GetEnumerator();
		// With several matching rows the last one wins; with none the result is an empty string.
		while (enumerator.MoveNext())
		{
			System.Data.DataRow dataRow = (System.Data.DataRow)enumerator.Current;
			text = ValueConverter.ToText(dataRow[StringTable.Get(1859996336)]);
		}
		return text;
	}

	public int ExecuteUpdate(string name, string value)
	{
		string sql = StringTable.Get(1859994835) + EscapeSql(value) + StringTable.Get(1859994859) + EscapeSql(name) + StringTable.Get(1859994843);
		return this.ExecuteCommand(sql);
	}

	public void StartBatch()
	{
		this.batchFields = new System.Collections.ArrayList();
		this.batchValues = new System.Collections.ArrayList();
		this.batchActive = true;
	}

	public void AddToBatch(string field, string value)
	{
		// Calls made before StartBatch or after CommitBatch are dropped without notice.
		if (!this.batchActive)
		{
			return;
		}
		this.batchFields.Add(field);
		this.batchValues.Add(value);
	}

	public int CommitBatch()
	{
		if (!this.batchActive)
		{
			// -1 means no batch was active, distinct from the 0/1 results of ExecuteCommand.
			return -1;
		}
		string statements = string.Empty;
		string value = string.Empty;
		int index = 0;
		System.Collections.IEnumerator enumerator = this.batchFields.GetEnumerator();
		while (enumerator.MoveNext())
		{
			string field = (string)enumerator.Current;
			// Fields and values are paired by index; AddToBatch always adds both, so the lists
			// stay the same length.
			value = this.batchValues[index].ToString();
			statements = statements + StringTable.Get(1859994768) + EscapeSql(value) + StringTable.Get(1859994859) + EscapeSql(field) + StringTable.Get(1859994799);
			index++;
		}
		// All statements go in one command, so the result reports success or failure of the batch
		// as a whole. Batch state is cleared even on failure, so a failed batch must be rebuilt.
		int result = this.ExecuteCommand(statements);
		this.batchFields = null;
		this.batchValues = null;
		this.batchActive = false;
		return result;
	}

	private static string EscapeSql(string text)
	{
		// Doubling single quotes keeps text inside a quoted SQL literal; null passes through as
		// null.
		return text == null ? null : text.Replace("'", "''");
	}
}
