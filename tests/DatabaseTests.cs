using System;
using System.Data;
using System.IO;
using System.Net;
using System.Net.Sockets;
using Npgsql;
using Xunit;

public class DatabaseTests
{
    [Fact]
    public void DatabaseConnectionOpensAndClosesAndReportsAFailedOpen()
    {
        DatabaseConnection connection = new DatabaseConnection("postgres", "postgres", string.Empty, TestDb.Host, TestDb.Port);
        Assert.Equal(0, connection.Open());
        Assert.Equal(1, connection.IsOpen());
        connection.Close();
        Assert.Equal(0, connection.IsOpen());

        TcpListener listener = new TcpListener(IPAddress.Loopback, 0);
        listener.Start();
        int freePort = ((IPEndPoint)listener.LocalEndpoint).Port;
        listener.Stop();
        DatabaseConnection nowhere = new DatabaseConnection("postgres", "postgres", string.Empty, TestDb.Host, freePort);
        Ui ui = new Ui();
        int result = 0;
        ui.Run(() => result = nowhere.Open());
        Assert.Equal(10, result);
        Assert.Single(ui.Messages);
        Assert.StartsWith("Koneksi database gagal: Error number : ", ui.Messages[0]);
    }

    [Fact]
    public void QueryBuilderRunsItsCallersStatements()
    {
        DatabaseConnection connection = TestDb.OpenShared();
        QueryBuilder builder = new QueryBuilder(connection);
        builder.SetCommandText("CREATE TEMP TABLE harga (kode text, harga numeric)");
        Assert.Equal(0, builder.ExecuteCommand());

        builder.SetCommandText("INSERT INTO harga VALUES (@kode, @harga)");
        builder.AddParameter("kode", "A1");
        builder.AddParameter("harga", 1500m);
        Assert.Equal(0, builder.TryExecute());

        builder.SetCommandText("SELECT kode, harga FROM harga WHERE kode = @kode");
        builder.AddParameter("kode", "A1");
        DataTable table = null;
        Assert.Equal(0, builder.FillTable("harga", ref table));
        Assert.Equal("harga", table.TableName);
        Assert.Single(table.Rows);
        Assert.Equal(1500m, table.Rows[0]["harga"]);

        builder.SetCommandText("SELECT kode FROM (VALUES ('A1', timestamp '2026-12-01 10:00')) t (kode, waktu) WHERE waktu < @batas");
        builder.AddDateParameter("batas", new DateTime(2026, 12, 13));
        table = null;
        Assert.Equal(0, builder.FillTable("harga", ref table));
        Assert.Single(table.Rows);

        builder.SetCommandText("INSERT INTO tidak_ada VALUES (1)");
        Assert.Throws<PostgresException>(() => builder.ExecuteCommand());
        connection.Close();
    }

    [Fact]
    public void StatementBuilderRunsOnTheConnectionItWasGiven()
    {
        using (NpgsqlConnection admin = new NpgsqlConnection("Server=" + TestDb.Host + ";Port=" + TestDb.Port + ";User Id=postgres;Database=postgres"))
        {
            admin.Open();
            new NpgsqlCommand("DROP DATABASE IF EXISTS kedua", admin).ExecuteNonQuery();
            new NpgsqlCommand("CREATE DATABASE kedua", admin).ExecuteNonQuery();
        }
        DatabaseConnection kedua = new DatabaseConnection("kedua", "postgres", string.Empty, TestDb.Host, TestDb.Port);
        Assert.Equal(0, kedua.Open());
        new NpgsqlCommand("CREATE TABLE tanda (n bigint)", kedua.GetConnection()).ExecuteNonQuery();
        kedua.Close();
        TestDb.OpenShared();

        SqlStatementBuilder builder = new SqlStatementBuilder(kedua);
        builder.StartStatement(StatementKind.Execute);
        // The statement's closing text is hidden and reads back as a number, so the prefix ends
        // where a number fits.
        builder.SetPrefix("INSERT INTO tanda SELECT ");
        builder.AppendStatement();
        string what;
        Assert.Equal(0, builder.Execute(out what));
        Assert.Equal(1L, new NpgsqlCommand("SELECT count(*) FROM tanda", kedua.GetConnection()).ExecuteScalar());
        kedua.Close();
        AppConfig.Connection.Close();
    }

    [Fact]
    public void SettingsLoaderHandsAFailedQueryToItsCaller()
    {
        DatabaseConnector connector = new DatabaseConnector("Server=" + TestDb.Host + ";Port=" + TestDb.Port + ";User Id=postgres;Database=postgres");
        // The settings query is among the hidden strings, so the server refuses it.
        Assert.Throws<PostgresException>(() => connector.Load());
    }

    [Fact]
    public void AFailedStatementLeavesTheSharedConnectionUsableAndADroppedOneIsReopened()
    {
        DatabaseConnection connection = TestDb.OpenShared();
        QueryBuilder builder = new QueryBuilder(connection);
        builder.SetCommandText("SELECT * FROM tidak_ada");
        DataTable table = null;
        Assert.Equal(10, builder.FillTable("x", ref table));
        Assert.Null(table);
        Assert.Equal(1, connection.IsOpen());
        Assert.NotEqual(0, Backend(new QueryBuilder(AppConfig.Connection)));

        int dropped = Backend(new QueryBuilder(AppConfig.Connection));
        using (NpgsqlConnection admin = new NpgsqlConnection("Server=" + TestDb.Host + ";Port=" + TestDb.Port + ";User Id=postgres;Database=postgres"))
        {
            admin.Open();
            new NpgsqlCommand("SELECT pg_terminate_backend(" + dropped + ")", admin).ExecuteNonQuery();
        }
        builder = new QueryBuilder(AppConfig.Connection);
        builder.SetCommandText("SELECT 1");
        table = null;
        Assert.Equal(10, builder.FillTable("x", ref table));
        Assert.Equal(1, AppConfig.Connection.IsOpen());
        int reopened = Backend(new QueryBuilder(AppConfig.Connection));
        Assert.NotEqual(dropped, reopened);
        AppConfig.Connection.Close();
    }

