using System;
using System.Collections;
using System.Data;
using System.Drawing;
using System.Windows.Forms;
using Npgsql;


public sealed class DatabaseConnection
{
    private string databaseName;
    private string userName;
    private string userPassword;
    private string serverAddress;
    private int serverPort;
    private NpgsqlConnection kon;
    private string connectionString = String.Empty;
    public DatabaseConnection()
    {
    }

    public DatabaseConnection(string database, string user, string password, string server, int port)
    {
        databaseName = AppSettings.GLOBALPREFIX + database; userName = user; userPassword = password; serverAddress = server; serverPort = port;
        connectionString = string.Format("Server={0};User Id={1};Password={2};Database={3};Port={4}", serverAddress, userName, userPassword, databaseName, serverPort);
    }
    public DatabaseConnection(string database, string user, string password, string server, int port, bool usePrefix)
    {
        if (usePrefix)
            databaseName = AppSettings.GLOBALPREFIX + database;
        else
            databaseName = database;
        userName = user; userPassword = password; serverAddress = server; serverPort = port;
        connectionString = string.Format("Server={0};User Id={1};Password={2};Database={3};Port={4}", serverAddress, userName, userPassword, databaseName, serverPort);
    }
    public NpgsqlConnection GetConnection()
    {
        return kon;
    }
    public int IsOpen()
    {
        if (kon.State == ConnectionState.Open)
            return 1;
        else
            return 0;
    }
    public string BuildConnectionString()
    {
        connectionString = string.Format("Server={0};User Id={1};Password={2};Database={3};Port={4}", serverAddress, userName, userPassword, databaseName, serverPort);
        return connectionString;
    }
    public void SetConnectionString(string ConnString)
    {
        connectionString = ConnString;
    }
    public int Open()
    {
        int hasil = -1;
        if (kon != null)
        {
            kon.Close();
        }
        try
        {
            kon = new NpgsqlConnection(connectionString);
            kon.Open();
            hasil = 0;
        }
        catch (NpgsqlException er)
        {
            MessageBox.Show("Error number : " + (er as PostgresException)?.SqlState + "\nerror desc. : " + er.Message, "Koneksi database gagal", MessageBoxButtons.OK, MessageBoxIcon.Stop);
            hasil = 10;
        }
        return hasil;
    }
    public void Close()
    {
        try
        {
            kon.Close();
        }
        catch (NpgsqlException er)
        {
            MessageBox.Show("Error number : " + (er as PostgresException)?.SqlState + "\nerror desc. : " + er.Message, "Koneksi database gagal", MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
        }
    }
    public static ArrayList ListTableNames(string server, int port, string user, string password, out string pesan)
    {
        NpgsqlConnection koneksi;

        int hasil = -1;
        ArrayList tableNames = new ArrayList();
        string connetionString = string.Format(StringTable.Get(1859999108), server, user, password, port);
        try
        {
            koneksi = new NpgsqlConnection(connetionString);
            koneksi.Open();
            hasil = 0;
        }
        catch (System.Exception er)
        {
            string finalError = "Maaf tidak bisa koneksi ke : " + er.Message;
            pesan = finalError;
            hasil = 10;
            return null;
        }
        if (hasil == 0)
        {
            DataTable dtTable = new DataTable();

            NpgsqlDataAdapter selecTables = new NpgsqlDataAdapter(StringTable.Get(1859998408) + AppSettings.GLOBALPREFIX + StringTable.Get(1859998338), koneksi);
            try
            {
                selecTables.Fill(dtTable);
            }
            finally
            {
                koneksi.Close();
            }
            string namatables = string.Empty;
            if (dtTable != null)
            {

                foreach (DataRow dr in dtTable.Rows)
                {
                    namatables = dr[0].ToString();
                    if (!namatables.Equals("sysdiagrams") && !namatables.Equals("pg_stat_statements") && !namatables.Equals("geometry_columns") && !namatables.Equals("spatial_ref_sys"))
                    {

                        namatables = namatables.Substring(3);
                        tableNames.Add(namatables);
                    }
                }

            }


        }
        pesan = string.Empty;
        koneksi = null;
        return tableNames;
    }
}
internal sealed class UserRecordReader
{
    private QueryBuilder cClassDataset;
    public UserRecordReader()
    {
    }
    public string GetFieldText(string branch)
    {
        System.Data.DataTable tableBaru1;
        string hasil = string.Empty;

        cClassDataset = new QueryBuilder(AppConfig.Connection);

        cClassDataset.SetCommandText("SELECT PolaKupon FROM TCompSetting WHERE ");
        cClassDataset.AddParameter("TCompSetting.Branch=", branch);
        tableBaru1 = null;

        if (cClassDataset.FillTable(StringTable.Get(1859996294), ref tableBaru1) > 0)
        {
            return hasil;
        }
        if (tableBaru1 != null && tableBaru1.Rows.Count > 0)
        {
            hasil = ValueConverter.ToText(tableBaru1.Rows[0]["PolaKupon"]);
        }

        tableBaru1 = null;

        return hasil;
    }

