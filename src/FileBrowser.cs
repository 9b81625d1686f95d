/*
 * A fixed-size modal dialog that lists names from a SQLite database and lets the user pick one,
 * delete one after confirming, or open an editor form. On load, Connect opens the connection and
 * LoadData fills dataTable and the list box in the same order, so list index i is dataTable row i;
 * ReadSelectedName depends on that match. ShowPicker blocks until the dialog closes and returns
 * result: 0 after Select, 1 after Cancel, and -1 if the form closes any other way. After that,
 * GetSelectedName gives the chosen name. The connection is disposed together with the form.
 */
using System;
using System.Text;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using System.Data.SQLite;

public sealed class FileBrowser : XtraForm
{
    public FileBrowser()
    {
        this.InitializeComponent();
        this.result = -1;
        this.selectedName = string.Empty;
    }
    private SQLiteConnection connection;
    private System.ComponentModel.IContainer components = null;
    /// <summary>
    /// Holds the rows from the last load. LoadData, ReadSelectedName and the delete handler all
    /// share it.
    /// </summary>
    private DataTable dataTable = new DataTable(StringTable.GetString(1860008799));
    public string GetSelectedName()
    {
        return this.selectedName;
    }
    public int ShowPicker()
    {
        base.ShowDialog();
        return result;
    }
    private int result = -1;
    private string selectedName = string.Empty;

