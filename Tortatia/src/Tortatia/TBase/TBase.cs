/*
 * A T-base shelving run of SectionCount equal sections, each a 2-wide frame with one or two
 * ShelfDepth bases beside it. Configure turns the properties into the plan rectangle, and Draw
 * reruns it before drawing the sections and dimensions. Render builds frames, bases and shelves
 * section by section. Calculate quotes one S part plus SectionCount - 1 A parts. Edit and Wizard
 * open the same property form, and the Properties command runs Edit and then updates the
 * application.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using System.Collections.Generic;

namespace Tortatia.TBase
{
    public class TBase : Product, ISystem
    {
        public TBase()
        {
            DoubleFace = false;
            SectionCount = 3;
            SectionLength = 3 * 12;
            ShelfDepth = 9;
            ShelvingHeight = 42;
        }

        public override void Calculate(Quote quote)
        {
            // Double face doubles the depth in the part code. With depth 9, height 42 and length
            // 36 the code is TP423618S, and 3 sections add two TP423618A.
            var shelfDepth = DoubleFace ? ShelfDepth*2 : ShelfDepth;
            var endCount = SectionCount - 1;
            quote.AddProduct(1, "TP{0:00}{1:00}{2:00}S", ShelvingHeight, SectionLength, shelfDepth);
            // A single section quotes no A part.
            if (endCount > 0)
            {
                quote.AddProduct(endCount, "TP{0:00}{1:00}{2:00}A", ShelvingHeight, SectionLength, shelfDepth);
            }
        }

        public override void Configure()
        {
            if (DoubleFace)
            {
                // Plan width: a 9-deep single face is 11 and a double face is 20. The height is
                // SectionCount × SectionLength, so 3 × 36 = 108.
                Rectangle.Width = ShelfDepth + 2 + ShelfDepth;
            }
            else
            {
                Rectangle.Width = 2 + ShelfDepth;
            }
            Rectangle.Height = SectionCount * SectionLength;
        }

        /// <summary>
        /// Matches the height exactly. Any height outside the listed values gives 0, and
        /// RenderShelves then draws no shelves.
        /// </summary>
        int GetShelfCount()
        {
            if (ShelvingHeight == 42)
                return 3;
            if (ShelvingHeight == 48)
                return 3;
            if (ShelvingHeight == 66)
                return 5;
            if (ShelvingHeight == 78)
                return 6;
            if (ShelvingHeight == 90)
                return 7;
            return 0;
        }

        public override List<Command> GetCommands()
        {
            return new List<Command>()
            {
                new Command("Properties ...", EditCommand),
            };
        }

        void EditCommand()
        {
            Edit();
            MoDrawApp.Update();
        }

        public override bool Edit()
        {
            var form = new UIForm();
            form.SetTitle("Galrotor® T-Base Properties");
            form.AddCheckBox(this, nameof(DoubleFace), "General", "Double Face");
            form.AddComboBox(this, nameof(SectionCount), "General", "Sections Count", Choice.CreateIntegers(1, 20));
            form.AddComboBox(this, nameof(SectionLength), "General", "Section Length", GetChoicesSectionLength());
            form.AddComboBox(this, nameof(ShelfDepth), "General", "Shelf Depth", GetChoicesShelfDepth());
            form.AddComboBox(this, nameof(ShelvingHeight), "General", "Shelving Height", GetChoicesShelvingHeight());
            return form.Open();
        }

        public override bool Wizard()
        {
            return Edit();
        }

        public override void Draw(IDrawer drawer)
        {
            // Configure runs on every draw so the rectangle and dimensions reflect the latest
            // property values.
            Configure();

            drawer.Save();
            drawer.Translate(Rectangle.X, Rectangle.Y);
            drawer.Rotate(Rotation);

            DrawSections(drawer);

            drawer.DrawDimensionHorizontal("Width", 0, Rectangle.Height, Rectangle.Width);
            drawer.DrawDimensionVertical("Height", 0, 0, Rectangle.Height, -10);

            drawer.Restore();
        }

        void DrawSections(IDrawer drawer)
        {
            drawer.Save();

            // Each pass draws at the local origin and then translates by SectionLength, so section
            // i lands at Y = i × SectionLength. Restore afterwards undoes the accumulated moves.
            for (int i = 0; i < SectionCount; i++)
            {
                if (DoubleFace)
                {
                    drawer.DrawRectangle(0, 0, ShelfDepth, SectionLength);
                    drawer.DrawRectangle(ShelfDepth, 0, 2, SectionLength);
                    drawer.DrawRectangle(ShelfDepth + 2, 0, ShelfDepth, SectionLength);
                }
                else
                {
                    drawer.DrawRectangle(0, 0, 2, SectionLength);
                    drawer.DrawRectangle(2, 0, ShelfDepth, SectionLength);
                }
                // The length label sits 4 left of Rectangle.Width and 3 into each section.
                DrawSectionLength(drawer, Rectangle.Width, 0);
                drawer.Translate(0, SectionLength);
            }

            drawer.Restore();
        }

        void DrawSectionLength(IDrawer drawer, double x, double y)
        {
            var text = Foundation.UnitSystem.Measure.Format(SectionLength);
            drawer.SetFont("Arial", 2, Color.Black);
            drawer.DrawString(text, x - 4, y + 3);
        }

        public bool DoubleFace { get; set; }

        public int SectionCount { get; set; }

        public double SectionLength { get; set; }

        public double ShelfDepth { get; set; }

        public double ShelvingHeight { get; set; }

        public static List<Choice> GetChoicesSectionLength()
        {
            return Choice.CreateDimensions(36);
        }

        public static List<Choice> GetChoicesShelfDepth()
        {
            return Choice.CreateDimensions(8, 9, 10, 12);
        }

        public static List<Choice> GetChoicesShelvingHeight()
        {
            return Choice.CreateDimensions(42, 48, 66, 78, 90);
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            for (int i = 0; i < SectionCount; i++)
            {
                if (DoubleFace)
                {
                    drawer.Save();
                    // The frame sits between the two shelf depths, matching the plan drawing.
                    drawer.Translate(ShelfDepth, 0, 0);
                    RenderFrame(drawer, SectionLength);
                    RenderBase(drawer, SectionLength);
                    // Moving back by ShelfDepth + 2 cancels RenderBase's own +2 offset. This base
                    // spans 0 to ShelfDepth, and the first base spans ShelfDepth + 2 to 2 ×
                    // ShelfDepth + 2.
                    drawer.Translate(-ShelfDepth - 2, 0, 0);
                    RenderBase(drawer, SectionLength);
                    drawer.Restore();
                }
                else
                {
                    // Single face follows the plan: the frame spans 0 to 2 and the base spans 2 to
                    // ShelfDepth + 2.
                    RenderFrame(drawer, SectionLength);
                    RenderBase(drawer, SectionLength);
                }
                drawer.Translate(0, SectionLength, 0);
            }

            drawer.Restore();
        }

        /// <summary>
        /// The base is offset 2 in X past the frame, with a 2-long, 3-high block at each end of the
        /// length and the shelves above it.
        /// </summary>
        void RenderBase(IDrawer3D drawer, double length)
        {
            drawer.Save();

            drawer.Translate(2, 0, 0);
            drawer.DrawCube(0, 0, 0, ShelfDepth, 2, 3);
            drawer.DrawCube(0, length - 2, 0, ShelfDepth, 2, 3);
            RenderShelves(drawer);

            drawer.Restore();
        }

        void RenderShelves(IDrawer3D drawer)
        {
            var count = GetShelfCount();
            // Shelves are spaced evenly, leaving a gap above the top one. Height 42 with 3 shelves
            // gives a level of 10.5, and the translations accumulate inside one Save, putting
            // shelves at 10.5, 21 and 31.5.
            var level = this.ShelvingHeight / (count + 1);

            drawer.Save();

            for (int i = 0; i < count; i++)
            {
                drawer.Translate(0, 0, level);
                drawer.DrawCube(0, 0, 0, ShelfDepth, SectionLength, 0.75);
                // Zero-thickness, 6-high panels close each end of the shelf length.
                drawer.DrawCube(0, 0, 0, ShelfDepth, 0, 6);
                drawer.DrawCube(0, SectionLength, 0, ShelfDepth, 0, 6);
            }

            drawer.Restore();
        }
    
        void RenderFrame(IDrawer3D drawer, double length)
        {
            {
                // Two 2 × 2 posts stand at the ends of the length at full height, joined by rails
                // at Z 4 and at the top.
                drawer.DrawCube(0, 0, 0, 2, 2, ShelvingHeight);
                drawer.DrawCube(0, length - 2, 0, 2, 2, ShelvingHeight);
                drawer.DrawCube(0, 2, 4, 2, length - 4, 2);
                drawer.DrawCube(0, 2, ShelvingHeight - 2, 2, length - 4, 2);
            }
        }

        /// <summary>
        /// The total section count is SectionCount; the weight is reported as 0, and the elevation
        /// and isometric views draw nothing.
        /// </summary>
        public int GetTotalSections()
        {
            return this.SectionCount;
        }

        public double GetShelvingWeight()
        {
            return 0;
        }

        public void DrawElevation(IDrawer drawer)
        {
        }

        public void DrawIsometric(IDrawer drawer)
        {
        }
    }
}
