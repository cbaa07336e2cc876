/*
 * Shows every value of an enum type in a drop-down-list combo box beside a "Name : " label, in a
 * fixed 240 by 24 control.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

namespace Utils.UI;

/// <summary>
/// A labelled list of the values of an enum type; Data is the selected value.
/// </summary>
public class EnumControl : BaseControl
{
    internal Label lblTitle;
    internal ComboBox cboData;

    public EnumControl(string Name, Type Type)
    {
        this.Name = Name;
        this.Type = Type;

        lblTitle = new Label { Location = new Point(0, 0), Size = new Size(104, 20), Text = Name + " : " };
        cboData = new ComboBox { Location = new Point(104, 0), Size = new Size(136, 24), DropDownStyle = ComboBoxStyle.DropDownList };
        // Items are the enum values themselves, so Data reads and takes a value of Type, not its
        // text.
        foreach (var value in Enum.GetValues(Type))
            cboData.Items.Add(value);

        Controls.Add(cboData);
        Controls.Add(lblTitle);
        Size = new Size(240, 24);
    }

    public override object Data
    {
        get => cboData.SelectedItem;
        set => cboData.SelectedItem = value;
    }
}
