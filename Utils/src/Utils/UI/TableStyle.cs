/*
 * Collects column descriptions for a table, one ColumnStyle per column, in the order they are
 * added. Each Add method sets a column type (text box, combo box, check box or tree) together with
 * its header, width and options. It returns the new column's position in Columns.
 */
using System.Collections.Generic;
using Utils.Core;

namespace Utils.UI;

public class TableStyle
{
    public GenericCollection<ColumnStyle> Columns = new GenericCollection<ColumnStyle>();

    public int AddColumn(string header, int width, bool isReadOnly)
    {
        // Text column with upper-casing and word wrap both turned off.
        return AddColumn(header, width, isReadOnly, false, false);
    }

    public int AddColumn(string header, int width, bool isReadOnly, bool toUpper, bool wordWrap)
    {
        return AddColumn(new ColumnStyle()
        {
            Type = ColumnStyle.ColumnType.TextBox,
            Header = header,
            Width = width,
            IsReadOnly = isReadOnly,
            ToUpper = toUpper,
            WordWrap = wordWrap
        });
    }

    public int AddColumnCombo(string header, int width, bool readOnly, List<ColumnStyle.Choice> choices)
    {
        return AddColumn(new ColumnStyle()
        {
            Type = ColumnStyle.ColumnType.ComboBox,
            Header = header,
            Width = width,
            IsReadOnly = readOnly,
            Choices = choices
        });
    }

    public int AddColumnCheckBox(string header, int width, bool readOnly)
    {
        return AddColumn(new ColumnStyle()
        {
            Type = ColumnStyle.ColumnType.CheckBox,
            Header = header,
            Width = width,
            IsReadOnly = readOnly
        });
    }

    /// <summary>
    /// Takes the same options as a text column but uses the tree type.
    /// </summary>
    public int AddColumnTree(string header, int width, bool isReadOnly, bool toUpper, bool wordWrap)
    {
        return AddColumn(new ColumnStyle()
        {
            Type = ColumnStyle.ColumnType.TreeBox,
            Header = header,
            Width = width,
            IsReadOnly = isReadOnly,
            ToUpper = toUpper,
            WordWrap = wordWrap
        });
    }

    private int AddColumn(ColumnStyle column)
    {
        Columns.Add(column);
        // Index of the column just added. For example, the first call returns 0 and the third
        // returns 2.
        return Columns.Count - 1;
    }
}