    private static int Backend(QueryBuilder builder)
    {
        builder.SetCommandText("SELECT pg_backend_pid() AS pid");
        DataTable table = null;
        Assert.Equal(0, builder.FillTable("pid", ref table));
        return Convert.ToInt32(table.Rows[0]["pid"]);
    }

    [Fact]
    public void ExecuteStatementReportsTheServersErrorCode()
    {
        DatabaseConnection connection = TestDb.OpenShared();
        QueryBuilder builder = new QueryBuilder(connection);
        builder.SetMode(QueryBuilder.QueryMode.Insert, "harga");
        builder.AddColumn("kode", "A1");
        // The statement text is among the hidden strings, so the server rejects its syntax.
        DatabaseException error = Assert.Throws<DatabaseException>(() => builder.ExecuteStatement());
        Assert.Equal("42601", error.Code);
        connection.Close();
    }

    [Fact]
    public void SqliteStatementBuilderInsertsUpdatesAndDeletes()
    {
        string path = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N") + ".db");
        File.WriteAllBytes(path, new byte[0]);
        SqliteStatementBuilder db = new SqliteStatementBuilder();
        Assert.Equal(0, db.Connect(path));
        db.Prepare("CREATE TABLE item (company_id INTEGER, name TEXT)");
        Assert.Equal(0, db.Execute());

        db.Begin(QueryKind.Insert, "item");
        db.AddColumn("company_id", 7);
        db.AddColumn("name", "gula");
        Assert.Equal(0, db.Commit());
        Assert.Equal(1, db.HasRows("name", "item"));
        Assert.Equal(1, db.ExistsWhere("item", "name", 7));
        Assert.Equal(0, db.ExistsWhere("item", "name", 8));

        db.Begin(QueryKind.Update, "item");
        db.AddUpdateColumn("name", "teh");
        db.AddCondition("company_id", "=", 7, string.Empty);
        Assert.Equal(0, db.Commit());
        db.Prepare("SELECT name FROM item");
        DataTable table = null;
        db.FillTable("item", ref table);
        Assert.Equal("teh", table.Rows[0]["name"]);

        foreach (string name in new[] { "teh", "kopi" })
        {
            db.Begin(QueryKind.Select, "item");
            db.AddKey("company_id", 7);
            db.AddKey("name", name);
            db.SetFilter("=", "AND");
            Assert.Equal(0, db.Commit());
            table = null;
            db.FillTable("item", ref table);
            Assert.Equal(name == "teh" ? 1 : 0, table.Rows.Count);
        }

        db.Begin(QueryKind.Delete, "item");
        db.AddCondition("company_id", "=", 7, string.Empty);
        Assert.Equal(0, db.Commit());
        Assert.Equal(0, db.HasRows("name", "item"));

        db.Begin(QueryKind.Insert, "tidak_ada");
        db.AddColumn("name", "x");
        DatabaseException error = Assert.Throws<DatabaseException>(() => db.Commit());
        Assert.Equal("1", error.Code);
        db.Disconnect();
        File.Delete(path);
    }

    [Fact]
    public void GetMonthRangeFollowsTheClosingMonth()
    {
        DateTime start;
        DateTime end;
        DatabaseConnector.Values[StringTable.Get(1859994321)] = "12";
        DatabaseConnector.GetMonthRange(new DateTime(2024, 2, 10), out start, out end);
        Assert.Equal(new DateTime(2024, 1, 1), start);
        Assert.Equal(new DateTime(2024, 12, 31, 23, 59, 59, 999), end);

        DatabaseConnector.Values[StringTable.Get(1859994321)] = "3";
        DatabaseConnector.GetMonthRange(new DateTime(2024, 2, 10), out start, out end);
        Assert.Equal(new DateTime(2023, 4, 1), start);
        Assert.Equal(new DateTime(2024, 3, 31, 23, 59, 59, 999), end);
        DatabaseConnector.GetMonthRange(new DateTime(2024, 5, 10), out start, out end);
        Assert.Equal(new DateTime(2024, 4, 1), start);
        Assert.Equal(new DateTime(2025, 3, 31, 23, 59, 59, 999), end);
        DatabaseConnector.Values.Clear();
    }

    [Fact]
    public void TradeDataAccessWorksOutTaxAndDiscount()
    {
        TradeDataAccess trade = new TradeDataAccess(new DatabaseConnection());
        Assert.Equal(20d, trade.CalculateTax(220, 10), 9);
        Assert.Equal(0d, trade.CalculateTax(220, 0));
        Assert.Equal(875d, trade.ApplyDiscount(1000, 12.5));
        Assert.Equal(6.67d, trade.ApplyDiscount(10, 33.333), 9);
        Assert.Equal(1000d, trade.ApplyDiscount(1000, 0));

        AppSettings.TaxIncluded = StringTable.Get(1859997661);
        Assert.Equal(10d, trade.GetTaxAmount(110, 10), 9);
        AppSettings.TaxIncluded = string.Empty;
        Assert.Equal(0d, trade.GetTaxAmount(110, 10));
    }

    [Fact]
    public void TradeDataAccessReportsAFailedCostUpdate()
    {
        TestDb.OpenShared();
        // The update's statement is among the hidden strings, so the server refuses it.
        Assert.Equal(1, new TradeDataAccess(AppConfig.Connection).UpdateItemCost("A1", "PCS", 1000, 10, "PCS", 12));
        AppConfig.Connection.Close();
    }
}
