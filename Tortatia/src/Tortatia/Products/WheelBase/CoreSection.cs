/*
 * Base for wheel-base sections that price through the wrapped Section and draw through a shelving
 * object that a subclass supplies. Each 2D view makes a fresh shelving from CreateShelving and
 * initializes it with the section's system. It then draws with that system's current context,
 * inside a Save/Restore pair offset by Location. The 3D view sets the material for Color and
 * leaves the frame geometry to RenderFrames.
 */
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Tortatia.Products;

namespace Tortatia.Products.WheelBase
{
    public abstract class CoreSection : global::MoDraw.Product
    {
        protected abstract AbstractShelving CreateShelving();
        protected abstract void RenderFrames(IDrawer3D drawer);

        public Section Section { get; set; }

        public string Color { get; set; }

        public override void Calculate(BOM quote)
        {            
            Section.Calculate(quote);
        }

        public override void DrawFront(IDrawer drawer)
        {
            // Forwards to the IGraphics2D overload, so the drawer passed in must implement
            // IGraphics2D.
            DrawFront(drawer as IGraphics2D);
        }
        private void DrawFront(IGraphics2D drawer)
        {
            var shelving = CreateShelving();
            var context = Section.GetSystem().GetCurrentContext();
            
            drawer.Save();
            drawer.Translate((float)Location.X, (float)Location.Z);
            // The shelving is created anew on every call, so it has to be given the system each
            // time before it draws.
            shelving.InitializeSystem(Section.GetSystem());
            shelving.DrawFront(drawer, context);
            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            DrawSide(drawer as IGraphics2D);
        }

        public void DrawSide(IGraphics2D drawer)
        {
            var shelving = CreateShelving();
            var context = Section.GetSystem().GetCurrentContext();
            
            drawer.Save();
            // Only the vertical offset Z is applied in the side view, so X and Y do not move the
            // drawing.
            drawer.Translate(0.0f, (float)Location.Z);
            shelving.InitializeSystem(Section.GetSystem());
            shelving.DrawSide(drawer, context);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(this.Location.X, this.Location.Y, this.Location.Z);
            // The material is set before RenderFrames so the frames the subclass draws use it, and
            // Restore ends the state pushed by Save.
            drawer.SetMaterial(ColorChart.GetMaterial(Color));

            RenderFrames(drawer);
            drawer.Restore();
        }
    }
}
