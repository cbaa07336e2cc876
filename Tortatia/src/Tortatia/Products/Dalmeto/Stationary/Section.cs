/*
 * Models one rectangular racking section that is drawn as a plan with its centre-to-centre length,
 * edited through a form and priced into a quote. Configure copies Width and FullLength (Length
 * plus ExtraLengthCC) onto the inherited Rectangle, which Configure, Draw and Render all
 * dereference, so it must exist first. Callers supply two delegates: one gives the width choices
 * shown in Edit, the other maps Length to the Capacity text. Calculate picks split or one-piece
 * longerons depending on whether Length exceeds 118.
 */
using static Foundation.UnitSystem;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
namespace Tortatia.Products.Dalmeto.Stationary
{
    public class Section : Product
    {
        /// <summary>
        /// Called on every Edit; when unset, Edit shows an empty choice list.
        /// </summary>
        private Func<List<Choice<double>>> RackingWidthChoicesPredicate { get; set; }
#nullable enable
        /// <summary>
        /// Receives Length; when unset, Capacity is null.
        /// </summary>
        private Func<double, string?> BeamCapacityPredicate { get; set; }
        /// <summary>
        /// Strictly greater: Length 118 still gets one-piece longerons and no reinforcement cubes,
        /// while 118.5 gets split ones.
        /// </summary>
        public bool IsGreaterThan118 => Length > 118;

        public override void Configure()
        {
            // The footprint height uses FullLength, so ExtraLengthCC enlarges the drawn and
            // laid-out area.
            Rectangle!.Width = Width;
            Rectangle!.Height = FullLength;
        }

        public static Section Create(float length)
        {
            return new Section
            {
                Length = length
            };
        }

        public override bool Edit()
        {
            UIForm form = new UIForm();
            List<Choice> source;
            if (RackingWidthChoicesPredicate == null)
            {
                source = null;
            }
            else
            {
                // Each typed choice is converted into an untyped Choice that keeps its value and
                // description.
                source = Enumerable.ToList(Enumerable.Select(RackingWidthChoicesPredicate(), Convert));
            }
            if (source == null)
            {
                source = new List<Choice>();
            }
            List<Choice> choices = source;
            form.SetTitle("Section Properties");
            // The combo box is bound by property name to this object's Length.
            form.AddComboBox(this, "Length", "Racking", "Racking Width", choices);
            if (!form.Open())
            {
                return false;
            }

            return true;
        }

        public void SetRackingWidthChoices(Func<List<Choice<double>>> predicate)
        {
            RackingWidthChoicesPredicate = predicate;
        }

        public void SetBeamCapacity(Func<double, string?> predicate)
        {
            BeamCapacityPredicate = predicate;
        }

        private static Choice Convert(Choice<double> choice)
        {
            return new Choice(choice.Value, choice.Description);
        }

        public bool Selected { get; set; }

        public double Width { get; set; }

        public double ExtraLengthCC { get; set; }

        public double Length { get; set; }

        public double FullLength => Length + ExtraLengthCC;

        public double RackingHeight { get; set; }

        public int PalletsPerBay { get; set; }
        public bool HasMotor { get; set; }
        /// <summary>
        /// Re-evaluated on every read, so it follows later changes to Length.
        /// </summary>
        public string? Capacity => BeamCapacityPredicate?.Invoke(Length);

        public override void Draw(Foundation.Drawing.IDrawer drawer)
        {
            drawer.Save();
            // Shifts to the section's top edge; Save and Restore keep the shift out of later
            // drawing.
            drawer.Translate(0, Rectangle!.Y);
            DrawDimension(drawer);
            drawer.Restore();
        }

        private void DrawDimension(Foundation.Drawing.IDrawer drawer)
        {
            // The formatted full length sits on the first line and "c/c" on a second line.
            string text = Foundation.UnitSystem.Measure.Format(FullLength)+"\nc/c";

            drawer.Save();
            drawer.SetFont("Arial", 4d, Foundation.Drawing.Color4.Black);
            drawer.DrawString(text, 12, 14);
            drawer.Restore();
        }

