/*
 * Defines the drying-rod shelf type: thickness 2.5, one clone shelf-support option, one available
 * depth, and one fixed product line per quoted section. Its 3D model and front, side and top
 * drawings come from embedded resources loaded once in the static constructor and shared by all
 * instances. Draw calls place a drawing at the given point and skip it when it is null.
 */
using System.Collections.Generic;
using System.IO;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Foundation.Platform;
using MoDraw;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.Products.CloneVegCart
{
    public class DryingRodShelf : AbstractShelf
    {
        /// <summary>
        /// Id serves as the shelf's name, its short name, and the type key the cart system compares
        /// shelves against.
        /// </summary>
        public const string Id = "Drying Rods Shelf";

        public const float Height = 2.5f;

        public DryingRodShelf()
        {
            PrivateName = Id;
            PrivateShortName = Id;
            PrivateDescription = "DRYING RODS SHELF";
            PrivateThickness = Height;
        }
        private static IDrawable3D DryingRods { get; }

        private static IDrawable2D Front2D { get; }
        private static IDrawable2D Side2D { get; }

        public static IDrawable2D Layout2D { get; }

        /// <summary>
        /// Runs once before the type is first used, so every shelf instance shares the same parsed
        /// model and drawings.
        /// </summary>
        static DryingRodShelf()
        {
            DryingRods = Factory.LoadSTEP(new MemoryStream(TortatiaResources.DRYRACK));
            Layout2D = Factory.LoadDWG(new MemoryStream(TortatiaResources.GROWRAK_RAYON_TOP));

            Front2D = Factory.LoadDWG(new MemoryStream(TortatiaResources.GROWRAK_RAYON_FRONT));
            Side2D = Factory.LoadDWG(new MemoryStream(TortatiaResources.GROWRAK_RAYON_SIDE));
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> collection = new GenericCollection<ShelfSupportOption>();

            collection.Add(ShelfSupportOption.CloneDefault());

            return collection;
        }

        public override void Calculate(BOM quote, Section section)
        {
            // Adds one unit per section, whatever the section's size, using the same code
            // ProductCode returns.
            quote.AddProduct(1, BOM.Format("AGC.145.480.240"), "", "", MoMoney.Material.MaterialEnum.Normal);
        }

        protected override string ProductCode()
        {
            return BOM.Format("AGC.145.480.240");
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // Only one depth is offered: 40 + 11 = 51.
            return new List<float>() { 40 + 11f };
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            // Offsets the shared model before rendering; a null model is skipped.
            drawer.Translate(51.1, .15, 0);
            DryingRods?.Render(drawer);
            drawer.Restore();
        }
        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            // Width and depth are ignored; the side drawing is only placed at x, y.
            SideDWG(drawer, x, y);
        }
        private void SideDWG(IGraphics2D drawer, float x, float y)
        {
            drawer.Save();
            drawer.Translate(x, y);
            Side2D?.Draw(new ExtensionDrawer(drawer, System));
            drawer.Restore();
        }

        public override void DrawFrontLeft(IGraphics2D drawer, float x, float y, float depth)
        {
            // Depth is ignored; the front drawing is only placed at x, y.
            FrontDWG(drawer, x, y);
        }
        private void FrontDWG(IGraphics2D drawer, float x, float y)
        {
            drawer.Save();
            drawer.Translate(x, y);
            Front2D?.Draw(new ExtensionDrawer(drawer, System));
            drawer.Restore();
        }
    }
}
