/*
 * Models one rack section of a carriage. Width and Length set its plan rectangle, and Draw and
 * Render produce 2D and 3D views in section-local coordinates. Calculate adds its beam parts to a
 * quote and then the Rod's parts. Sections longer than 118 switch to a long layout, with two cross
 * members and each beam split into two pieces. Rod must be assigned before Draw, Render or
 * Calculate, and the racking-width delegate before Edit, because both are dereferenced without
 * checks.
 */
using Foundation.Drawing;
using Tortatia.Products.Shared;
using MoDraw;
using System;
using System.Collections.Generic;
using System.Linq;
using Foundation.Drawing3D;
using static Foundation.UnitSystem;

namespace Tortatia.Products.SafeRAK60Gen2
{
    public class Section : Product
    {
        public bool Selected { get; set; }
        public double Width { get; set; }
        /// <summary>
        /// Added to Length to give FullLength, which drives every drawing, dimension label and beam
        /// length below.
        /// </summary>
        public double ExtraLengthCC { get; set; }
        public double Length { get; set; }
        public double RackingHeight { get; set; }
        public int PalletsPerBay { get; set; }
        public bool HasMotor { get; set; }
        /// <summary>
        /// Evaluated on each read by passing the current Length to the delegate set through
        /// SetBeamCapacity; it is null when no delegate has been set.
        /// </summary>
        public string Capacity => BeamCapacityPredicate?.Invoke(Length);
        public Product Rod { get; set; }
        /// <summary>
        /// Strict comparison: a Length of exactly 118 still uses the short layout.
        /// </summary>
        public bool IsGreaterThan118 => Length > 118;
        public double FullLength => Length + ExtraLengthCC;
        private Func<List<Choice<double>>> RackingWidthChoicesPredicate { get; set; }
        private Func<double, string> BeamCapacityPredicate { get; set; }

        public override void Configure()
        {
            // The rectangle takes Length alone, without ExtraLengthCC, so the selection overlay in
            // Draw covers Length while the drawn members span FullLength.
            Rectangle.Width = Width;
            Rectangle.Height = Length;
        }

        /// <summary>
        /// The float length is widened to double; Width, Rod and both delegates stay unset until
        /// the caller assigns them.
        /// </summary>
        public static Section Create(float length)
        {
            return new Section
            {
                Length = length
            };
        }

        public override bool Edit()
        {
            var form = new UIForm();
            form.SetTitle("Section Properties");

            // The combo box is bound by name to the Length property even though its label says
            // Racking Width, and each Choice<double> is mapped through Convert into a plain
            // Choice. Invoking a null RackingWidthChoicesPredicate here throws.
            form.AddComboBox(this, "Length", "Racking", "Racking Width", RackingWidthChoicesPredicate().Select(Convert).ToList());
            
            if (!form.Open())
                return false;
            return true;
        }

        public void SetRackingWidthChoices(Func<List<Choice<double>>> predicate)
        {
            RackingWidthChoicesPredicate = predicate;
        }

        public void SetBeamCapacity(Func<double, string> predicate)
        {
            BeamCapacityPredicate = predicate;
        }

        private static Choice Convert(Choice<double> choice)
        {
            return new Choice(choice.Value, choice.Description);
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            // Only Y is offset, so sections are laid out along Y and x = 0 is the section's left
            // edge.
            drawer.Translate(0, Rectangle.Y);

            if (this.IsGreaterThan118)
            {
                DrawLong(drawer);
            }
            else
            {
                DrawShort(drawer);
            }
            DrawDimension(drawer);

            // Drawn last so the translucent green fill (alpha 100 of 255) lies over the members
            // already drawn.
            if (Selected)
            {
                drawer.SetBackColor(Color.FromArgb(100, Color.LightGreen));
                drawer.FillRectangle(0, 0, Rectangle.Width, Rectangle.Height);
            }

            drawer.Restore();
        }

        private void DrawDimension(IDrawer drawer)
        {
            // The label shows FullLength formatted by the unit system, with "c/c" on a second
            // line, placed at local point (12, 14).
            string str = Foundation.UnitSystem.Measure.Format(FullLength);

            drawer.Save();
            drawer.SetFont("Arial", 4, Foundation.Drawing.Color4.Black);
            drawer.DrawString(str + "\nc/c", 12, 14);
            drawer.Restore();
        }

