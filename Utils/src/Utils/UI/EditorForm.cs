using System.Windows.Forms;

namespace Utils.UI;

/// <summary>
/// A dialog that edits an object in place: changes go straight into the given object.
/// </summary>
public class EditorForm : Form
{
    public EditorForm(object anObject, string title)
    {
        Text = title;
        StartPosition = FormStartPosition.CenterParent;
        Controls.Add(new PropertyGrid { Dock = DockStyle.Fill, SelectedObject = anObject });
    }
}
