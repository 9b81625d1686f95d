/*
 * Runs a modal dialog where the user picks an address, searches it for names on a background
 * thread, picks one from the list, and opens a DatabaseConnection to it. On form load,
 * OpenConnection opens a local SQLite store and a worker thread reads saved addresses into
 * savedAddresses, which the UI thread then copies into the combo box. The search button copies the
 * address and port into fields, and a second worker fills foundItems and calls back through Invoke
 * to fill the list or show an error. OK connects, runs CheckSetup, publishes the connection to
 * AppConfig and sets resultCode, which ShowAndGetResult returns after the dialog closes.
 */
using DevExpress.Utils;
using DevExpress.XtraEditors;
using DevExpress.XtraEditors.Controls;
using System;
using System.Collections;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;
using System.Data;
using System.Data.SQLite;

public sealed partial class ConnectionDialog : XtraForm
{
	/// <summary>
	/// Names from the last successful search; written by SearchWorker on its own thread and read by
	/// FillItemList on the UI thread.
	/// </summary>
	private ArrayList foundItems = new ArrayList();

	/// <summary>
	/// Addresses read from the SQLite store by LoadAddressesWorker, then copied into the combo box
	/// by FillAddressList.
	/// </summary>
	private ArrayList savedAddresses = new ArrayList();

	/// <summary>
	/// Value ShowAndGetResult returns: 0 unless changed, 1 after a successful OK, 2 after Exit.
	/// </summary>
	private int resultCode;

	private DatabaseConnection connection;

	private SQLiteConnection sqliteConnection;

	private Thread searchThread;

	/// <summary>
	/// Copies of the combo box text and port taken on the UI thread, so SearchWorker does not read
	/// controls from its own thread.
	/// </summary>
	private string searchAddress;

	private int searchPort;

	private Thread loadThread;

	private string selectedDatabase = string.Empty;

	private string selectedServer = string.Empty;

	private ConnectionDialog.UpdateUiHandler fillItemListHandler;

	private ConnectionDialog.UpdateUiHandler fillAddressListHandler;

	private IContainer components;

	private LabelControl titleLabel;

	private LabelControl step1Label;

	private LabelControl step1TextLabel;

	private LabelControl addressLabel;

	private ComboBoxEdit addressComboBox;

	private LabelControl step2Label;

	private LabelControl step2TextLabel;

	private SimpleButton searchButton;

	private LabelControl step3Label;

	private LabelControl step3TextLabel;

	private LabelControl listLabel;

	private ImageListBoxControl itemListBox;

	private SimpleButton okButton;

	private SimpleButton exitButton;

	private SimpleButton browseButton;

	private LabelControl hintLabel;

	private SpinEdit portSpinEdit;

	private LabelControl statusLabel;

	public ConnectionDialog()
	{
		this.InitializeComponent();
		this.resultCode = 0;
		this.fillItemListHandler = new ConnectionDialog.UpdateUiHandler(this.FillItemList);
		this.fillAddressListHandler = new ConnectionDialog.UpdateUiHandler(this.FillAddressList);
		// Replaces the 5444 set in InitializeComponent with the stored port; the spin edit is
		// hidden, so GetPort and Connect see this value.
		this.portSpinEdit.Value = (decimal)AppSettings.ServerPort;
	}

	public DatabaseConnection GetSession()
	{
		return this.connection;
	}

	public string GetSelectedServer()
	{
		return this.selectedServer;
	}

	public string GetSelectedDatabase()
	{
		return this.selectedDatabase;
	}

	public int GetPort()
	{
		return Convert.ToInt32(this.portSpinEdit.Value);
	}

	private void LoadAddresses()
	{
		// A failed open has already been reported by OpenConnection; the worker is not started, so
		// the address list stays empty.
		if (this.OpenConnection() != 0)
		{
			return;
		}
		this.loadThread = new Thread(new ThreadStart(this.LoadAddressesWorker));
		this.loadThread.Start();
	}

	/// <summary>
	/// Returns 0 when the SQLite connection opened, or 1 after any exception, which is shown in a
	/// message box.
	/// </summary>
	public int OpenConnection()
	{
		string settingsFile = AppSettings.LoadStoredValue();
		int result = -1;
		try
		{
			// The connection string wraps the stored value from AppSettings between two table
			// strings.
			this.sqliteConnection = new SQLiteConnection(StringTable.Get(1859999299) + settingsFile + StringTable.Get(1859999344));
			this.sqliteConnection.Open();
			result = 0;
		}
		catch (Exception ex)
		{
			result = 1;
			MessageBox.Show(StringTable.Get(1859993959) + ex.Message, AppMessages.Title, MessageBoxButtons.OK, MessageBoxIcon.Hand);
		}
		return result;
	}

