/*
 * A carriage row made of stacked sections, with a trolley at every section boundary. Configure
 * lays the sections out along Y and sizes the rectangle, then rebuilds the trolleys from those
 * same section lengths, so Sections must be filled before Configure runs. Draw and Render are
 * empty here; the protected Draw and Render helpers are pieces a derived carriage can combine.
 * Calculate adds bumpers, trolleys and sections to the quote under the Carriage category.
 */
using System;
using System.Collections.Generic;
using MoDraw;
using Foundation.Drawing;
using Foundation.Drawing3D;

namespace Tortatia.SafeRAK
{
    public class Carriage : Row
    {
        public const float CARRIAGE_HEIGHT = 7.1875f;

        public Carriage()
        {
            Description = "Carriage";
            Sections = new List<Section>();
            Trolleys = new List<Trolley>();
            CarriageWidth2 = new Property<double>();
        }

        [Obsolete("This property is obsolete; use property CarriageWidth2 instead")]
        public double CarriageWidth { get; set; }

        public List<Section> Sections { get; set; }

        public List<Trolley> Trolleys { get; set; }

        /// <summary>
        /// Used directly in arithmetic with doubles, for example 3 + CarriageWidth2 + 3, as the
        /// width of the sections, trolleys and bumpers.
        /// </summary>
        public Property<double> CarriageWidth2 { get; set; }


        public bool Seismic { get; set; }

        public bool Fixed { get; set; }

        public override void Configure()
        {
            ConfigureSections();
            ConfigureTrolleys();
        }

        protected void ConfigureSections()
        {
            // The rectangle is 3 wider than the carriage on each side, so a width of 36 gives 42.
            // Height is reset and then grows by each section's length, so each section starts
            // where the previous one ended: two sections of 96 sit at Y 0 and 96, and the height
            // is 192.
            Rectangle.Width = 3 + CarriageWidth2 + 3;
            Rectangle.Height = 0;
            foreach (var section in Sections)
            {
                section.RackingHeight = RackingHeight;
                section.PalletsPerBay = PalletsPerBay;
                section.Rectangle.Y = Rectangle.Height;
                section.Width = CarriageWidth2;
                Rectangle.Height += section.Length;
            }
        }

        /// <summary>
        /// Rebuilt from scratch: one trolley at Y 0 and one at the end of each section, so n
        /// sections yield n + 1 trolleys (two sections of 96 give trolleys at 0, 96 and 192). With
        /// no sections the single trolley is set to Starter and then to Ender, because it is both
        /// the first and the last.
        /// </summary>
        protected virtual void ConfigureTrolleys()
        {
            double y = 0;
            Trolleys.Clear();

            Trolleys.Add(Trolley.Create(y, CarriageWidth2));
            foreach (var section in Sections)
            {
                y = y + section.Length;
                Trolleys.Add(Trolley.Create(y, CarriageWidth2));
            }

            foreach (var trolley in Trolleys)
            {
                trolley.Seismic = this.Seismic;
                trolley.TrolleyType = Trolley.TrolleyTypeEnum.Adder;
            }

            // These run after the loop so the two end trolleys override the Adder type that every
            // trolley received.
            Trolleys[0].TrolleyType = Trolley.TrolleyTypeEnum.Starter;
            Trolleys[Trolleys.Count - 1].TrolleyType = Trolley.TrolleyTypeEnum.Ender;
        }

        /// <summary>
        /// Gives each section a rod and clears every trolley's motor flag; it is virtual, and
        /// Configure does not call it.
        /// </summary>
        protected virtual void ConfigureMotors()
        {
            foreach (var section in Sections)
            {
                section.Rod = Rod.Create(section);
            }

            foreach (var trolley in Trolleys)
            {
                trolley.HasMotor = false;
            }
        }

        public override void Draw(IDrawer drawer)
        {
        }

        protected void DrawSelection(IDrawer drawer)
        {
            // The highlight appears only on screen: nothing is drawn when the carriage is
            // unselected or the output is a printer.
            if (!Selected) return;
            if (drawer.IsPrinter()) return;

            drawer.SetBackColor(Color.FromArgb(100, Color.LightGreen));
            drawer.FillRectangle(Rectangle.X, Rectangle.Y, Rectangle.Width, Rectangle.Height);
        }

        protected void DrawTrolleys(IDrawer drawer)
        {
            foreach (var trolley in Trolleys)
            {
                trolley.Draw(drawer);
            }
        }

        protected void DrawSections(IDrawer drawer)
        {
            foreach (var section in Sections)
            {
                section.Draw(drawer);
            }
        }

