/*
 * Models a golf bag base shelf. Calculation, side and front drawing, isometric drawing and the bag
 * count are all delegated to a LongSpanGolfBaseShelf, built anew on each call from the shelf's
 * width, depth and double-face flag. The 3D render draws that product and then a row of golf bag
 * models from a shared STEP resource. On a double-face carriage the row is mirrored to the back
 * face.
 */
using DrawingNET;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Foundation.Platform;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.MoSystems.WideSpan4Dv2;
using Tortatia.Products.Shared;
using ProductsNET;
using System;
using System.IO;

namespace Tortatia.Products.BulkNRollGen2.Components
{
    public class BKGolfBaseShelf : AbstractShelf
    {
        public const string Name = "BKGolfBaseShelf";

        public BKGolfBaseShelf()
        {
            PrivateName = "B&R Golf Bag Base Shelf";
            PrivateDescription = "B&R Golf Bag Base Shelf";
            PrivateThickness = 5.2f;
            ImageLink = "Tortatia/Resources/Shelves/GolfBagBase.png";
        }

        public override void Calculate(BOM quote, Section section)
        {
            GetProduct().Calculate(quote);
        }

        /// <summary>
        /// Lazy loads the STEP model on its first render, and all instances then share it.
        /// </summary>
        public static Lazy<IDrawable3D> GolfBagSTEP = new Lazy<IDrawable3D>(() => 
        Factory.LoadSTEP(new MemoryStream(TortatiaResources.GolfBagGrey)));

        public override IProduct2 CreateProduct()
        {
            return new CustomProduct(DrawIsometric);
        }

        public override string Description()
        {
            return "GOLF BAG SHELF";
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            drawer.Save();
            drawer.Translate(x, y);

            GetProduct().DrawSide(drawer);
            drawer.Restore();
        }

        public int GolfBagCount => GetProduct().GolfBagCount;

        public override System.Collections.Generic.IEnumerable<float> GetAvailableDepths()
        {
            // This shelf offers only the 16 and 30 depths.
            return new float[] { 16, 30 };
        }

        public override Utils.Core.GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            var list = new Utils.Core.GenericCollection<ShelfSupportOption>();

            list.Add(WideSpan4Dv2Shelving.DefaultShelfSupportOption());
            return list;
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            GetProduct().Render(drawer);
            RenderGolfBags(drawer);

            // For a double-face carriage the drawer is moved by the shelf depth and mirrored on X,
            // so a second row of bags faces the other side.
            if (Shelf.GetSection().Carriage.IsDoubleFace)
            {
                drawer.Translate(Shelf.Depth, 0, 0);
                drawer.Scale(-1, 1, 1);
                RenderGolfBags(drawer);
            }

            drawer.Restore();
        }

        private void RenderGolfBags(IDrawer3D drawer)
        {
            int count = GetGolfBagsCount();
            // For example, a 48 width gives 4 bags spaced 48 / 4 - 0.2 = 11.8 apart along Y. The
            // drawer is restored afterwards, so the caller's position is unchanged.
            var space = Shelf.Width / count - 0.2;

            drawer.Save();

            for (int i = 0; i < count; i++)
            {
                RenderOneGolfBag(drawer);

                drawer.Translate(0, space, 0);
            }

            drawer.Restore();
        }

        private void RenderOneGolfBag(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Scale(0.8, 0.8, 0.8);
            drawer.SetOrigin(17, 8.5, 2, 45, -90, 90);
            GolfBagSTEP.Value.Render(drawer);
            drawer.Restore();
        }

        private int GetGolfBagsCount()
        {
            // Allows one bag per 12 of width. For example, 48 gives floor(48 / 12 - 1) + 1 = 4 and
            // 30 gives floor(1.5) + 1 = 2.
            return (int)Math.Floor(Shelf.Width / 12 - 1) + 1;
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
            (GetProduct() as IDrawableIsometric)?.DrawIsometric(drawer);
        }

        /// <summary>
        /// A new product is built on each call, so it always reflects the shelf's current width,
        /// depth and double-face flag.
        /// </summary>
        private LongSpanGolfBaseShelf GetProduct()
        {
            return new LongSpanGolfBaseShelf()
            {
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                DoubleFace = Shelf.GetSection().Carriage.IsDoubleFace,
            };
        }
    }
}
