/*
 * Holds row settings for selection, description, racking height and pallets; Configure does
 * nothing.
 */
using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2 {
  public class Row : Product {

    public bool Selected { get; set; }

    public string Description { get; set; }

    public double RackingHeight { get; set; }

    public int PalletsPerBay { get; set; }

    public override void Configure() {
    }


  }
}
