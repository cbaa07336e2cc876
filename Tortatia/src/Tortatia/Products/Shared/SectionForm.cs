using System.Windows.Forms;
using Utils.Windows.WinForms;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// Properties of the selected sections. They are edited on a clone of the system: the first
    /// selected section is shown, and on OK the others take its values and the clone replaces the
    /// system.
    /// </summary>
    public class SectionForm
    {
        public static bool Show(BaseSystem system)
        {
            var clone = (BaseSystem)system.Clone();
            var sections = clone.ManagerRows.GetSelectedSections();
            if (sections.Count == 0)
            {
                return false;
            }

            Section edited = sections.First;
            var content = WinFormsFactory.ToWinForms(SectionGeneralPage.Create(new SectionProperty(edited)));
            if (CoreSystemForm.ShowDialog("Section Properties", content, false) != DialogResult.OK)
            {
                return false;
            }

            foreach (Section section in sections)
            {
                if (section != edited)
                {
                    section.Copy(edited);
                    section.CloseBack.Copy(edited.CloseBack);
                }
            }

            clone.ReLink();
            return true;
        }
    }
}
