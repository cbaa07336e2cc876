/*
 * Represents one trolley across a mobile carriage at a given Y, drawn in plan, rendered in 3D and
 * quoted as one part. Calculate chooses the part family from TrolleyType and HasMotor, adds an A
 * suffix when Seismic is set, and formats Width into the number inside a single Paint callback.
 * Draw and Render both translate to Rectangle.Y and draw two parallel rails. They add a black
 * motor block when HasMotor is true, and each restores the drawer state it saved.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.SafeRAK
{
    public class Trolley : Product
    {
        /// <summary>
        /// No explicit values are given, so Starter is 0 and is the type of any trolley whose type
        /// is never set.
        /// </summary>
        public enum TrolleyTypeEnum
        {
            Starter,
            Adder,
            Ender,
            Tandem
        }

        public TrolleyTypeEnum TrolleyType { get; set; }
        public double Width { get; set; }
        public bool HasMotor { get; set; }
        /// <summary>
        /// Only the quoted part suffix depends on this; Draw and Render ignore it.
        /// </summary>
        public bool Seismic { get; set; }

        /// <summary>
        /// Part number depends on seismic, motor and trolley type; seismic parts take an "A" suffix
        /// and the width is formatted into the number.
        /// </summary>
        public override void Calculate(Quote quote)
        {
            quote.Paint("", () =>
            {
                // Seismic is tested first, then HasMotor. The four branches differ only in the A
                // suffix and in which Starter and Adder parts they use.
                if (Seismic)
                {
                    if (HasMotor)
                    {
                        // Only Starter and Adder change with the motor; Ender and Tandem use the
                        // same part either way.
                        switch (TrolleyType)
                        {
                            case TrolleyTypeEnum.Starter:
                                // {0:00.000} writes Width with at least two integer digits and
                                // three decimals, so a width of 42.5 reads 42.500.
                                quote.AddProduct(1, "SR32.106.{0:00.000}A", Width);
                                break;
                            case TrolleyTypeEnum.Adder:
                                quote.AddProduct(1, "SR32.105.{0:00.000}A", Width);
                                break;
                            case TrolleyTypeEnum.Ender:
                                quote.AddProduct(1, "SR32.100.{0:00.000}A", Width);
                                break;
                            case TrolleyTypeEnum.Tandem:
                                quote.AddProduct(1, "SR32.104.{0:00.000}A", Width);
                                break;
                        }
                    }
                    else
                    {
                        // Here Starter and Adder take the 102 and 103 families in place of 106 and
                        // 105.
                        switch (TrolleyType)
                        {
                            case TrolleyTypeEnum.Starter:
                                quote.AddProduct(1, "SR32.102.{0:00.000}A", Width);
                                break;
                            case TrolleyTypeEnum.Adder:
                                quote.AddProduct(1, "SR32.103.{0:00.000}A", Width);
                                break;
                            case TrolleyTypeEnum.Ender:
                                quote.AddProduct(1, "SR32.100.{0:00.000}A", Width);
                                break;
                            case TrolleyTypeEnum.Tandem:
                                quote.AddProduct(1, "SR32.104.{0:00.000}A", Width);
                                break;
                        }
                    }
                }
                else
                {
                    // These non-seismic branches repeat the seismic ones, part for part, without
                    // the A suffix.
                    if (HasMotor)
                    {
                        switch (TrolleyType)
                        {
                            case TrolleyTypeEnum.Starter:
                                quote.AddProduct(1, "SR32.106.{0:00.000}", Width);
                                break;
                            case TrolleyTypeEnum.Adder:
                                quote.AddProduct(1, "SR32.105.{0:00.000}", Width);
                                break;
                            case TrolleyTypeEnum.Ender:
                                quote.AddProduct(1, "SR32.100.{0:00.000}", Width);
                                break;
                            case TrolleyTypeEnum.Tandem:
                                quote.AddProduct(1, "SR32.104.{0:00.000}", Width);
                                break;
                        }
                    }
                    else
                    {
                        // A TrolleyType outside the four named values matches no case in any
                        // branch, so no part is added.
                        switch (TrolleyType)
                        {
                            case TrolleyTypeEnum.Starter:
                                quote.AddProduct(1, "SR32.102.{0:00.000}", Width);
                                break;
                            case TrolleyTypeEnum.Adder:
                                quote.AddProduct(1, "SR32.103.{0:00.000}", Width);
                                break;
                            case TrolleyTypeEnum.Ender:
                                quote.AddProduct(1, "SR32.100.{0:00.000}", Width);
                                break;
                            case TrolleyTypeEnum.Tandem:
                                quote.AddProduct(1, "SR32.104.{0:00.000}", Width);
                                break;
                        }
                    }
                }
            });
        }
        /// <summary>
        /// Only the Y position and width are set; type, motor and seismic stay at their defaults
        /// until set by the caller.
        /// </summary>
        public static Trolley Create(double posY, double width)
        {
            var trolley = new Trolley();
            // As in Rail, only Rectangle.Y is set; Rectangle.Width is untouched and Width holds
            // the size.
            trolley.Rectangle.Y = posY;
            trolley.Width = width;

            return trolley;
        }
        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            // X stays at 0, so the trolley's horizontal placement comes from the drawer's current
            // transform.
            drawer.Translate(0d, Rectangle.Y);
            drawer.SetBackColor(global::MoDraw.Color.White);
            drawer.SetColor(global::MoDraw.Color.Black);
            // Two rails inset 4.25 from each end, so the drawn length is Width - 8.5.
            drawer.DrawFillRectangle(4.25, 1.5, Width - 8.5, 1.5);
            // The second rail spans -3 to -1.5, leaving a 3-unit gap below the first rail at 1.5
            // to 3.
            drawer.DrawFillRectangle(4.25, -3d, Width - 8.5, 1.5);

            if (HasMotor)
            {
                // The back colour changes without its own Save; the Restore below undoes it along
                // with the translation.
                drawer.SetBackColor(global::MoDraw.Color.Black);
                // The motor block is drawn near the right end, 8.25 in from Width.
                drawer.FillRectangle(Width - 8.25, 0d, 5d, 10d);
            }
            drawer.Restore();
        }
        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(0d, Rectangle.Y, 0d);

            // The 3D rails are inset 2.5 per side, unlike the 4.25 used in the 2D drawing.
            drawer.DrawCube(2.5, 1d, 0d, Width - 5d, 1.5, 7.1875);
            // Both 3D rails are 7.1875 tall, the same height Section uses for its longerons, and
            // they span Y 1 to 2.5 and -2 to -0.5.
            drawer.DrawCube(2.5, -2d, 0d, Width - 5d, 1.5, 7.1875);
            if (HasMotor)
            {
                // The black colour gets its own Save and Restore so it does not carry into later
                // cubes.
                drawer.Save();
                drawer.SetColor(global::MoDraw.Color.Black);
                // The block matches the 2D motor at Width - 8.25, 5 by 10 in plan, and stands 5
                // high.
                drawer.DrawCube(Width - 8.25, 0d, 0d, 5d, 10d, 5d);
                drawer.Restore();
            }
            drawer.Restore();
        }
    }
}
