/*
 * Shows a modal, paged grid of database records and lets the user pick one row, whose column
 * values are then exposed through getter methods. Callers configure it through a constructor and
 * setters, call ShowPicker, and then read the result code and the selected values after the dialog
 * closes. RefreshResults does the main work: it builds a count query and a page query from
 * string-table fragments, the kind flags, the filter mode and the on-screen filter controls, then
 * updates the paging buttons, labels and grid. It does nothing until the Shown event sets isShown,
 * so the first query runs only once the form is visible; search, sort, clear and paging handlers
 * all re-run it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Data;
using System.Windows.Forms;
using DevExpress.XtraEditors;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// Holds both the query options fixed at construction and the values of the last selected row;
/// selected values stay on the instance until the next successful selection overwrites them.
/// </summary>
public sealed class RecordPickerForm : DevExpress.XtraEditors.XtraForm
{
    #region Var
    /// <summary>
    /// Both query builders are rebuilt at each RefreshResults call and set to null once used, so
    /// parameters from an earlier query never carry over.
    /// </summary>
    private QueryBuilder pageQuery;
    private QueryBuilder countQuery;
    private LookupService lookupService;
    /// <summary>
    /// Total page count from the last successful count query; compared with pageIndex to tell
    /// whether the last page is showing.
    /// </summary>
    private long pageCount;
    /// <summary>
    /// Zero-based index of the displayed page; the paging buttons move it by one, and
    /// RefreshResults resets it to 0 when it points past the last page.
    /// </summary>
    private long pageIndex;
    /// <summary>
    /// Stays false until the first Shown event; RefreshResults returns at once while it is false,
    /// so control events raised during construction and Load run no query.
    /// </summary>
    private bool isShown;
    private double selectedAmount;
    private double selectedLimit;

    private bool isReadOnly = false;
    private bool showExtraColumn = false;

    /// <summary>
    /// Value returned by ShowPicker: 1 after a successful selection, 0 after a failed attempt, and
    /// otherwise whatever it held before the dialog opened (0 for a new instance).
    /// </summary>
    private int pickResult;

    /// <summary>
    /// String values of the selected row, filled by selectButton_Click; start date, end date,
    /// reference and code can also be preset by the caller but are overwritten on the next
    /// selection.
    /// </summary>
    private string selectedCode = string.Empty;
    private string selectedName = string.Empty;
    private string selectedKind = string.Empty;
    private string selectedGroup = string.Empty;
    private string selectedUnit = string.Empty;
    private string selectedNote = string.Empty;
    private string selectedStartDate = string.Empty;
    private string selectedEndDate = string.Empty;
    private string selectedReference = string.Empty;
    private string selectedOwner = string.Empty;
    private string selectedStatus = string.Empty;

    /// <summary>
    /// Initial search text, copied into the search box on Load and not read back from it, so
    /// GetSearchText returns what was set rather than what the user typed.
    /// </summary>
    private string searchText = string.Empty;

    /// <summary>
    /// Each true flag appends one string-table fragment to the kind filter in RefreshResults; if
    /// all four are false the kind filter stays empty.
    /// </summary>
    private bool includeFirstKind = true;
    private bool includeSecondKind = true;
    private bool includeThirdKind = true;
    private bool includeFourthKind = true;
    /// <summary>
    /// When true, adds one extra condition to both queries; the parameterless constructor leaves it
    /// false.
    /// </summary>
    private bool onlyActive = false;

    /// <summary>
    /// All adds no condition; Active and Inactive each append their own condition to both queries.
    /// </summary>
    private FilterMode filterMode = FilterMode.All;

    /// <summary>
    /// Trimmed constructor argument, bound as a parameter of the page query.
    /// </summary>
    private string fixedFilter = string.Empty;

    private System.ComponentModel.IContainer components;
    private DevExpress.XtraEditors.PanelControl topPanel;
    private DevExpress.XtraEditors.SimpleButton clearButton;
    private DevExpress.XtraEditors.SimpleButton searchButton;
    private DevExpress.XtraEditors.TextEdit searchTextEdit;
    private DevExpress.XtraEditors.LabelControl searchLabel;
    private DevExpress.XtraEditors.PanelControl bottomPanel;
    private DevExpress.XtraEditors.PanelControl actionPanel;
    private DevExpress.XtraEditors.SimpleButton closeButton;
    private DevExpress.XtraEditors.SimpleButton selectButton;
    private DevExpress.XtraEditors.SimpleButton nextPageButton;
    private DevExpress.XtraEditors.LabelControl pageLabel;
    private DevExpress.XtraEditors.SimpleButton previousPageButton;
    private DevExpress.XtraEditors.ComboBoxEdit periodComboBox;
    private DevExpress.XtraGrid.GridControl gridControl1;
    private DevExpress.XtraGrid.Views.Grid.GridView gridView1;
    private DevExpress.XtraEditors.ComboBoxEdit filterComboBox;
    private DevExpress.XtraEditors.LabelControl filterLabel;
    private DevExpress.XtraEditors.LabelControl periodLabel;
    private DevExpress.XtraEditors.CheckButton sortDescendingButton;
    private DevExpress.XtraEditors.CheckButton sortAscendingButton;
    private DevExpress.XtraEditors.LabelControl secondFilterHintLabel;
    private DevExpress.XtraEditors.LabelControl firstFilterHintLabel;
    private DevExpress.XtraEditors.TextEdit secondFilterEdit;
    private DevExpress.XtraEditors.TextEdit firstFilterEdit;
    private DevExpress.XtraEditors.LabelControl secondFilterLabel;
    private DevExpress.XtraEditors.LabelControl firstFilterLabel;
    private DevExpress.XtraEditors.ComboBoxEdit sortComboBox;
    private DevExpress.XtraEditors.LabelControl sortLabel;
    private DevExpress.XtraEditors.LabelControl recordCountLabel;
    private DevExpress.XtraEditors.TextEdit codeFilterEdit;
    private DevExpress.XtraEditors.LabelControl codeFilterLabel;
    #endregion
    #region I
    /// <summary>
    /// Constructor without parameters
    /// </summary>
    public RecordPickerForm()
    {
        // Runs the designer setup first so the controls exist; the kind flags default to true and
        // filterMode to All, so all four kind fragments are used and no mode condition is added.
        InitializeComponent();
        isShown = false;
        selectedCode = string.Empty;
        fixedFilter = string.Empty;
        includeFirstKind = true;
        includeSecondKind = true;
        includeThirdKind = true;
        filterMode = FilterMode.All;
        includeFourthKind = true;
        lookupService = new LookupService(AppConfig.Connection);
    }
    /// <summary>
    /// Constructor with many parameters
    /// </summary>
    public RecordPickerForm(bool firstKind, bool secondKind, bool thirdKind, bool fourthKind, bool activeOnly, FilterMode mode, string filterValue)
    {
        InitializeComponent();
        isShown = false;
        selectedCode = string.Empty;
        // Trim throws NullReferenceException on a null argument, so callers must pass a non-null
        // string.
        fixedFilter = filterValue.Trim();
        includeFirstKind = firstKind;
        includeSecondKind = secondKind;
        includeThirdKind = thirdKind;
        filterMode = mode;
        onlyActive = activeOnly;
        includeFourthKind = fourthKind;
        lookupService = new LookupService(AppConfig.Connection);
    }

    private void RecordPickerForm_Load(object sender, EventArgs e)
    {
        // Columns are added on Load, before Shown triggers the first query, so the grid has its
        // layout when data is bound.
        SetupGridColumns();
        // Pushes text preset through SetSearchText into the box so the first query filters by it.
        searchTextEdit.Text = searchText;
        ResetPeriodSelection();
    }

    private void ResetPeriodSelection()
    {
        // AppSettings.DateFormat serves as the default period value; clearButton_Click sets the
        // same value.
        periodComboBox.EditValue = AppSettings.DateFormat;
    }

    private void RecordPickerForm_Shown(object sender, System.EventArgs e)
    {
        // The flag makes the first query run once, after the form is visible, and from then on
        // lets RefreshResults run for later events.
        if (!isShown)
        {
            isShown = true;
            RefreshResults();
        }
    }

    /// <summary>
    /// Maps the sort combo's caption to a column name by exact string comparison; a caption with no
    /// match, including empty text, falls back to the same column as the first branch, so the sort
    /// clause always gets a column.
    /// </summary>
    private string GetSortColumn(string caption)
    {
        string column = string.Empty;

        if (caption == StringTable.Get(1860029752)) { column = StringTable.Get(1859985265); }
        else if (caption == StringTable.Get(1860029736)) { column = StringTable.Get(1859992123); }
        else if (caption == StringTable.Get(1860029149)) { column = StringTable.Get(1859992074); }
        else if (caption == StringTable.Get(1860029133)) { column = StringTable.Get(1860029059); }
        else if (caption == StringTable.Get(1860029171)) { column = StringTable.Get(1860029106); }
        else if (caption == StringTable.Get(1859992105)) { column = StringTable.Get(1859992105); }
        else if (caption == StringTable.Get(1860032340)) { column = StringTable.Get(1859992101); }
        else if (caption == StringTable.Get(1860029154)) { column = StringTable.Get(1859989092); }
        else if (caption == StringTable.Get(1860034503)) { column = StringTable.Get(1860034503); }
        else if (caption == StringTable.Get(1860029074)) { column = StringTable.Get(1860029090); }
        else { column = StringTable.Get(1859985265); }

        return column;
    }

    private void SetupGridColumns()
    {
        // Each call adds one grid column from string-table caption, field and name keys plus
        // settings passed through to ValueConverter.AddGridColumn; the field keys must match those
        // read in selectButton_Click and mapped in GetSortColumn, or those lookups fail.
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1860029752), StringTable.Get(1859985265), StringTable.Get(1859985265), 90, false, string.Empty, true, 0);
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1860029010), StringTable.Get(1859992123), StringTable.Get(1859992123), 90, false, string.Empty, true, 1);
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1860029149), StringTable.Get(1859992074), StringTable.Get(1859992074), 250, false, string.Empty, true, 1);
        // Added only when showExtraColumn is true; its format string joins a string-table prefix
        // with AppSettings.IndentSize, while two later columns join the same prefix with
        // AppSettings.DecimalDigits.
        if (showExtraColumn)
        {
            ValueConverter.AddGridColumn(gridView1, StringTable.Get(1860029004), StringTable.Get(1859993054), StringTable.Get(1859993054), 70, false, StringTable.Get(1859985997) + AppSettings.IndentSize.ToString(), false, -1);
        }
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1859980202), StringTable.Get(1859985250), StringTable.Get(1859985250), 50, false, string.Empty, true, 1);
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1860029049), StringTable.Get(1859986570), StringTable.Get(1859986570), 60, false, string.Empty, false, -1);
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1860032344), StringTable.Get(1859992105), StringTable.Get(1859992105), 60, false, string.Empty, false, -1);
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1860029133), StringTable.Get(1860029047), StringTable.Get(1860029047), 100, false, StringTable.Get(1859985997) + AppSettings.DecimalDigits.ToString(), false, -1);
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1860029171), StringTable.Get(1860029106), StringTable.Get(1860029106), 150, false, StringTable.Get(1859985997) + AppSettings.DecimalDigits.ToString(), true, 1);
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1860032340), StringTable.Get(1859992101), StringTable.Get(1859992101), 60, false, string.Empty, false, -1);
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1859982328), StringTable.Get(1860005473), StringTable.Get(1860029024), 70, false, string.Empty, false, -1);
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1860028945), StringTable.Get(1860034503), StringTable.Get(1860034503), 150, false, string.Empty, false, -1);
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1860029074), StringTable.Get(1860029090), StringTable.Get(1860029090), 80, false, string.Empty, false, -1);
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1860032429), StringTable.Get(1860028928), StringTable.Get(1860028928), 80, false, string.Empty, false, -1);
        ValueConverter.AddGridColumn(gridView1, StringTable.Get(1859982328), StringTable.Get(1860005473), StringTable.Get(1860005473), 80, false, string.Empty, false, -1);
    }
    #endregion
    #region Method
    /// <summary>
    /// Method to allow textbox editable or not
    /// </summary>
    /// <param name="value">Boolean value</param>
    public void SetReadOnly(bool value)
    {
        isReadOnly = value;
    }

    /// <summary>
    /// Method to set the search text
    /// </summary>
    /// <param name="value">string value</param>
    public void SetSearchText(string value)
    {
        // Must be called before the form loads to affect the first query, since Load copies the
        // value into the search box only once.
        searchText = value;
    }

    /// <summary>
    /// Method to get the search text
    /// </summary>
    public string GetSearchText()
    {
        return searchText;
    }

    /// <summary>
    /// Method to set the selected code
    /// </summary>
    /// <param name="value">string value</param>
    public void SetSelectedCode(string value)
    {
        // Overwritten by selectButton_Click on a successful selection.
        selectedCode = value;
    }

    /// <summary>
    /// Method to get the selected code
    /// </summary>
    public string GetSelectedCode()
    {
        return selectedCode;
    }

    /// <summary>
    /// Method to get value from grid1 on selected row
    /// </summary>
    public string GetSelectedName()
    {
        return selectedName;
    }

    /// <summary>
    /// Method to get value from grid1 on selected row
    /// </summary>
    public string GetSelectedGroup()
    {
        return selectedGroup;
    }

    /// <summary>
    /// Method to get value from grid1 on selected row
    /// </summary>
    public string GetSelectedKind()
    {
        return selectedKind;
    }

    /// <summary>
    /// Method to get value from grid1 on selected row
    /// </summary>
    public string GetSelectedUnit()
    {
        return selectedUnit;
    }

    /// <summary>
    /// Method to get value from grid1 on selected row
    /// </summary>
    public string GetSelectedNote()
    {
        return selectedNote;
    }

    /// <summary>
    /// Method to set value of selected row
    /// </summary>
    /// <param name="value">string value</param>
    public void SetSelectedStartDate(string value)
    {
        // A preset value lasts only until a successful selection replaces it.
        selectedStartDate = value;
    }

    /// <summary>
    /// Method to get value from grid1 on selected row
    /// </summary>
    public string GetSelectedStartDate()
    {
        return selectedStartDate;
    }

    /// <summary>
    /// Method to set value of selected row
    /// </summary>
    /// <param name="value">string value</param>
    public void SetSelectedEndDate(string value)
    {
        selectedEndDate = value;
    }

    /// <summary>
    /// Method to get value from grid1 on selected row
    /// </summary>
    public string GetSelectedEndDate()
    {
        return selectedEndDate;
    }

    /// <summary>
    /// Method to set value of selected row
    /// </summary>
    /// <param name="value">string value</param>
    public void SetSelectedReference(string value)
    {
        selectedReference = value;
    }

    /// <summary>
    /// Method to get value from grid1 on selected row
    /// </summary>
    public string GetSelectedReference()
    {
        return selectedReference;
    }

    /// <summary>
    /// Method to get value from grid1 on selected row
    /// </summary>
    public string GetSelectedOwner()
    {
        return selectedOwner;
    }

    /// <summary>
    /// Method to get value from grid1 on selected row
    /// </summary>
    public string GetSelectedStatus()
    {
        return selectedStatus;
    }

    /// <summary>
    /// Method to get value from grid1 on selected row
    /// </summary>
    public double GetSelectedAmount()
    {
        return selectedAmount;
    }

    /// <summary>
    /// Method to get value from grid1 on selected row
    /// </summary>
    public double GetSelectedLimit()
    {
        return selectedLimit;
    }

    /// <summary>
    /// Method to show the form
    /// </summary>
    public int ShowPicker()
    {
        // ShowDialog blocks until the form closes, so pickResult is read after the user has
        // selected or closed; closing with Escape or the close button leaves it unchanged.
        ShowDialog();

        return pickResult;
    }
    #endregion
    #region Btn
    /// <summary>
    /// Execute query
    /// </summary>
    public void RefreshResults()
    {
        // Skipped until Shown has run, so handlers fired while the form is being built, such as
        // the sort buttons' CheckedChanged, send no query.
        if (!isShown)
        {
            return;
        }

        string pageSql = string.Empty;
        string countSql = string.Empty;
        string kindFilter = string.Empty;
        string extraConditions = string.Empty;

        System.Data.DataTable dataTable;

        // Name of the DataTable that FillTable fills for both queries.
        string tableName = StringTable.Get(1859986130);

        long recordCount = 0;
        long pageTotal = 0;

        // AppSettings.MinLength as text, placed into the page query's outer wrapper further down.
        string pYear = AppSettings.MinLength.ToString();

        // Both builders are created fresh on every call, so the parameters added here never pile
        // up on those from an earlier refresh.
        countQuery = new QueryBuilder(AppConfig.Connection);

        pageQuery = new QueryBuilder(AppConfig.Connection);

        string columnStart = string.Empty;
        string columnFirst = string.Empty;
        string columnSecond = string.Empty;
        string columnThird = string.Empty;
        string columnList = string.Empty;

        columnStart = columnStart + StringTable.Get(1860028979);
        columnFirst += StringTable.Get(1860029389);
        columnSecond += StringTable.Get(1860029320);
        columnThird += StringTable.Get(1860029274);
        // The column list is built from four fragments, trimmed, and then loses its last three
        // characters; the trimmed list must be at least three characters long or Substring throws
        // ArgumentOutOfRangeException.
        columnList = columnStart + columnFirst + columnSecond + columnThird;
        columnList = columnList.Trim();
        columnList = columnList.Substring(0, columnList.Length - 3);

        string joinPart = StringTable.Get(1860029288);
        string wherePart = StringTable.Get(1860028666);

        // The page statement starts from a fragment around AppSettings.TimeFormat and the count
        // statement from its own fragment; everything after this point is appended to both in the
        // same way, so both filter the same rows.
        pageSql = StringTable.Get(1860028561) + AppSettings.TimeFormat + StringTable.Get(1860028849);
        countSql = StringTable.Get(1860028713);

        if (includeFirstKind)
        {
            kindFilter += StringTable.Get(1860027994);
        }
        if (includeSecondKind)
        {
            kindFilter += StringTable.Get(1860027991);
        }
        if (includeThirdKind)
        {
            kindFilter += StringTable.Get(1860027980);
        }
        if (includeFourthKind)
        {
            kindFilter += StringTable.Get(1860028025);
        }
        // Drops the final character left by the last appended fragment; the length check keeps
        // Substring from throwing when every kind flag is false.
        if (kindFilter.Length > 0)
            kindFilter = kindFilter.Substring(0, kindFilter.Length - 1);

        // Both statements get the same kind filter, column list, join and where parts, which keeps
        // the record count in step with the rows paged below.
        pageSql = pageSql + StringTable.Get(1860028022) + kindFilter + StringTable.Get(1860027927) + columnList + StringTable.Get(1859998551) + joinPart + StringTable.Get(1860027904) + wherePart + StringTable.Get(1860027953);
        countSql = countSql + StringTable.Get(1860028022) + kindFilter + StringTable.Get(1860027927) + columnList + StringTable.Get(1859998551) + joinPart + StringTable.Get(1860027904) + wherePart + StringTable.Get(1860027953);

        if (onlyActive)
        {
            extraConditions += StringTable.Get(1860027951);
        }
        if (filterMode == FilterMode.Active)
        {
            extraConditions += StringTable.Get(1860028360);
        }
        else if (filterMode == FilterMode.Inactive)
        {
            extraConditions += StringTable.Get(1860028384);
        }
        // The code and combo conditions are added only when their controls hold non-blank text,
        // while the parameters for them below are bound every time.
        if (!codeFilterEdit.Text.Trim().Equals(string.Empty))
        {
            extraConditions += StringTable.Get(1860028344);
        }
        if (!filterComboBox.Text.Trim().Equals(string.Empty))
        {
            extraConditions += StringTable.Get(1860028240);
        }
        // The same extra conditions go onto both statements.
        pageSql += extraConditions;
        countSql += extraConditions;

        countQuery.SetCommandText(countSql);

        // Both queries bind the same parameter names in the same order: the search text four times
        // and the first filter text three times, each wrapped on both sides by the same
        // string-table value, while the combo text is bound unwrapped.
        countQuery.AddParameter(StringTable.Get(1859985325), StringTable.Get(1860028266) + searchTextEdit.Text + StringTable.Get(1860028266));
        countQuery.AddParameter(StringTable.Get(1860028258), StringTable.Get(1860028266) + searchTextEdit.Text + StringTable.Get(1860028266));
        countQuery.AddParameter(StringTable.Get(1860028183), StringTable.Get(1860028266) + searchTextEdit.Text + StringTable.Get(1860028266));
        countQuery.AddParameter(StringTable.Get(1860028167), StringTable.Get(1860028266) + searchTextEdit.Text + StringTable.Get(1860028266));

        countQuery.AddParameter(StringTable.Get(1860028213), StringTable.Get(1860028266) + firstFilterEdit.Text + StringTable.Get(1860028266));
        countQuery.AddParameter(StringTable.Get(1860028192), StringTable.Get(1860028266) + firstFilterEdit.Text + StringTable.Get(1860028266));
        countQuery.AddParameter(StringTable.Get(1859984094), StringTable.Get(1860028266) + firstFilterEdit.Text + StringTable.Get(1860028266));

        countQuery.AddParameter(StringTable.Get(1860027613), StringTable.Get(1860028266) + secondFilterEdit.Text + StringTable.Get(1860028266));

        countQuery.AddParameter(StringTable.Get(1860027593), StringTable.Get(1860028266) + codeFilterEdit.Text + StringTable.Get(1860028266));
        countQuery.AddParameter(StringTable.Get(1859977838), StringTable.Get(1860028266) + periodComboBox.Text + StringTable.Get(1860028266));
        countQuery.AddParameter(StringTable.Get(1860027640), filterComboBox.Text);

        dataTable = null;
        // A nonzero return from FillTable ends the refresh, leaving labels, buttons and grid as
        // they were.
        if (countQuery.FillTable(tableName, ref dataTable) > 0)
        {
            return;
        }

        // With no rows, recordCount stays 0, which below gives zero pages.
        if (dataTable.Rows.Count > 0)
        {
            recordCount = Convert.ToInt64(dataTable.Rows[0][StringTable.Get(1860032978)]);
        }
        countQuery = null;

        // The page size comes from AppSettings.TimeoutSeconds and must not be zero, because long
        // division by zero throws; pages round up, so 45 records with a size of 20 give 45 % 20 =
        // 5 and 45 / 20 + 1 = 3 pages, while 40 records give exactly 2.
        if (recordCount % AppSettings.TimeoutSeconds == 0)
        {
            pageTotal = recordCount / AppSettings.TimeoutSeconds;
        }
        else
        {
            pageTotal = (recordCount / AppSettings.TimeoutSeconds) + 1;
        }

        pageCount = pageTotal;

        // Moves a stale index back to the first page; for example, pageIndex 3 (page 4) after a
        // filter leaves 2 pages gives 4 > 2, so pageIndex becomes 0.
        if (pageIndex + 1 > pageTotal)
        {
            pageIndex = 0;
        }

        // Sets the button states from the position: with 3 pages, pageIndex 0 enables only next,
        // pageIndex 2 meets 2 + 1 == pageCount and enables only previous, and pageIndex 1 enables
        // both; zero or one page disables both.
        if (pageTotal == 1 || pageTotal == 0)
        {
            previousPageButton.Enabled = false;
            nextPageButton.Enabled = false;
        }
        else if (pageIndex + 1 == 1)
        {
            previousPageButton.Enabled = false;
            nextPageButton.Enabled = true;
        }
        else if (pageIndex + 1 == pageCount)
        {
            previousPageButton.Enabled = true;
            nextPageButton.Enabled = false;
        }
        else
        {
            previousPageButton.Enabled = true;
            nextPageButton.Enabled = true;
        }

        // Zero pages get a fixed text; otherwise the label shows the one-based page number and the
        // total, such as 2 and 3 for pageIndex 1 of 3 pages.
        if (pageTotal == 0)
        {
            pageLabel.Text = StringTable.Get(1859997397);
        }
        else
        {
            pageLabel.Text = StringTable.Get(1860027627) + (pageIndex + 1) + StringTable.Get(1860027616) + pageTotal;
        }

        if (recordCount > 0)
        {
            recordCountLabel.Text = StringTable.Get(1860027550) + recordCount + StringTable.Get(1860000085);
        }
        else
        {
            recordCountLabel.Text = StringTable.Get(1860027571);
        }

        // Wraps the page statement in outer fragments around pYear and the period box text before
        // the sort clause is added.
        pageSql = StringTable.Get(1860027478) + pYear + StringTable.Get(1860027451) + pageSql + StringTable.Get(1860027426) + periodComboBox.Text + StringTable.Get(1860027788);

        // The sort column comes from GetSortColumn, and the direction fragment depends on the
        // ascending button; when it is unchecked, the other fragment is used.
        if (sortAscendingButton.Checked)
        {
            pageSql = pageSql + StringTable.Get(1860027725) + GetSortColumn(sortComboBox.Text) + StringTable.Get(1860027772);
        }
        else
        {
            pageSql = pageSql + StringTable.Get(1860027725) + GetSortColumn(sortComboBox.Text) + StringTable.Get(1860027752);
        }

        // Appends the page size and the row offset pageIndex * size; for example, pageIndex 2 with
        // a size of 20 gives an offset of 40.
        pageSql = pageSql + StringTable.Get(1860027675) + AppSettings.TimeoutSeconds + StringTable.Get(1860027670) + pageIndex * AppSettings.TimeoutSeconds + StringTable.Get(1859999617);

        pageQuery.SetCommandText(pageSql);

        pageQuery.AddParameter(StringTable.Get(1859985325), StringTable.Get(1860028266) + searchTextEdit.Text + StringTable.Get(1860028266));
        pageQuery.AddParameter(StringTable.Get(1860028258), StringTable.Get(1860028266) + searchTextEdit.Text + StringTable.Get(1860028266));
        pageQuery.AddParameter(StringTable.Get(1860028183), StringTable.Get(1860028266) + searchTextEdit.Text + StringTable.Get(1860028266));
        pageQuery.AddParameter(StringTable.Get(1860028167), StringTable.Get(1860028266) + searchTextEdit.Text + StringTable.Get(1860028266));

        pageQuery.AddParameter(StringTable.Get(1860028213), StringTable.Get(1860028266) + firstFilterEdit.Text + StringTable.Get(1860028266));
        pageQuery.AddParameter(StringTable.Get(1860028192), StringTable.Get(1860028266) + firstFilterEdit.Text + StringTable.Get(1860028266));
        pageQuery.AddParameter(StringTable.Get(1859984094), StringTable.Get(1860028266) + firstFilterEdit.Text + StringTable.Get(1860028266));

        pageQuery.AddParameter(StringTable.Get(1860027613), StringTable.Get(1860028266) + secondFilterEdit.Text + StringTable.Get(1860028266));
        pageQuery.AddParameter(StringTable.Get(1860027593), fixedFilter);
        pageQuery.AddParameter(StringTable.Get(1859977838), StringTable.Get(1860028266) + periodComboBox.Text + StringTable.Get(1860028266));
        pageQuery.AddParameter(StringTable.Get(1860027640), filterComboBox.Text);

        dataTable = null;
        if (pageQuery.FillTable(tableName, ref dataTable) > 0)
        {
            return;
        }

        // Remembers the first selected row handle so it can be restored after rebinding; with no
        // selection, indexing the empty array throws IndexOutOfRangeException, which is swallowed,
        // leaving -1.
        int sRow = -1;

        try
        {
            sRow = gridView1.GetSelectedRows()[0];
        }
        catch (Exception)
        {

        }
        // Multi-row selection is switched on before binding; gridControl1_Enter turns MultiSelect
        // off again when the grid gets focus.
        gridView1.OptionsSelection.MultiSelectMode = GridMultiSelectMode.RowSelect;
        gridView1.OptionsSelection.MultiSelect = true;
        gridControl1.DataSource = dataTable;
        // Selection is cleared after binding and the remembered handle is selected again, so the
        // same row position stays highlighted in the new result.
        gridView1.ClearSelection();

        gridView1.SelectRow(sRow);

        pageQuery = null;
    }
    #endregion
    #region Event
    private void searchButton_Click(object sender, EventArgs e)
    {
        RefreshResults();
    }

    private void clearButton_Click(object sender, System.EventArgs e)
    {
        // Clears the search box and resets the period to its default before querying again;
        // pageIndex is kept, and RefreshResults moves it back to 0 if the new result has fewer
        // pages.
        searchTextEdit.Text = string.Empty;
        periodComboBox.EditValue = AppSettings.DateFormat;
        RefreshResults();
    }

    private void RecordPickerForm_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // KeyPreview is on, so the form sees keys before the focused control; HandleShortcutKey
        // sends F5 to the search box and F6 to the grid, and Escape closes the form.
        bool handled = true;

        HandleShortcutKey(e.KeyCode, e.Control, ref handled);

        if (!handled)
        {
            e.Handled = handled;
        }
    }

    private void HandleShortcutKey(Keys key, bool control, ref bool handled)
    {
        handled = true;

        switch (key)
        {
            case Keys.F5:
                searchTextEdit.Focus();
                break;
            case Keys.F6:
                gridControl1.Focus();
                break;
            case Keys.Escape:
                // Escape closes through the close button's handler, so pickResult keeps its value.
                closeButton_Click(null, null);
                break;
            default:
                handled = true;
                break;
        }
    }

    private void closeButton_Click(object sender, System.EventArgs e)
    {
        Close();
    }

    private void selectButton_Click(object sender, System.EventArgs e)
    {
        // Reads each needed column of the first selected row; any failure, such as no selected row
        // or a null cell whose ToString throws, shows a message, sets pickResult to 0 and keeps
        // the form open.
        int sRow = -1;

        string code = string.Empty;

        try
        {
            sRow = gridView1.GetSelectedRows()[0];
            code = gridView1.GetRowCellValue(sRow, StringTable.Get(1859985265)).ToString();

            selectedName = gridView1.GetRowCellValue(sRow, StringTable.Get(1859992123)).ToString();
            selectedKind = gridView1.GetRowCellValue(sRow, StringTable.Get(1859992074)).ToString();
            selectedGroup = gridView1.GetRowCellValue(sRow, StringTable.Get(1859985250)).ToString();
            selectedUnit = gridView1.GetRowCellValue(sRow, StringTable.Get(1860028928)).ToString();
            selectedAmount = Convert.ToDouble(gridView1.GetRowCellValue(sRow, StringTable.Get(1860029059)));
            selectedLimit = Convert.ToDouble(gridView1.GetRowCellValue(sRow, StringTable.Get(1860029106)));
            selectedNote = gridView1.GetRowCellValue(sRow, StringTable.Get(1860005473)).ToString();
            selectedStatus = gridView1.GetRowCellValue(sRow, StringTable.Get(1860034503)).ToString();
            selectedStartDate = gridView1.GetRowCellValue(sRow, StringTable.Get(1859992105)).ToString();
            selectedEndDate = gridView1.GetRowCellValue(sRow, StringTable.Get(1859992101)).ToString();
            selectedReference = gridView1.GetRowCellValue(sRow, StringTable.Get(1859986570)).ToString();
            selectedOwner = gridView1.GetRowCellValue(sRow, StringTable.Get(1860029090)).ToString();

            // selectedCode and pickResult are set last, only after every read has succeeded.
            selectedCode = code;
            pickResult = 1;
        }
        catch (Exception)
        {
            MessageBox.Show(StringTable.Get(1860027655), AppMessages.Title, MessageBoxButtons.OK, MessageBoxIcon.Information);
            // Gridde seçili birşey yok 
            pickResult = 0;
            return;
        }

        // Closing ends ShowDialog, so ShowPicker then returns 1.
        Close();
    }

    private void gridControl1_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        // Enter in the grid, like a double click, runs the same selection as the select button.
        if (e.KeyCode == Keys.Return)
        {
            selectButton_Click(null, null);
        }
        else if (e.Control)
        {
            // Ctrl key combinations are passed to ValueConverter.MoveFocus together with the
            // search box and the select button.
            ValueConverter.MoveFocus(e.KeyCode, searchTextEdit, selectButton);
        }
    }

    private void selectButton_KeyDown(object sender, KeyEventArgs e)
    {
        if (e.Control)
        {
            ValueConverter.MoveFocus(e.KeyCode, gridControl1, closeButton);
        }
    }

    private void closeButton_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        if (e.Control)
        {
            ValueConverter.MoveFocus(e.KeyCode, selectButton, searchTextEdit);
        }
    }

    #region Enter Event
    private void gridControl1_Enter(object sender, System.EventArgs e)
    {
        gridView1.OptionsSelection.MultiSelect = false;
    }

    private void searchTextEdit_KeyDown(object sender, System.Windows.Forms.KeyEventArgs e)
    {
        if (e.KeyCode == Keys.Return)
        {
            RefreshResults();
        }
        // MoveFocus runs for every key, after Enter has already triggered a refresh.
        ValueConverter.MoveFocus(e.KeyCode, searchTextEdit, gridControl1);
    }
    #endregion
    #region CheckButton Event
    private void sortAscendingButton_CheckedChanged(object sender, System.EventArgs e)
    {
        // Keeps the two sort buttons opposite; changing the other button's Checked value can raise
        // its own handler, which also calls RefreshResults, so a click that flips both buttons
        // runs one refresh per handler.
        if (sortAscendingButton.Checked)
        {
            sortDescendingButton.Checked = false;
        }
        else
        {
            sortDescendingButton.Checked = true;
        }
        RefreshResults();
    }

    private void sortDescendingButton_CheckedChanged(object sender, EventArgs e)
    {
        if (sortDescendingButton.Checked)
        {
            sortAscendingButton.Checked = false;
        }
        else
        {
            sortAscendingButton.Checked = true;
        }
        RefreshResults();
    }
    #endregion
    #region Link Event
    private void gridControl1_DoubleClick(object sender, EventArgs e)
    {
        selectButton_Click(null, null);
    }
    #endregion
    #region Button Event
    private void nextPageButton_Click(object sender, System.EventArgs e)
    {
        // There is no bound check here; the next button is disabled on the last page, and
        // RefreshResults resets an index past the end to 0.
        pageIndex++;
        RefreshResults();
    }

    private void previousPageButton_Click(object sender, System.EventArgs e)
    {
        // The previous button is disabled on the first page, which keeps this handler from moving
        // the index below 0.
        pageIndex--;
        RefreshResults();
    }
    #endregion
    #endregion
    #region Designer
    /// <summary>
    /// Disposes the designer components along with the form when disposing is true.
    /// </summary>
    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Designer layout: the filter, sort and period controls in the top panel start hidden, the
    /// grid fills the space between the top and bottom panels, and KeyPreview routes keys to
    /// RecordPickerForm_KeyDown first.
    /// </summary>
    private void InitializeComponent()
    {
        System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(RecordPickerForm));
        this.topPanel = new DevExpress.XtraEditors.PanelControl();
        this.codeFilterEdit = new DevExpress.XtraEditors.TextEdit();
        this.codeFilterLabel = new DevExpress.XtraEditors.LabelControl();
        this.recordCountLabel = new DevExpress.XtraEditors.LabelControl();
        this.secondFilterHintLabel = new DevExpress.XtraEditors.LabelControl();
        this.firstFilterHintLabel = new DevExpress.XtraEditors.LabelControl();
        this.secondFilterEdit = new DevExpress.XtraEditors.TextEdit();
        this.firstFilterEdit = new DevExpress.XtraEditors.TextEdit();
        this.secondFilterLabel = new DevExpress.XtraEditors.LabelControl();
        this.firstFilterLabel = new DevExpress.XtraEditors.LabelControl();
        this.sortComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
        this.sortLabel = new DevExpress.XtraEditors.LabelControl();
        this.sortDescendingButton = new DevExpress.XtraEditors.CheckButton();
        this.sortAscendingButton = new DevExpress.XtraEditors.CheckButton();
        this.filterComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
        this.filterLabel = new DevExpress.XtraEditors.LabelControl();
        this.periodLabel = new DevExpress.XtraEditors.LabelControl();
        this.periodComboBox = new DevExpress.XtraEditors.ComboBoxEdit();
        this.clearButton = new DevExpress.XtraEditors.SimpleButton();
        this.searchButton = new DevExpress.XtraEditors.SimpleButton();
        this.searchTextEdit = new DevExpress.XtraEditors.TextEdit();
        this.searchLabel = new DevExpress.XtraEditors.LabelControl();
        this.bottomPanel = new DevExpress.XtraEditors.PanelControl();
        this.actionPanel = new DevExpress.XtraEditors.PanelControl();
        this.closeButton = new DevExpress.XtraEditors.SimpleButton();
        this.selectButton = new DevExpress.XtraEditors.SimpleButton();
        this.nextPageButton = new DevExpress.XtraEditors.SimpleButton();
        this.pageLabel = new DevExpress.XtraEditors.LabelControl();
        this.previousPageButton = new DevExpress.XtraEditors.SimpleButton();
        this.gridControl1 = new DevExpress.XtraGrid.GridControl();
        this.gridView1 = new DevExpress.XtraGrid.Views.Grid.GridView();
        ((System.ComponentModel.ISupportInitialize)(this.topPanel)).BeginInit();
        this.topPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.codeFilterEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.secondFilterEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.firstFilterEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.sortComboBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.filterComboBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.periodComboBox.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.searchTextEdit.Properties)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).BeginInit();
        this.bottomPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).BeginInit();
        this.actionPanel.SuspendLayout();
        ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).BeginInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).BeginInit();
        this.SuspendLayout();
        // 
        // topPanel
        // 
        this.topPanel.Controls.Add(this.codeFilterEdit);
        this.topPanel.Controls.Add(this.codeFilterLabel);
        this.topPanel.Controls.Add(this.recordCountLabel);
        this.topPanel.Controls.Add(this.secondFilterHintLabel);
        this.topPanel.Controls.Add(this.firstFilterHintLabel);
        this.topPanel.Controls.Add(this.secondFilterEdit);
        this.topPanel.Controls.Add(this.firstFilterEdit);
        this.topPanel.Controls.Add(this.secondFilterLabel);
        this.topPanel.Controls.Add(this.firstFilterLabel);
        this.topPanel.Controls.Add(this.sortComboBox);
        this.topPanel.Controls.Add(this.sortLabel);
        this.topPanel.Controls.Add(this.sortDescendingButton);
        this.topPanel.Controls.Add(this.sortAscendingButton);
        this.topPanel.Controls.Add(this.filterComboBox);
        this.topPanel.Controls.Add(this.filterLabel);
        this.topPanel.Controls.Add(this.periodLabel);
        this.topPanel.Controls.Add(this.periodComboBox);
        this.topPanel.Controls.Add(this.clearButton);
        this.topPanel.Controls.Add(this.searchButton);
        this.topPanel.Controls.Add(this.searchTextEdit);
        this.topPanel.Controls.Add(this.searchLabel);
        this.topPanel.Dock = System.Windows.Forms.DockStyle.Top;
        this.topPanel.Location = new System.Drawing.Point(0, 0);
        this.topPanel.Name = StringTable.Get(1860027098);
        this.topPanel.Size = new System.Drawing.Size(651, 70);
        this.topPanel.TabIndex = 0;
        // 
        // codeFilterEdit
        // 
        this.codeFilterEdit.Location = new System.Drawing.Point(89, 169);
        this.codeFilterEdit.Name = StringTable.Get(1860027086);
        this.codeFilterEdit.Size = new System.Drawing.Size(136, 20);
        this.codeFilterEdit.TabIndex = 20;
        this.codeFilterEdit.Visible = false;
        // 
        // codeFilterLabel
        // 
        this.codeFilterLabel.Location = new System.Drawing.Point(38, 172);
        this.codeFilterLabel.Name = StringTable.Get(1860009176);
        this.codeFilterLabel.Size = new System.Drawing.Size(45, 13);
        this.codeFilterLabel.TabIndex = 19;
        this.codeFilterLabel.Text = StringTable.Get(1860027134);
        this.codeFilterLabel.Visible = false;
        // 
        // recordCountLabel
        // 
        this.recordCountLabel.Appearance.Font = new System.Drawing.Font(StringTable.Get(1859998037), 8.25F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
        this.recordCountLabel.Location = new System.Drawing.Point(448, 36);
        this.recordCountLabel.Name = StringTable.Get(1860027117);
        this.recordCountLabel.Size = new System.Drawing.Size(179, 13);
        this.recordCountLabel.TabIndex = 18;
        this.recordCountLabel.Text = StringTable.Get(1860027033);
        // 
        // secondFilterHintLabel
        // 
        this.secondFilterHintLabel.Location = new System.Drawing.Point(232, 146);
        this.secondFilterHintLabel.Name = StringTable.Get(1860009409);
        this.secondFilterHintLabel.Size = new System.Drawing.Size(56, 13);
        this.secondFilterHintLabel.TabIndex = 17;
        this.secondFilterHintLabel.Text = StringTable.Get(1860028945);
        this.secondFilterHintLabel.Visible = false;
        // 
        // firstFilterHintLabel
        // 
        this.firstFilterHintLabel.Location = new System.Drawing.Point(232, 120);
        this.firstFilterHintLabel.Name = StringTable.Get(1860009017);
        this.firstFilterHintLabel.Size = new System.Drawing.Size(84, 13);
        this.firstFilterHintLabel.TabIndex = 16;
        this.firstFilterHintLabel.Text = StringTable.Get(1860027069);
        this.firstFilterHintLabel.Visible = false;
        // 
        // secondFilterEdit
        // 
        this.secondFilterEdit.Location = new System.Drawing.Point(90, 143);
        this.secondFilterEdit.Name = StringTable.Get(1860027046);
        this.secondFilterEdit.Size = new System.Drawing.Size(136, 20);
        this.secondFilterEdit.TabIndex = 15;
        this.secondFilterEdit.Visible = false;
        // 
        // firstFilterEdit
        // 
        this.firstFilterEdit.Location = new System.Drawing.Point(89, 117);
        this.firstFilterEdit.Name = StringTable.Get(1860026964);
        this.firstFilterEdit.Size = new System.Drawing.Size(136, 20);
        this.firstFilterEdit.TabIndex = 14;
        this.firstFilterEdit.Visible = false;
        // 
        // secondFilterLabel
        // 
        this.secondFilterLabel.Location = new System.Drawing.Point(17, 146);
        this.secondFilterLabel.Name = StringTable.Get(1860008991);
        this.secondFilterLabel.Size = new System.Drawing.Size(66, 13);
        this.secondFilterLabel.TabIndex = 13;
        this.secondFilterLabel.Text = StringTable.Get(1860027002);
        this.secondFilterLabel.Visible = false;
        // 
        // firstFilterLabel
        // 
        this.firstFilterLabel.Location = new System.Drawing.Point(17, 119);
        this.firstFilterLabel.Name = StringTable.Get(1860009038);
        this.firstFilterLabel.Size = new System.Drawing.Size(66, 13);
        this.firstFilterLabel.TabIndex = 12;
        this.firstFilterLabel.Text = StringTable.Get(1860026989);
        this.firstFilterLabel.Visible = false;
        // 
        // sortComboBox
        // 
        this.sortComboBox.Location = new System.Drawing.Point(89, 88);
        this.sortComboBox.Name = StringTable.Get(1860026896);
        this.sortComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.sortComboBox.Size = new System.Drawing.Size(137, 20);
        this.sortComboBox.TabIndex = 11;
        this.sortComboBox.Visible = false;
        // 
        // sortLabel
        // 
        this.sortLabel.Location = new System.Drawing.Point(8, 91);
        this.sortLabel.Name = StringTable.Get(1860009132);
        this.sortLabel.Size = new System.Drawing.Size(77, 13);
        this.sortLabel.TabIndex = 10;
        this.sortLabel.Text = StringTable.Get(1860026892);
        this.sortLabel.Visible = false;
        // 
        // sortDescendingButton
        // 
        this.sortDescendingButton.Image = ImageResources.SortDescendingImage();
        this.sortDescendingButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.sortDescendingButton.Location = new System.Drawing.Point(276, 85);
        this.sortDescendingButton.Name = StringTable.Get(1860026933);
        this.sortDescendingButton.Size = new System.Drawing.Size(40, 23);
        this.sortDescendingButton.TabIndex = 9;
        this.sortDescendingButton.Visible = false;
        this.sortDescendingButton.CheckedChanged += new System.EventHandler(this.sortDescendingButton_CheckedChanged);
        // 
        // sortAscendingButton
        // 
        this.sortAscendingButton.Image = ImageResources.SortAscendingImage();
        this.sortAscendingButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.sortAscendingButton.Location = new System.Drawing.Point(232, 85);
        this.sortAscendingButton.Name = StringTable.Get(1860026916);
        this.sortAscendingButton.Size = new System.Drawing.Size(38, 23);
        this.sortAscendingButton.TabIndex = 8;
        this.sortAscendingButton.Visible = false;
        this.sortAscendingButton.CheckedChanged += new System.EventHandler(this.sortAscendingButton_CheckedChanged);
        // 
        // filterComboBox
        // 
        this.filterComboBox.Location = new System.Drawing.Point(502, 119);
        this.filterComboBox.Name = StringTable.Get(1860027348);
        this.filterComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.filterComboBox.Size = new System.Drawing.Size(100, 20);
        this.filterComboBox.TabIndex = 7;
        this.filterComboBox.Visible = false;
        // 
        // filterLabel
        // 
        this.filterLabel.Location = new System.Drawing.Point(460, 122);
        this.filterLabel.Name = StringTable.Get(1859997964);
        this.filterLabel.Size = new System.Drawing.Size(33, 13);
        this.filterLabel.TabIndex = 6;
        this.filterLabel.Text = StringTable.Get(1860027335);
        this.filterLabel.Visible = false;
        // 
        // periodLabel
        // 
        this.periodLabel.Location = new System.Drawing.Point(410, 90);
        this.periodLabel.Name = StringTable.Get(1859998016);
        this.periodLabel.Size = new System.Drawing.Size(83, 13);
        this.periodLabel.TabIndex = 5;
        this.periodLabel.Text = StringTable.Get(1860027377);
        this.periodLabel.Visible = false;
        // 
        // periodComboBox
        // 
        this.periodComboBox.Location = new System.Drawing.Point(502, 88);
        this.periodComboBox.Name = StringTable.Get(1860027290);
        this.periodComboBox.Properties.Buttons.AddRange(new DevExpress.XtraEditors.Controls.EditorButton[] {
            new DevExpress.XtraEditors.Controls.EditorButton(DevExpress.XtraEditors.Controls.ButtonPredefines.Combo)});
        this.periodComboBox.Size = new System.Drawing.Size(100, 20);
        this.periodComboBox.TabIndex = 4;
        this.periodComboBox.Visible = false;
        // 
        // clearButton
        // 
        this.clearButton.Image = ImageResources.ClearImage();
        this.clearButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.clearButton.Location = new System.Drawing.Point(116, 37);
        this.clearButton.Name = StringTable.Get(1860027284);
        this.clearButton.Size = new System.Drawing.Size(33, 23);
        this.clearButton.TabIndex = 3;
        this.clearButton.Click += new System.EventHandler(this.clearButton_Click);
        // 
        // searchButton
        // 
        this.searchButton.Image = ImageResources.SearchImage();
        this.searchButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.searchButton.Location = new System.Drawing.Point(79, 37);
        this.searchButton.Name = StringTable.Get(1860027323);
        this.searchButton.Size = new System.Drawing.Size(31, 23);
        this.searchButton.TabIndex = 2;
        this.searchButton.Click += new System.EventHandler(this.searchButton_Click);
        // 
        // searchTextEdit
        // 
        this.searchTextEdit.Location = new System.Drawing.Point(79, 10);
        this.searchTextEdit.Name = StringTable.Get(1860027317);
        this.searchTextEdit.Size = new System.Drawing.Size(568, 20);
        this.searchTextEdit.TabIndex = 1;
        this.searchTextEdit.KeyDown += new System.Windows.Forms.KeyEventHandler(this.searchTextEdit_KeyDown);
        // 
        // searchLabel
        // 
        this.searchLabel.Location = new System.Drawing.Point(13, 13);
        this.searchLabel.Name = StringTable.Get(1860009827);
        this.searchLabel.Size = new System.Drawing.Size(60, 13);
        this.searchLabel.TabIndex = 0;
        this.searchLabel.Text = StringTable.Get(1860027227);
        // 
        // bottomPanel
        // 
        this.bottomPanel.Controls.Add(this.actionPanel);
        this.bottomPanel.Controls.Add(this.nextPageButton);
        this.bottomPanel.Controls.Add(this.pageLabel);
        this.bottomPanel.Controls.Add(this.previousPageButton);
        this.bottomPanel.Dock = System.Windows.Forms.DockStyle.Bottom;
        this.bottomPanel.Location = new System.Drawing.Point(0, 477);
        this.bottomPanel.Name = StringTable.Get(1860027215);
        this.bottomPanel.Size = new System.Drawing.Size(651, 49);
        this.bottomPanel.TabIndex = 2;
        // 
        // actionPanel
        // 
        this.actionPanel.BorderStyle = DevExpress.XtraEditors.Controls.BorderStyles.NoBorder;
        this.actionPanel.Controls.Add(this.closeButton);
        this.actionPanel.Controls.Add(this.selectButton);
        this.actionPanel.Dock = System.Windows.Forms.DockStyle.Right;
        this.actionPanel.Location = new System.Drawing.Point(425, 2);
        this.actionPanel.Name = StringTable.Get(1860027251);
        this.actionPanel.Size = new System.Drawing.Size(224, 45);
        this.actionPanel.TabIndex = 3;
        // 
        // closeButton
        // 
        this.closeButton.Image = ImageResources.CloseImage();
        this.closeButton.Location = new System.Drawing.Point(140, 6);
        this.closeButton.Name = StringTable.Get(1860009323);
        this.closeButton.Size = new System.Drawing.Size(75, 33);
        this.closeButton.TabIndex = 1;
        this.closeButton.Text = StringTable.Get(1860009316);
        this.closeButton.Click += new System.EventHandler(this.closeButton_Click);
        this.closeButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.closeButton_KeyDown);
        // 
        // selectButton
        // 
        this.selectButton.Image = ImageResources.ConfirmImage();
        this.selectButton.Location = new System.Drawing.Point(59, 6);
        this.selectButton.Name = StringTable.Get(1860008061);
        this.selectButton.Size = new System.Drawing.Size(75, 33);
        this.selectButton.TabIndex = 0;
        this.selectButton.Text = StringTable.Get(1860009217);
        this.selectButton.Click += new System.EventHandler(this.selectButton_Click);
        this.selectButton.KeyDown += new System.Windows.Forms.KeyEventHandler(this.selectButton_KeyDown);
        // 
        // nextPageButton
        // 
        this.nextPageButton.Image = ImageResources.NextPageImage();
        this.nextPageButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.nextPageButton.Location = new System.Drawing.Point(109, 13);
        this.nextPageButton.Name = StringTable.Get(1860027239);
        this.nextPageButton.Size = new System.Drawing.Size(29, 23);
        this.nextPageButton.TabIndex = 2;
        this.nextPageButton.Click += new System.EventHandler(this.nextPageButton_Click);
        // 
        // pageLabel
        // 
        this.pageLabel.Location = new System.Drawing.Point(48, 17);
        this.pageLabel.Name = StringTable.Get(1860027158);
        this.pageLabel.Size = new System.Drawing.Size(46, 13);
        this.pageLabel.TabIndex = 1;
        this.pageLabel.Text = StringTable.Get(1860027142);
        // 
        // previousPageButton
        // 
        this.previousPageButton.Image = ImageResources.PreviousPageImage();
        this.previousPageButton.ImageLocation = DevExpress.XtraEditors.ImageLocation.MiddleCenter;
        this.previousPageButton.Location = new System.Drawing.Point(8, 13);
        this.previousPageButton.Name = StringTable.Get(1860027190);
        this.previousPageButton.Size = new System.Drawing.Size(34, 23);
        this.previousPageButton.TabIndex = 0;
        this.previousPageButton.Click += new System.EventHandler(this.previousPageButton_Click);
        // 
        // gridControl1
        // 
        this.gridControl1.Dock = System.Windows.Forms.DockStyle.Fill;
        this.gridControl1.Location = new System.Drawing.Point(0, 70);
        this.gridControl1.MainView = this.gridView1;
        this.gridControl1.Name = StringTable.Get(1860027173);
        this.gridControl1.Size = new System.Drawing.Size(651, 407);
        this.gridControl1.TabIndex = 3;
        this.gridControl1.ViewCollection.AddRange(new DevExpress.XtraGrid.Views.Base.BaseView[] {
            this.gridView1});
        this.gridControl1.DoubleClick += new System.EventHandler(this.gridControl1_DoubleClick);
        this.gridControl1.Enter += new System.EventHandler(this.gridControl1_Enter);
        this.gridControl1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.gridControl1_KeyDown);
        // 
        // gridView1
        // 
        this.gridView1.GridControl = this.gridControl1;
        this.gridView1.Name = StringTable.Get(1860026576);
        this.gridView1.OptionsView.ColumnAutoWidth = false;
        this.gridView1.OptionsView.ShowGroupPanel = false;
        // 
        // RecordPickerForm
        // 
        this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
        this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
        this.ClientSize = new System.Drawing.Size(651, 526);
        this.Controls.Add(this.gridControl1);
        this.Controls.Add(this.bottomPanel);
        this.Controls.Add(this.topPanel);
        this.Icon = ((System.Drawing.Icon)(resources.GetObject(StringTable.Get(1859997263))));
        this.KeyPreview = true;
        this.Name = StringTable.Get(1860026562);
        this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
        this.Text = StringTable.Get(1860026614);
        this.Load += new System.EventHandler(this.RecordPickerForm_Load);
        this.Shown += new System.EventHandler(this.RecordPickerForm_Shown);
        this.KeyDown += new System.Windows.Forms.KeyEventHandler(this.RecordPickerForm_KeyDown);
        ((System.ComponentModel.ISupportInitialize)(this.topPanel)).EndInit();
        this.topPanel.ResumeLayout(false);
        this.topPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.codeFilterEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.secondFilterEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.firstFilterEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.sortComboBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.filterComboBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.periodComboBox.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.searchTextEdit.Properties)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.bottomPanel)).EndInit();
        this.bottomPanel.ResumeLayout(false);
        this.bottomPanel.PerformLayout();
        ((System.ComponentModel.ISupportInitialize)(this.actionPanel)).EndInit();
        this.actionPanel.ResumeLayout(false);
        ((System.ComponentModel.ISupportInitialize)(this.gridControl1)).EndInit();
        ((System.ComponentModel.ISupportInitialize)(this.gridView1)).EndInit();
        this.ResumeLayout(false);
    }
    #endregion
}