    public Image GetImage(string branch)
    {
        System.Data.DataTable tableBranch;
        Image photoImage = null;

        cClassDataset = new QueryBuilder(AppConfig.Connection);

        cClassDataset.SetCommandText("SELECT Photo FROM TCompSetting WHERE ");
        cClassDataset.AddParameter("TCompSetting.Branch=", branch);
        tableBranch = null;

        if (cClassDataset.FillTable(StringTable.Get(1859996294), ref tableBranch) > 0)
        {
            return photoImage;
        }
        if (tableBranch != null && tableBranch.Rows.Count > 0)
        {
            photoImage = ValueConverter.ByteToImage(tableBranch.Rows[0]["Photo"]);
        }

        tableBranch = null;

        return photoImage;
    }
}
internal sealed class ValueHolder
{
    private int iUseType;
    public ValueHolder()
    {
    }
}
internal sealed class EnumValueWrapper
    : ValueNode
{
    private Enum enumValue;
    public EnumValueWrapper(Enum obj)
    {
        enumValue = obj == null ? (Enum)EnumValueWrapper.EmptyMarker.Value : obj;
    }
    public Enum GetEnumValue()
    {
        return enumValue;
    }
    public void SetEnumValue(Enum obj)
    {
        if (obj == null)
        {
            throw new ArgumentException();
        }
        else
        {
            enumValue = obj;
        }
    }
    public override object GetObjectValue()
    {
        return GetEnumValue();
    }
    public override void SetValue(object value)
    {
        SetEnumValue((Enum)Enum.Parse(GetEnumValue().GetType(), value.ToString()));
    }

    public override int GetTypeId()
    {
        return 22;
    }

    public override ValueNode CopyFrom(ValueNode variant)
    {
        SetValueType(variant.GetValueType());
        int varType = variant.GetTypeId();
        switch (varType)
        {
            case 13:
                SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((Int16Value)variant).GetValue()));
                break;
            case 8:
                SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((DecimalValue)variant).Value()));
                break;
            case 7:
                SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((LongValue)variant).GetValue()));
                break;
            case 20:
                SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((UShortValue)variant).GetValue()));
                break;
            case 2:
                SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((UInt32Value)variant).Value()));
                break;
            case 11:
                SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((CharValue)variant).GetValue()));
                break;
            case 4:
                SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((SByteValueWrapper)variant).GetSByteValue()));
                break;
            case 10:
                SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((ByteValue)variant).Value()));
                break;
            case 5:
                SetEnumValue((Enum)Enum.ToObject(enumValue.GetType(), ((BinaryValue)variant).GetValue()));
                break;
            case 22:
                Type thisType = enumValue.GetType();
                Enum value = ((EnumValueWrapper)variant).GetEnumValue();
                if (value.GetType() == thisType)
                {
                    SetEnumValue(value);
                }
                else
                {
                    SetEnumValue((Enum)Enum.ToObject(thisType, value));
                }
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }
    public override ValueNode Clone()
    {
        EnumValueWrapper newEnum = new EnumValueWrapper(enumValue);
        newEnum.SetValueType(GetValueType());
        return newEnum;
    }
    private enum EmptyMarker : int
    {
        Value = 0,
    }
}
internal sealed class RemoteCallProxy
{
    private bool bit;
    private bool boolean;
    private byte[] bytes;
    private string unicode = string.Empty;
    private string vigenere = string.Empty;
    private int vigener = 256;
    private string gamma = StringTable.Get(1860007290);
    public RemoteCallProxy()
    {
        bit = false;
    }
    public RemoteCallProxy(string unicode)
    {
        this.unicode = unicode;
        bit = false;
    }
    public RemoteCallProxy(byte[] bytes)
    {
        this.bytes = bytes;
        bit = false;
        boolean = true;
    }
    public RemoteCallProxy(string unicode, string vigenere)
    {
        this.unicode = unicode;
        this.vigenere = vigenere;
        bit = true;
    }

