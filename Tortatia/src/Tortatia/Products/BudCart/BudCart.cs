/*
 * Defines a fixed-size cart product whose geometry comes entirely from embedded resources. The
 * static constructor parses one STEP model and three DWG views once for the whole type, and every
 * instance shares those drawables. The render and draw overrides only position the shared
 * drawables inside a saved and restored drawer state, so no transform leaks to the caller. The
 * bill of materials is one fixed part number, and the size constants play no part in it.
 */
using System.IO;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Foundation.Platform;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using ProductsNET;
using Utils;

namespace Tortatia.Products.BudCart
{
    public class BudCart : global::MoDraw.Product
    {
        public const float Height = 69;
        public const float Width = 20.75f;
        public const float Depth = 33;

        private static IDrawable3D BudCart3D { get; }

        private static IDrawable2D Top2D { get; }
        private static IDrawable2D Front2D { get; }
        private static IDrawable2D Side2D { get; }

        /// <summary>
        /// Runs once per type before first use; an exception from any load surfaces as a
        /// TypeInitializationException, and the type is then unusable for the rest of the process.
        /// </summary>
        static BudCart()
        {
            BudCart3D = Factory.LoadSTEP(new MemoryStream(TortatiaResources.BUDCART));

            Front2D = Factory.LoadDWG(new MemoryStream(TortatiaResources.BUDCART_FRONT));
            Top2D = Factory.LoadDWG(new MemoryStream(TortatiaResources.BUDCART_TOP));
            Side2D = Factory.LoadDWG(new MemoryStream(TortatiaResources.BUDCART_SIDE));
        }

        public override void Calculate(BOM quote)
        {
            quote.AddProduct(1, BOM.Format("D29.100.001"), "", "", Material.MaterialEnum.Normal);
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();

            // Translation comes after both rotations, so its offsets of half the depth and half
            // the width are measured along the rotated axes.
            drawer.Rotate(90, 1, 0, 0);
            drawer.Rotate(90, 0, 1, 0);

            drawer.Translate(Depth / 2, 0, Width / 2);

            // The null-conditional call skips drawing if a loader produced no model.
            BudCart3D?.Render(drawer);

            drawer.Restore();
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            
            // The shift by Width is applied before the 90-degree turn, so the rotated top view
            // lands in the positive region instead of swinging to negative coordinates.
            drawer.Translate(Width, -1.5);
            drawer.Rotate(90);

            Top2D?.Draw(drawer);

            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();

            Front2D?.Draw(drawer);

            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();
            // Shifts the side view left by the same 1.5 that the top view shifts vertically.
            drawer.Translate(-1.5, 0);

            Side2D?.Draw(drawer);

            drawer.Restore();
        }
    }
}
