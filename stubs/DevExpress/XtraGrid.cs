// Stand-in for the DevExpress control library, a commercial product that no package registry serves.
// GridControl is a read-only DataGridView that shows the DataTable rows in the columns of its GridView.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Base;
using DevExpress.XtraGrid.Views.Grid;

namespace DevExpress.XtraGrid
{
    public class GridControl : DataGridView
    {
        private readonly BaseViewCollection viewCollection = new BaseViewCollection();
        private readonly List<DataRow> dataRows = new List<DataRow>();
        private BaseView mainView;
        private object dataSource;

        public GridControl()
        {
            this.AutoGenerateColumns = false;
            this.ReadOnly = true;
            this.AllowUserToAddRows = false;
            this.AllowUserToDeleteRows = false;
            this.AllowUserToOrderColumns = false;
            this.AllowUserToResizeRows = false;
            this.RowHeadersVisible = false;
            this.BackgroundColor = System.Drawing.SystemColors.Window;
            this.SelectionMode = DataGridViewSelectionMode.FullRowSelect;
            this.MultiSelect = false;
        }

        public BaseView MainView
        {
            get { return this.mainView; }
            set
            {
                this.mainView = value;
                if (value != null && value.GridControl != this)
                {
                    value.GridControl = this;
                }
                this.RefreshData(false);
            }
        }

        public BaseViewCollection ViewCollection
        {
            get { return this.viewCollection; }
        }

        /// <summary>A DataTable; its rows are read when it is assigned.</summary>
        public new object DataSource
        {
            get { return this.dataSource; }
            set
            {
                this.dataSource = value;
                this.RefreshData(false);
            }
        }

        internal DataRow GetDataRow(int rowIndex)
        {
            return rowIndex >= 0 && rowIndex < this.dataRows.Count ? this.dataRows[rowIndex] : null;
        }

        /// <summary>
        /// Rebuilds the columns from the view and the rows from the data source. keepSelection
        /// re-selects the rows selected before.
        /// </summary>
        internal void RefreshData(bool keepSelection)
        {
            GridView view = this.mainView as GridView;
            int[] selected = keepSelection ? this.GetSelectedRowIndices() : new int[0];
            this.Rows.Clear();
            this.Columns.Clear();
            this.dataRows.Clear();
            DataTable table = this.dataSource as DataTable;
            if (view != null)
            {
                this.MultiSelect = view.OptionsSelection.MultiSelect;
                this.AutoSizeColumnsMode = view.OptionsView.ColumnAutoWidth ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
            }
            List<string> fields = new List<string>();
            if (view != null && view.Columns.Items.Count > 0)
            {
                // Shown columns first, ordered by VisibleIndex; hidden ones still hold their cells.
                List<GridColumn> columns = view.Columns.Items;
                IEnumerable<GridColumn> shown = columns.Where(c => c.Visible).OrderBy(c => c.VisibleIndex);
                foreach (GridColumn column in shown.Concat(columns.Where(c => !c.Visible)))
                {
                    this.AddColumn(column, table);
                    fields.Add(column.FieldName);
                }
            }
            if (table == null)
            {
                return;
            }
            foreach (DataRowView rowView in table.DefaultView)
            {
                this.dataRows.Add(rowView.Row);
            }
            if (fields.Count == 0)
            {
                return;
            }
            foreach (DataRow row in this.dataRows)
            {
                object[] values = new object[fields.Count];
                for (int i = 0; i < fields.Count; i++)
                {
                    values[i] = fields[i] != null && table.Columns.Contains(fields[i]) ? row[fields[i]] : null;
                }
                this.Rows.Add(values);
            }
            this.RestoreSelection(selected);
        }

        private void AddColumn(GridColumn gridColumn, DataTable table)
        {
            DataGridViewTextBoxColumn column = new DataGridViewTextBoxColumn();
            column.Name = gridColumn.Name;
            column.HeaderText = gridColumn.Caption;
            column.Visible = gridColumn.Visible;
            column.Width = Math.Max(gridColumn.Width, 5);
            column.SortMode = DataGridViewColumnSortMode.NotSortable;
            if (table != null && gridColumn.FieldName != null && table.Columns.Contains(gridColumn.FieldName))
            {
                column.ValueType = table.Columns[gridColumn.FieldName].DataType;
            }
            column.Tag = gridColumn;
            this.Columns.Add(column);
        }