    /// <summary>
    /// Components and the SQLite connection are released only when disposing is true, and the base
    /// class is disposed last.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && this.components != null)
        {
            this.components.Dispose();
        }
        if (disposing && this.connection != null)
        {
            this.connection.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Inisialisasi komponen
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(FileBrowser));
        this.imageListBoxControl1 = new DevExpress.XtraEditors.ImageListBoxControl();
        this.btnCancel = new DevExpress.XtraEditors.SimpleButton();
        this.btnSelect = new DevExpress.XtraEditors.SimpleButton();
        this.btnHapus = new DevExpress.XtraEditors.SimpleButton();
        this.btnEdit = new DevExpress.XtraEditors.SimpleButton();
        ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl1)).BeginInit();
        this.SuspendLayout();
        this.imageListBoxControl1.Location = new System.Drawing.Point(13, 13);
        this.imageListBoxControl1.Name = StringTable.GetString(1860008003);
        this.imageListBoxControl1.Size = new System.Drawing.Size(289, 220);
        this.imageListBoxControl1.TabIndex = 0;
        this.btnCancel.Image = ImageResources.CancelImage();
        this.btnCancel.Location = new System.Drawing.Point(227, 240);
        this.btnCancel.Name = StringTable.GetString(1860009323);
        this.btnCancel.Size = new System.Drawing.Size(75, 32);
        this.btnCancel.TabIndex = 4;
        this.btnCancel.Text = StringTable.GetString(1860009316);
        this.btnCancel.Click += new System.EventHandler(this.btnCancel_Click);
        this.btnSelect.Image = ImageResources.SelectImage();
        this.btnSelect.Location = new System.Drawing.Point(146, 240);
        this.btnSelect.Name = StringTable.GetString(1860008061);
        this.btnSelect.Size = new System.Drawing.Size(75, 32);
        this.btnSelect.TabIndex = 3;
        this.btnSelect.Text = StringTable.GetString(1860009217);
        this.btnSelect.Click += new System.EventHandler(this.btnSelect_Click);
        this.btnHapus.Image = ((System.Drawing.Image)(resources.GetObject(StringTable.GetString(1860008046))));
        this.btnHapus.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        this.btnHapus.Location = new System.Drawing.Point(58, 240);
        this.btnHapus.Name = StringTable.GetString(1860007953);
        this.btnHapus.Size = new System.Drawing.Size(37, 32);
        this.btnHapus.TabIndex = 2;
        this.btnHapus.Click += new System.EventHandler(this.btnHapus_Click);
        this.btnEdit.Image = ImageResources.EditImage();
        this.btnEdit.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleLeft;
        this.btnEdit.Location = new System.Drawing.Point(13, 240);
        this.btnEdit.Name = StringTable.GetString(1860007938);
        this.btnEdit.Size = new System.Drawing.Size(39, 32);
        this.btnEdit.TabIndex = 1;
        this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(314, 283);
        this.Controls.Add(this.btnCancel);
        this.Controls.Add(this.btnSelect);
        this.Controls.Add(this.btnHapus);
        this.Controls.Add(this.btnEdit);
        this.Controls.Add(this.imageListBoxControl1);
        this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.GetString(1859997263))));
        this.MaximizeBox = false;
        this.MinimizeBox = false;
        this.Name = StringTable.GetString(1860007996);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringTable.GetString(1860007969);
        this.Load += new System.EventHandler(this.FileBrowser_Load);
        ((System.ComponentModel.ISupportInitialize)(this.imageListBoxControl1)).EndInit();
        this.ResumeLayout(false);
    }
    private DevExpress.XtraEditors.ImageListBoxControl imageListBoxControl1;
    private DevExpress.XtraEditors.SimpleButton btnEdit;
    private DevExpress.XtraEditors.SimpleButton btnHapus;
    private DevExpress.XtraEditors.SimpleButton btnSelect;
    private DevExpress.XtraEditors.SimpleButton btnCancel;
    /// <summary>
    /// Membuka koneksi ke database
    /// </summary>
    /// <returns></returns>
    public int Connect()
    {
        // The result is 0 when the connection opens and 1 when creating or opening it throws,
        // after an error box is shown; -1 is only the starting value.
        int rt = -1;

        try
        {
            // The connection string is the stored value from AppSettings placed between two fixed
            // pieces.
            connection = new SQLiteConnection(StringTable.GetString(1859999299) + AppSettings.LoadStoredValue() + StringTable.GetString(1859999344));
            connection.Open();
            rt = 0;
        }
        catch (Exception ex)
        {
            rt = 1;
            MessageBox.Show(StringTable.GetString(1859993959) + ex.Message, AppMessages.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        return rt;
    }
    /// <summary>
    /// Prosedur untuk memuat data harga
    /// </summary>
    private void LoadData()
    {
        string sql = "";

        // Cleared first so that reloads do not pile up rows, and so that a failed reload leaves no
        // list item without its row.
        this.dataTable.Clear();
        this.imageListBoxControl1.Items.Clear();

        sql = StringTable.GetString(1859993898);

        SQLiteCommand cmd = new SQLiteCommand(this.connection);
        cmd.CommandText = sql;
        try
        {
            SQLiteDataReader dr1 = cmd.ExecuteReader();
            this.dataTable.Load(dr1);
            dr1.Close();
        }
        catch (Exception)
        {
            // If the query fails, the table and list stay empty and no message is shown.
            return;
        }

        // Items are added in row order with image index 0, which keeps list positions aligned with
        // dataTable rows.
        foreach (DataRow dr in this.dataTable.Rows)
        {
            this.imageListBoxControl1.Items.Add(ValueConverter.ToText(dr[StringTable.GetString(1860008782)]), 0);
        }
    }
    /// <summary>
    /// Fungsi untuk ambil nilai dari baris yang dipilih
    /// </summary>
    /// <returns></returns>
    private string ReadSelectedName()
    {
        string r = "";

        // SelectedIndex -1 means nothing is selected, and an empty string is returned.
        if (this.imageListBoxControl1.SelectedIndex == -1)
        {
            return r;
        }

        try
        {
            if (this.dataTable != null)
            {
                // Any error here, such as an index past the last row, shows a message and returns
                // an empty string.
                r = ValueConverter.ToText(this.dataTable.Rows[this.imageListBoxControl1.SelectedIndex][StringTable.GetString(1860009704)]);
            }
        }
        catch (Exception ex)
        {
            MessageBox.Show(StringTable.GetString(1860008831) + ex.Message, AppMessages.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }

        return r;
    }
    /// <summary>
    /// loading form
    /// </summary>
    private void FileBrowser_Load(object sender, EventArgs e)
    {
        this.Connect();
        this.LoadData();
    }
    /// <summary>
    /// Tombol pilih
    /// </summary>
    private void btnSelect_Click(object sender, EventArgs e)
    {
        // Select with nothing chosen still sets result to 0, so a result of 0 can come with an
        // empty name.
        this.selectedName = this.ReadSelectedName();
        this.result = 0;
        this.Close();
    }
    /// <summary>
    /// Tombol Batal
    /// </summary>
    private void btnCancel_Click(object sender, EventArgs e)
    {
        this.result = 1;
        this.Close();
    }
    /// <summary>
    /// Tombol hapus
    /// </summary>
    private void btnHapus_Click(object sender, EventArgs e)
    {
        SQLiteCommand cmd;
        string sql = "";
        int rt = -1;
        string em = "";

        if (this.imageListBoxControl1.SelectedIndex == -1)
        {
            return;
        }
        // selectedName is overwritten here even if the user later declines to delete.
        this.selectedName = this.ReadSelectedName();

        // Two specific names are refused for deletion and get the same warning.
        if (this.selectedName == StringTable.GetString(1860008726))
        {
            MessageBox.Show(StringTable.GetString(1860008710), AppMessages.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }

        if (this.selectedName == StringTable.GetString(1860008742))
        {
            MessageBox.Show(StringTable.GetString(1860008710), AppMessages.Title, MessageBoxButtons.OK, MessageBoxIcon.Exclamation);
            return;
        }

        // The confirmation text is formatted with the name; answering No stops before any SQL
        // runs.
        if (MessageBox.Show(string.Format(StringTable.GetString(1860008136), this.selectedName), AppMessages.Title, MessageBoxButtons.YesNo, MessageBoxIcon.Question) == DialogResult.No)
        {
            return;
        }

        sql = StringTable.GetString(1860008163);
        rt = -1;
        cmd = new SQLiteCommand(this.connection);
        cmd.CommandText = sql;
        // The name is bound as a parameter, not written into the SQL text.
        cmd.Parameters.AddWithValue(StringTable.GetString(1860008517), this.selectedName);
        em = "";
        try
        {
            cmd.ExecuteNonQuery();
            rt = 0;
        }
        catch (Exception ex)
        {
            em = ex.Message;
            rt = 1;
        }
        // The list reloads only after a successful delete; on failure the exception text is shown
        // and the list stays as it was.
        if (rt == 0)
        {
            this.LoadData();
        }
        else
        {
            MessageBox.Show(StringTable.GetString(1860008106) + em, AppMessages.Title, MessageBoxButtons.OK, MessageBoxIcon.Error);
        }
    }
    /// <summary>
    /// Tombol edit
    /// </summary>
    private void btnEdit_Click(object sender, EventArgs e)
    {
        // The editor is shown modally and disposed, and the list is then reloaded whatever
        // happened in the editor.
        PageEditForm editor = new PageEditForm();
        editor.ShowDialog();
        editor.Dispose();
        this.LoadData();
    }
}
