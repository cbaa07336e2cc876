/*
 * A rod tied to one section. It is priced by cut length, and it is drawn and rendered 6 in from
 * the section's width edge along its length.
 */
using Tortatia.MoDraw;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2 {
  public class Rod : Product {
    public Section Section { get; set; }

    public override void Calculate(Quote quote) {
      quote.Paint(string.Empty, () => {
        if (this.Section.HasMotor) {
          // A motorised section gets a rod 2 shorter: for full length 120, this is 102.375 against
          // 104.375.
          quote.AddProduct(1, "SR60.319.{0:000.000}", Section.FullLength - 17.625);
        } else {
          quote.AddProduct(1, "SR60.319.{0:000.000}", Section.FullLength - 15.625);
        }
      });
    }

    public static Rod Create(Section section) => new() {
      Section = section
    };

    public override void Draw(Foundation.Drawing.IDrawer drawer) {
      drawer.DrawRectangle(Section.Width - 6, 0, 1, Section.Length);
    }

    public override void Render(Foundation.Drawing3D.IDrawer3D drawer) {
      // The cube uses the same offset as the 2D rectangle, raised 2.5.
      drawer.DrawCube(Section.Width - 6, 0, 2.50, 1, Section.Length, 1);
    }
  }
}
