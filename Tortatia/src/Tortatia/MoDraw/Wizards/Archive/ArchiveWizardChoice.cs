/*
 * Holds one candidate from the archive search: a space width and length and the box count it
 * yields.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Wizards.Archive
{
    public class ArchiveWizardChoice
    {
        #region Properties
        public int BoxesCount { get; set; }
        public float Width { get; set; }
        public float Length { get; set; }
        #endregion Properties
    }
}
