/*
 * Windowless combo box that stores its properties and selected value without drawing anything;
 * ValueChanged fires only through Touch from a derived class.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using QWF = System.Windows.Forms;

namespace Foundation.Windows.Dummy;

internal class ComboBox : Windows.ComboBox.IComboBox
{
    public event ChangeHandler ValueChanged;

    public Size MinimumSize { get; set; }
    public object SelectedValue { get; set; }
    public bool Visible { get; set; }
    public bool Enabled { get; set; }
    /// <summary>
    /// The choices are dropped, so SelectedValue keeps whatever was last assigned to it.
    /// </summary>
    public void SetChoices(IList<IChoice> choices)
    { }

    protected void Touch() => ValueChanged?.Invoke();
}
