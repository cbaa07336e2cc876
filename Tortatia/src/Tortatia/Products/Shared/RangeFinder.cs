/*
 * Holds CalculateBOM, which leaves the given BOM unchanged.
 */
namespace Tortatia.Products.Shared
{
    public class RangeFinder
    {
        #region Public Methods

        public void CalculateBOM(Tortatia.MoMoney.BOM BOM)
        {
        }

        #endregion
    }
}
