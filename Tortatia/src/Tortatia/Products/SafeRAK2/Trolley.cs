/*
 * Models one trolley of width Width at offset Rectangle.Y; it adds one part code to a quote and
 * draws itself in 2D and 3D. Calculate chooses the code from three inputs: Seismic selects codes
 * ending in A, HasMotor changes the code only for Starter and Adder, and TrolleyType selects among
 * the four families. Draw and Render both shift by Rectangle.Y, draw two matching rails across the
 * width, and add a black block near the right end when HasMotor is set. Create fills in only
 * position and width, leaving TrolleyType at Starter and HasMotor and Seismic false until they are
 * set.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.SafeRAK2
{
    public class Trolley : Product
    {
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
        public bool Seismic { get; set; }

        public override void Calculate(Quote quote)
        {
	        // All AddProduct calls run inside the delegate passed to quote.Paint, whose first
	        // argument is empty.
	        quote.Paint("", () =>
	        {
		        if (Seismic)
		        {
			        if (HasMotor)
			        {
				        switch (TrolleyType)
				        {
					        case TrolleyTypeEnum.Starter:
						        // The {0:00.000} format writes Width with at least two integer
						        // digits and exactly three decimals: 7.5 becomes 07.500 and 123.4
						        // becomes 123.400.
						        quote.AddProduct(1,
							        "SR32.106.{0:00.000}A", Width);
						        break;
					        case TrolleyTypeEnum.Adder:
						        quote.AddProduct(1,
							        "SR32.105.{0:00.000}A", Width);
						        break;
					        // Ender and Tandem get the same code with or without a motor; only
					        // Starter and Adder differ.
					        case TrolleyTypeEnum.Ender:
						        quote.AddProduct(1,
							        "SR32.100.{0:00.000}A", Width);
						        break;
					        case TrolleyTypeEnum.Tandem:
						        quote.AddProduct(1,
							        "SR32.104.{0:00.000}A", Width);
						        break;
					        // Reached only by a TrolleyTypeEnum value outside the four named
					        // members, and nothing is added.
					        default:
						        break;
				        }
			        }
			        else
			        {
				        switch (TrolleyType)
				        {
					        case TrolleyTypeEnum.Starter:
						        quote.AddProduct(1,
							        "SR32.102.{0:00.000}A", Width);
						        break;
					        case TrolleyTypeEnum.Adder:
						        quote.AddProduct(1,
							        "SR32.103.{0:00.000}A", Width);
						        break;
					        case TrolleyTypeEnum.Ender:
						        quote.AddProduct(1,
							        "SR32.100.{0:00.000}A", Width);
						        break;
					        case TrolleyTypeEnum.Tandem:
						        quote.AddProduct(1,
							        "SR32.104.{0:00.000}A", Width);
						        break;
					        default:
						        break;
				        }
			        }
			        // This returns from the delegate only, so a seismic trolley never also
			        // receives a plain code from below.
			        return;
		        }

		        if (HasMotor)
		        {
			        switch (TrolleyType)
			        {
				        // These are the same codes as the seismic branch, without the trailing A.
				        case TrolleyTypeEnum.Starter:
					        quote.AddProduct(1,
						        "SR32.106.{0:00.000}", Width); 
					        break;
				        case TrolleyTypeEnum.Adder:
					        quote.AddProduct(1,
						        "SR32.105.{0:00.000}", Width);
					        break;
				        case TrolleyTypeEnum.Ender:
					        quote.AddProduct(1,
						        "SR32.100.{0:00.000}", Width);
					        break;
				        case TrolleyTypeEnum.Tandem:
					        quote.AddProduct(1,
						        "SR32.104.{0:00.000}", Width);
					        break;
				        default:
					        break;
			        }
		        }
		        else
		        {
			        switch (TrolleyType)
			        {
				        case TrolleyTypeEnum.Starter:
					        quote.AddProduct(1,
						        "SR32.102.{0:00.000}", Width);
					        break;
				        case TrolleyTypeEnum.Adder:
					        quote.AddProduct(1,
						        "SR32.103.{0:00.000}", Width);
					        break;
				        case TrolleyTypeEnum.Ender:
					        quote.AddProduct(1,
						        "SR32.100.{0:00.000}", Width);
					        break;
				        case TrolleyTypeEnum.Tandem:
					        quote.AddProduct(1,
						        "SR32.104.{0:00.000}", Width);
					        break;
				        default:
					        break;
			        }
		        }
            });
        }

        public static Trolley Create(double posY, double width)
        {
            var result = new Trolley();
            // Only Rectangle.Y and Width are set; the other properties keep their defaults.
            result.Rectangle.Y = posY;
            result.Width = width;
            return result;
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(0, Rectangle.Y);
            drawer.SetBackColor(global::MoDraw.Color.White);
            drawer.SetColor(global::MoDraw.Color.Black);
            // Rails start 4.25 in and are Width - 8.5 wide, so each ends 4.25 short of Width,
            // leaving equal margins; one sits at Y 1.5 and the other at -3, each 1.5 tall.
            drawer.DrawFillRectangle(4 + 0.25, 1.5, Width - 8.5, 1.5);
            drawer.DrawFillRectangle(4 + 0.25, -3, Width - 8.5, 1.5);

            if (HasMotor)
            {
                // The motor block spans X Width - 8.25 to Width - 3.25, so it runs 1 past the
                // right end of the rails.
                drawer.SetBackColor(global::MoDraw.Color.Black);
                drawer.FillRectangle(Width - 8 - 0.25, 0, 5, 10);   //fake  a small rect to indicate Motor
            }

            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(0, Rectangle.Y, 0);
            // The 3D rails are wider than the 2D ones, inset 2.5 on each side, and 7 + 3 / 16 =
            // 7.1875 deep.
            drawer.DrawCube(2.5, 1, 0, Width - 5, 1.5, 7 + 3d / 16);
            drawer.DrawCube(2.5, -2, 0, Width - 5, 1.5, 7 + 3d / 16);
            if (HasMotor)
            {
                drawer.Save(); //black on the motor
                drawer.SetColor(global::MoDraw.Color.Black);
                drawer.DrawCube(Width - 8.25, 0, 0, 5, 10, 5);
                drawer.Restore();
            }
            drawer.Restore();
        }
    }
}