	private void LoadAddressesWorker()
	{
		// Runs on loadThread. The list is cleared before the query, so after a failed query it
		// stays empty.
		this.savedAddresses.Clear();
		string sql = StringTable.Get(1859993898);
		DataTable dataTable = new DataTable(StringTable.Get(1860009726));
		SQLiteCommand sQLiteCommand = new SQLiteCommand(this.sqliteConnection);
		sQLiteCommand.CommandText = sql;
		try
		{
			SQLiteDataReader sQLiteDataReader = sQLiteCommand.ExecuteReader();
			dataTable.Load(sQLiteDataReader);
			sQLiteDataReader.Close();
		}
		catch (Exception)
		{
			// A failed query returns without calling back to the UI thread, so the combo box is
			// left as it was.
			return;
		}
		foreach (DataRow dataRow in dataTable.Rows)
		{
			this.savedAddresses.Add(ValueConverter.ToText(dataRow[StringTable.Get(1860009704)]));
		}
		// Invoke runs OnAddressesLoaded on the UI thread and blocks this worker until the combo
		// box has been filled.
		if (base.InvokeRequired)
		{
			base.Invoke(new ConnectionDialog.DatabasesLoadedHandler(this.OnAddressesLoaded));
		}
	}

	/// <summary>
	/// Replaces the combo box items with savedAddresses; it touches the control, so it must run on
	/// the UI thread.
	/// </summary>
	private void FillAddressList()
	{
		this.addressComboBox.Properties.Items.Clear();
		foreach (string item in this.savedAddresses)
		{
			this.addressComboBox.Properties.Items.Add(item);
		}
	}

	public int ShowAndGetResult()
	{
		// ShowDialog blocks until the form closes, so the returned code is whatever the last
		// handler set.
		base.ShowDialog();
		return this.resultCode;
	}

	private int Connect()
	{
		// The selected list value is the first argument and the trimmed combo box text the
		// address; OnOkClick calls this only when a list item is selected.
		this.connection = new DatabaseConnection(this.itemListBox.SelectedValue.ToString(), AppSettings.ServerUser, AppSettings.ServerPassword, this.addressComboBox.Text.Trim(), Convert.ToInt32(this.portSpinEdit.Value));
		int status = this.connection.Open();
		// Both fields are set whether or not Open succeeded.
		this.selectedDatabase = this.addressComboBox.Text.Trim();
		this.selectedServer = this.itemListBox.Text.Trim();
		// Only a 0 from Open runs CheckSetup and publishes the connection; CheckSetup's status
		// becomes the result, so OK closes the dialog only when both return 0.
		if (status == 0)
		{
			status = this.CheckSetup();
			AppConfig.Connection = this.connection;
		}
		return status;
	}

	/// <summary>
	/// address is the server address and database the database name. Returns 1 when the database opened and
	/// CheckSetup passed, otherwise -1. It uses the stored port rather than the port field.
	/// </summary>
	public int TryConnect(string address, string database)
	{
		int result = -1;
		this.connection = new DatabaseConnection(database, AppSettings.ServerUser, AppSettings.ServerPassword, address, AppSettings.ServerPort);
		if (this.connection.Open() == 0)
		{
			result = 1;
			this.selectedServer = database;
			this.selectedDatabase = address;
			// AppConfig.Connection is set even when the setup check then fails.
			int setupStatus = this.CheckSetup();
			AppConfig.Connection = this.connection;
			if (setupStatus != 0)
			{
				result = -1;
			}
		}
		return result;
	}