        private void DrawLong(Foundation.Drawing.IDrawer drawer)
        {
            drawer.DrawRectangle(0, 43, Width, 4);
            // Mirrors the first bar: with height 4 it spans Length - 47 to Length - 43, just as
            // the first spans 43 to 47.
            drawer.DrawRectangle(0, Length - 45 - 2, Width, 4);
            DrawSide(drawer);
            drawer.Save();
            // Moving to the far corner and rotating 180 degrees draws the same profile as the
            // opposite side.
            drawer.Translate(Width, Length);
            drawer.Rotate(180);
            DrawSide(drawer);
            drawer.Restore();
        }

        private void DrawShort(Foundation.Drawing.IDrawer drawer)
        {
            DrawSide(drawer);
            drawer.Save();
            drawer.Translate(Width, Length);
            drawer.Rotate(180);
            DrawSide(drawer);
            drawer.Restore();
        }

        public override void DrawSide(Foundation.Drawing.IDrawer drawer)
        {
            drawer.Save();
            drawer.SetBackColor(Color.White);
            // The profile is 4.25 wide for 5 units at each end and 2.5 wide between them; for
            // Length 100 the narrow part runs from 5 to 95.
            drawer.DrawFillPath(new Point(0, 0),
                new Point(4.25, 0),
                new Point(4.25, 5),
                new Point(2.5, 5),
                new Point(2.5, Length - 5),
                new Point(4.25, Length - 5),
                new Point(4.25, Length),
                new Point(0, Length)
            );
            drawer.Restore();
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(0, Rectangle!.Y, 0);
            drawer.Restore();
        }

        private void RenderRenforts(Foundation.Drawing3D.IDrawer3D drawer)
        {
            if (!IsGreaterThan118)
            {
                return;
            }
            // The z offset 7.1875 equals the longeron height, placing these cubes on top of them.
            drawer.DrawCube(0, 43, 7.1875, Width, 4, 0);
            drawer.DrawCube(0, Length - 45 - 2, 7.1875, Width, 4, 0);
        }

        private void RenderLongerons(Foundation.Drawing3D.IDrawer3D drawer)
        {
            // Two 2.5-wide longerons sit flush with each outer edge.
            drawer.DrawCube(0, 0, 0, 2.5, Length, 7.1875);
            drawer.DrawCube(Width - 2.5, 0, 0, 2.5, Length, 7.1875);
        }

        public override void Calculate(Quote quote)
        {
            CalculateLongerons(quote);
        }

        private void CalculateLongerons(Quote quote)
        {
            if (IsGreaterThan118)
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
            quote.Paint("",
                () =>
                {
                    // Length is formatted with three decimals, so 96 gives SR32.436.096.000.
                    quote.AddProduct(2, "SR32.436.{0:000.000}", Length);
                }
            );
        }

        private void CalculateLongeronsPlus10(Quote quote)
        {
            double lengthA = 59;
            // The first piece is fixed at 59 and the second takes the rest of the full length;
            // FullLength 150 gives 91.
            double lengthB = FullLength - lengthA;
            quote.Paint("",
                () =>
                {
                    quote.AddProduct(1, "SR32.426.{0:000.000}", lengthA);
                    quote.AddProduct(1, "SR32.427.{0:000.000}", lengthA);
                    quote.AddProduct(1, "SR32.426.{0:000.000}", lengthB);
                    quote.AddProduct(1, "SR32.427.{0:000.000}", lengthB);
                    quote.AddProduct(2, "SR32.428.001");
                    // The cross piece is 0.25 shorter than Width, so Width 42 gives
                    // SR32.429.041.750.
                    quote.AddProduct(2, "SR32.429.{0:000.000}", Width - 0.25);
                }
            );
        }
    }
}
