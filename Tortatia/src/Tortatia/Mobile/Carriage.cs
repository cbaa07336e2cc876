/*
 * Row that is either mobile or fixed. It is drawn as a 5-high base with a translucent red volume
 * of the row's Height above it; fixed carriages also get a diagonal across the top of the base.
 */
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Mobile
{
    public class Carriage : Row
    {
        public bool IsMobile { get; set; }
        public bool IsMaster { get; set; }
        public bool HasPowerBox { get; set; }

        public string GetDescription()
        {
            return IsMobile ? "M" : "F";
        }
        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.DrawCube(0, 0, 0, Width, Length, 5d);

            if (IsMobile == false)
                drawer.DrawLine(Width, Length, 5d, 0d, 0d, 5d);

            // Alpha 100 out of 255 lets the rows behind show through the volume.
            drawer.SetColor(Color.FromArgb(100, Color.Red));
            // The volume starts at Z = 5 on top of the base, so the carriage's total height is
            // Height + 5.
            drawer.DrawCube(0d, 0d, 5d, Width, Length, Height);
            drawer.Restore();
        }
        public static Carriage Create(double width)
        {
            return new Carriage()
            {
                Width = width,
            };
        }
    }
}
