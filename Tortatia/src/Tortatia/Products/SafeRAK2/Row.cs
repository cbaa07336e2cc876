/*
 * Holds selection, description, racking height and pallets per bay for one row; Configure has an
 * empty body and does not call the base.
 */
using Foundation.Drawing;
using MoDraw;

namespace Tortatia.Products.SafeRAK2
{
    public class Row : global::MoDraw.Product
    {
        public bool Selected { get; set; } = false;

        public string Description { get; set; }

        public double RackingHeight { get; set; }

        public int PalletsPerBay { get; set; }

        public override void Configure()
        {
            
        }
    }
}