	/// <summary>
	/// Reads one table through QueryBuilder on the new connection, takes two columns from it, sends
	/// a number and text through RemoteCallProxy and checks the reply with IsKnownCode. Returns -1
	/// when FillTable reports an error, 5 when the reply is not known or the first column is 1,
	/// otherwise 0.
	/// </summary>
	private int CheckSetup()
	{
		int num = -1;
		QueryBuilder queryBuilder = new QueryBuilder(this.connection);
		string text = string.Empty;
		int num2 = 0;
		text = string.Empty;
		queryBuilder.SetCommandText(StringTable.Get(1860009624));
		DataTable dataTable = null;
		// A positive FillTable result counts as an error and returns -1 before any row is read.
		if (queryBuilder.FillTable(StringTable.Get(1860009645), ref dataTable) > 0)
		{
			return num;
		}
		string text2 = string.Empty;
		string text3 = string.Empty;
		// With several rows, the values from the last row win.
		foreach (DataRow dataRow in dataTable.Rows)
		{
			text2 = ValueConverter.ToText(dataRow[StringTable.Get(1859995559)]);
			text3 = ValueConverter.ToText(dataRow[StringTable.Get(1860009567)]);
			num = 0;
		}
		// A value of 1 here shows a warning and makes the result 5.
		num2 = Convert.ToInt32(text2);
		AppStrings.Initialize();
		RemoteCallProxy proxy = new RemoteCallProxy();
		proxy.SendNumber(256);
		proxy.SendText(AppStrings.Suffix);
		string b = proxy.ReadText(text3, false);
		// The reply must equal one of three stored settings; anything else warns and returns 5 at
		// once, before the value from the table is checked.
		if (!this.IsKnownCode(b))
		{
			text = StringTable.Get(1860009545);
			MessageBox.Show(this, text, StringTable.Get(1859999229), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			num = 5;
			return num;
		}
		if (num2 == 1)
		{
			text = StringTable.Get(1860009480);
			MessageBox.Show(this, text, StringTable.Get(1859999229), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
			num = 5;
		}
		dataTable = null;
		// The status text is visible only while Refresh repaints and is cleared before returning.
		this.statusLabel.Text = StringTable.Get(1860009919);
		base.Refresh();
		this.statusLabel.Text = string.Empty;
		return num;
	}

	private void StartSearch()
	{
		// The worker thread searches the address and port read here, on the UI thread, so a default
		// address must be in place before it starts.
		if (this.addressComboBox.Text.Trim().Equals(string.Empty))
		{
			this.addressComboBox.Text = StringTable.Get(1860009814);
		}
		this.searchAddress = this.addressComboBox.Text;
		this.searchPort = Convert.ToInt32(this.portSpinEdit.Value);
		this.searchThread = new Thread(new ThreadStart(this.SearchWorker));
		this.searchThread.Start();
	}

	/// <summary>
	/// Replaces the list items with foundItems, each with image index 0; reached on the UI thread
	/// through SearchState.FillItems.
	/// </summary>
	private void FillItemList()
	{
		this.itemListBox.Items.Clear();
		foreach (string item in this.foundItems)
		{
			this.itemListBox.Items.Add(item, 0);
		}
	}

	/// <summary>
	/// Runs on searchThread with searchAddress and searchPort. A null result from ListTableNames
	/// means failure: its error message is shown through SearchState.ShowError and foundItems keeps
	/// its previous entries.
	/// </summary>
	private void SearchWorker()
	{
		// SearchState carries this form and the error message into the method that Invoke runs on
		// the UI thread.
		ConnectionDialog.SearchState state = new ConnectionDialog.SearchState();
		state.owner = this;
		state.errorMessage = string.Empty;
		System.Collections.ArrayList arrayList = DatabaseConnection.ListTableNames(this.searchAddress, this.searchPort, AppSettings.ServerUser, AppSettings.ServerPassword, out state.errorMessage);
		if (arrayList == null)
		{
			if (this.InvokeRequired)
			{
				this.Invoke(new ConnectionDialog.UpdateUiHandler(state.ShowError));
			}
			return;
		}
		this.foundItems.Clear();
		foreach (string value in arrayList)
		{
			this.foundItems.Add(value);
		}
		if (this.InvokeRequired)
		{
			this.Invoke(new ConnectionDialog.UpdateUiHandler(state.FillItems));
		}
	}

	/// <summary>
	/// Case-sensitive comparison against three stored settings; the first match returns true.
	/// </summary>
	private bool IsKnownCode(string a)
	{
		bool result = false;
		if (AppSettings.DatabaseName.Equals(a))
		{
			result = true;
			return result;
		}
		if (AppSettings.ConnectionString.Equals(a))
		{
			result = true;
			return result;
		}
		if (AppSettings.ProxyAddress.Equals(a))
		{
			result = true;
			return result;
		}
		return result;
	}

	private void ShowWarning(string message)
	{
		MessageBox.Show(this, message, StringTable.Get(1859999229), MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
	}

	private void OnSearchClick(object sender, EventArgs e)
	{
		this.StartSearch();
	}

	private void OnExitClick(object sender, EventArgs e)
	{
		// 2 tells the caller that the user left without connecting.
		this.resultCode = 2;
		base.Close();
	}

	private void OnOkClick(object sender, EventArgs e)
	{
		// With no selection there is nothing to connect to, so the user is told and the dialog
		// stays open.
		if (this.itemListBox.SelectedIndex == -1)
		{
			MessageBox.Show(StringTable.Get(1860009798), AppMessages.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
			return;
		}
		// An empty address gets the same default that StartSearch uses.
		if (this.addressComboBox.Text.Trim().Equals(string.Empty))
		{
			this.addressComboBox.Text = StringTable.Get(1860009814);
		}
		// Set only once connected. If the connection or the setup check fails the dialog stays
		// open, and a later close without Exit returns 0.
		if (this.Connect() == 0)
		{
			this.resultCode = 1;
			base.Close();
		}
	}

	private void OnItemListDoubleClick(object sender, MouseEventArgs e)
	{
		// Double-clicking a list entry does exactly what pressing OK does.
		this.OnOkClick(null, null);
	}

	private void OnFormLoad(object sender, EventArgs e)
	{
		this.addressComboBox.EditValue = string.Empty;
		this.statusLabel.Text = string.Empty;
		// Runs once the form's window exists, so the worker's Invoke has a handle to target.
		this.LoadAddresses();
	}

	private void OnBrowseClick(object sender, EventArgs e)
	{
		FileBrowser fileBrowser = new FileBrowser();
		// A return of 0 means a name was picked; the list is cleared because its entries came from
		// the previous address.
		if (fileBrowser.ShowPicker() == 0)
		{
			this.addressComboBox.Text = fileBrowser.GetSelectedName();
			this.itemListBox.Items.Clear();
		}
		fileBrowser.Dispose();
	}

	protected override void Dispose(bool disposing)
	{
		if (disposing && this.components != null)
		{
			this.components.Dispose();
		}
		// The SQLite connection opened for loading addresses belongs to this form and is released
		// with it.
		if (disposing && this.sqliteConnection != null)
		{
			this.sqliteConnection.Dispose();
		}
		base.Dispose(disposing);
	}

	private void InitializeComponent()
	{
		System.ComponentModel.ComponentResourceManager resources = new ComponentResourceManager(typeof(ConnectionDialog));
		this.titleLabel = new LabelControl();
		this.step1Label = new LabelControl();
		this.step1TextLabel = new LabelControl();
		this.addressLabel = new LabelControl();
		this.addressComboBox = new ComboBoxEdit();
		this.step2Label = new LabelControl();
		this.step2TextLabel = new LabelControl();
		this.step3Label = new LabelControl();
		this.step3TextLabel = new LabelControl();
		this.listLabel = new LabelControl();
		this.itemListBox = new ImageListBoxControl();
		this.hintLabel = new LabelControl();
		this.portSpinEdit = new SpinEdit();
		this.statusLabel = new LabelControl();
		this.browseButton = new SimpleButton();
		this.exitButton = new SimpleButton();
		this.okButton = new SimpleButton();
		this.searchButton = new SimpleButton();
		this.addressComboBox.Properties.BeginInit();
		this.itemListBox.BeginInit();
		this.portSpinEdit.Properties.BeginInit();
		base.SuspendLayout();

		this.titleLabel.Appearance.Font = new Font(StringTable.Get(1859998037), 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.titleLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
		this.titleLabel.Location = new Point(12, 3);
		this.titleLabel.Name = StringTable.Get(1860009827);
		this.titleLabel.Size = new Size(422, 34);
		this.titleLabel.TabIndex = 0;
		this.titleLabel.Text = StringTable.Get(1860009751);

		this.step1Label.Appearance.Font = new Font(StringTable.Get(1859998037), 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.step1Label.Location = new Point(13, 43);
		this.step1Label.Name = StringTable.Get(1860009176);
		this.step1Label.Size = new Size(20, 19);
		this.step1Label.TabIndex = 1;
		this.step1Label.Text = StringTable.Get(1860009164);

		this.step1TextLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
		this.step1TextLabel.Location = new Point(39, 44);
		this.step1TextLabel.Name = StringTable.Get(1859998016);
		this.step1TextLabel.Size = new Size(206, 21);
		this.step1TextLabel.TabIndex = 2;
		this.step1TextLabel.Text = StringTable.Get(1860009210);

		this.addressLabel.Appearance.Font = new Font(StringTable.Get(1859998037), 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.addressLabel.Location = new Point(39, 80);
		this.addressLabel.Name = StringTable.Get(1859997964);
		this.addressLabel.Size = new Size(102, 14);
		this.addressLabel.TabIndex = 3;
		this.addressLabel.Text = StringTable.Get(1860009108);

		this.addressComboBox.Location = new Point(157, 80);
		this.addressComboBox.Name = StringTable.Get(1860009148);
		this.addressComboBox.Properties.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton(ButtonPredefines.Combo)
		});
		this.addressComboBox.Size = new Size(145, 20);
		this.addressComboBox.TabIndex = 4;

		this.step2Label.Appearance.Font = new Font(StringTable.Get(1859998037), 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.step2Label.Location = new Point(13, 126);
		this.step2Label.Name = StringTable.Get(1860009132);
		this.step2Label.Size = new Size(20, 19);
		this.step2Label.TabIndex = 5;
		this.step2Label.Text = StringTable.Get(1860009040);

		this.step2TextLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
		this.step2TextLabel.Location = new Point(39, 127);
		this.step2TextLabel.Name = StringTable.Get(1860009038);
		this.step2TextLabel.Size = new Size(102, 21);
		this.step2TextLabel.TabIndex = 6;
		this.step2TextLabel.Text = StringTable.Get(1860009074);
		this.searchButton.Appearance.Font = new Font(StringTable.Get(1859998037), 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.searchButton.Appearance.Options.UseFont = true;
		this.searchButton.Image = ImageResources.ServerSearchImage();
		this.searchButton.Location = new Point(157, 133);
		this.searchButton.Name = StringTable.Get(1860009277);
		this.searchButton.Size = new Size(145, 32);
		this.searchButton.TabIndex = 7;
		this.searchButton.Text = StringTable.Get(1860009260);
		this.searchButton.Click += new EventHandler(this.OnSearchClick);
		this.step3Label.Appearance.Font = new Font(StringTable.Get(1859998037), 12f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.step3Label.Location = new Point(13, 181);
		this.step3Label.Name = StringTable.Get(1860008991);
		this.step3Label.Size = new Size(20, 19);
		this.step3Label.TabIndex = 8;
		this.step3Label.Text = StringTable.Get(1860008963);

		this.step3TextLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
		this.step3TextLabel.Location = new Point(39, 179);
		this.step3TextLabel.Name = StringTable.Get(1860009017);
		this.step3TextLabel.Size = new Size(140, 21);
		this.step3TextLabel.TabIndex = 9;
		this.step3TextLabel.Text = StringTable.Get(1860009005);
		this.listLabel.Appearance.Font = new Font(StringTable.Get(1859998037), 9f, FontStyle.Bold, GraphicsUnit.Point, 0);
		this.listLabel.Location = new Point(72, 206);
		this.listLabel.Name = StringTable.Get(1860009409);
		this.listLabel.Size = new Size(69, 14);
		this.listLabel.TabIndex = 10;
		this.listLabel.Text = StringTable.Get(1860009461);

		this.itemListBox.Location = new Point(157, 206);
		this.itemListBox.Name = StringTable.Get(1860009371);
		this.itemListBox.Size = new Size(189, 95);
		this.itemListBox.TabIndex = 11;

		this.itemListBox.MouseDoubleClick += new MouseEventHandler(this.OnItemListDoubleClick);
		this.hintLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
		this.hintLabel.Location = new Point(157, 106);
		this.hintLabel.Name = StringTable.Get(1860009355);
		this.hintLabel.Size = new Size(140, 21);
		this.hintLabel.TabIndex = 15;
		this.hintLabel.Text = StringTable.Get(1860009406);
		this.portSpinEdit.EditValue = new decimal(new int[]
		{
			5444,
			0,
			0,
			0
		});
		this.portSpinEdit.Location = new Point(352, 205);
		this.portSpinEdit.Name = StringTable.Get(1860009309);
		this.portSpinEdit.Properties.Buttons.AddRange(new EditorButton[]
		{
			new EditorButton()
		});
		this.portSpinEdit.Size = new Size(66, 20);
		this.portSpinEdit.TabIndex = 16;
		this.portSpinEdit.Visible = false;
		this.statusLabel.AutoSizeMode = LabelAutoSizeMode.Horizontal;
		this.statusLabel.Location = new Point(85, 375);
		this.statusLabel.Name = StringTable.Get(1860009289);
		this.statusLabel.Size = new Size(274, 16);
		this.statusLabel.TabIndex = 17;

		this.browseButton.Image = ImageResources.BrowseImage();
		this.browseButton.ImageLocation = ImageLocation.MiddleCenter;
		this.browseButton.Location = new Point(320, 73);
		this.browseButton.Name = StringTable.Get(1860009339);
		this.browseButton.Size = new Size(38, 35);
		this.browseButton.TabIndex = 14;
		this.browseButton.Click += new EventHandler(this.OnBrowseClick);
		this.exitButton.Appearance.Font = new Font(StringTable.Get(1859998037), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.exitButton.Appearance.Options.UseFont = true;
		this.exitButton.Image = ImageResources.ExitImage();
		this.exitButton.Location = new Point(234, 313);
		this.exitButton.Name = StringTable.Get(1860009323);
		this.exitButton.Size = new Size(124, 56);
		this.exitButton.TabIndex = 13;
		this.exitButton.Text = StringTable.Get(1860009316);
		this.exitButton.Click += new EventHandler(this.OnExitClick);
		this.okButton.Appearance.Font = new Font(StringTable.Get(1859998037), 12f, FontStyle.Regular, GraphicsUnit.Point, 0);
		this.okButton.Appearance.Options.UseFont = true;
		this.okButton.Image = ImageResources.OkImage();
		this.okButton.Location = new Point(85, 313);
		this.okButton.Name = StringTable.Get(1860009232);
		this.okButton.Size = new Size(126, 56);
		this.okButton.TabIndex = 12;
		this.okButton.Text = StringTable.Get(1860009217);
		this.okButton.Click += new EventHandler(this.OnOkClick);

		base.AutoScaleDimensions = new SizeF(6f, 13f);
		base.AutoScaleMode = AutoScaleMode.Font;
		base.ClientSize = new System.Drawing.Size(456, 399);
		base.Controls.Add(this.statusLabel);
		base.Controls.Add(this.portSpinEdit);
		base.Controls.Add(this.hintLabel);
		base.Controls.Add(this.browseButton);
		base.Controls.Add(this.exitButton);
		base.Controls.Add(this.okButton);
		base.Controls.Add(this.itemListBox);
		base.Controls.Add(this.listLabel);
		base.Controls.Add(this.step3TextLabel);
		base.Controls.Add(this.step3Label);
		base.Controls.Add(this.searchButton);
		base.Controls.Add(this.step2TextLabel);
		base.Controls.Add(this.step2Label);
		base.Controls.Add(this.addressComboBox);
		base.Controls.Add(this.addressLabel);
		base.Controls.Add(this.step1TextLabel);
		base.Controls.Add(this.step1Label);
		base.Controls.Add(this.titleLabel);
		base.FormBorderStyle = FormBorderStyle.FixedSingle;
		base.Icon = (Icon)resources.GetObject(StringTable.Get(1859997263));
		base.MaximizeBox = false;
		this.MaximumSize = new Size(472, 438);
		this.MinimumSize = new Size(472, 438);
		base.Name = StringTable.Get(1860008656);
		base.StartPosition = FormStartPosition.CenterScreen;
		this.Text = StringTable.Get(1859999229);
		this.Load += new EventHandler(this.OnFormLoad);
		this.addressComboBox.Properties.EndInit();
		this.itemListBox.EndInit();
		this.portSpinEdit.Properties.EndInit();
		base.ResumeLayout(false);
		base.PerformLayout();
	}

	/// <summary>
	/// Called on the UI thread through Invoke from LoadAddressesWorker.
	/// </summary>
	private void OnAddressesLoaded()
	{
		this.FillAddressList();
	}

	private sealed partial class SearchState
	{
		/// <summary>
		/// Form whose methods these callbacks run on the UI thread.
		/// </summary>
		public ConnectionDialog owner;

		public string errorMessage;

		public SearchState()
		{
		}

		/// <summary>
		/// Shows the message returned by ListTableNames as a warning.
		/// </summary>
		public void ShowError()
		{
			this.owner.ShowWarning(this.errorMessage);
		}

		public void FillItems()
		{
			this.owner.FillItemList();
		}
	}

	/// <summary>
	/// Delegate type used to move the address-list refresh onto the UI thread.
	/// </summary>
	private delegate void DatabasesLoadedHandler();

	private delegate void UpdateUiHandler();
}
