/*
 * Floor product made of a set of tubes and a wood floor. Configure sizes the wood floor and
 * rebuilds the tube list from Width. Render calls Configure first, so the 3D view follows the
 * current dimensions, while Draw only reads Tubes, so its plywood lines reflect the last
 * Configure. The quote is one part whose format depends on IsEnder, with Length and Width filled
 * in.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using System.Collections.Generic;

namespace Tortatia.Products.SmartSpace
{
    public class Floor : Product
    {
        public List<FloorTube> Tubes = new List<FloorTube>();

        public WoodFloor WoodFloor = new WoodFloor();

        public bool IsAdder { get; set; }

        public bool IsEnder { get; set; }

        public bool IsFront { get; set; }

        public bool IsRear { get; set; }

        public double Length { get; set; }

        public double Width { get; set; }

        public override void Calculate(Quote quote)
        {
            // Only IsEnder changes the part; IsAdder, IsFront and IsRear have no effect on the
            // quote.
            var format = IsEnder ? "SSP.601.102.{0:8TH}.{1:8TH}" : "SSP.601.101.{0:8TH}.{1:8TH}";
            quote.AddProduct(1.0, format, Length, Width);
        }

        public override void Configure()
        {
            ConfigureFloor();
            ConfigureTubes();
        }

        public static Floor Create(double width, double length)
        {
            return new Floor { Width = width, Length = length };
        }

        public override void Draw(IDrawer drawer)
        {
            drawer.Save();
            Place(drawer);
            drawer.SetBackColor(Color.White);
            drawer.DrawFillRectangle(0.0, 0.0, Width, Length);
            if (drawer.GetView() == "Plywood")
            {
                DrawPlywood(drawer);
            }
            drawer.Restore();
        }

        public string GetLegendDescription()
        {
            double width = Width;
            // The legend length is the floor length less 2.375, so a length of 48 is labelled
            // 45.625.
            double length = Length - 2.375;
            return "PLYWOOD " + Measure.FormatInches(width) + " X " + Measure.FormatInches(length);
        }

        public override void Render(IDrawer3D drawer)
        {
            // Configure runs on every render, so the tubes and wood floor are rebuilt from the
            // current Width and Length.
            Configure();

            drawer.Save();
            Place(drawer);
            foreach (var tube in Tubes)
            {
                tube.Render(drawer);
                drawer.Save();
                drawer.Translate(tube.Location.X, tube.Location.Y, tube.Location.Z);
                drawer.SetColor(Color.Black);
                // Each tube gets three small black cubes drawn from its location, with the second
                // argument set to 2.75, half the tube length, and the tube length less 2.75.
                drawer.DrawCube(0.6, 2.75, 1.5, 0.3, 0.3, 0.01);
                drawer.DrawCube(0.6, tube.Length / 2.0, 1.5, 0.3, 0.3, 0.01);
                drawer.DrawCube(0.6, tube.Length - 2.75, 1.5, 0.3, 0.3, 0.01);
                drawer.Restore();
            }
            WoodFloor.Render(drawer);
            drawer.Restore();
        }

        void ConfigureFloor()
        {
            WoodFloor.Width = Width;
            // The wood floor is 2.5 shorter than the floor and is offset by 0.75 on Y and Z.
            WoodFloor.Length = Length - 1.0 - 1.5;
            WoodFloor.Location.SetLocation(0.0, 0.75, 0.75);
        }

        void ConfigureTubes()
        {
            // Clearing first stops repeated Configure calls, such as one per Render, from piling
            // up tubes.
            Tubes.Clear();
            // One tube is held back for the fixed left tube at 0.75; the others start at Width -
            // 0.75 and step left by 12. For example, Width 40 gives tubes at 39.25, 27.25, 15.25
            // and 3.25, plus 0.75.
            int count = GetTubesCount() - 1;
            double x = Width - 0.75;
            for (int i = 0; i < count; i++)
            {
                // Every tube is 1 shorter than the floor.
                var floorTube = FloorTube.Create(Length - 1.0);
                floorTube.Location.SetLocation(x, 0.0, 0.0);
                Tubes.Add(floorTube);
                x -= 12.0;
            }
            var leftTube = FloorTube.Create(Length - 1.0);
            leftTube.Location.SetLocation(0.75, 0.0, 0.0);
            Tubes.Add(leftTube);
        }

        void DrawPlywood(IDrawer drawer)
        {
            drawer.DrawLegend(Width / 2.0, Length / 2.0, GetLegendDescription());
            drawer.SetPenStyle(PenStyle.Dashed);
            drawer.SetColor(Color.FromArgb(48, Color.Black), 0.0);
            foreach (var tube in Tubes)
            {
                drawer.DrawLine(tube.Location.X, 0.0, tube.Location.X, Length);
            }
        }

        int GetTubesCount()
        {
            // From 15 upward, each further 12 of width adds one tube, up to 9 at 87 and above.
            // Anything under 15, including zero or negative widths, gets 2.
            if (Width >= 87.0)
            {
                return 9;
            }
            if (Width >= 75.0 && Width < 87.0)
            {
                return 8;
            }
            if (Width >= 63.0 && Width < 75.0)
            {
                return 7;
            }
            if (Width >= 51.0 && Width < 63.0)
            {
                return 6;
            }
            if (Width >= 39.0 && Width < 51.0)
            {
                return 5;
            }
            if (Width >= 27.0 && Width < 39.0)
            {
                return 4;
            }
            if (Width >= 15.0 && Width < 27.0)
            {
                return 3;
            }
            if (Width >= 12.0 && Width < 15.0)
            {
                return 2;
            }
            return 2;
        }
    }
}
