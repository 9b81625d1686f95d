using System;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using DevExpress.Utils;
using DevExpress.XtraGrid.Columns;
using DevExpress.XtraGrid.Views.Grid;

/// <summary>
/// Converts database values for display and arithmetic. Null and DBNull read as empty text, zero,
/// false, the smallest date or no image.
/// </summary>
internal sealed class ValueConverter
{
    public ValueConverter()
    {
    }

    private static bool IsEmpty(object value)
    {
        return value == null || value == DBNull.Value;
    }

    public static string ToText(object value)
    {
        return IsEmpty(value) ? string.Empty : value.ToString();
    }

    public static string ToDisplayText(object value)
    {
        return ToText(value);
    }

    public static double ToDouble(object value)
    {
        return IsEmpty(value) ? 0d : Convert.ToDouble(value);
    }

    public static int ToInt(object value)
    {
        return IsEmpty(value) ? 0 : Convert.ToInt32(value);
    }

    public static bool ToBool(object value)
    {
        return !IsEmpty(value) && Convert.ToBoolean(value);
    }

    public static DateTime ToDateTime(object value)
    {
        return IsEmpty(value) ? DateTime.MinValue : Convert.ToDateTime(value);
    }

    public static Image ByteToImage(object value)
    {
        byte[] bytes = IsEmpty(value) ? null : (byte[])value;
        if (bytes == null || bytes.Length == 0)
        {
            return null;
        }
        return Image.FromStream(new MemoryStream(bytes));
    }

    /// <summary>
    /// Adds a column showing fieldName to the grid view. A format such as n2 shows the field as a
    /// number with that many decimals.
    /// </summary>
    public static void AddGridColumn(GridView view, string caption, string fieldName, string name, int width, bool allowEdit, string format, bool visible, int visibleIndex)
    {
        GridColumn column = new GridColumn();
        column.Caption = caption;
        column.FieldName = fieldName;
        column.Name = name;
        column.Width = width;
        column.OptionsColumn.AllowEdit = allowEdit;
        if (!format.Equals(string.Empty))
        {
            column.DisplayFormat.FormatType = FormatType.Numeric;
            column.DisplayFormat.FormatString = format;
        }
        column.Visible = visible;
        column.VisibleIndex = visibleIndex;
        view.Columns.Add(column);
    }

    /// <summary>
    /// Up moves the focus to previous and Down to next; other keys leave it where it is.
    /// </summary>
    public static void MoveFocus(Keys key, Control previous, Control next)
    {
        if (key == Keys.Up)
        {
            previous.Focus();
        }
        else if (key == Keys.Down)
        {
            next.Focus();
        }
    }
}
