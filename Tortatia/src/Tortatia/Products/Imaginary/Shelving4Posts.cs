/*
 * Draws 3D shelving through an IDrawer3D as one or two runs side by side, each made of consecutive
 * sections with four corner posts, tiered beams and zigzag braces. The top Render places the runs
 * along x, the run Render steps through Sections along y, and the section Render draws the parts
 * at the current origin. Each level wraps its drawing in Save/Restore, so its translations do not
 * leak to the caller.
 */
using Foundation.Drawing3D;
using MoDraw;
using System.Collections.Generic;

namespace Tortatia.Products.Imaginary
{
    public class Shelving4Posts
    {
        public double PostWidth { get; set; }
        public double ShelvingWidthA { get; set; }
        public double FlueSpacer { get; set; }
        public double ShelvingWidthB { get; set; }
        public double ShelvingHeight { get; set; }
        public double BeamHeight { get; set; } = 5;
        public int Tiers { get; set; }
        public IList<double> Sections { get; set; }

        public double HalfPostWidth => PostWidth / 2d;

        public void Render(IDrawer3D drawer)
        {
            drawer.Save();

            Render(drawer, ShelvingWidthA);
            // A zero ShelvingWidthB means a single run; otherwise the second run starts after the
            // first run's width plus the FlueSpacer gap, so A = 100 and FlueSpacer = 15 put it at
            // x = 115.
            if (!ShelvingWidthB.Equals(0d))
            {
                drawer.Translate(ShelvingWidthA + FlueSpacer, 0d, 0d);
                Render(drawer, ShelvingWidthB);
            }

            drawer.Restore();
        }

        public void Render(IDrawer3D drawer, double shelvingWidth)
        {
            drawer.Save();

            foreach (var sectionLength in Sections)
            {
                Render(drawer, shelvingWidth, sectionLength);
                // Translations add up, so each section starts where the previous one ended; the
                // Restore below returns to the start of the run.
                drawer.Translate(0, sectionLength, 0);
            }

            drawer.Restore();
        }

        public void Render(IDrawer3D drawer, double shelvingWidth, double sectionLength)
        {
            drawer.Save();

            RenderPosts(drawer, shelvingWidth, sectionLength);
            RenderLongerons(drawer, shelvingWidth, sectionLength);
            RenderBraces(drawer, shelvingWidth);

            drawer.Restore();
        }

        private void RenderBraces(IDrawer3D drawer, double shelvingWidth)
        {
            var direction = false;

            drawer.SetColor(Color.FromArgb(220, Color.Black));

            // Braces lie in the plane y = HalfPostWidth and change direction every 30 units: a
            // height of 100 gives braces starting at 0, 30 and 60, and a height under 30 gives
            // none.
            for (var z = 0f; z <= ShelvingHeight - 30; z += 30)
            {
                if (direction)
                {
                    drawer.DrawLine(0, HalfPostWidth, z, shelvingWidth, HalfPostWidth, z + 30);
                }
                else
                {
                    drawer.DrawLine(shelvingWidth, HalfPostWidth, z, 0, HalfPostWidth, z + 30);
                }

                direction = !direction;
            }
        }

        private void RenderLongerons(IDrawer3D drawer, double shelvingWidth, double sectionLength)
        {
            // Zero tiers would make the spacing below a division by zero.
            if (Tiers == 0)
            {
                return;
            }

            // The first beam is at height 0 and none is at the top: a height of 200 with 4 tiers
            // gives beams at 0, 50, 100 and 150.
            var spacing = ShelvingHeight / Tiers;
            var height = 0.0;

            drawer.SetColor(Color.FromArgb(80, Color.Red));

            for (var i = 0; i < Tiers; i++)
            {
                // Each beam is a 0.1-thick slab centred on one side's posts, spanning the gap
                // between its front and back posts.
                drawer.DrawCube(HalfPostWidth, PostWidth, height, 0.1f, sectionLength - PostWidth * 2, BeamHeight);
                drawer.DrawCube(shelvingWidth - HalfPostWidth, PostWidth, height, 0.1f, sectionLength - PostWidth * 2, BeamHeight);

                height += spacing;
            }
        }

        private void RenderPosts(IDrawer3D drawer, double shelvingWidth, double sectionLength)
        {
            drawer.SetColor(Color.FromArgb(80, Color.Navy));

            // 00
            drawer.DrawCube(0, 0, 0, PostWidth, PostWidth, ShelvingHeight);

            // 01
            drawer.DrawCube(0, sectionLength - PostWidth, 0, PostWidth, PostWidth, ShelvingHeight);

            // 10
            drawer.DrawCube(shelvingWidth - PostWidth, 0, 0, PostWidth, PostWidth, ShelvingHeight);

            // 11
            drawer.DrawCube(shelvingWidth - PostWidth, sectionLength - PostWidth, 0, PostWidth, PostWidth, ShelvingHeight);
        }
    }
}
