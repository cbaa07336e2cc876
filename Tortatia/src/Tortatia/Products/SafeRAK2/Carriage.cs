/*
 * Models a carriage as a row of stacked sections with a trolley at each section boundary, and
 * turns that layout into drawings and quote lines. Configure must run before anything else:
 * ConfigureSections sets each section's size and Y position and the carriage Rectangle, and
 * ConfigureTrolleys rebuilds the trolley list from the section lengths. The 2D and 3D helpers
 * share Rectangle, CarriageWidth2 and the section lengths. Calculate scopes a "Carriage" quote
 * category, then prices bumpers, trolleys and sections in that order.
 */
using System;
using System.Collections.Generic;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.SafeRAK2
{
    public class Carriage : Row
    {
        public const float CARRIAGE_OFFSET = 0.78125f;
        public const float CARRIAGE_HEIGHT = 7.1875f;
        public Carriage() 
        {
            Description = "Carriage";
            Sections = new List<Section>();
            Trolleys = new List<Trolley>();
            CarriageWidth2 = new Property<double>();
        }

        /// <summary>
        /// The code below reads only CarriageWidth2; this value is not used here.
        /// </summary>
        [Obsolete("This property is obsolete; use property CarriageWidth2 instead")]
        public double CarriageWidth { get; set; }
        public List<Section> Sections { get; set; }
        public List<Trolley> Trolleys { get; set; }
        
        public Property<double> CarriageWidth2 { get; set; }
        public bool Seismic { get; set; }
        public bool Fixed { get; set; }

        /// <summary>
        /// Sections must be configured first, because trolley positions are built from the section
        /// lengths.
        /// </summary>
        public override void Configure()
        {
            // Carriage
            ConfigureSections();
            ConfigureTrolleys();
        }
        protected void ConfigureSections()
        {
            // Adds a 3-unit margin on each side of the carriage width, so a width of 100 gives a
            // Rectangle width of 106.
            Rectangle.Width = 3 + CarriageWidth2 + 3;

            // Height is reset so that calling Configure again does not add to the previous total.
            Rectangle.Height = 0;
            foreach (Section section in Sections)
            {
                section.RackingHeight = RackingHeight;
                section.PalletsPerBay = PalletsPerBay;
                // Each section starts where the previous ones end. For example, lengths 50 (extra
                // 2) and 40 (extra 0) give Y values 0 and 52 and a height of 92.
                section.Rectangle.Y = Rectangle.Height;

                section.Width = CarriageWidth2;

                Rectangle.Height += section.Length + section.ExtraLengthCC;
            }
        }
        protected virtual void ConfigureTrolleys()
        {
            double y = 0;

            // Clearing the list makes the rebuild repeatable, giving one trolley at 0 plus one
            // after each section, so there are Sections.Count + 1 trolleys.
            Trolleys.Clear();
            Trolleys.Add(Trolley.Create(y, CarriageWidth2));

            foreach (Section sec in Sections)
            {
                // Trolley spacing uses FullLength, while ConfigureSections stacks sections by
                // Length + ExtraLengthCC.
                y += sec.FullLength;
                Trolleys.Add(Trolley.Create(y, CarriageWidth2));
            }

            // Assign the trolley types
            foreach (Trolley trolley in Trolleys)
            {
                trolley.Seismic = Seismic;
                trolley.TrolleyType = Trolley.TrolleyTypeEnum.Adder;
            }
            // With no sections there is only one trolley, so the next line turns that Starter into
            // an Ender.
            Trolleys[0].TrolleyType = Trolley.TrolleyTypeEnum.Starter;
            Trolleys[Trolleys.Count - 1].TrolleyType = Trolley.TrolleyTypeEnum.Ender;
        }
        /// <summary>
        /// Gives every section a new rod and clears every trolley motor, so GetMotorCount returns 0
        /// until HasMotor is set again.
        /// </summary>
        protected virtual void ConfigureMotors()
        {
            foreach (Section section in Sections)
            {
                section.Rod = Rod.Create(section);
            }

            foreach (Trolley trolley in Trolleys)
            {
                trolley.HasMotor = false;
            }
        }

        public override void Draw(IDrawer drawer)
        {
        }
        protected void DrawSelection(IDrawer drawer)
        {
            if (!Selected)
                return;
            // The translucent green selection highlight appears only on screen, never in printed
            // output.
            if (drawer.IsPrinter())
                return;

            drawer.SetBackColor(Color.FromArgb(100, Color.LightGreen));
            drawer.FillRectangle(Rectangle.X, Rectangle.Y, Rectangle.Width, Rectangle.Height);
        }
        protected void DrawTrolleys(IDrawer drawer)
        {
            foreach (Trolley trolley in Trolleys)
            {
                trolley.Draw(drawer);
            }
        }
        protected void DrawSections(IDrawer drawer)
        {
            foreach (Section section in Sections)
            {
                section.Draw(drawer);
            }
        }
        protected void DrawFrontRearBumpers(IDrawer drawer)
        {
            drawer.Save();

            // Front bumper
            DrawFrontRearBumper(drawer);

            // Rear bumper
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

            // corners
            drawer.DrawFillRectangle(0, -3, 4.5, 3);
            drawer.DrawFillRectangle(CarriageWidth2 - 4.5, -3, 4.5, 3);
            
            // Full Beam
            drawer.DrawFillRectangle(-2.5, -6.5, CarriageWidth2 + 5, 3.5);

            // ends
            drawer.DrawFillRectangle(-2.5, -6.5, 5, 3.5);
            drawer.DrawFillRectangle(CarriageWidth2 - 2.5, -6.5, 5, 3.5);

            drawer.Restore();
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
        }
        protected void RenderFrontBumpers(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();

            // Front bumper
            RenderFrontBumper(drawer);

            // Rear bumper
            drawer.Translate(CarriageWidth2, GetFullLength(), 0);
            drawer.Rotate(180, 0, 0, 1);
            RenderFrontBumper(drawer);

            drawer.Restore();
        }
        protected void RenderFrontBumper(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();

            drawer.SetColor(Color.Black);
            // The black beam spans 4 to width − 4, and the yellow ends fill −2 to 4 and width − 4
            // to width + 2, so the three blocks meet without overlapping.
            drawer.DrawCube(4, -6.5, 0, CarriageWidth2 - 8, 6.5, 6.3f);

            drawer.SetColor(Color.Yellow);
            drawer.DrawCube(-2, -6.5, 0, 6, 6.5, 6.3f);
            drawer.DrawCube(CarriageWidth2 - 4, -6.5, 0, 6, 6.5, 6.3f);
            drawer.Restore();
        }
        protected void RenderSections(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();
            foreach (Section section in Sections)
            {
                section.Render(drawer);
            }
            drawer.Restore();
        }
        protected void RenderTrolleys(Foundation.Drawing3D.IDrawer3D drawer)
        {
            drawer.Save();
            foreach (Trolley trolley in Trolleys)
            {
                trolley.Render(drawer);
            }
            drawer.Restore();
        }

        public virtual int GetMotorCount()
        {
            int count = 0;
            foreach (Trolley trolley in Trolleys)
            {
                if (trolley.HasMotor)
                    count++;
            }
            return count;
        }
        /// <summary>
        /// Sums the section Length values only, without FullLength or ExtraLengthCC.
        /// </summary>
        public double GetLength()
        {
            double dim = 0.0;
            foreach (Section section in Sections)
            {
                dim += section.Length;
            }
            return dim;
        }
        public double GetFullLength()
        {
            double dim = 0.0;
            foreach (Section section in Sections)
            {
                dim += section.FullLength;
            }
            return dim;
        }
        
        /// <summary>
        /// This includes the 3-unit margins and is valid only after ConfigureSections has run.
        /// </summary>
        public double GetWidth()
        {
            return Rectangle.Width;
        }

        public override void Calculate(Quote quote)
        {
            // Save/Restore limits the "Carriage" category to the calls inside this method.
            quote.Save();

            quote.SetCategory("Carriage");

            CalculateBumpers(quote);
            CalculateTrolleys(quote);
            CalculateSections(quote);

            quote.Restore();
        }
        protected void CalculateTrolleys(Quote quote)
        {
            foreach (Trolley trolley in Trolleys)
            {
                trolley.Calculate(quote);
            }
        }
        /// <summary>
        /// Adds nothing in this class; CalculateBumpersCorners is a helper that an override can
        /// call.
        /// </summary>
        protected virtual void CalculateBumpers(Quote quote)
        {
        }
        protected void CalculateBumpersCorners(Quote quote)
        {
            // Each Paint call groups two products, two of each, under an empty first argument.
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
        private void CalculateSections(Quote quote)
        {
            foreach (Section section in Sections)
            {
                // Section i takes the motor flag of trolley i, the one at its start. This requires
                // ConfigureTrolleys to have run, and a section listed twice maps to its first
                // index.
                section.HasMotor = Trolleys[Sections.IndexOf(section)].HasMotor;
                section.Calculate(quote);
            }
        }
    }
}
