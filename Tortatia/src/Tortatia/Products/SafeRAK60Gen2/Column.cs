/*
 * Draws and renders one rack column from shared drawings stored as embedded resources: a 2D front
 * DWG and separate front and back 3D STEP models. DrawFront first fills a white mask and then
 * draws the DWG over it at a fixed offset. Render and RenderBack place their model at the same
 * origin. Each method brackets its transform changes in Save/Restore so the drawer's state is
 * unchanged afterwards.
 */
using MoDraw;
using Foundation;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using System.IO;

namespace Tortatia.Products.SafeRAK60Gen2
{
    public class Column : global::MoDraw.Product
    {
        /// <summary>
        /// Static, so every Column shares one lazy instance, and the resource is parsed only when
        /// Value is first read.
        /// </summary>
        public static AsyncLazy<IDrawable2D> FrontDWG { get; } = new AsyncLazy<IDrawable2D>( ()=> Foundation.Platform.Factory.LoadDWG( new MemoryStream(MoDrawResources.SR60_COLUMN)) );

        public static AsyncLazy<IDrawable3D> Front3D { get; } = new AsyncLazy<IDrawable3D>(() => Foundation.Platform.Factory.LoadSTEP(new MemoryStream(MoDrawResources.SR32_COLONNE_AV_M)));
        public static AsyncLazy<IDrawable3D> Back3D { get; } = new AsyncLazy<IDrawable3D>(() => Foundation.Platform.Factory.LoadSTEP(new MemoryStream(MoDrawResources.SR32_COLONNE_AR_M)));

        public override void DrawFront(IDrawer drawer)
        {
            // The mask is filled before the DWG so that whatever lies under the column is hidden
            // and the drawing's lines sit on top.
            DrawFrontMask(drawer);

            drawer.Save();
            drawer.Translate(-10.72, -1.39);
            FrontDWG?.Value?.Draw(drawer);
            drawer.Restore();
        }

        static void DrawFrontMask(IDrawer drawer)
        {
            drawer.Save();
            drawer.SetBackColor(global::MoDraw.Color.White);
            // Closed outline from x -10 to 10 and y 0 to 47.94, with a notch dipping to y -1.28
            // between x -8 and 8.
            drawer.FillPath(
                new Vector2(-10, 0), new Vector2(-8, 0), new Vector2(-8, -1.28), new Vector2(8, -1.28), new Vector2(8, 0), new Vector2(10, 0), new Vector2(10, 47.94), new Vector2(-10, 47.94), new Vector2(-10, 0)
            );
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            // Back3D uses the same origin, so the front and back models line up.
            drawer.SetOrigin(18, -1.5, 0, 90, 0, -90);
            Front3D?.Value?.Render(drawer);
            drawer.Restore();
        }

        public void RenderBack(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetOrigin(18, -1.5, 0, 90, 0, -90);
            Back3D?.Value?.Render(drawer);
            drawer.Restore();
        }
    }
}
