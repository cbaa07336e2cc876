/*
 * Renders cantilever shelving on a mobile carriage in 3D. Each section gets posts at its front and
 * back, plus bracket levels on both sides for each pallet position. The first Render shifts along
 * x by CarriageWidth2. It then walks the sections, advancing by each section's Length so they lie
 * end to end inside one Save/Restore pair.
 */
using MoDraw;
using Foundation.Drawing3D;

namespace Tortatia.Products.SafeRAK2
{
    public class ShelvingCantilever
    {

        public MobileCarriage MobileCarriage { get; set; }

        public ShelvingCantilever(MobileCarriage carriage)
        {
            this.MobileCarriage = carriage;
        }

        public void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(this.MobileCarriage.CarriageWidth2, 0, 0);
            this.Render(drawer, this.MobileCarriage);
            drawer.Restore();
        }

        public void Render(IDrawer3D drawer, Carriage carriage)
        {
            // A null carriage draws nothing.
            if (carriage == null)
                return;

            drawer.Save();
            foreach (Section section in carriage.Sections)
            {
                this.Render(drawer, carriage, section);
                drawer.Translate(0, section.Length, 0);
            }
            drawer.Restore();
        }

        public void Render(IDrawer3D drawer, Carriage carriage, Section section)
        {
            drawer.Save();
            this.RenderPosts(drawer, carriage, section);
            this.RenderBrackets(drawer, carriage, section);
            drawer.Restore();
        }

        private void RenderBrackets(IDrawer3D drawer, Carriage carriage, Section section)
        {
            if (carriage.PalletsPerBay == 0)
                return;

            // Levels are spaced evenly up from the floor. For example, RackingHeight 120 with 3
            // pallets puts brackets at 0, 40 and 80, and none at the top.
            var dimension = carriage.RackingHeight / carriage.PalletsPerBay;

            double heightY = 0;
            drawer.SetColor(Color.FromArgb(80, Color.Red));
            for (int i = 0; i < carriage.PalletsPerBay; i++)
            {
                // At each end of the section, brackets reach from -CarriageWidth2 to -3 on one
                // side of the 6-wide post and from 3 to TandemWidth2 on the other. Both widths
                // come from MobileCarriage, not from the carriage argument.
                drawer.DrawCube(-this.MobileCarriage.CarriageWidth2, 0, heightY, this.MobileCarriage.CarriageWidth2 - 3, 0.5, 5);
                drawer.DrawCube(-this.MobileCarriage.CarriageWidth2, section.Length - 0.5, heightY, this.MobileCarriage.CarriageWidth2 - 3, 0.5, 5);
                drawer.DrawCube(3, 0, heightY, this.MobileCarriage.TandemWidth2 - 3, 0.5, 5);
                drawer.DrawCube(3, section.Length - 0.5, heightY, this.MobileCarriage.TandemWidth2 - 3, 0.5, 5);
                heightY += dimension;
            }

        }

        private void RenderPosts(IDrawer3D drawer, Carriage carriage, Section section)
        {
            drawer.SetColor(Color.FromArgb(80, Color.Navy));

            drawer.DrawCube(-3, 0, 0, 6, 2, carriage.RackingHeight);
            drawer.DrawCube(-3, section.Length - 2, 0, 6, 2, carriage.RackingHeight);
        }
    }
}
