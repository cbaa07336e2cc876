/*
 * WinForms drop-down list that holds IChoice items and exposes the selected item's Value as
 * SelectedValue. SetChoices replaces the items and widens the drop-down to fit the longest
 * description; each selection change resizes the closed box to the selected text before
 * ValueChanged is raised. Widths come from measuring text with the control's current Font.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.WinForms;

internal sealed class ComboBox : QWF.ComboBox, Windows.ComboBox.IComboBox
{
    public object SelectedValue
    {
        // Null when nothing is selected or the selected item is not an IChoice.
        get => (SelectedItem as IChoice)?.Value;
        set
        {
            // Values are matched with Equals. When nothing matches and the list has items, the
            // setter calls itself with the first item's value, which then matches item 0: for
            // values 1, 2 and 3, assigning 5 selects the item with value 1. With an empty list
            // nothing changes.
            IChoice choice = Items.Cast<IChoice>().Where(choice => choice.Value.Equals(value))?.FirstOrDefault();
            if (choice != null)
                SelectedIndex = Items.IndexOf(choice);
            else if (Items.Count > 0)
                SelectedValue = (Items[0] as IChoice)?.Value;
        }
    }

    public event ChangeHandler ValueChanged;

    public ComboBox()
    {
        Width = 40;
        // DropDownList allows picking from the list only, with no typed text.
        DropDownStyle = QWF.ComboBoxStyle.DropDownList;
        Dock = DockStyle.Fill;

        SelectedIndexChanged += ComboBoxChanged;
    }

    #region IComboBox

    public void SetChoices(IList<IChoice> choices)
    {
        // Clearing the items also clears the selection, so SelectedValue reads null until a value
        // is assigned.
        Items.Clear();

        foreach (IChoice c in choices)
            Items.Add(c);

        AdjustDropDownWidth();
    }

    #endregion IComboBox

    #region Events

    private void AdjustDropDownWidth()
    {
        int maxWidth = 0;

        int addition = Padding.Horizontal + Margin.Horizontal;
        // The extra 0 keeps Max from running on an empty sequence, which would throw. For
        // descriptions measuring 80 and 120 pixels, padding plus margin of 6 and a 17-pixel scroll
        // bar, DropDownWidth becomes 143.
        maxWidth = Items.Cast<IChoice>().Select(GetTextWidth).Concat([maxWidth]).Max();
        DropDownWidth = maxWidth + addition + SystemInformation.VerticalScrollBarWidth;
    }

    private void AdjustWidth()
    {
        // The closed box is sized from the item's ToString, while the drop-down uses Description.
        string text = SelectedItem?.ToString();
        int textWidth = GetTextWidth(text);
        int addition = Padding.Horizontal + Margin.Horizontal;

        Width = textWidth + addition + SystemInformation.VerticalScrollBarWidth;
    }

    private void ComboBoxChanged(object sender, EventArgs args)
    {
        // The width is updated before ValueChanged, so handlers already see the new size.
        AdjustWidth();
        ValueChanged?.Invoke();
    }

    private int GetTextWidth(IChoice choice) => GetTextWidth(choice.Description);

    private int GetTextWidth(string text)
    {
        // A Graphics object is created and disposed on every measurement; the width is cut down to
        // a whole number of pixels.
        using var g = CreateGraphics();
        SizeF textSize = g.MeasureString(text, Font);
        return (int)textSize.Width;
    }

    #endregion Events

    #region IControl

    bool Control.IControl.Visible
    {
        get => Visible;
        set => Visible = value;
    }

    bool Control.IControl.Enabled
    {
        get => Enabled;
        set => Enabled = value;
    }

    #endregion IControl
}
