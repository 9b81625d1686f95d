using System;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid;
using Xunit;

public class FormTests
{
    [Fact]
    public void ConnectionDialogPublishesItsConnectionWhileTheSetupCheckRefuses()
    {
        AppSettings.ServerUser = "postgres";
        AppSettings.ServerPassword = string.Empty;
        AppSettings.ServerPort = TestDb.Port;
        AppConfig.Connection = null;
        ConnectionDialog dialog = new ConnectionDialog();
        Assert.Equal(-1, dialog.TryConnect(TestDb.Host, "postgres"));
        Assert.Same(dialog.GetSession(), AppConfig.Connection);
        Assert.Equal(1, AppConfig.Connection.IsOpen());
        AppConfig.Connection.Close();
        dialog.Dispose();
    }

    [Fact]
    public void ConnectionDialogWarnsAboutAFailedSearchAndAMissingChoiceAndExits()
    {
        ConnectionDialog dialog = new ConnectionDialog();
        Ui ui = new Ui();
        int result = 0;
        ui.Run(() => result = dialog.ShowAndGetResult(),
            () => Ui.Click(dialog, "okButton"),
            () => dialog.Visible && Ui.Click(dialog, "searchButton"),
            () => ui.Messages.Any(m => m.StartsWith(StringTable.Get(1859999229) + ": Maaf tidak bisa koneksi ke : ")),
            () => Ui.Click(dialog, "exitButton"));
        Assert.Equal(2, result);
        // The local settings file does not open (its connection string is hidden), then OK finds no
        // entry chosen and keeps the dialog open.
        Assert.StartsWith(AppMessages.Title + ": " + StringTable.Get(1859993959), ui.Messages[0]);
        Assert.Equal(AppMessages.Title + ": " + StringTable.Get(1860009798), ui.Messages[1]);
        Assert.Equal(3, ui.Messages.Count);
    }

    [Fact]
    public void ConnectionDialogClosedAfterTheSetupCheckRefusesReportsNoSuccess()
    {
        AppSettings.ServerUser = "postgres";
        AppSettings.ServerPassword = string.Empty;
        AppConfig.Connection = null;
        ConnectionDialog dialog = new ConnectionDialog();
        Ui ui = new Ui();
        int result = -1;
        ui.Run(() => result = dialog.ShowAndGetResult(),
            () =>
            {
                // The search cannot list the server's databases in this build (its connection
                // text is hidden), so the entry is put in the list as a search would.
                ImageListBoxControl list = Ui.Field<ImageListBoxControl>(dialog, "itemListBox");
                list.Items.Add("postgres", 0);
                list.SelectedIndex = 0;
                Ui.Field<ComboBoxEdit>(dialog, "addressComboBox").Text = TestDb.Host;
                Ui.Field<SpinEdit>(dialog, "portSpinEdit").Value = TestDb.Port;
                return Ui.Click(dialog, "okButton");
            },
            () => AppConfig.Connection != null && dialog.Visible,
            () => { dialog.Close(); return true; });
        Assert.Equal(0, result);
        Assert.Equal(1, AppConfig.Connection.IsOpen());
        AppConfig.Connection.Close();
    }

    [Fact]
    public void FileBrowserStaysEmptyAndReportsCancelAndSelect()
    {
        FileBrowser browser = new FileBrowser();
        Ui ui = new Ui();
        int result = 0;
        ui.Run(() => result = browser.ShowPicker(),
            () => Ui.Click(browser, "btnEdit"),
            () => Application.OpenForms.OfType<PageEditForm>().Any(f => f.Visible && Ui.Click(f, "closeButton")),
            () => !Application.OpenForms.OfType<PageEditForm>().Any() && Ui.Click(browser, "btnCancel"));
        Assert.Equal(1, result);
        Assert.Single(ui.Messages);
        Assert.StartsWith(AppMessages.Title + ": " + StringTable.GetString(1859993959), ui.Messages[0]);

        browser = new FileBrowser();
        ui = new Ui();
        ui.Run(() => result = browser.ShowPicker(),
            () => Ui.Field<ImageListBoxControl>(browser, "imageListBoxControl1").Items.Count == 0 && Ui.Click(browser, "btnSelect"));
        Assert.Equal(0, result);
        Assert.Equal(string.Empty, browser.GetSelectedName());
    }