        private void DrawLong(IDrawer drawer)
        {
            this.Rod.Draw(drawer);
            // Two cross members, each 4 deep, sit 43 in from each end. For FullLength 130 they
            // start at y = 43 and y = 83, and the second ends at 87, which is 43 before the end.
            drawer.DrawRectangle(0.0, 43.0, Width, 4.0);
            drawer.DrawRectangle(0.0, FullLength - 45.0 - 2, Width, 4.0);
            DrawSide(drawer);

            drawer.Save();
            // Moving the origin to the far corner and turning 180 degrees draws the same side
            // outline mirrored onto the right edge, so DrawSide only needs to describe the left
            // one.
            drawer.Translate(Width, FullLength);
            drawer.Rotate(180);
            DrawSide(drawer);
            drawer.Restore();
        }


        private void DrawShort(IDrawer drawer)
        {
            this.Rod.Draw(drawer);
            DrawSide(drawer);

            drawer.Save();
            drawer.Translate(Width, FullLength);
            drawer.Rotate(180);
            DrawSide(drawer);
            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();
            drawer.SetBackColor(Color.White);
            // Closed outline of a side member: 4.25 wide over the first and last 5 units and
            // narrowing to 2.5 in between, with its length following FullLength.
            drawer.DrawFillPath(new Point[] {
                        new Point(0, 0),
                        new Point(4.25, 0),
                        new Point(4.25, 5),
                        new Point(2.5, 5),
                        new Point(2.5, FullLength - 5),
                        new Point(4.25, FullLength - 5),
                        new Point(4.25, FullLength),
                        new Point(0, FullLength),
            });
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(0, Rectangle.Y, 0);
            RenderLongerons(drawer);
            RenderRenforts(drawer);
            this.Rod.Render(drawer);
            drawer.Restore();
        }

        private void RenderRenforts(IDrawer3D drawer)
        {
            if (!IsGreaterThan118)
                return;

            // The cross members use the same y positions as in DrawLong and sit at z = 9.7575, the
            // longeron height used in RenderLongerons; their last dimension is zero.
            drawer.DrawCube(0.0, 43.0, 9.757499694824219, Width, 4.0, 0.0);
            drawer.DrawCube(0.0, FullLength - 45.0 - 2, 9.757499694824219, Width, 4.0, 0.0);
        }

        private void RenderLongerons(IDrawer3D drawer)
        {
            // Two longerons, each 2.5 wide, run along both edges at x = 0 and x = Width - 2.5,
            // each FullLength long and 9.7575 high.
            drawer.DrawCube(0.0, 0.0, 0.0, 2.5, FullLength, 9.757499694824219);
            drawer.DrawCube(Width - 2.5, 0.0, 0.0, 2.5, FullLength, 9.757499694824219);
        }

        public override void Calculate(Quote quote)
        {
            CalculateLongerons(quote);
            this.Rod.Calculate(quote);
        }

        private void CalculateLongerons(Quote quote)
        {
            if (this.IsGreaterThan118)
            {
                CalculateLongeronsPlus10(quote);
            }
            else
            {
                CalculateLongeronsMoins10(quote);
            }
        }

        private void CalculateLongeronsMoins10(Quote quote)
        {
            quote.Paint("", () =>
            {
                quote.AddProduct(2, "SR60.405.{0:000.000}", this.FullLength);
            });
        }

        /// <summary>
        /// Each of the two beam codes is ordered as a fixed 59 piece plus the remainder, so
        /// FullLength 130 gives pieces of 59 and 71. Two SR60.408.001 and two cross members of
        /// Width - 0.25 are added with them, matching the two cross members drawn in DrawLong.
        /// </summary>
        private void CalculateLongeronsPlus10(Quote quote)
        {
            double lengthA = 59;
            double lengthB = FullLength - lengthA;
            quote.Paint("", () =>
            {
                quote.AddProduct(1, "SR60.406.{0:000.000}", lengthA);
                quote.AddProduct(1, "SR60.407.{0:000.000}", lengthA);
                quote.AddProduct(1, "SR60.406.{0:000.000}", lengthB);
                quote.AddProduct(1, "SR60.407.{0:000.000}", lengthB);
                quote.AddProduct(2, "SR60.408.001");
                quote.AddProduct(2, "SR60.409.{0:000.000}", (Width - 0.25));
            });
        }
    }
}
