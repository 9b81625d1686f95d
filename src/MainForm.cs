using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The terminal's main window. A code entered with Enter is looked up by key, the search button
/// looks the text up by name; both show the item's name, price, unit, period and limit, or that
/// nothing was found.
/// </summary>
public sealed class MainForm : XtraForm
{
    public MainForm()
    {
        InitializeComponent();
    }

    private void LookUp(bool byName)
    {
        string code = string.Empty;
        string name = string.Empty;
        string kind = string.Empty;
        string group = string.Empty;
        string unit = string.Empty;
        string note = string.Empty;
        string startDate = string.Empty;
        string endDate = string.Empty;
        double amount = 0;
        double limit = 0;
        ItemLookup itemLookup = new ItemLookup(AppConfig.Connection);
        int result;
        if (byName)
            result = itemLookup.LookupItemByName(codeEdit.Text.Trim(), ref code, ref name, ref kind, ref group, ref amount, ref unit, ref note, ref startDate, ref endDate, ref limit);
        else
            result = itemLookup.LookupItemByKey(codeEdit.Text.Trim(), ref code, ref name, ref kind, ref group, ref amount, ref unit, ref note, ref startDate, ref endDate, ref limit);
        if (result == -1)
        {
            nameValueLabel.Text = string.Empty;
            priceValueLabel.Text = string.Empty;
            unitValueLabel.Text = string.Empty;
            periodValueLabel.Text = string.Empty;
            limitValueLabel.Text = string.Empty;
            statusLabel.Text = "Barang tidak ditemukan";
            return;
        }
        nameValueLabel.Text = name;
        priceValueLabel.Text = amount.ToString("N" + AppSettings.DecimalDigits);
        unitValueLabel.Text = unit;
        periodValueLabel.Text = startDate + " - " + endDate;
        limitValueLabel.Text = limit.ToString("N" + AppSettings.DecimalDigits);
        statusLabel.Text = code;
    }

    private void OnCodeKeyDown(object sender, KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
            LookUp(false);
    }

    private void OnSearchClick(object sender, EventArgs e)
    {
        LookUp(true);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        codeLabel = new LabelControl();
        codeEdit = new TextEdit();
        searchButton = new SimpleButton();
        nameLabel = new LabelControl();
        nameValueLabel = new LabelControl();
        priceLabel = new LabelControl();
        priceValueLabel = new LabelControl();
        unitLabel = new LabelControl();
        unitValueLabel = new LabelControl();
        periodLabel = new LabelControl();
        periodValueLabel = new LabelControl();
        limitLabel = new LabelControl();
        limitValueLabel = new LabelControl();
        statusLabel = new LabelControl();
        ((ISupportInitialize)codeEdit.Properties).BeginInit();
        SuspendLayout();

        codeLabel.Location = new Point(14, 17);
        codeLabel.Name = "codeLabel";
        codeLabel.Size = new Size(80, 13);
        codeLabel.TabIndex = 0;
        codeLabel.Text = "Kode";
        codeEdit.Location = new Point(100, 14);
        codeEdit.Name = "codeEdit";
        codeEdit.Size = new Size(260, 20);
        codeEdit.TabIndex = 1;
        codeEdit.KeyDown += new KeyEventHandler(OnCodeKeyDown);
        searchButton.Image = ImageResources.SearchImage();
        searchButton.Location = new Point(370, 12);
        searchButton.Name = "searchButton";
        searchButton.Size = new Size(75, 24);
        searchButton.TabIndex = 2;
        searchButton.Text = "Cari";
        searchButton.Click += new EventHandler(OnSearchClick);
        nameLabel.Location = new Point(14, 52);
        nameLabel.Name = "nameLabel";
        nameLabel.Size = new Size(80, 13);
        nameLabel.Text = "Nama";
        nameValueLabel.Location = new Point(100, 52);
        nameValueLabel.Name = "nameValueLabel";
        nameValueLabel.Size = new Size(345, 13);
        priceLabel.Location = new Point(14, 77);
        priceLabel.Name = "priceLabel";
        priceLabel.Size = new Size(80, 13);
        priceLabel.Text = "Harga";
        priceValueLabel.Appearance.Font = new Font("Tahoma", 14f, FontStyle.Bold, GraphicsUnit.Point, 0);
        priceValueLabel.Location = new Point(100, 72);
        priceValueLabel.Name = "priceValueLabel";
        priceValueLabel.Size = new Size(345, 23);
        unitLabel.Location = new Point(14, 107);
        unitLabel.Name = "unitLabel";
        unitLabel.Size = new Size(80, 13);
        unitLabel.Text = "Satuan";
        unitValueLabel.Location = new Point(100, 107);
        unitValueLabel.Name = "unitValueLabel";
        unitValueLabel.Size = new Size(345, 13);
        periodLabel.Location = new Point(14, 132);
        periodLabel.Name = "periodLabel";
        periodLabel.Size = new Size(80, 13);
        periodLabel.Text = "Periode";
        periodValueLabel.Location = new Point(100, 132);
        periodValueLabel.Name = "periodValueLabel";
        periodValueLabel.Size = new Size(345, 13);
        limitLabel.Location = new Point(14, 157);
        limitLabel.Name = "limitLabel";
        limitLabel.Size = new Size(80, 13);
        limitLabel.Text = "Batas";
        limitValueLabel.Location = new Point(100, 157);
        limitValueLabel.Name = "limitValueLabel";
        limitValueLabel.Size = new Size(345, 13);
        statusLabel.Location = new Point(14, 187);
        statusLabel.Name = "statusLabel";
        statusLabel.Size = new Size(431, 13);
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(460, 215);
        Controls.Add(statusLabel);
        Controls.Add(limitValueLabel);
        Controls.Add(limitLabel);
        Controls.Add(periodValueLabel);
        Controls.Add(periodLabel);
        Controls.Add(unitValueLabel);
        Controls.Add(unitLabel);
        Controls.Add(priceValueLabel);
        Controls.Add(priceLabel);
        Controls.Add(nameValueLabel);
        Controls.Add(nameLabel);
        Controls.Add(searchButton);
        Controls.Add(codeEdit);
        Controls.Add(codeLabel);
        FormBorderStyle = FormBorderStyle.FixedSingle;
        MaximizeBox = false;
        Name = "MainForm";
        StartPosition = FormStartPosition.CenterScreen;
        Text = "Cek Harga";
        ((ISupportInitialize)codeEdit.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private IContainer components;
    private LabelControl codeLabel;
    private TextEdit codeEdit;
    private SimpleButton searchButton;
    private LabelControl nameLabel;
    private LabelControl nameValueLabel;
    private LabelControl priceLabel;
    private LabelControl priceValueLabel;
    private LabelControl unitLabel;
    private LabelControl unitValueLabel;
    private LabelControl periodLabel;
    private LabelControl periodValueLabel;
    private LabelControl limitLabel;
    private LabelControl limitValueLabel;
    private LabelControl statusLabel;
}
