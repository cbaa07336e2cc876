/*
 * Build sets RealWidth to 0.6875 less than Width and Offset to half the difference, 0.34375, which
 * centres the real width. The constructor runs Build.
 */
using Tortatia.MoParts;

namespace Tortatia.MoSystems.Galrotor
{
    public class ShelfAssembly : PartAssembly
    {
        public ShelfAssembly()
        {
            Build();
        }

        protected float Offset;
        protected float RealWidth;

        protected override void Build()
        {
            RealWidth = Width - 0.6875f;
            Offset = (Width - RealWidth) / 2;
        }
    }
}
