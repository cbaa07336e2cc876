using DrawingNET;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.MoSystems.WideSpan4Dv2;
using Tortatia.Products.Shared;
using ProductsNET;
using System.Collections.Generic;
using Utils.Core;

namespace Tortatia.Products.BulkNRollGen2.Components
{
    /// <summary>
    /// Golf bag support of the B&amp;R golf shelving. Pricing, drawing and geometry are delegated to
    /// a LongSpanGolfSupport built from this shelf's width, depth and double-face flag.
    /// </summary>
    public class BKGolfSupportShelf : AbstractShelf
    {
        public const string Name = "BKGolfSupportShelf";

        public BKGolfSupportShelf()
        {
            PrivateName = "B&R Golf Bag Support";
            PrivateDescription = "B&R Golf Bag Support";
            PrivateThickness = 5.125f;
            ImageLink = "Tortatia/Resources/Shelves/GolfSupportShelf.png";
        }

        public override void Calculate(BOM quote, Section section)
        {
            GetProduct().Calculate(quote);
        }

        public override IProduct2 CreateProduct()
        {
            return new CustomProduct(DrawIsometric);
        }

        public override string Description()
        {
            return "GOLF BAG SUPPORT";
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            drawer.Save();
            drawer.Translate(x, y);
            GetProduct().DrawSide(drawer);
            drawer.Restore();
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            return new float[] { 15, 16, 30 };
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            var list = new GenericCollection<ShelfSupportOption>();
            list.Add(WideSpan4Dv2Shelving.DefaultShelfSupportOption());
            return list;
        }

        public override void Render(IDrawer3D drawer)
        {
            GetProduct().Render(drawer);
        }

        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            drawer.Save();
            drawer.Translate(x, y);
            GetProduct().DrawFront(drawer);
            drawer.Restore();
        }

        private void DrawIsometric(Drawing drawer)
        {
            GetProduct().DrawIsometric(drawer);
        }

        private LongSpanGolfSupport GetProduct()
        {
            return new LongSpanGolfSupport
            {
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                DoubleFace = Shelf.GetSection().Carriage.IsDoubleFace
            };
        }
    }
}
