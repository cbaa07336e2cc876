/*
 * Row with no width that sits beyond a mobile carriage at either end of AisleEntries, drawn as a
 * flat light-green face.
 */
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Mobile
{
    public class EmptyRow : Row
    {
        public string GetDescription()
        {
            return "E";
        }
        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.SetColor(Color.LightGreen);
            drawer.DrawCube(0, 0, 0, 0, Length, Height);
            drawer.Restore();
        }
    }
}
