// Stand-in for the DevExpress control library, a commercial product that no package registry serves.
// Each editor is a thin subclass of the matching Windows Forms control, which does the real work.
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraEditors.Controls;
using DevExpress.XtraEditors.Repository;

namespace DevExpress.XtraEditors
{
    public enum ImageLocation
    {
        MiddleCenter,
        MiddleLeft
    }

    public enum LabelAutoSizeMode
    {
        Horizontal
    }

    public class XtraForm : Form
    {
    }

    public class LabelControl : Label
    {
        private LabelAutoSizeMode autoSizeMode = LabelAutoSizeMode.Horizontal;

        public LabelControl()
        {
            this.Appearance = new AppearanceObject(this);
            this.AutoSize = true;
        }

        public AppearanceObject Appearance { get; private set; }

        /// <summary>Horizontal: the label grows with its text.</summary>
        public LabelAutoSizeMode AutoSizeMode
        {
            get { return this.autoSizeMode; }
            set
            {
                this.autoSizeMode = value;
                this.AutoSize = true;
            }
        }
    }

    public class SimpleButton : Button
    {
        private ImageLocation imageLocation = ImageLocation.MiddleLeft;

        public SimpleButton()
        {
            this.Appearance = new AppearanceObject(this);
            this.ImageAlign = ContentAlignment.MiddleLeft;
            this.TextImageRelation = TextImageRelation.ImageBeforeText;
        }

        public AppearanceObject Appearance { get; private set; }

        public ImageLocation ImageLocation
        {
            get { return this.imageLocation; }
            set
            {
                this.imageLocation = value;
                this.ImageAlign = value == ImageLocation.MiddleCenter ? ContentAlignment.MiddleCenter : ContentAlignment.MiddleLeft;
            }
        }
    }

    /// <summary>
    /// A toggle button: a click flips Checked, and CheckedChanged is raised only when Checked
    /// actually changes. A checked button is drawn darker.
    /// </summary>
    public class CheckButton : SimpleButton
    {
        private bool isChecked;

        public event EventHandler CheckedChanged;

        public bool Checked
        {
            get { return this.isChecked; }
            set
            {
                if (value == this.isChecked)
                {
                    return;
                }
                this.isChecked = value;
                this.BackColor = value ? SystemColors.ControlDark : SystemColors.Control;
                if (this.CheckedChanged != null)
                {
                    this.CheckedChanged(this, EventArgs.Empty);
                }
            }
        }

        protected override void OnClick(EventArgs e)
        {
            this.Checked = !this.Checked;
            base.OnClick(e);
        }
    }

    /// <summary>EditValue is the text.</summary>
    public class TextEdit : TextBox
    {
        public TextEdit()
        {
            this.Properties = new RepositoryItemTextEdit(this);
        }

        public RepositoryItemTextEdit Properties { get; private set; }

        public object EditValue
        {
            get { return this.Text; }
            set { this.Text = Convert.ToString(value); }
        }
    }

    /// <summary>EditValue is the text; setting it selects the item with that text if there is one.</summary>
    public class ComboBoxEdit : ComboBox
    {
        public ComboBoxEdit()
        {
            this.Properties = new RepositoryItemComboBox(this);
        }

        public RepositoryItemComboBox Properties { get; private set; }

        public object EditValue
        {
            get { return this.Text; }
            set
            {
                string text = Convert.ToString(value);
                int index = -1;
                for (int i = 0; i < this.Items.Count; i++)
                {
                    if (string.Equals(this.GetItemText(this.Items[i]), text, StringComparison.Ordinal))
                    {
                        index = i;
                        break;
                    }
                }
                this.SelectedIndex = index;
                if (index < 0 && this.DropDownStyle != ComboBoxStyle.DropDownList)
                {
                    this.Text = text;
                }
            }
        }
    }

    /// <summary>A number field holding a decimal Value from 0 to int.MaxValue; EditValue is Value.</summary>
    public class SpinEdit : NumericUpDown
    {
        public SpinEdit()
        {
            this.Properties = new RepositoryItemSpinEdit();
            this.Minimum = 0;
            this.Maximum = int.MaxValue;
        }

        public RepositoryItemSpinEdit Properties { get; private set; }

        public object EditValue
        {
            get { return this.Value; }
            set { this.Value = value == null || value is DBNull ? 0m : Convert.ToDecimal(value); }
        }
    }

    /// <summary>
    /// A combo box bound to Properties.DataSource. EditValue is the ValueMember of the selected row;
    /// a value that no row has is kept and shows no row.
    /// </summary>
    public class LookUpEdit : ComboBox
    {
        private object editValue;

