/*
 * Draws a ladder in 3D from STEP models stored as embedded resources. The models are static lazy
 * values, so every Ladder instance shares them. RenderLadder works out a vertical drop from the
 * height and a fixed tilt, then moves and tilts the drawer. It draws one rail, then a mirrored
 * copy 17 units along x. RenderRail picks the model and its placement by exact height, and
 * RenderLadderOld also draws feet, evenly spaced steps and a top section. Each helper pairs Save
 * with Restore, so its transforms end when it does.
 */
using Foundation;
using Foundation.Drawing3D;
using Foundation.Platform;
using Tortatia.MoDraw;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;

namespace Tortatia.Products.GREENWALK
{
    public class Ladder : global::MoDraw.Product
    {
        /// <summary>
        /// Tilt angle in degrees. It is passed to Rotate as is and converted to radians before the
        /// sine is taken.
        /// </summary>
        private const float DefaultRotation = 19.5f;
        public int LadderQuantity;
        /// <summary>
        /// Drives the drop, the rail model and the step count. RenderRail draws only when this is
        /// exactly one of 24, 36, 48, 60, 72, 84, 96, 108 or 120.
        /// </summary>
        public float LadderHeight;
        /// <summary>
        /// Each lambda parses its embedded resource into a model only when the lazy value is first
        /// needed, and because the properties are static all ladders reuse the result.
        /// </summary>
        public static AsyncLazy<IDrawable3D> TopLadder { get; } = new AsyncLazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.GreenWalkTopLadder)));
        /// <summary>
        /// There is one rail model per supported height, and RenderRail maps LadderHeight to
        /// exactly one of them.
        /// </summary>
        public static AsyncLazy<IDrawable3D> SideRail24 { get; } = new AsyncLazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.GreenWalkLadder24)));
        public static AsyncLazy<IDrawable3D> SideRail36 { get; } = new AsyncLazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.GreenWalkLadder36)));
        public static AsyncLazy<IDrawable3D> SideRail48 { get; } = new AsyncLazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.GreenWalkLadder48)));
        public static AsyncLazy<IDrawable3D> SideRail60 { get; } = new AsyncLazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.GreenWalkLadder60)));
        public static AsyncLazy<IDrawable3D> SideRail72 { get; } = new AsyncLazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.GreenWalkLadder72)));
        public static AsyncLazy<IDrawable3D> SideRail84 { get; } = new AsyncLazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.GreenWalkLadder84)));
        public static AsyncLazy<IDrawable3D> SideRail96 { get; } = new AsyncLazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.GreenWalkLadder96)));
        public static AsyncLazy<IDrawable3D> SideRail108 { get; } = new AsyncLazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.GreenWalkLadder108)));
        public static AsyncLazy<IDrawable3D> SideRail120 { get; } = new AsyncLazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.GreenWalkLadder120)));
        public static AsyncLazy<IDrawable3D> OneStep { get; } = new AsyncLazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.GreenWalkStep)));
        public static AsyncLazy<IDrawable3D> LeftSideFoot { get; } = new AsyncLazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.GreenWalkLadderLeftFoot)));

        /// <summary>
        /// The default is two ladders of height 24, which has a rail model and one step.
        /// </summary>
        public Ladder()
        {
            LadderQuantity = 2;
            LadderHeight = 24;
        }

        public Ladder(int quantity, float height)
        {
            LadderQuantity = quantity;
            LadderHeight = height;
        }

        /// <summary>
        /// Draws only the two side rails. Feet, steps and the top section are drawn only by
        /// RenderLadderOld.
        /// </summary>
        public void RenderLadder(IDrawer3D drawer)
        {
            // sin(DefaultRotation) = sin(19.5°) is about 0.334, so a 24 rail drops
            // the ladder by about 8.0 before the tilt.
            double rotationInRadians = (DefaultRotation * Math.PI) / 180d;
            double topLadderOffset = Math.Sin(rotationInRadians);
            double topLadderHeight = LadderHeight * topLadderOffset;

            drawer.Save();
            // Lowers the ladder by the drop plus a further 3. For height 48 the drop is 48 × 0.334
            // ≈ 16.0, so y ≈ -19.0.
            drawer.Translate(3.25, -topLadderHeight -3, -.7f);
            // The tilt is applied after the translation, so the ladder pivots about its already
            // lowered origin.
            drawer.Rotate(-DefaultRotation, 1.0, 0.0, 0.0);

            // Left Side
            drawer.Save();
            RenderRail(drawer, LadderHeight);
            // Translating before scaling makes the mirror act about the new origin. The second
            // rail is a mirror image 17 units over, not a shifted copy.
            drawer.Translate(17.0, 0.0, 0.0);
            drawer.Scale(-1.0, 1.0, 1.0);
            RenderRail(drawer, LadderHeight);
            drawer.Restore();

            drawer.Restore();
        }

        /// <summary>
        /// Same placement as RenderLadder, plus feet on both sides, the steps and the top section.
        /// </summary>
        public void RenderLadderOld(IDrawer3D drawer)
        {
            double rotationInRadians = (DefaultRotation * Math.PI) / 180d;
            double topLadderOffset = Math.Sin(rotationInRadians);
            double topLadderHeight = LadderHeight * topLadderOffset;
            // 70.5° is 90° minus the tilt, so this is the rail length along the slope. For height
            // 24 it is 24 / 0.943 ≈ 25.46.
            double topLadderLength = LadderHeight / Math.Sin(70.5d * Math.PI / 180d);

            drawer.Save();
            drawer.Translate(3.25, -topLadderHeight - 3, -.7f);
            drawer.Rotate(-DefaultRotation, 1.0, 0.0, 0.0);

            // Left Side
            drawer.Save();
            // Each foot is drawn in the same frame as its rail, so the second foot picks up the
            // mirror from the Scale call.
            RenderFoot(drawer);
            RenderRail(drawer, LadderHeight);
            drawer.Translate(17.0, 0.0, 0.0);
            drawer.Scale(-1.0, 1.0, 1.0);
            RenderFoot(drawer);
            RenderRail(drawer, LadderHeight);
            drawer.Restore();

            //Steps
            drawer.Save();
            // Steps share this frame with the top section that follows. RenderSteps restores its
            // own changes, so the frame is untouched when the top section is placed.
            RenderSteps(drawer, LadderHeight);

            // Top Ladder
            drawer.Translate(0, 0, topLadderLength - (LadderHeight - 24) * .004f);
            // Drawn after the shift along the rail by topLadderLength less 0.004 per unit of
            // height above 24. For height 48 that is about 50.92 - 0.096. The Restore below undoes
            // that shift.
            RenderTopLadder(drawer);
            drawer.Restore();

            drawer.Restore();
        }

        /// <summary>
        /// Mirrors the left-foot model in x. On the second side the caller has already mirrored the
        /// frame, so the two flips cancel.
        /// </summary>
        private void RenderFoot(IDrawer3D drawer)
        {
            // Left Foot
            drawer.Save();
            drawer.Scale(-1.0, 1.0, 1.0);
            drawer.Save();
            drawer.SetOrigin(0, 0, 5.4f, 39, 90, 0);
            // The null-conditional calls skip drawing, rather than throw, when the loaded model is
            // null.
            LeftSideFoot?.Value?.Render(drawer);
            drawer.Restore();
            drawer.Restore();
        }

        /// <summary>
        /// Switching on a float matches only exact values. A height such as 30 or 24.5 falls
        /// through and draws no rail. Each case has placement offsets fitted to its own model.
        /// </summary>
        private void RenderRail(IDrawer3D drawer, float height)
        {
            switch (height)
            {
                case 24:
                    drawer.Save();
                    drawer.SetOrigin(27.3f, -4.85f, -9, 0, 90, 180);
                    SideRail24?.Value?.Render(drawer);
                    drawer.Restore();
                    break;

                case 36:
                    drawer.Save();
                    drawer.SetOrigin(31.35f, -4.96f, -6.63f, 0, 90, 180);
                    SideRail36?.Value?.Render(drawer);
                    drawer.Restore();
                    break;

                case 48:
                    drawer.Save();
                    drawer.SetOrigin(41.78f, -8.5, -7.2f, 0, 90, 180);
                    SideRail48?.Value?.Render(drawer);
                    drawer.Restore();
                    break;

                case 60:
                    drawer.Save();
                    drawer.SetOrigin(19.1f, 1.46f, 11.84f, 0, 90, 180);
                    SideRail60?.Value?.Render(drawer);
                    drawer.Restore();
                    break;

                case 72:
                    drawer.Save();
                    drawer.SetOrigin(23.58f, 0.9f, 14.23f, 0, 90, 180);
                    SideRail72?.Value?.Render(drawer);
                    drawer.Restore();
                    break;

                case 84:
                    drawer.Save();
                    drawer.SetOrigin(4.65f, 5.52f, 34.83f, 0, 90, 180);
                    SideRail84?.Value?.Render(drawer);
                    drawer.Restore();
                    break;

                case 96:
                    drawer.Save();
                    drawer.SetOrigin(6.13f, 7.05f, 38.12f, 0, 90, 180);
                    SideRail96?.Value?.Render(drawer);
                    drawer.Restore();
                    break;

                case 108:
                    drawer.Save();
                    drawer.SetOrigin(10.35f, 9.84f, 37.39f, 0, 90, 180);
                    SideRail108?.Value?.Render(drawer);
                    drawer.Restore();
                    break;

                case 120:
                    drawer.Save();
                    drawer.SetOrigin(14.25, 12.12f, 37.5, 0, 90, 180);
                    SideRail120?.Value?.Render(drawer);
                    drawer.Restore();
                    break;
            }
        }

        /// <summary>
        /// Starts 1.5 back along z. Each step gets its own Save/Restore, so the distances are
        /// absolute from that point and do not add up.
        /// </summary>
        private void RenderSteps(IDrawer3D drawer, float height)
        {
            drawer.Save();
            drawer.Translate(0, 0, -1.5);

            var stepPositions = GetStepPositions(height);
            foreach (float stepDistance in stepPositions)
            {
                drawer.Save();
                drawer.Translate(0, 0, stepDistance);
                RenderOneStep(drawer);
                drawer.Restore();
            }
            drawer.Restore();
        }

        /// <summary>
        /// Every step uses the same model and offset; only the translation set by RenderSteps
        /// differs.
        /// </summary>
        private void RenderOneStep(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetOrigin(8.5, -1.65f, .1f, 0, 90, 180);
            OneStep?.Value?.Render(drawer);
            drawer.Restore();
        }

        private void RenderTopLadder(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetOrigin(.9f, -.4f, 6.5, 0, 90, 180);
            TopLadder?.Value?.Render(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Height 48 gives diff 3, so steps sit at 12.63, 25.26 and 37.89. Height 24 gives one
        /// step. Height 12 or less gives an empty list.
        /// </summary>
        private IList<float> GetStepPositions(float height)
        {
            // step range from 12" to 1 less than the height
            var diff = (height - 12) / 12;
            var stepList = new List<float>(); // at 12.63" apart from each other -> screw to screw

            // The int counter is compared with a float, so a fractional count rounds down; height
            // 30 gives diff 1.5 and one step.
            for (var i = 1; i <= diff; i++)
            {
                stepList.Add(12.63f * i);
            }

            return stepList;
        }
    }
}
