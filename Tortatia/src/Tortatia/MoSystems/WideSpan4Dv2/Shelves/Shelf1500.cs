/*
 * Models the 1500 lb Wide Span 4D shelf as a single slab drawn from the shelf position upward with
 * no base offset. Its side view, front view and 3D cube all use the full thickness. Quoting adds
 * one assembly per shelf, coded from the width minus 2 and the depth, while CreateProduct uses the
 * full width. Depth choices depend on role checks at call time.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using System;
using System.Collections.Generic;
using Utils.Core;
using Tortatia.Products.Shared;
using Tortatia.MoSystems.WideSpan4Dv2;
using ProductsNET;

namespace Tortatia.MoSystems.WideSpan4Dv2.Shelves
{
    /// <summary>
    /// Wide Span 4D 1500 lb capacity Shelf
    /// </summary>
    public class Shelf1500 : AbstractShelf
    {
        public const string Id = "WideSpan4D1500_True";

        public Shelf1500()
        {
            PrivateName = "Capacity 1500 lb";
            PrivateDescription = "ASS'Y 4D-1500 SHELVES (WITH DROP PANELS)";
            // 3 units thick; unlike Shelf1000 there is no lift, so every view starts at the shelf
            // position.
            PrivateThickness = 3;
            ImageLink = "Tortatia/Resources/Shelves/4D-1000.png";
        }

        public override void Calculate(Tortatia.MoMoney.BOM quote, Section section)
        {
            // One assembly per shelf, in the system's shelving color.
            quote.AddProduct(1, ProductCode(), "", section.GetSystem().GetShelvingColor(),
                Tortatia.MoMoney.Material.MaterialEnum.Normal);
        }

        public override IProduct2 CreateProduct()
        {
            // The product gets the full width and depth, not the reduced width used in
            // ProductCode.
            return Product.Create<AlsaRo.WideSpan4D.Shelf1500>(Shelf.Width, Shelf.Depth);
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            drawer.DrawRectangle(x, y, width, Thickness, global::System.Drawing.Color.Black, global::System.Drawing.Color.Red);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // Inside sales managers are checked first and win over IsTortatia, whose range stops
            // at 48; everyone else gets 24 to 48 in steps of 6.
            if (MoClient.MoClientAccess.IsInsideSalesManager())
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
            // The shelving's default support option is the only one offered.
            options.Add(WideSpan4Dv2Shelving.DefaultShelfSupportOption());
            return options;
        }

        public override void Render(IDrawer3D drawer)
        {
            //Base
            drawer.DrawCube(0, 1, 0, Shelf.Depth, Shelf.Width - 2, Thickness);
        }

        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            // Same slab as DrawSide, but measured across the depth.
            drawer.DrawRectangle(x, y, depth, Thickness, global::System.Drawing.Color.Black, global::System.Drawing.Color.Red);
        }

        protected override string ProductCode()
        {
            // For Width 62 and Depth 36 the values formatted are 60 and 36, the same width
            // reduction Render uses.
            return ProductAPI.Format("4D.SD1500DP.{0:0000_8TH}.{1:0000_8TH}", Shelf.Width - 2, Shelf.Depth);
        }
    }
}
