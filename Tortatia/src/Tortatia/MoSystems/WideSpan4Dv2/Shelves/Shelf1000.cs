/*
 * Models the 1000 lb Wide Span 4D shelf as a beam raised BeamBase above the shelf position. The
 * side view, front view, 3D cube and bottom position all apply that same 2-unit lift. Quoting adds
 * one assembly whose code is built from the shelf width minus 2 and the depth. CreateProduct
 * passes the full width instead. Depth choices come from role checks on MoClient.MoClientAccess,
 * and the only support option offered is the shelving's default.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using System;
using System.Collections.Generic;
using Utils.Core;
using Tortatia.Products.Shared;
using Tortatia.MoSystems.WideSpan4Dv2;
using AlsaRo.WideSpan4D;
using Tortatia.MoMoney;
using ProductsNET;
using Section = Tortatia.Products.Shared.Section;

namespace Tortatia.MoSystems.WideSpan4Dv2.Shelves
{
    /// <summary>
    /// Wide Span 4D 1000 lb capacity Shelf
    /// </summary>
    public class Shelf1000 : AbstractShelf
    {
        public const string Id = "WideSpan4D1500";
        /// <summary>
        /// Vertical offset of the beam above the shelf position; DrawSide, DrawFrontStandard,
        /// Render and GetBottomPosition all add it.
        /// </summary>
        const float BeamBase = 2;

        const float BeamHeight = 3;

        public Shelf1000()
        {
            PrivateName = "Capacity 1000 lb";
            PrivateDescription = "ASS'Y 4D-1000 SHELVES (WITH DROP PANELS)";
            // 5 equals BeamBase plus BeamHeight, so the drawn beam ends exactly at the top of the
            // stated thickness.
            PrivateThickness = 5;
            ImageLink = "Tortatia/Resources/Shelves/4D-1000.png";
        }

        public override void Calculate(BOM quote, Section section)
        {
            // One assembly per shelf, coloured with the shelving color of the section's system.
            quote.AddProduct(1, ProductCode(), "", section.GetSystem().GetShelvingColor(),
                Tortatia.MoMoney.Material.MaterialEnum.Normal);
        }

        public override IProduct2 CreateProduct()
        {
            return Product.Create<AlsaRo.WideSpan4D.Shelf1000>(Shelf.Width, Shelf.Depth);
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            // The rectangle covers y+2 to y+5, so only the upper 3 of the 5 thickness units are
            // filled.
            drawer.DrawRectangle(x, y + BeamBase, width, BeamHeight, global::System.Drawing.Color.Black, global::System.Drawing.Color.Red);
        }

        /// <summary>
        /// Depth choices by role: inside sales managers get 18 to 60, IsTortatia gets 18 to 48, and
        /// everyone else gets the five fixed depths.
        /// </summary>
        public override IEnumerable<float> GetAvailableDepths()
        {
            if (MoClient.MoClientAccess.IsInsideSalesManager())
            {
                // The inside sales manager check runs first, so it wins when IsTortatia is also
                // true.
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
            // A fresh default option is returned on each call, and it is the only choice.
            options.Add(WideSpan4Dv2Shelving.DefaultShelfSupportOption());
            return options;
        }

        public override void Render(IDrawer3D drawer)
        {
            //Base
            drawer.DrawCube(0, 1, BeamBase, Shelf.Depth, Shelf.Width - 2, BeamHeight);
        }

        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            drawer.DrawRectangle(x, y + BeamBase, depth, BeamHeight, global::System.Drawing.Color.Black, global::System.Drawing.Color.Red);
        }

        protected override string ProductCode()
        {
            // The width reduction matches the rendered cube; for Width 50 and Depth 24 the values
            // formatted are 48 and 24.
            return ProductAPI.Format("4D.S1000DP.{0:0000_8TH}.{1:0000_8TH}", Shelf.Width - 2, Shelf.Depth);
        }

        public override float GetBottomPosition(Shelf shelf)
        {
            // Example: a base result of 40 becomes 42, the underside of the raised beam.
            return base.GetBottomPosition(shelf) + BeamBase;
        }

        public override float GetTopPosition(Shelf shelf)
        {
            // The top is not shifted, so only the bottom moves by BeamBase.
            return base.GetTopPosition(shelf);
        }
    }
}
