/*
 * Models one racking section of a carriage: a Width by Length rectangle that draws itself in plan,
 * renders in 3D and adds its longeron parts to a quote. Lengths above 118 switch every path to a
 * long variant, which draws two cross reinforcements and splits each longeron into a 59 piece plus
 * the remainder. Configure copies the size into Rectangle, which Draw reads for its selection
 * fill. Rod must be set before drawing, rendering or calculating, because each of those paths
 * calls into it.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using static Foundation.UnitSystem;
using MoDraw;
using Color = MoDraw.Color;

namespace Tortatia.SafeRAK
{
    public class Section : Product
    {
        public bool Selected { get; set; }

        public double Width { get; set; }

        public double Length { get; set; }

        public double RackingHeight { get; set; }

        public int PalletsPerBay { get; set; }

        /// <summary>
        /// Exactly 118 counts as short; only lengths strictly above 118 take the long variant.
        /// </summary>
        public bool IsGreaterThan118 => Length > 118;

        public bool HasMotor { get; set; }

        public Product Rod { get; set; }

        public override void Configure()
        {
            Rectangle.Width = Width;
            Rectangle.Height = Length;
        }

        /// <summary>
        /// The float argument is stored in the double Length. Width and the other settings keep
        /// their defaults, so Rod stays null until it is assigned.
        /// </summary>
        public static Section Create(float length)
        {
            return new Section()
            {
                Length = length,
            };
        }

        public override bool Edit()
        {
            UIForm form = new UIForm();
            form.SetTitle("Section Properties");
            // Binds the combo box to the Length property, with choices from
            // SafeRAK.GetChoicesRackingWidth. If form.Open returns false, Edit also returns false.
            form.AddComboBox(this, nameof(Length), "Racking", "Racking Width", SafeRAK.GetChoicesRackingWidth());
            if (!form.Open())
            {
                return false;
            }
            return true;
        }

        public override void Draw(IDrawer drawer)
        {

            // Only the Y offset is applied here. The outline, rod and sides draw from x 0, while
            // the selection fill uses Rectangle.X.
            drawer.Save();
            drawer.Translate(0, Rectangle.Y);
            if (IsGreaterThan118)
                DrawLong(drawer);
            else
                DrawShort(drawer);
            DrawDimension(drawer);
            // Selected sections get a translucent green overlay (alpha 100), drawn after the
            // outline so it sits on top.
            if (Selected)
            {
                drawer.SetBackColor(Color.FromArgb(100, Color.LightGreen));
                drawer.FillRectangle(Rectangle.X, 0, Rectangle.Width, Rectangle.Height);
            }

            drawer.Restore();
        }

        private void DrawDimension(IDrawer drawer)
        {
            // Labels the section with the formatted length and "c/c" on a second line, in 4-point
            // Arial at (12, 14).
            string other = Foundation.UnitSystem.Measure.Format(Length) + "\nc/c";
            drawer.Save();
            drawer.SetFont("Arial", 4, Color4.Black);
            drawer.DrawString(other, 12, 14);
            drawer.Restore();
        }

        private void DrawLong(IDrawer drawer)
        {
            Rod.Draw(drawer);
            // The first reinforcement is 4 deep starting 43 from the near end. The second starts
            // at Length - 47, so it ends 43 from the far end. For Length 150 they span 43 to 47
            // and 103 to 107.
            drawer.DrawRectangle(0, 43, Width, 4);
            drawer.DrawRectangle(0, Length - 45 - 2, Width, 4);
            DrawSide(drawer);
            drawer.Save();
            // Moving to the far corner and turning 180 degrees maps (x, y) to (Width - x, Length -
            // y), so DrawSide draws the mirrored opposite side.
            drawer.Translate(Width, Length);
            drawer.Rotate(180);
            DrawSide(drawer);
            drawer.Restore();
        }

        private void DrawShort(IDrawer drawer)
        {
            Rod.Draw(drawer);
            DrawSide(drawer);
            drawer.Save();
            drawer.Translate(Width, Length);
            drawer.Rotate(180);
            DrawSide(drawer);
            drawer.Restore();
        }


        /// <summary>
        /// Draws one side rail in plan, filled white. It is 4.25 wide across the first and last 5
        /// units and 2.5 wide between them.
        /// </summary>
        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();
            drawer.SetBackColor(Color.White);
            drawer.DrawFillPath(new[] {
                new global::MoDraw.Point(0, 0),
                new global::MoDraw.Point(4.25, 0),
                new global::MoDraw.Point(4.25, 5),
                new global::MoDraw.Point(2.5, 5),
                new global::MoDraw.Point(2.5, Length - 5),
                new global::MoDraw.Point(4.25, Length - 5),
                new global::MoDraw.Point(4.25, Length),
                new global::MoDraw.Point(0, Length)
            });
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(0, Rectangle.Y, 0);
            RenderLongerons(drawer);
            RenderRenforts(drawer);
            Rod.Render(drawer);
            drawer.Restore();
        }

        private void RenderRenforts(IDrawer3D drawer)
        {
            if (!IsGreaterThan118)
                return;
            // The reinforcements reuse the plan positions from DrawLong. They sit at z 7.1875, the
            // longeron height, with zero height.
            drawer.DrawCube(0, 43, 7.1875, Width, 4, 0);
            drawer.DrawCube(0, Length - 45 - 2, 7.1875, Width, 4, 0);

        }

        private void RenderLongerons(IDrawer3D drawer)
        {
            // Two longerons, 2.5 wide and 7.1875 tall, run the full length, one flush with each
            // side.
            drawer.DrawCube(0, 0, 0, 2.5, Length, 7.1875);
            drawer.DrawCube(Width - 2.5, 0, 0, 2.5, Length, 7.1875);
        }

        public override void Calculate(Quote quote)
        {
            CalculateLongerons(quote);
            // Longerons are quoted first, then Rod adds its own parts to the same quote.
            Rod.Calculate(quote);
        }

        private void CalculateLongerons(Quote quote)
        {
            if (IsGreaterThan118)
                CalculateLongeronsPlus10(quote);
            else
                CalculateLongeronsMoins10(quote);
        }

        private void CalculateLongeronsMoins10(Quote quote)
        {
            quote.Paint("", () =>
            {
                // Short sections use two one-piece longerons with the length in the part code;
                // Length 96 gives two of SR32.436.096.000.
                quote.AddProduct(2, "SR32.436.{0:000.000}", Length);
            });

        }

        private void CalculateLongeronsPlus10(Quote quote)
        {
            // The long variant splits each longeron into a fixed 59 piece and the remainder.
            // Length 150 gives 59 and 91, and each is quoted once as SR32.426 and once as
            // SR32.427.
            double lengthA = 59;
            double lengthB = Length - lengthA;

            quote.Paint("", () =>
            {
                quote.AddProduct(1, "SR32.426.{0:000.000}", lengthA);
                quote.AddProduct(1, "SR32.427.{0:000.000}", lengthA);
                quote.AddProduct(1, "SR32.426.{0:000.000}", lengthB);
                quote.AddProduct(1, "SR32.427.{0:000.000}", lengthB);
                quote.AddProduct(2, "SR32.428.001");
                // The two cross pieces are cut 0.25 shorter than Width; Width 42 gives
                // SR32.429.041.750.
                quote.AddProduct(2, "SR32.429.{0:000.000}", Width - 0.25);
            });
        }


    }
}