        internal int[] GetSelectedRowIndices()
        {
            List<int> indices = new List<int>();
            foreach (DataGridViewRow row in this.SelectedRows)
            {
                indices.Add(row.Index);
            }
            indices.Sort();
            return indices.ToArray();
        }

        internal void SelectDataRow(int rowIndex)
        {
            if (rowIndex < 0 || rowIndex >= this.Rows.Count)
            {
                return;
            }
            if (!this.MultiSelect)
            {
                this.ClearSelection();
            }
            this.Rows[rowIndex].Selected = true;
        }

        // Creating the handle or a new binding context makes the DataGridView select its first
        // row; the rows selected before are put back.
        protected override void OnHandleCreated(EventArgs e)
        {
            int[] selected = this.GetSelectedRowIndices();
            base.OnHandleCreated(e);
            this.RestoreSelection(selected);
        }

        protected override void OnBindingContextChanged(EventArgs e)
        {
            int[] selected = this.GetSelectedRowIndices();
            base.OnBindingContextChanged(e);
            this.RestoreSelection(selected);
        }

        private void RestoreSelection(int[] selected)
        {
            this.ClearSelection();
            foreach (int index in selected)
            {
                this.SelectDataRow(index);
            }
        }

        // A column's DisplayFormat is read when a cell is drawn, so it may change at any time.
        protected override void OnCellFormatting(DataGridViewCellFormattingEventArgs e)
        {
            GridColumn column = e.ColumnIndex >= 0 ? this.Columns[e.ColumnIndex].Tag as GridColumn : null;
            IFormattable value = e.Value as IFormattable;
            if (column != null && value != null && column.DisplayFormat.FormatType != FormatType.None && !string.IsNullOrEmpty(column.DisplayFormat.FormatString))
            {
                e.Value = value.ToString(column.DisplayFormat.FormatString, System.Globalization.CultureInfo.CurrentCulture);
                e.FormattingApplied = true;
            }
            base.OnCellFormatting(e);
        }

        // Enter reaches the KeyDown handlers and does not move to the next row.
        protected override bool ProcessDialogKey(Keys keyData)
        {
            if (keyData == Keys.Enter)
            {
                return false;
            }
            return base.ProcessDialogKey(keyData);
        }

        protected override bool ProcessDataGridViewKey(KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter)
            {
                return true;
            }
            return base.ProcessDataGridViewKey(e);
        }
    }

    public class BaseViewCollection
    {
        private readonly List<BaseView> views = new List<BaseView>();

        public void AddRange(BaseView[] views)
        {
            this.views.AddRange(views);
        }
    }
}

namespace DevExpress.XtraGrid.Views.Base
{
    public class BaseView : Component, ISupportInitialize
    {
        private GridControl gridControl;

        public GridControl GridControl
        {
            get { return this.gridControl; }
            set
            {
                this.gridControl = value;
                if (value != null && value.MainView == null)
                {
                    value.MainView = this;
                }
            }
        }

        public string Name { get; set; }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }
}

namespace DevExpress.XtraGrid.Views.Grid
{
    public enum GridMultiSelectMode
    {
        RowSelect
    }

    /// <summary>The grid's columns, options and row selection; row indices are data row indices.</summary>
    public class GridView : BaseView
    {
        public GridView()
        {
            this.Columns = new GridColumnCollection(this);
            this.OptionsView = new GridOptionsView(this);
            this.OptionsSelection = new GridOptionsSelection(this);
        }

        public GridColumnCollection Columns { get; private set; }

        public GridOptionsView OptionsView { get; private set; }

        public GridOptionsSelection OptionsSelection { get; private set; }

        public int[] GetSelectedRows()
        {
            return this.GridControl == null ? new int[0] : this.GridControl.GetSelectedRowIndices();
        }

        /// <summary>The field's value in the data row behind rowHandle; null if there is none.</summary>
        public object GetRowCellValue(int rowHandle, string fieldName)
        {
            DataRow row = this.GridControl == null ? null : this.GridControl.GetDataRow(rowHandle);
            if (row == null || fieldName == null || !row.Table.Columns.Contains(fieldName))
            {
                return null;
            }
            return row[fieldName];
        }

