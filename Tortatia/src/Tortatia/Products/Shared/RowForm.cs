using System.Windows.Forms;
using Utils.Windows.WinForms;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Properties of the selected aisles: their width. They are edited on a clone of the system:
    /// the first selected aisle is shown, and on OK the others take its width and the clone
    /// replaces the system.
    /// </summary>
    public class RowForm
    {
        public static bool Show(GenericSystem system)
        {
            var clone = (GenericSystem)system.Clone();
            var rows = clone.ManagerRows.GetSelectedAisleRows();
            if (rows.Count == 0)
            {
                return false;
            }

            Row edited = rows.First;
            var content = WinFormsFactory.ToWinForms(RowControl.Create(new RowProperty(edited)));
            if (CoreSystemForm.ShowDialog("Aisle Properties", content, false) != DialogResult.OK)
            {
                return false;
            }

            foreach (Row row in rows)
            {
                row.Width = edited.Width;
            }

            clone.ReLink();
            return true;
        }
    }
}
