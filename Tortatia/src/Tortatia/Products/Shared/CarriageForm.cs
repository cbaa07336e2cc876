using System.Windows.Forms;
using Utils.Windows;
using Utils.Windows.WinForms;
using Factory = Utils.Windows.Factory;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Properties of the selected carriages: general, panel and shelving pages. They are edited on
    /// a clone of the system: the first selected carriage is shown, and on OK the others take its
    /// values and the clone replaces the system.
    /// </summary>
    public class CarriageForm
    {
        public static bool Show(BaseSystem system)
        {
            var clone = (BaseSystem)system.Clone();
            var carriages = clone.ManagerRows.GetSelectedCarriages();
            if (carriages.Count == 0)
            {
                return false;
            }

            Carriage edited = carriages.First;
            var property = new CarriageProperty(edited);
            Notebook pages = Factory.Current.CreateNotebook();
            pages.AddPage(new Page("General", CarriageGeneralPage.Create(property)));
            pages.AddPage(new Page("Panels", CarriagePanelPage.Create(property)));
            pages.AddPage(new Page("Shelving", CarriageShelvingPage.Create(property)));

            if (CoreSystemForm.ShowDialog("Carriage Properties", WinFormsFactory.ToWinForms(pages), false) != DialogResult.OK)
            {
                return false;
            }

            foreach (Carriage carriage in carriages)
            {
                if (carriage != edited)
                {
                    carriage.Copy(edited);
                    carriage.CloseBack.Copy(edited.CloseBack);
                }
            }

            clone.ReLink();
            return true;
        }
    }
}
