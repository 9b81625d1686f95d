// Stand-in for the DevExpress control library, a commercial product that no package registry serves.
// Editor settings ("Properties") and their helper types, passed through to the Windows Forms control.
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;
using DevExpress.Data;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;

namespace DevExpress.XtraEditors.Controls
{
    public enum ButtonPredefines
    {
        Combo
    }

    public enum BorderStyles
    {
        Default,
        NoBorder
    }

    public enum TextEditStyles
    {
        Standard,
        DisableTextEditor
    }

    /// <summary>A button of an editor. The Windows Forms controls draw their own buttons.</summary>
    public class EditorButton
    {
        public EditorButton()
        {
        }

        public EditorButton(ButtonPredefines kind)
        {
            this.Kind = kind;
        }

        internal ButtonPredefines Kind { get; private set; }
    }

    public class EditorButtonCollection
    {
        private readonly List<EditorButton> buttons = new List<EditorButton>();

        public void AddRange(EditorButton[] buttons)
        {
            this.buttons.AddRange(buttons);
        }
    }

    /// <summary>A column of a LookUpEdit's drop-down list; kept, not drawn.</summary>
    public class LookUpColumnInfo
    {
        public LookUpColumnInfo(string fieldName, string caption, int width, FormatType formatType, string formatString, bool visible, HorzAlignment alignment, ColumnSortOrder sortOrder)
        {
            this.FieldName = fieldName;
            this.Caption = caption;
            this.Width = width;
        }

        internal string FieldName { get; private set; }

        internal string Caption { get; private set; }

        internal int Width { get; private set; }
    }

    public class LookUpColumnInfoCollection
    {
        private readonly List<LookUpColumnInfo> columns = new List<LookUpColumnInfo>();

        public void Clear()
        {
            this.columns.Clear();
        }

        public void AddRange(LookUpColumnInfo[] columns)
        {
            this.columns.AddRange(columns);
        }
    }
}

namespace DevExpress.XtraEditors.Repository
{
    public class RepositoryItem : ISupportInitialize
    {
        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        internal static ComboBoxStyle ToComboBoxStyle(TextEditStyles style)
        {
            return style == TextEditStyles.DisableTextEditor ? ComboBoxStyle.DropDownList : ComboBoxStyle.DropDown;
        }
    }

    public class RepositoryItemTextEdit : RepositoryItem
    {
        private readonly TextBox owner;

        internal RepositoryItemTextEdit(TextBox owner)
        {
            this.owner = owner;
        }

        public char PasswordChar
        {
            get { return this.owner.PasswordChar; }
            set { this.owner.PasswordChar = value; }
        }
    }

    public class RepositoryItemButtonEdit : RepositoryItem
    {
        private readonly EditorButtonCollection buttons = new EditorButtonCollection();

        internal RepositoryItemButtonEdit()
        {
        }

        public EditorButtonCollection Buttons
        {
            get { return this.buttons; }
        }
    }

    public class RepositoryItemSpinEdit : RepositoryItemButtonEdit
    {
        internal RepositoryItemSpinEdit()
        {
        }
    }

    /// <summary>Items is the combo box's own item list.</summary>
    public class RepositoryItemComboBox : RepositoryItemButtonEdit
    {
        private readonly ComboBox owner;
        private TextEditStyles textEditStyle = TextEditStyles.Standard;

        internal RepositoryItemComboBox(ComboBox owner)
        {
            this.owner = owner;
        }

        public ComboBox.ObjectCollection Items
        {
            get { return this.owner.Items; }
        }

        public TextEditStyles TextEditStyle
        {
            get { return this.textEditStyle; }
            set
            {
                this.textEditStyle = value;
                this.owner.DropDownStyle = ToComboBoxStyle(value);
            }
        }
    }

    public class RepositoryItemLookUpEdit : RepositoryItemButtonEdit
    {
        private readonly LookUpEdit owner;
        private readonly LookUpColumnInfoCollection columns = new LookUpColumnInfoCollection();
        private TextEditStyles textEditStyle = TextEditStyles.Standard;

        internal RepositoryItemLookUpEdit(LookUpEdit owner)
        {
            this.owner = owner;
        }

        public string DisplayMember
        {
            get { return this.owner.DisplayMember; }
            set { this.owner.DisplayMember = value; }
        }

        public string ValueMember
        {
            get { return this.owner.ValueMember; }
            set { this.owner.ValueMember = value; }
        }

        public TextEditStyles TextEditStyle
        {
            get { return this.textEditStyle; }
            set
            {
                this.textEditStyle = value;
                this.owner.DropDownStyle = ToComboBoxStyle(value);
            }
        }

        /// <summary>Binding does not change EditValue: the row matching it is shown, or none.</summary>
        public object DataSource
        {
            get { return this.owner.DataSource; }
            set
            {
                this.owner.DataSource = value;
                this.owner.ShowEditValue();
            }
        }

        public LookUpColumnInfoCollection Columns
        {
            get { return this.columns; }
        }
    }
}
