/*
 * Models one racking section of a carriage. It draws a 2D plan and a 3D model of the section's two
 * side rails, and it adds the rail parts plus its Rod product to a quote. A Length above 118
 * switches all three paths to the long variant. That variant has two cross reinforcements in the
 * drawing and the model, and two rail pieces per side in the quote. Rod must be assigned before
 * Draw, Render or Calculate, because each of them calls it without a null check.
 */
using static Foundation.UnitSystem;
using Tortatia.Products.Shared;
using Foundation.Drawing3D;
using MoDraw;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.SafeRAK2
{
    public class Section : Product
    {
        /// <summary>
        /// Supplies the racking-width list shown by Edit; when this delegate is unset, Edit offers
        /// an empty list.
        /// </summary>
        private Func<List<Choice<double>>> RackingWidthChoicesPredicate { get; set; }
        private Func<double, string> BeamCapacityPredicate { get; set; }

        public bool Selected { get; set; }

        public double Width { get; set; }

        public double ExtraLengthCC { get; set; }
        public double Length { get; set; }
        public double RackingHeight { get; set; }
        public int PalletsPerBay { get; set; }
        public bool HasMotor { get; set; }

        /// <summary>
        /// Returns null when SetBeamCapacity was never called; otherwise returns the delegate's
        /// text for the current Length.
        /// </summary>
        public string Capacity
        {
            get { return BeamCapacityPredicate?.Invoke(this.Length); }
        }

        /// <summary>
        /// The test uses Length alone, so ExtraLengthCC never changes the variant. For example,
        /// Length 118 with ExtraLengthCC 5 is still short.
        /// </summary>
        public bool IsGreaterThan118
        {
            get { return Length > 118; }
        }

        /// <summary>
        /// The rail and reinforcement geometry, the dimension text and the part lengths all use
        /// this value. Configure and the long/short test use Length instead.
        /// </summary>
        public double FullLength => Length + this.ExtraLengthCC;

        public Product Rod { get; set; }

        public override void Configure()
        {
            // The plan rectangle takes Length, so its height and the Selected highlight leave out
            // ExtraLengthCC.
            Rectangle.Width = Width;
            Rectangle.Height = Length;
        }

        public override void Draw(Foundation.Drawing.IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(0, Rectangle.Y);
            
            if (IsGreaterThan118)
                this.DrawLong(drawer);
            else
                this.DrawShort(drawer);

            this.DrawDimension(drawer);

            if (Selected)
            {
                drawer.SetBackColor(Color.FromArgb(100, Color.LightGreen));
                drawer.FillRectangle(Rectangle.X, 0, Rectangle.Width, Rectangle.Height);
            }

            drawer.Restore();
        }

        private void DrawDimension(Foundation.Drawing.IDrawer drawer)
        {
            string text = Foundation.UnitSystem.Measure.Format(this.FullLength)
                        + "\nc/c";

            drawer.Save();
            drawer.SetFont("Arial", 4, Foundation.Drawing.Color4.Black);
            drawer.DrawString(text, 12, 14);
            drawer.Restore();
        }

        private void DrawLong(Foundation.Drawing.IDrawer drawer)
        {
            this.Rod.Draw(drawer);

            drawer.DrawRectangle(0, 43, Width, 4);
            // The two bars sit 43 from the front and 47 from the far end (45 plus 2), and each is
            // 4 deep.
            drawer.DrawRectangle(0, FullLength - 45 - 2, Width, 4);

            this.DrawSide(drawer);

            drawer.Save();
            // Moving to the far corner and rotating 180 degrees maps each point (x, y) to (Width -
            // x, FullLength - y). This lets the same DrawSide outline become the opposite rail.
            drawer.Translate(Width, FullLength);
            drawer.Rotate(180);

            this.DrawSide(drawer);

            drawer.Restore();
        }

        private void DrawShort(Foundation.Drawing.IDrawer drawer)
        {
            this.Rod.Draw(drawer);

            this.DrawSide(drawer);

            drawer.Save();
            drawer.Translate(Width, FullLength);
            drawer.Rotate(180);

            this.DrawSide(drawer);

            drawer.Restore();
        }

        public override void DrawSide(Foundation.Drawing.IDrawer drawer)
        {
            drawer.Save();

            drawer.SetBackColor(Color.White);
            // This is the outline of one rail: 2.5 wide along its length, widening to 4.25 over
            // the first and last 5 units.
            drawer.DrawFillPath(
                new Point(0, 0),
                new Point(2.5 + 1.75, 0),
                new Point(2.5 + 1.75, 3.5 + 1.5),
                new Point(2.5, 3.5 + 1.5),
                new Point(2.5, FullLength - 3.5 - 1.5),
                new Point(2.5 + 1.75, FullLength - 3.5 - 1.5),
                new Point(2.5 + 1.75, FullLength),
                new Point(0, FullLength)
                );

            drawer.Restore();
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(0, Rectangle.Y, 0);

            this.RenderLongerons(drawer);
            this.RenderRenforts(drawer);
            this.Rod.Render(drawer);

            drawer.Restore();
        }

        private void RenderRenforts(Foundation.Drawing3D.IDrawer3D drawer)
        {
            if (!this.IsGreaterThan118)
                return;

            // The reinforcements lie at height 7.1875, which is the top of the rails drawn by
            // RenderLongerons. They match the 2D positions 43 and FullLength - 47.
            drawer.DrawCube(0, 43, 7.1875, Width, 4, 0);
            drawer.DrawCube(0, FullLength - 45 - 2, 7.1875, Width, 4, 0);
        }

        private void RenderLongerons(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.DrawCube(0, 0, 0, 2.5, FullLength, 7.1875);
            drawer.DrawCube(Width - 2.5, 0, 0, 2.5, FullLength, 7.1875);
        }

        public override void Calculate(Quote quote)
        {
            this.CalculateLongerons(quote);
            this.Rod.Calculate(quote);
        }

        private void CalculateLongerons(Quote quote)
        {
            if (this.IsGreaterThan118)
            {
                this.CalculateLongeronsPlus10(quote);
            }
            else
            {
                this.CalculateLongeronsMoins10(quote);
            }
        }

        private void CalculateLongeronsMoins10(Quote quote)
        {
            quote.Paint("", () =>
            {
                // Short sections use two single-piece rails at FullLength.
                quote.AddProduct(2, "SR32.436.{0:000.000}", FullLength);
            });
        }

        private void CalculateLongeronsPlus10(Quote quote)
        {
            double lengthA = 59;
            // The first piece is fixed at 59 and the second takes the rest. For example,
            // FullLength 122 gives 59 and 63, and each length is added under both the 426 and 427
            // codes.
            double lengthB = FullLength - lengthA;

            quote.Paint("", () =>
            {
                quote.AddProduct(1, "SR32.426.{0:000.000}", lengthA);
                quote.AddProduct(1, "SR32.427.{0:000.000}", lengthA);
                quote.AddProduct(1, "SR32.426.{0:000.000}", lengthB);
                quote.AddProduct(1, "SR32.427.{0:000.000}", lengthB);
                quote.AddProduct(2, "SR32.428.001");
                // These parts are cut 0.25 shorter than the section, so a Width of 42.25 gives 42.
                quote.AddProduct(2, "SR32.429.{0:000.000}", Width - 0.25);
            });
        }

        public static Section Create(float length)
        {
            var d = new Section();
            d.Length = length;
            return d;
        }

        public override bool Edit()
        {
            UIForm f = new UIForm();

            var choices = this.RackingWidthChoicesPredicate?.Invoke().Select(Convert).ToList()
                          ?? new List<Choice>();

            f.SetTitle("Section Properties");
            f.AddComboBox(this, "Length", "Racking", "Racking Width", choices);
            var result = f.Open();
            // Returns false when the dialog's result is false, and true otherwise.
            if (result == false) return false;

            return true;
        }

        private static Choice Convert(Choice<double> choice)
        {
            return new Choice(choice.Value, choice.Description);
        }

        public void SetRackingWidthChoices(Func<List<Choice<double>>> predicate)
        {
            this.RackingWidthChoicesPredicate = predicate;
        }

        public void SetBeamCapacity(Func<double, string> predicate)
        {
            BeamCapacityPredicate = predicate;
        }
    }
}
