/*
 * A product that holds row settings: selection flag, description, racking height and pallets per
 * bay. Its Configure does nothing.
 */
using Tortatia.Products.SafeRAK;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.Utilities;
using MoDraw;

namespace Tortatia.SafeRAK
{
    public class Row : Product
    {
        public bool Selected { get; set; }

        public string Description { get; set; }

        public double RackingHeight { get; set; }

        public int PalletsPerBay { get; set; }

        public override void Configure()
        {
        }
    }
}