        public void ClearSelection()
        {
            if (this.GridControl != null)
            {
                this.GridControl.ClearSelection();
            }
        }

        /// <summary>Selects the row; an index outside the rows is ignored.</summary>
        public void SelectRow(int rowHandle)
        {
            if (this.GridControl != null)
            {
                this.GridControl.SelectDataRow(rowHandle);
            }
        }

        internal void LayoutChanged()
        {
            if (this.GridControl != null && this.GridControl.MainView == this)
            {
                this.GridControl.RefreshData(true);
            }
        }
    }

    public class GridOptionsView
    {
        private readonly GridView view;
        private bool columnAutoWidth = true;

        internal GridOptionsView(GridView view)
        {
            this.view = view;
            this.ShowGroupPanel = true;
        }

        public bool ColumnAutoWidth
        {
            get { return this.columnAutoWidth; }
            set
            {
                this.columnAutoWidth = value;
                if (this.view.GridControl != null)
                {
                    this.view.GridControl.AutoSizeColumnsMode = value ? DataGridViewAutoSizeColumnsMode.Fill : DataGridViewAutoSizeColumnsMode.None;
                }
            }
        }

        /// <summary>Kept only: this grid has no group panel.</summary>
        public bool ShowGroupPanel { get; set; }
    }

    public class GridOptionsSelection
    {
        private readonly GridView view;
        private bool multiSelect;

        internal GridOptionsSelection(GridView view)
        {
            this.view = view;
        }

        public bool MultiSelect
        {
            get { return this.multiSelect; }
            set
            {
                this.multiSelect = value;
                if (this.view.GridControl != null)
                {
                    this.view.GridControl.MultiSelect = value;
                }
            }
        }

        public GridMultiSelectMode MultiSelectMode { get; set; }
    }
}

namespace DevExpress.XtraGrid.Columns
{
    /// <summary>
    /// A grid column showing the data column FieldName. Visible and VisibleIndex go together:
    /// VisibleIndex -1 hides the column, Visible = true on a hidden column puts it last.
    /// </summary>
    public class GridColumn
    {
        private string caption = string.Empty;
        private string fieldName = string.Empty;
        private string name = string.Empty;
        private int width = 75;
        private int visibleIndex = -1;

        public GridColumn()
        {
            this.OptionsColumn = new OptionsColumn();
            this.DisplayFormat = new FormatInfo();
        }

        internal GridView View { get; set; }

        public string Caption
        {
            get { return this.caption; }
            set { this.caption = value; this.Changed(); }
        }

        public string FieldName
        {
            get { return this.fieldName; }
            set { this.fieldName = value; this.Changed(); }
        }

        public string Name
        {
            get { return this.name; }
            set { this.name = value; this.Changed(); }
        }

        public int Width
        {
            get { return this.width; }
            set { this.width = value; this.Changed(); }
        }

        public bool Visible
        {
            get { return this.visibleIndex >= 0; }
            set
            {
                if (value != this.Visible)
                {
                    this.VisibleIndex = value ? int.MaxValue : -1;
                }
            }
        }

        public int VisibleIndex
        {
            get { return this.visibleIndex; }
            set { this.visibleIndex = value < 0 ? -1 : value; this.Changed(); }
        }

        public OptionsColumn OptionsColumn { get; private set; }

        /// <summary>Applied to the cells when FormatType is not None.</summary>
        public FormatInfo DisplayFormat { get; private set; }

        private void Changed()
        {
            if (this.View != null)
            {
                this.View.LayoutChanged();
            }
        }
    }

    public class OptionsColumn
    {
        public OptionsColumn()
        {
            this.AllowEdit = true;
        }

        /// <summary>Kept only: the grid is read-only.</summary>
        public bool AllowEdit { get; set; }
    }

    public class GridColumnCollection
    {
        private readonly GridView view;

        internal GridColumnCollection(GridView view)
        {
            this.view = view;
            this.Items = new List<GridColumn>();
        }

        internal List<GridColumn> Items { get; private set; }

        public void Add(GridColumn column)
        {
            column.View = this.view;
            this.Items.Add(column);
            this.view.LayoutChanged();
        }
    }
}
