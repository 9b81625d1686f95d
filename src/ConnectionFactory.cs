/*
 * A DevExpress login form with user-name, password and info text boxes and a login button. The
 * constructor builds the controls, runs AppSettings.Initialize and AppMessages.Initialize, then
 * stores the form in a static field that GetInstance returns. GetInstance therefore gives the most
 * recently constructed form, or null before any exists. Every handler, InitializeComponent and
 * Dispose pass this and their arguments to the interpreter from Invoker under a key string, and
 * what they do is decided there. The connector, data, log and database fields are not read by any
 * code in this file.
 */
using System;
using System.IO;
using System.Windows.Forms;

using DevExpress.XtraEditors;
using System.Data.SQLite;

public sealed class ConnectionFactory : DevExpress.XtraEditors.XtraForm
{
    private static ConnectionFactory _instance;

    private DatabaseConnector connector;

    private DatabaseConnection objLoginDevEx;

    private TradeDataAccess tradeData;

    private Logger log;

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.PanelControl panelTop;
    private DevExpress.XtraEditors.LabelControl labelTitle;
    private DevExpress.XtraEditors.PanelControl panelMiddle;
    private DevExpress.XtraEditors.LabelControl labelUserName;
    private DevExpress.XtraEditors.PanelControl panelBottom;
    private DevExpress.XtraEditors.LabelControl labelPassword;
    private DevExpress.XtraEditors.TextEdit entUserName;
    private DevExpress.XtraEditors.TextEdit entPassword;
    private DevExpress.XtraEditors.SimpleButton btnLogin;
    private DevExpress.XtraEditors.LabelControl labelInfo;
    private DevExpress.XtraEditors.TextEdit entInfo;

    /// <summary>
    /// Field initializers run before the constructor body, so these objects exist before
    /// InitializeComponent is called.
    /// </summary>
    private SqliteDatabase sqliteDatabase = new SqliteDatabase();

    private ValueConverter converter = new ValueConverter();

    public ConnectionFactory()
    {
        InitializeComponent();
        AppSettings.Initialize();
        AppMessages.Initialize();

        // Assigned last, so if an earlier step throws, GetInstance keeps returning the previous
        // form.
        _instance = this;
    }

    private void ConnectionFactory_Load(object sender, EventArgs e)
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "BHeTB-RL.2", new object[] { this, sender, e });
    }

    public static ConnectionFactory GetInstance()
    {
        return ConnectionFactory._instance;
    }

    #region Verify
    private void Verify()
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "7Nruu-RL.D", new object[] { this });
    }
    #endregion

    /// <summary>
    /// Public route by which other code hands a user name and password to the form's routine, after
    /// the form itself.
    /// </summary>
    public void Notify(string UserName, string Password)
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "1a4(c-RL-C", new object[] { this, UserName, Password });
    }

    private void PrepareLogin()
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), ",pFKT-RL-q", new object[] { this });
    }

    private void RejectLogin()
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "-mBfW-RL/&", new object[] { this });
    }

    private void ResetLogin()
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "0HqY_-RL/8", new object[] { this });
    }

    private void BtnLogin_Click(object sender, EventArgs e)
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "DB^5H-RL,O", new object[] { this, sender, e });
    }

    private void EntPassword_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "BHeTB-RL-2", new object[] { this, sender, e });
    }

    private void ConnectionFactory_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "D^$>I-RL-l", new object[] { this, sender, e });
    }

    private void HandleKeyDown(System.Windows.Forms.Keys key, bool shift, ref bool handled)
    {
        // Slot 3 carries handled into the routine and back out, since a ref parameter cannot go
        // into the object array directly.
        object[] temp = new object[4];
        temp[0] = this;
        temp[1] = key;
        temp[2] = shift;
        temp[3] = handled;
        OpcodeInterpreter interpreter = Invoker.GetInterpreter();
        Stream codeStream = Invoker.GetCodeStream();
        try
        {
            interpreter.Execute(codeStream, "Ca(#F-RL,>", temp);
        }
        finally
        {
            // Runs in finally so the caller's flag is updated even when Execute throws; a non-bool
            // in slot 3 throws InvalidCastException here.
            handled = (bool)(temp[3]);
        }
    }

    private void EntUserName_Enter(object sender, EventArgs e)
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "F!;bM-RL,j", new object[] { this, sender, e });
    }

    private void EntPassword_Enter(object sender, EventArgs e)
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), ".O$#Y-RL.c", new object[] { this, sender, e });
    }

    private void ConnectionFactory_Shown(object sender, EventArgs e)
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "/g;G]-RL-T", new object[] { this, sender, e });
    }

    protected override void Dispose(bool disposing)
    {
        // Nothing runs here besides handing this and disposing to the routine.
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), "F!;bM-RL.\\", new object[] { this, disposing });
    }

    #region InitializeComponent
    private void InitializeComponent()
    {
        Invoker.GetInterpreter().Execute(Invoker.GetCodeStream(), ")^6FJ-RL,i", new object[] { this });
    }
    #endregion
}
