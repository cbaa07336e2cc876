/*
 * Models wheel-base panels, drawn as filled white rectangles in the plan, front and side views and
 * as a box in 3D. Width runs along X, Depth through the panel and Height upward. Subclasses fix
 * Depth in their constructors and supply the priced item, with Width filling {0} and Height
 * filling {1}.
 */
using System;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoMoney;


namespace Tortatia.Products.WheelBase
{
    public class Panel : global::MoDraw.Product
    {
        public enum TypeEnum
        {
            Front = 0,
            Rear = 1
        }

        public TypeEnum Type { get; set; }

        public double Width { get; set; }

        public double Height { get; set; }

        public double Depth { get; set; }

        public string Color { get; set; }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            // The plan view rotates by Orientation.Z about the location, then fills from y =
            // -Depth to 0, so the thickness lies behind the location line before rotation.
            drawer.Translate(this.Location.X, this.Location.Y);
            drawer.Rotate(this.Orientation.Z);
            drawer.SetBackColor(Color4.White);
            drawer.DrawFillRectangle(0, -Depth, Width, Depth);
            drawer.Restore();
        }

        public override void DrawFront(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(this.Location.X, this.Location.Z);
            drawer.SetBackColor(Color4.White);            
            drawer.DrawFillRectangle(0,0, Width, Height);
            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();
            // The side view maps Y across and Z up.
            drawer.Translate(this.Location.Y, this.Location.Z);
            drawer.SetBackColor(Color4.White);
            // A rear panel is turned 180 degrees, so its depth lies past its location, as in plan.
            drawer.DrawFillRectangle(this.Orientation.Z == 180 ? 0 : -Depth, 0, Depth, Height);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            this.Place(drawer);
            
            drawer.SetMaterial(ColorChart.GetMaterial(Color));
            // The shift by -Depth makes the cube span y from -Depth to 0, the same span the plan
            // view fills.
            drawer.Translate(0, -Depth, 0);
            drawer.DrawCube(Width, Depth, Height);

            drawer.Restore();
        }
    }
    public class PanelGalrotor : Panel
    {
        public PanelGalrotor()
        {
            // Depth is fixed at 2 for this panel type.
            this.Depth = 2;
        }
        public override void Calculate(global::MoDraw.Quote quote)
        {
            // Width fills {0} and Height fills {1} of the item code.
            quote.AddProduct(1, "240.150/{0:8TH}.{1:0000_8TH}", this.Width, this.Height);
        }
    }
    public class PanelSmartShelf : Panel
    {
        public PanelSmartShelf()
        {
            // Depth is fixed at 2, as for PanelGalrotor.
            this.Depth = 2;
        }
        public override void Calculate(global::MoDraw.Quote quote)
        {
            quote.AddProduct(1, "MPFXPL{0:8TH}.{1:0000_8TH}A", this.Width, this.Height);
        }
    }
    public class PanelWood : Panel
    {
        public PanelWood()
        {
            // Wood panels are 11/16 = 0.6875 deep.
            this.Depth = 11.0 / 16.0;
        }
        public override void Calculate(global::MoDraw.Quote quote)
        {
            quote.AddProduct(1, "MPWFXL2.{0:8TH}.{1:0000_8TH}", this.Width, this.Height);
        }
    }
}
