/*
 * Holds the rows of a mobile system, carriages and aisles, in left-to-right order along with the
 * LED guard and entry detector built in the constructor. Configure lays the rows out along X with
 * a 20 gap between them and copies the system's Length and Height into each one. Calculate and
 * Render both call Configure first, so positions and sizes always reflect the current settings
 * before the rows, guard and detector are used. The carriage getters filter Rows by type and keep
 * its order.
 */
using Foundation.Drawing3D;
using Tortatia.Electrical;
using MoDraw;
using Tortatia.Products.Shared;
using System.Collections.Generic;

namespace Tortatia.Mobile
{
    public class MobileSystem : Product
    {
        public BaseSystem CurrenSystem { get; }
        public List<Row> Rows { get; set; }
        public LEDGuard LEDGuard { get; set; }
        public EntryDetector EntryDetector { get; set; }
        public double Length { get; set; }
        public double Height { get; set; }
        public bool DualAccess {get;set;}

        public MobileSystem(BaseSystem system)
        {
            CurrenSystem = system;
            Rows = new List<Row>();
            LEDGuard = LEDGuard.Create(this);
            EntryDetector = EntryDetector.Create(this);
            // Defaults for every row; Configure overwrites each row's own Length and Height with
            // these.
            Length = 100d;
            Height = 96d;
        }
        public override void CreateDefault()
        {

        }
        /// <summary>
        /// Rows are appended at the end, and that order is both the X layout order and the pairing
        /// order used by AisleEntries.
        /// </summary>
        public void AddRow(Row row)
        {
            Rows.Add(row);
        }
        public void AddAisle(double width)
        {
            AddRow(Aisle.Create(width));
        }
        public Carriage AddCarriage(double width)
        {
            Carriage carriage = Carriage.Create(width);
            AddRow(carriage);
            return carriage;
        }
        /// <summary>
        /// Keeps Rows order and skips aisles and any other non-carriage rows.
        /// </summary>
        public List<Carriage> GetCarriages()
        {
            List<Carriage> carriages = new List<Carriage>();
            foreach (Row row in Rows)
            {
                Carriage carriage = row as Carriage;
                if (carriage != null)
                    carriages.Add(carriage);
            }
            return carriages;
        }
        public List<Carriage> GetMobileCarriages()
        {
            List<Carriage> carriages = new List<Carriage>();
            foreach (Carriage carriage in GetCarriages())
            {
                if (carriage.IsMobile)
                    carriages.Add(carriage);
            }
            return carriages;
        }
        public List<Carriage> GetFixeCarriages()
        {
            List<Carriage> carriages = new List<Carriage>();
            foreach (Carriage carriage in GetCarriages())
            {
                if (carriage.IsMobile == false)
                    carriages.Add(carriage);
            }
            return carriages;
        }
        public override void Calculate(Quote quote)
        {
            // Refreshes row positions and sizes before the guard and detector add to the quote.
            Configure();
            LEDGuard.Calculate(quote);
            EntryDetector.Calculate(quote);
        }
        public override void Configure()
        {
            double x = 0d;
            foreach (var row in Rows)
            {
                row.Location.X = x;
                row.Length = Length;
                row.Height = Height;
                // Each row starts 20 past the previous row's far edge; widths 40, 100 and 40 give
                // X = 0, 60 and 180.
                x += row.Width + 20;
            }
        }
        public override void Render(IDrawer3D drawer)
        {
            Configure();
            foreach (var row in Rows)
            {
                row.Render(drawer);
            }
            LEDGuard.Render(drawer);
            EntryDetector.Render(drawer);
        }
    }
}
