using DevExpress.XtraEditors;
using System;
using System.Drawing;
using System.Windows.Forms;

/// <summary>
/// The editor that FileBrowser opens before it reloads its list. What it edits lives in a local
/// table whose names are among the build's hidden strings, so it holds no editing fields: it is
/// the plain dialog that FileBrowser's two lines need, shown until Close is pressed.
/// </summary>
public sealed class PageEditForm : XtraForm
{
    public PageEditForm()
    {
        InitializeComponent();
    }

    private void OnCloseClick(object sender, EventArgs e)
    {
        Close();
    }

    private void InitializeComponent()
    {
        closeButton = new SimpleButton();
        SuspendLayout();

        closeButton.Location = new Point(197, 80);
        closeButton.Name = "closeButton";
        closeButton.Size = new Size(75, 32);
        closeButton.TabIndex = 0;
        closeButton.Text = "Tutup";
        closeButton.Click += new EventHandler(OnCloseClick);
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(284, 124);
        Controls.Add(closeButton);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        MaximizeBox = false;
        MinimizeBox = false;
        Name = "PageEditForm";
        StartPosition = FormStartPosition.CenterParent;
        Text = "Edit";
        ResumeLayout(false);
    }

    private SimpleButton closeButton;
}
