/*
 * Models a beam-only shelf: a front beam and a back beam, with cross pieces spaced 12 apart
 * between them. The class is its own IProduct2, taking width and depth from the shelf and height
 * from Thickness. Calculate and Render use the same cross-piece count formula, so the quoted
 * pieces match the drawn ones; changing one without the other splits them. When it is the system's
 * default shelf type, the shelving swaps in ShelfBeamOnlyTop1000 for the top.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using Utils.Core;
using Tortatia.MoMoney;
using ProductsNET;
using DrawingNET;

namespace Tortatia.MoSystems.WideSpan4Dv2.Shelves
{
    public class ShelfBeamOnly1000 : AbstractShelf, IProduct2
    {
        public const string Id = "WideSpan4DBeamOnly1000";

        public float Width => Shelf.Width;

        public float Depth => Shelf.Depth;

        /// <summary>
        /// Height reports Thickness, which is 2 for this shelf.
        /// </summary>
        public float Height => Thickness;

        public ShelfBeamOnly1000()
        {
            PrivateName = "Beams Only (1000)";
            PrivateDescription = "ASS'Y 4D-1000 SHELVES (WITHOUT DROP PANELS)";
            PrivateThickness = 2;
            ImageLink = "Tortatia/Resources/Shelves/4D-1000.png";
        }

        public override void Calculate(Tortatia.MoMoney.BOM quote, Section section)
        {
            // The beam code uses the full shelf width, unlike the slab shelves, which subtract 2.
            var code1 = BOM.Format("4D.SM3000.{0:0000_8TH}.01", Shelf.Width);
            // The cross piece code is built from the depth minus 1.
            var code2 = BOM.Format("4D.CM.{0:00}875.01", Shelf.Depth - 1);
            // Two beams, one front and one back.
            quote.AddProduct(2, code1, "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
            // Examples: Width 50 gives ceil(38/12) = 4 pieces, and Width 36 gives ceil(24/12) = 2.
            int amount = (int)Math.Ceiling((((double)this.Shelf.Width) - 12) / 12);
            quote.AddProduct(amount, code2, "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
        }

        public override IProduct2 CreateProduct()
        {
            // Returns itself, since this class implements IProduct2 directly.
            return this;
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            drawer.DrawRectangle(x, y, width, Thickness, global::System.Drawing.Color.Black,
                global::System.Drawing.Color.Red);
        }


        /// <summary>
        /// IsElreLor also gets the 18 to 60 depth range here.
        /// </summary>
        public override IEnumerable<float> GetAvailableDepths()
        {
            // IsElreLor joins inside sales managers in the widest range, and both win over
            // IsTortatia.
            if (MoClient.MoClientAccess.IsInsideSalesManager() || MoClient.MoClientAccess.IsElreLor)
            {
                foreach (float f in GenericService.GetFloats(18, 60, 1))
                {
                    yield return f;
                }
            }
            else if (MoClient.MoClientAccess.IsTortatia())
            {
                foreach (float f in GenericService.GetFloats(18, 48, 1))
                {
                    yield return f;
                }
            }
            else
            {
                yield return 24;
                yield return 30;
                yield return 36;
                yield return 42;
                yield return 48;
            }
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> options = new GenericCollection<ShelfSupportOption>();
            options.Add(WideSpan4Dv2Shelving.DefaultShelfSupportOption());
            return options;
        }

        public override void Render(IDrawer3D drawer)
        {
            //Front Base
            drawer.DrawCube(0, 1, 0, 0.75f, Shelf.Width - 2, Thickness);
            //Back Base
            drawer.DrawCube(Shelf.Depth - 0.75f, 1, 0, 0.75f, Shelf.Width - 2, Thickness);

            //Cross Pieces
            drawer.Save();
            // Same count as Calculate. The shift makes the last piece land at Width - 12; for
            // Width 50, 4 pieces sit at 2, 14, 26 and 38.
            int amount = (int)Math.Ceiling((((double)this.Shelf.Width) - 12) / 12);
            drawer.Translate(0, Shelf.Width - amount * 12, 0);

            for (int i = 0; i < amount; i++)
            {
                // Each piece fills the gap between the two 0.75-deep beams (0.75 to Depth - 0.75)
                // and starts at half the thickness.
                drawer.DrawCube(0.75f, 1, Thickness / 2, Shelf.Depth - 1.5f, 2.25f, 0.719f);
                drawer.Translate(0, 12, 0);
            }


            // Restoring undoes every translation added in the loop, so later drawing is not
            // offset.
            drawer.Restore();
        }

        public Drawing CreateDefaultDrawing()
        {
            // Returns an empty Drawing.
            return new Drawing();
        }

        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            drawer.DrawRectangle(x, y, depth, Thickness, global::System.Drawing.Color.Black,
                global::System.Drawing.Color.Red);
        }
    }
}
