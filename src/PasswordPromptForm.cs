/*
 * Dialog that asks for a password and compares the trimmed entry with AppSettings.ExportPath. On a
 * match it opens a new MainForm and closes itself; empty input or a mismatch shows a message and
 * keeps the dialog open. Load clears the box, Shown focuses it, and Return in the box runs the
 * same check as the button.
 */
using DevExpress.XtraEditors;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

public sealed class PasswordPromptForm : XtraForm
{
    public PasswordPromptForm()
    {
        InitializeComponent();
    }

    private void ClearPassword()
    {
        passwordEdit.EditValue = string.Empty;
        passwordEdit.Focus();
    }

    private void OnFormLoad(object sender, EventArgs e)
    {
        ClearPassword();
    }

    private void OnLoginClick(object sender, EventArgs e)
    {
        // The expected text is read again each time the check runs, not cached when the form
        // opens.
        string password = AppSettings.ExportPath;
        if (passwordEdit.Text.Trim().Equals(string.Empty))
        {
            MessageBox.Show(StringTable.Get(1860029850), AppMessages.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (!passwordEdit.Text.Trim().Equals(password))
        {
            MessageBox.Show(StringTable.Get(1860029885), AppMessages.Title, MessageBoxButtons.OK, MessageBoxIcon.Asterisk);
            return;
        }
        if (passwordEdit.Text.Trim().Equals(password))
        {
            // MainForm is created and shown before Close, so it is already open when this dialog
            // goes away.
            MainForm mainForm = new MainForm();
            mainForm.Show();
            Close();
        }
    }

    private void OnFormShown(object sender, EventArgs e)
    {
        passwordEdit.Focus();
    }

    private void OnPasswordKeyDown(object sender, KeyEventArgs e)
    {
        // The click handler never reads sender or args, so passing null for both works.
        if (e.KeyCode == Keys.Return)
            OnLoginClick(null, null);
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
            components.Dispose();
        base.Dispose(disposing);
    }

    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager componentResourceManager = new System.ComponentModel.ComponentResourceManager(typeof(PasswordPromptForm));
        passwordLabel = new LabelControl();
        passwordEdit = new TextEdit();
        loginButton = new SimpleButton();
        ((ISupportInitialize)passwordEdit.Properties).BeginInit();
        SuspendLayout();

        passwordLabel.Location = new Point(14, 38);
        passwordLabel.Name = StringTable.Get(1860009827);
        passwordLabel.Size = new Size(53, 13);
        passwordLabel.TabIndex = 0;
        passwordLabel.Text = StringTable.Get(1860029772);
        passwordEdit.Location = new Point(88, 36);
        passwordEdit.Name = StringTable.Get(1860029515);
        passwordEdit.Properties.PasswordChar = '*';
        passwordEdit.Size = new Size(167, 20);
        passwordEdit.TabIndex = 1;
        passwordEdit.KeyDown += new KeyEventHandler(OnPasswordKeyDown);
        loginButton.Image = ImageResources.ConfirmImage();
        loginButton.Location = new Point(180, 75);
        loginButton.Name = StringTable.Get(1860029811);
        loginButton.Size = new Size(75, 35);
        loginButton.TabIndex = 2;
        loginButton.Text = StringTable.Get(1860029806);
        loginButton.Click += new EventHandler(OnLoginClick);
        AutoScaleDimensions = new SizeF(6f, 13f);
        AutoScaleMode = AutoScaleMode.Font;
        ClientSize = new Size(284, 126);
        Controls.Add(loginButton);
        Controls.Add(passwordEdit);
        Controls.Add(passwordLabel);
        FormBorderStyle = FormBorderStyle.FixedDialog;
        Icon = (Icon)componentResourceManager.GetObject(StringTable.Get(1859997263));
        MaximizeBox = false;
        MaximumSize = new Size(300, 165);
        MinimizeBox = false;
        MinimumSize = new Size(300, 165);
        Name = StringTable.Get(1860029722);
        ShowIcon = false;
        StartPosition = FormStartPosition.CenterScreen;
        Text = StringTable.Get(1860029705);
        Load += new EventHandler(OnFormLoad);
        Shown += new EventHandler(OnFormShown);
        ((ISupportInitialize)passwordEdit.Properties).EndInit();
        ResumeLayout(false);
        PerformLayout();
    }

    private IContainer components;
    private LabelControl passwordLabel;
    private TextEdit passwordEdit;
    private SimpleButton loginButton;
}
