// Stand-in for the DevExpress control library, a commercial product that no package registry serves.
// Written from what this project's sources call; small enums and helper types shared by the controls.
using System.Drawing;
using System.Windows.Forms;

namespace DevExpress.Utils
{
    public enum FormatType
    {
        None,
        Numeric
    }

    public enum HorzAlignment
    {
        Default
    }

    /// <summary>Display format of a grid column.</summary>
    public class FormatInfo
    {
        public FormatInfo()
        {
            this.FormatString = string.Empty;
        }

        public FormatType FormatType { get; set; }

        public string FormatString { get; set; }
    }

    /// <summary>Appearance of a label or button; setting Font applies it to the control.</summary>
    public class AppearanceObject
    {
        private readonly Control owner;

        internal AppearanceObject(Control owner)
        {
            this.owner = owner;
            this.Options = new AppearanceOptions();
        }

        public Font Font
        {
            get { return this.owner.Font; }
            set { this.owner.Font = value; }
        }

        public AppearanceOptions Options { get; private set; }
    }

    public class AppearanceOptions
    {
        public bool UseFont { get; set; }
    }
}

namespace DevExpress.Data
{
    public enum ColumnSortOrder
    {
        None
    }
}

namespace DevExpress.XtraEditors.ViewInfo
{
    // The sources only name this namespace in a using directive.
    internal static class NamespaceMarker
    {
    }
}

namespace DevExpress.XtraGrid.Drawing
{
    // The sources only name this namespace in a using directive.
    internal static class NamespaceMarker
    {
    }
}
