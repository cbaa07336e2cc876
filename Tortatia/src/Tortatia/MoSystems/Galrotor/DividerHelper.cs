/*
 * A plain holder of public, mutable divider settings: angle, X and Z offsets, the divider part and
 * an optional-divider flag.
 */
using Tortatia.MoParts;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Galrotor
{
    public class DividerHelper
    {
        #region Fields

        public float DividerAngle;
        public Part DividerPart = new Divider();
        public float DividerX;
        public float DividerZ;
        public bool HasOptDivider;

        #endregion Fields
    }
}
