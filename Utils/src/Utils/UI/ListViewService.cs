using System.Windows.Forms;

namespace Utils.UI;

public static class ListViewService
{
    /// <summary>
    /// Index of the first selected item, or -1 when none is selected.
    /// </summary>
    public static int GetSelectedIndex(ListView listView)
    {
        return listView.SelectedIndices.Count > 0 ? listView.SelectedIndices[0] : -1;
    }

    /// <summary>
    /// Selects the item at index; an index outside the list selects nothing.
    /// </summary>
    public static void SetSelectedIndex(ListView listView, int index)
    {
        listView.SelectedItems.Clear();
        if (index >= 0 && index < listView.Items.Count)
            listView.Items[index].Selected = true;
    }
}
