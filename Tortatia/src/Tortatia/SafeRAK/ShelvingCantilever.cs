/*
 * Renders cantilever racking in 3D on a carriage. Each section gets a post at both ends and, for
 * every pallet level, bracket arms reaching out to either side. Sections are stacked along Y by
 * their lengths, and each level sits RackingHeight / PalletsPerBay above the one below. Arm
 * lengths always come from the stored MobileCarriage's CarriageWidth2 and TandemWidth2, even when
 * another carriage is passed in.
 */
using Foundation.Drawing3D;
using MoDraw;
using Color = MoDraw.Color;

namespace Tortatia.SafeRAK
{
    public class ShelvingCantilever
    {
        public MobileCarriage MobileCarriage { get; set; }

        public ShelvingCantilever(MobileCarriage carriage)
        {
            this.MobileCarriage = carriage;
        }

        /// <summary>
        /// Render mobile carriage with cells for cantilever rack
        /// </summary>
        /// <param name="drawer"></param>
        public void Render(IDrawer3D drawer)
        {
            drawer.Save();
            // Shifts the origin by CarriageWidth2, so the negative-X arms reach back from the post
            // line to x 0 of the carriage.
            drawer.Translate(MobileCarriage.CarriageWidth2, 0, 0);
            Render(drawer, MobileCarriage);
            drawer.Restore();
        }

        /// <summary>
        /// Render a carriage with cells for cantilever rack
        /// </summary>
        /// <param name="drawer"></param>
        public void Render(IDrawer3D drawer, Carriage carriage)
        {
            // A null carriage draws nothing.
            if (carriage == null)
                return;

            drawer.Save();
            foreach (Section section in carriage.Sections)
            {
                this.Render(drawer, carriage, section);
                // Each section is drawn at the running Y offset, and the Restore after the loop
                // drops the accumulated shift.
                drawer.Translate(0, section.Length, 0);
            }
            drawer.Restore();
        }

        public void Render(IDrawer3D drawer, Carriage carriage, Section section)
        {
            drawer.Save();
            RenderPosts(drawer, carriage, section);
            RenderBrackets(drawer, carriage, section);
            drawer.Restore();
        }

        private void RenderBrackets(IDrawer3D drawer, Carriage carriage, Section section)
        {
            // With zero pallets per bay, no arms are drawn and the division below is never
            // reached.
            if (carriage.PalletsPerBay == 0)
                return;

            // For example, RackingHeight 120 with 3 pallets gives levels at z 0, 40 and 80.
            double shelfHeight = carriage.RackingHeight / carriage.PalletsPerBay;
            double z = 0;

            drawer.SetColor(Color.FromArgb(80, Color.Red));

            for (int floorLevel = 0; floorLevel < carriage.PalletsPerBay; floorLevel++)
            {
                // Arms are 0.5 deep and 5 tall at both section ends. One pair runs from
                // -CarriageWidth2 to -3 and the other from 3 to TandemWidth2, leaving the 6-wide
                // post between them clear.
                drawer.DrawCube(-MobileCarriage.CarriageWidth2, 0, z, MobileCarriage.CarriageWidth2 - 3, 0.5, 5);
                drawer.DrawCube(-MobileCarriage.CarriageWidth2, section.Length - 0.5, z, MobileCarriage.CarriageWidth2 - 3, 0.5, 5);

                drawer.DrawCube(3, 0, z, MobileCarriage.TandemWidth2 - 3, 0.5, 5);
                drawer.DrawCube(3, section.Length - 0.5, z, MobileCarriage.TandemWidth2 - 3, 0.5, 5);
                z += shelfHeight;
            }
        }

        private void RenderPosts(IDrawer3D drawer, Carriage carriage, Section section)
        {
            drawer.SetColor(Color.FromArgb(80, Color.Navy));
            // Posts are 6 wide and centred on x 0, 2 deep at each section end, and run the full
            // racking height.
            drawer.DrawCube(-3, 0, 0, 6, 2, carriage.RackingHeight);
            drawer.DrawCube(-3, section.Length - 2, 0, 6, 2, carriage.RackingHeight);
        }
    }
}