        protected void DrawFrontRearBumpers(IDrawer drawer)
        {
            // The front bumper is drawn at the origin; moving to the far corner (CarriageWidth2,
            // Height) and turning 180 degrees draws the same shape mirrored at the rear. Restore
            // undoes the transform.
            drawer.Save();
            DrawFrontRearBumper(drawer);
            drawer.Translate(CarriageWidth2, Rectangle.Height);
            drawer.Rotate(180);
            DrawFrontRearBumper(drawer);
            drawer.Restore();
        }

        protected void DrawFrontRearBumper(IDrawer drawer)
        {
            drawer.Save();
            drawer.SetColor(Color.Black);
            drawer.SetBackColor(Color.White);

            // The geometry sits at negative Y, in front of the carriage origin. There are 4.5-wide
            // blocks at both side edges, a bar running from -2.5 to CarriageWidth2 + 2.5, and
            // 5-wide caps centred on X 0 and on CarriageWidth2.
            drawer.DrawFillRectangle(0, -3, 4.5, 3);
            drawer.DrawFillRectangle(CarriageWidth2 - 4.5, -3, 4.5, 3);
            drawer.DrawFillRectangle(-2.5, -6.5, CarriageWidth2 + 5, 3.5);
            drawer.DrawFillRectangle(-2.5, -6.5, 5, 3.5);
            drawer.DrawFillRectangle(CarriageWidth2 - 2.5, -6.5, 5, 3.5);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
        }

        protected void RenderFrontBumpers(IDrawer3D drawer)
        {
            drawer.Save();
            RenderFrontBumper(drawer);
            // The rear position is GetLength, the sum of the section lengths, which equals
            // Rectangle.Height after ConfigureSections. The rotation axis is (0, 0, 1).
            drawer.Translate(CarriageWidth2, GetLength(), 0);
            drawer.Rotate(180, 0, 0, 1);
            RenderFrontBumper(drawer);
            drawer.Restore();
        }

        protected void RenderFrontBumper(IDrawer3D drawer)
        {
            drawer.Save();

            drawer.SetColor(Color.Black);
            // The black middle piece runs from 4 to CarriageWidth2 - 4. The yellow ends run from
            // -2 to 4 and from CarriageWidth2 - 4 to CarriageWidth2 + 2. All pieces are 6.5 deep
            // in Y and 6.3 high.
            drawer.DrawCube(4, -6.5, 0, CarriageWidth2 - 8, 6.5, 6.30f);
            drawer.SetColor(Color.Yellow);
            drawer.DrawCube(-2, -6.5, 0, 6, 6.5, 6.3f);
            drawer.DrawCube(CarriageWidth2 - 4, -6.5, 0, 6, 6.5, 6.3f);

            drawer.Restore();
        }

        protected void RenderSections(IDrawer3D drawer)
        {
            drawer.Save();

            foreach (var section in Sections)
            {
                section.Render(drawer);
            }

            drawer.Restore();
        }

        protected void RenderTrolleys(IDrawer3D drawer)
        {
            drawer.Save();

            foreach (var trolley in Trolleys)
            {
                trolley.Render(drawer);
            }

            drawer.Restore();
        }

        public int GetMotorCount()
        {
            var count = 0;
            foreach (var trolley in Trolleys)
            {
                if (trolley.HasMotor) count++;
            }
            return count;
        }

        public double GetLength()
        {
            var length = 0.0;
            foreach (var section in Sections)
            {
                length += section.Length;
            }
            return length;
        }

        public double GetWidth()
        {
            return Rectangle.Width;
        }

        public override void Calculate(Quote quote)
        {
            // Save and Restore bracket the Carriage category so that it does not carry over to
            // items added after this call.
            quote.Save();
            quote.SetCategory("Carriage");

            CalculateBumpers(quote);
            CalculateTrolleys(quote);
            CalculateSections(quote);

            quote.Restore();
        }

        protected void CalculateTrolleys(Quote quote)
        {
            foreach (var trolley in Trolleys)
            {
                trolley.Calculate(quote);
            }
        }

        /// <summary>
        /// Empty in this class; CalculateBumpersCorners is a helper an override can call.
        /// </summary>
        protected virtual void CalculateBumpers(Quote quote)
        {
        }

        protected void CalculateBumpersCorners(Quote quote)
        {
            // Adds two of each of four part codes, split into two Paint groups.
            quote.Paint("", () =>
            {
                quote.AddProduct(2, "SR32.110.003");
                quote.AddProduct(2, "SR32.110.002");
            });

            quote.Paint("", () =>
            {
                quote.AddProduct(2, "SR32.300.001");
                quote.AddProduct(2, "SR32.301.001");
            });
        }

        void CalculateSections(Quote quote)
        {
            foreach (var section in Sections)
            {
                // Each section takes the motor flag of the trolley at its start, so section i
                // reads Trolleys[i]. That index exists because ConfigureTrolleys creates one more
                // trolley than there are sections.
                section.HasMotor = Trolleys[Sections.IndexOf(section)].HasMotor;
                section.Calculate(quote);
            }
        }
    }
}