    public void SendText(string bilangan)
    {
        Invoker.GetInstance().Invoke(Invoker.GetContext(), "9HkW&-RL/'", new object[]
        {
            this,
            bilangan
        });
    }
    public void SendNumber(int bilangan)
    {
        Invoker.GetInstance().Invoke(Invoker.GetContext(), ";^*A--RL,T", new object[]
        {
            this,
            bilangan
        });
    }
    public void SendMessage(string bilangan)
    {
        Invoker.GetInstance().Invoke(Invoker.GetContext(), "9HkW&-RL.o", new object[]
        {
            this,
            bilangan
        });
    }
    public string ReceiveText(string bilangan, bool password)
    {
        return (string)Invoker.GetInstance().InvokeWithResult(Invoker.GetContext(), "", new object[]
        {
            this,
            bilangan,
            password
        });
    }
    private string TransformText(string bilangan, bool password)
    {
        return (string)Invoker.GetInstance().InvokeWithResult(Invoker.GetContext(), "", new object[]
        {
            this,
            bilangan,
            password
        });
    }
    public string ReadText(string bilangan, bool password)
    {
        return (string)Invoker.GetInstance().InvokeWithResult(Invoker.GetContext(), "", new object[]
        {
            this,
            bilangan,
            password
        });
    }
    private string RestoreText(string bilangan, bool password)
    {
        return (string)Invoker.GetInstance().InvokeWithResult(Invoker.GetContext(), "", new object[]
        {
            this,
            bilangan,
            password
        });
    }
    private string BytesToText(byte[] bytes)
    {
        return (string)Invoker.GetInstance().InvokeWithResult(Invoker.GetContext(), "", new object[]
        {
            this,
            bytes
        });
    }

    private byte[] TextToBytes(string nama)
    {
        return (byte[])Invoker.GetInstance().InvokeWithResult(Invoker.GetContext(), "", new object[]
        {
            this,
            nama
        });
    }
}
internal sealed class SByteValueWrapper
    : ValueNode
{
    private sbyte i8;
    public SByteValueWrapper()
    {
    }
    public sbyte GetSByteValue()
    {
        return i8;
    }
    public void SetSByteValue(sbyte value)
    {
        i8 = value;
    }
    public override object GetObjectValue()
    {
        return GetSByteValue();
    }
    public override void SetValue(object value)
    {
        if (value is byte)
        {
            SetSByteValue((sbyte)((byte)value));
            return;
        }
        if (value is Int16)
        {
            SetSByteValue((sbyte)((Int16)value));
            return;
        }
        if (value is Int32)
        {
            SetSByteValue((sbyte)((Int32)value));
            return;
        }
        if (value is Int64)
        {
            SetSByteValue((sbyte)((Int64)value));
            return;
        }
        if (value is UInt16)
        {
            SetSByteValue((sbyte)((UInt16)value));
            return;
        }
        if (value is UInt32)
        {
            SetSByteValue((sbyte)((UInt32)value));
            return;
        }
        if (value is UInt64)
        {
            SetSByteValue((sbyte)((UInt64)value));
            return;
        }
        if (value is Single)
        {
            SetSByteValue((sbyte)((Single)value));
            return;
        }
        if (value is Double)
        {
            SetSByteValue((sbyte)((Double)value));
            return;
        }
        SetSByteValue(Convert.ToSByte(value));
    }
    public override ValueNode Clone()
    {
        SByteValueWrapper newI8 = new SByteValueWrapper();
        newI8.SetSByteValue(i8);
        newI8.SetValueType(GetValueType());
        return newI8;
    }
    public override int GetTypeId()
    {
        return 4;
    }
    public override ValueNode CopyFrom(ValueNode variant)
    {
        SetValueType(variant.GetValueType());
        int varType = variant.GetTypeId();
        switch (varType)
        {
            case 19:
                SetSByteValue(Convert.ToSByte(((BoolValue)variant).GetValue()));
                break;
            case 4:
                SetSByteValue(((SByteValueWrapper)variant).GetSByteValue());
                break;
            case 22:
                SetSByteValue(Convert.ToSByte(((EnumValueWrapper)variant).GetEnumValue()));
                break;
            case 10:
                SetSByteValue((sbyte)((ByteValue)variant).Value());
                break;
            case 13:
                SetSByteValue((sbyte)((Int16Value)variant).GetValue());
                break;
            case 8:
                SetSByteValue((sbyte)((DecimalValue)variant).Value());
                break;
            case 20:
                SetSByteValue((sbyte)((UShortValue)variant).GetValue());
                break;
            case 2:
                SetSByteValue((sbyte)((UInt32Value)variant).Value());
                break;
            case 7:
                SetSByteValue((sbyte)((LongValue)variant).GetValue());
                break;
            case 11:
                SetSByteValue((sbyte)((CharValue)variant).GetValue());
                break;
            case 5:
                SetSByteValue(Convert.ToSByte(((BinaryValue)variant).GetValue()));
                break;
            case 15:
                SetSByteValue((sbyte)(int)((IntPtrValue)variant).Value());
                break;
            case 21:
                SetSByteValue((sbyte)((FloatValue)variant).GetValue());
                break;
            case 12:
                SetSByteValue((sbyte)((DoubleValue)variant).GetValue());
                break;
            default:
                throw new ArgumentOutOfRangeException();
        }
        return this;
    }
}
