/*
 * Models the top-of-section version of the beam-only shelf: the same two beams, with no cross
 * pieces. WideSpan4Dv2Shelving.GetTopShelf chooses it when the system's default shelf type is
 * ShelfBeamOnly1000. Its quote lists only the two beams, sized by the section length rather than
 * the shelf width. The class is its own IProduct2, with width and depth from the shelf and height
 * from Thickness.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using Utils.Core;
using Tortatia.MoMoney;
using ProductsNET;
using DrawingNET;

namespace Tortatia.MoSystems.WideSpan4Dv2.Shelves
{
    public class ShelfBeamOnlyTop1000 : AbstractShelf, IProduct2
    {
        /// <summary>
        /// Registered in WideSpan4Dv2Shelving.Initialize and looked up by GetTopShelf;
        /// GetAvailableShelfs does not list it.
        /// </summary>
        public const string Id = "WideSpan4DBeamOnlyTop1000";

        public float Width => Shelf.Width;

        public float Depth => Shelf.Depth;

        /// <summary>
        /// Height reports Thickness, 2 here.
        /// </summary>
        public float Height => Thickness;

        public ShelfBeamOnlyTop1000()
        {
            PrivateName = "Beams Only (1000)";
            PrivateDescription = "ASS'Y 4D-1000 SHELVES (WITHOUT DROP PANELS)";
            PrivateThickness = 2;
            ImageLink = "Tortatia/Resources/Shelves/4D-1000.png";
        }

        public override void Calculate(Tortatia.MoMoney.BOM quote, Section section)
        {
            // Sized from section.Length, where ShelfBeamOnly1000 uses Shelf.Width.
            var code1 = BOM.Format("4D.SM3000.{0:0000_8TH}.01", section.Length);
            // Only the front and back beams are quoted, matching Render, which draws no cross
            // pieces.
            quote.AddProduct(2, code1, "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
        }

        public override IProduct2 CreateProduct()
        {
            // Returns itself as the product.
            return this;
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            drawer.DrawRectangle(x, y, width, Thickness, global::System.Drawing.Color.Black,
                global::System.Drawing.Color.Red);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // Same depth rules as ShelfBeamOnly1000, with IsElreLor in the widest range.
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
            // The shelving's default support option is the only one.
            options.Add(WideSpan4Dv2Shelving.DefaultShelfSupportOption());
            return options;
        }

        /// <summary>
        /// Draws only two 0.75-deep beams at the front and back, each inset 1 from the ends and
        /// Width - 2 long.
        /// </summary>
        public override void Render(IDrawer3D drawer)
        {
            //Front Base
            drawer.DrawCube(0, 1, 0, 0.75f, Shelf.Width - 2, Thickness);
            //Back Base
            drawer.DrawCube(Shelf.Depth - 0.75f, 1, 0, 0.75f, Shelf.Width - 2, Thickness);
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