        public LookUpEdit()
        {
            this.Properties = new RepositoryItemLookUpEdit(this);
            // Its own binding context lets the binding work before the control is on a form.
            this.BindingContext = new BindingContext();
        }

        public RepositoryItemLookUpEdit Properties { get; private set; }

        public object EditValue
        {
            get { return this.DataSource != null && this.SelectedIndex >= 0 ? this.SelectedValue : this.editValue; }
            set
            {
                this.editValue = value;
                this.ShowEditValue();
            }
        }

        internal void ShowEditValue()
        {
            if (this.DataSource == null)
            {
                return;
            }
            int index = -1;
            if (this.editValue != null && !(this.editValue is DBNull) && !string.IsNullOrEmpty(this.ValueMember))
            {
                for (int i = 0; i < this.Items.Count; i++)
                {
                    if (object.Equals(this.FilterItemOnProperty(this.Items[i], this.ValueMember), this.editValue))
                    {
                        index = i;
                        break;
                    }
                }
            }
            this.SelectedIndex = index;
            if (index < 0)
            {
                // A bound combo box may keep its first row after one reset.
                this.SelectedIndex = -1;
            }
        }
    }

    public class PanelControl : Panel, ISupportInitialize
    {
        private BorderStyles borderStyle = BorderStyles.Default;

        public PanelControl()
        {
            base.BorderStyle = System.Windows.Forms.BorderStyle.FixedSingle;
        }

        public new BorderStyles BorderStyle
        {
            get { return this.borderStyle; }
            set
            {
                this.borderStyle = value;
                base.BorderStyle = value == BorderStyles.NoBorder ? System.Windows.Forms.BorderStyle.None : System.Windows.Forms.BorderStyle.FixedSingle;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }
    }

    /// <summary>A list box of (value, image index) items that show their value's text.</summary>
    public class ImageListBoxControl : ListBox, ISupportInitialize
    {
        public new ImageListBoxItemCollection Items
        {
            get { return (ImageListBoxItemCollection)base.Items; }
        }

        /// <summary>The selected item's value, or null when nothing is selected.</summary>
        public new object SelectedValue
        {
            get
            {
                ImageListBoxItem item = this.SelectedItem as ImageListBoxItem;
                return item == null ? null : item.Value;
            }
        }

        public void BeginInit()
        {
        }

        public void EndInit()
        {
        }

        protected override ListBox.ObjectCollection CreateItemCollection()
        {
            return new ImageListBoxItemCollection(this);
        }
    }

    public class ImageListBoxItemCollection : ListBox.ObjectCollection
    {
        internal ImageListBoxItemCollection(ListBox owner)
            : base(owner)
        {
        }

        public int Add(object value, int imageIndex)
        {
            return this.Add(new ImageListBoxItem(value, imageIndex));
        }
    }

    public class ImageListBoxItem
    {
        internal ImageListBoxItem(object value, int imageIndex)
        {
            this.Value = value;
            this.ImageIndex = imageIndex;
        }

        public object Value { get; private set; }

        public int ImageIndex { get; private set; }

        public override string ToString()
        {
            return Convert.ToString(this.Value);
        }
    }

    /// <summary>A checked list of (value, description) items; a disabled item cannot be (un)checked.</summary>
    public class CheckedListBoxControl : CheckedListBox
    {
        public new CheckedListBoxItemCollection Items
        {
            get { return (CheckedListBoxItemCollection)base.Items; }
        }

        protected override ListBox.ObjectCollection CreateItemCollection()
        {
            return new CheckedListBoxItemCollection(this);
        }

        protected override void OnItemCheck(ItemCheckEventArgs ice)
        {
            CheckedListBoxItem item = base.Items[ice.Index] as CheckedListBoxItem;
            if (item != null && !item.Enabled)
            {
                ice.NewValue = ice.CurrentValue;
            }
            base.OnItemCheck(ice);
        }
    }

    public class CheckedListBoxItemCollection : CheckedListBox.ObjectCollection
    {
        internal CheckedListBoxItemCollection(CheckedListBox owner)
            : base(owner)
        {
        }

        public int Add(object value, string description, CheckState checkState, bool enabled)
        {
            return this.Add(new CheckedListBoxItem(value, description, enabled), checkState);
        }
    }

    /// <summary>Shows its description, or its value's text when there is no description.</summary>
    public class CheckedListBoxItem
    {
        internal CheckedListBoxItem(object value, string description, bool enabled)
        {
            this.Value = value;
            this.Description = description;
            this.Enabled = enabled;
        }

        public object Value { get; private set; }

        public string Description { get; private set; }

        public bool Enabled { get; private set; }

        public override string ToString()
        {
            return string.IsNullOrEmpty(this.Description) ? Convert.ToString(this.Value) : this.Description;
        }
    }
}
