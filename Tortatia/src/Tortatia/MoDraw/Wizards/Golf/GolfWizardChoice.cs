/*
 * Holds one candidate from the golf search: a space width and length and the golf-bag count it
 * yields.
 */
using Foundation;
using Foundation.Windows;

namespace Tortatia.MoDraw.Wizards.Golf
{
    public class GolfWizardChoice
    {
        #region Properties

        public int GolfBagCount { get; set; }
        public float Width { get; set; }
        public float Length { get; set; }

        #endregion Properties
    }
}