    [Fact]
    public void RecordPickerStopsAtItsHiddenQueryAndClosesWithoutAPick()
    {
        TestDb.OpenShared();
        RecordPickerForm picker = new RecordPickerForm(true, true, true, true, true, FilterMode.None, string.Empty);
        CheckButton ascending = Ui.Field<CheckButton>(picker, "sortAscendingButton");
        CheckButton descending = Ui.Field<CheckButton>(picker, "sortDescendingButton");
        Ui ui = new Ui();
        int result = -1;
        ui.Run(() => result = picker.ShowPicker(),
            () => { ascending.Checked = true; return !descending.Checked; },
            () => { descending.Checked = true; return !ascending.Checked; },
            () => Ui.Click(picker, "selectButton"),
            () => picker.Visible && Ui.Key(picker, Keys.Escape));
        Assert.Equal(0, result);
        Assert.Equal(string.Empty, picker.GetSelectedCode());
        Assert.Equal(new[] { AppMessages.Title + ": " + StringTable.Get(1860027655) }, ui.Messages);
        // The count query is built from hidden strings, so each refresh stops there: no rows, no
        // page count.
        Assert.Null(Ui.Field<GridControl>(picker, "gridControl1").DataSource);
        Assert.Equal(StringTable.Get(1860027142), Ui.Field<LabelControl>(picker, "pageLabel").Text);

        picker = new RecordPickerForm(false, false, false, false, false, FilterMode.None, string.Empty);
        ui = new Ui();
        ui.Run(() => result = picker.ShowPicker(),
            () => picker.Visible && Ui.Key(picker, Keys.Escape));
        Assert.Equal(0, result);
        Assert.Empty(ui.Messages);
        AppConfig.Connection.Close();
    }

    [Fact]
    public void PasswordPromptOpensTheMainWindowOnlyForTheStoredPassword()
    {
        typeof(SqliteDatabase).GetMethod("ApplySetting", BindingFlags.NonPublic | BindingFlags.Instance)
            .Invoke(new SqliteDatabase(), new object[] { StringTable.Get(1859995234), " rahasia " });
        foreach (bool byEnter in new[] { false, true })
        {
            PasswordPromptForm prompt = new PasswordPromptForm();
            prompt.Show();
            TextEdit password = Ui.Field<TextEdit>(prompt, "passwordEdit");
            Ui ui = new Ui();
            ui.Run(() => Ui.Field<SimpleButton>(prompt, "loginButton").PerformClick());
            password.Text = "salah";
            ui.Run(() => Ui.Key(password, Keys.Return));
            Assert.Equal(new[] { AppMessages.Title + ": " + StringTable.Get(1860029850), AppMessages.Title + ": " + StringTable.Get(1860029885) }, ui.Messages);
            Assert.True(prompt.Visible);

            password.Text = "rahasia";
            if (byEnter)
                Ui.Key(password, Keys.Return);
            else
                Ui.Field<SimpleButton>(prompt, "loginButton").PerformClick();
            MainForm main = Application.OpenForms.OfType<MainForm>().Single();
            Assert.True(prompt.IsDisposed);
            main.Close();
        }
    }

    [Fact]
    public void MainWindowLooksUpTheEnteredCode()
    {
        TestDb.OpenShared();
        MainForm main = new MainForm();
        main.Show();
        TextEdit code = Ui.Field<TextEdit>(main, "codeEdit");
        code.Text = "brg001";
        Ui.Key(code, Keys.Return);
        // The lookup's query is among the hidden strings, so the server refuses it: nothing found.
        Assert.Equal("Barang tidak ditemukan", Ui.Field<LabelControl>(main, "statusLabel").Text);
        Assert.Equal(string.Empty, Ui.Field<LabelControl>(main, "priceValueLabel").Text);
        main.Close();
        AppConfig.Connection.Close();
    }
}
