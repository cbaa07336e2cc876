/*
 * Lays out a floor of rails running across Width (X) at the Y positions held in Rails, plus the
 * parts between them. Those parts are floor pieces, tube joints and enders, ramps or end covers,
 * and join plates. Rails is kept by the caller and persists, while every other list is derived and
 * rebuilt by Configure. Draw and Render call Configure first, so views always match the current
 * properties. Calculate does not configure: it quotes the derived lists as the last Configure left
 * them, plus counts computed straight from Rails. With HasFloor false only the rails are laid, on
 * grout.
 */
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using System;
using System.Collections.Generic;
using System.Linq;
using Tortatia.Utilities;
using Tortatia.MoMoney;

namespace Tortatia.Products.SmartSpace
{
    public class ModularFloor : Product
    {
        public bool FrontRamp { get; set; }
        public Ramp.RampEnum FrontRampType { get; set; }
        public bool FrontAntiSlipPaint { get; set; }
        public bool SeismicRail { get; set; }
        public bool HasFloor { get; set; }
        public List<Rail> Rails { get; set; }
        public bool RearRamp { get; set; }
        public bool HasShims { get; set; }
        public Ramp.RampEnum RearRampType { get; set; }
        public bool RearAntiSlipPaint { get; set; }
        public double Width { get; set; }

        /// <summary>
        /// Derived parts, cleared by Clear and refilled by Configure; Rails is not among them.
        /// </summary>
        protected readonly List<Cover> Covers = new List<Cover>();
        protected readonly List<Floor> Floors = new List<Floor>();
        protected readonly List<Plate> Plates = new List<Plate>();
        protected readonly List<Ramp> Ramps = new List<Ramp>();
        protected readonly List<TubeEnder> TubeEnders = new List<TubeEnder>();
        protected readonly List<TubeJoint> TubeJoints = new List<TubeJoint>();

        private bool HasAntiTips { get { return Rails.Any(x => x.HasAntiTip); } }

        /// <summary>
        /// Defaults to 100 wide with six floor rails at Y 0, 36, 72, 108, 144 and 160, giving five
        /// gaps.
        /// </summary>
        public ModularFloor()
        {
            Width = 100;
            FrontRamp = true;
            RearRamp = true;
            HasFloor = true;
            HasShims = true;
            Rails = new List<Rail>();
            AddRailOnFloor(0, 0, false);
            AddRailOnFloor(36, 0, false);
            AddRailOnFloor(72, 0, false);
            AddRailOnFloor(108, 0, false);
            AddRailOnFloor(144, 0, false);
            AddRailOnFloor(160, 0, false);
        }
        /// <summary>
        /// The rail type is chosen from HasFloor at the time of the call; rails already in the list
        /// keep their type if HasFloor changes later.
        /// </summary>
        public void AddRail(double position, double length, bool antitip)
        {
            if (HasFloor)
            {
                AddRailOnFloor(position, length, antitip);
            }
            else
            {
                AddRailOnGrout(position, length, antitip);
            }
        }

        public void AddRailOnFloor(double position, double length, bool antitip)
        {
            var rail = new RailOnFloor { ModularFloor = this, Position = position, Length = length, HasAntiTip = antitip };
            Rails.Add(rail);
        }

        public void AddRailOnGrout(double position, double length, bool antitip)
        {
            var rail = new RailOnGrout { ModularFloor = this, Position = position, Length = length, HasAntiTip = antitip };
            Rails.Add(rail);
        }

        /// <summary>
        /// Sub-part totals come first, followed by counts derived from Rails and the flags.
        /// </summary>
        public override void Calculate(Quote quote)
        {
            foreach (var floor in Floors)
                floor.Calculate(quote);
            foreach (var tubeJoint in TubeJoints)
                tubeJoint.Calculate(quote);
            foreach (var tubeEnder in TubeEnders)
                tubeEnder.Calculate(quote);
            foreach (var cover in Covers)
                cover.Calculate(quote);
            foreach (var ramp in Ramps)
                ramp.Calculate(quote);
            foreach (var rail in Rails)
                rail.Calculate(quote);
            foreach (var plate in Plates)
                plate.Calculate(quote);

            CalculateFloorStops(quote);
            CalculateSideCovers(quote);
            CalculateTemplate(quote);
        }

        public void Clear()
        {
            Floors.Clear();
            TubeJoints.Clear();
            TubeEnders.Clear();
            Ramps.Clear();
            Covers.Clear();
            Plates.Clear();
        }

        public override void Configure()
        {
            Clear();
            if (HasFloor)
                ConfigureWithFloor();
            else
                ConfigureWithoutFloor();
        }

        public override void Draw(IDrawer drawer)
        {
            Configure();
            drawer.Save();
            drawer.Translate(Rectangle.X, Rectangle.Y);
            foreach (var floor in Floors)
                floor.Draw(drawer);
            foreach (var tubeJoint in TubeJoints)
                tubeJoint.Draw(drawer);
            foreach (var tubeEnder in TubeEnders)
                tubeEnder.Draw(drawer);
            foreach (var ramp in Ramps)
                ramp.Draw(drawer);
            foreach (var rail in Rails)
                rail.Draw(drawer);
            foreach (var plate in Plates)
                plate.Draw(drawer);

            // In the plywood view, each rail pair handed over by Utility.ForEachTwin is
            // dimensioned with its centre-to-centre distance, labelled with the formatted value
            // and "c/c" on a second line.
            if (drawer.GetView() == "Plywood")
            {
                Utility.ForEachTwin(Rails, (railA, railB) =>
                {
                    var distance = railB.Location.Y - railA.Location.Y;
                    var format = Foundation.UnitSystem.Measure.Format(distance) + "\nc/c";
                    drawer.DrawDimensionVertical("Rail", railA.Length, railA.Location.Y, distance, 10, format);
                });
            }

            drawer.Restore();
        }

        /// <summary>
        /// Returns whole-unit X positions where inner floor tubes lie within 0.25 of an integer,
        /// sorted ascending. It skips the first and last tube of each piece and any position below
        /// 12. A tube at 47.8 gives 48 (0.2 away) but not 47; one at 47.5 gives neither; one
        /// exactly at 48 meets both checks with the same value. The list is empty until a Configure
        /// with HasFloor true has filled Floors.
        /// </summary>
        public List<double> GetRailsIntersections()
        {
            var result = new List<double>();
            result.Clear();
            foreach (var floor in Floors)
            {
                for (var i = 1; i < floor.Tubes.Count - 1; i++)
                {
                    var tube = floor.Tubes[i];
                    var position = floor.Location.X + tube.Location.X;
                    if (position < 12) continue;

                    var floorIntersection = Math.Floor(position);
                    var ceilingIntersection = Math.Ceiling(position);
                    var floorDelta = Math.Abs(floorIntersection - position);
                    var ceilingDelta = Math.Abs(ceilingIntersection - position);
                    if (floorDelta <= 0.250) result.AddUnique(floorIntersection);
                    if (ceilingDelta <= 0.250) result.AddUnique(ceilingIntersection);
                }
            }
            result.Sort();
            return result;
        }
        /// <summary>
        /// Returns the live list, which the next Configure clears and refills.
        /// </summary>
        public List<Ramp> GetRamps()
        {
            return Ramps;
        }
        public override void Render(IDrawer3D drawer)
        {
            Configure();
            drawer.Save();
            foreach (var floor in Floors)
                floor.Render(drawer);
            foreach (var tubeJoint in TubeJoints)
                tubeJoint.Render(drawer);
            foreach (var tubeEnder in TubeEnders)
                tubeEnder.Render(drawer);
            foreach (var ramp in Ramps)
                ramp.Render(drawer);
            foreach (var rail in Rails)
                rail.Render(drawer);
            foreach (var plate in Plates)
                plate.Render(drawer);
            drawer.Restore();
        }

        private void CalculateFloorStops(Quote quote)
        {
            // On a floor, the count is the rail count rounded up to even, with a minimum of 4: 6
            // rails give 6, 5 give 6, and 1 gives 4. On grout it is two per gap between rails: 6
            // rails give 10, and 0 or 1 rail gives 0.
            if (HasFloor)
            {
                var count = Math.Max(4, 2 * (int)Math.Ceiling((Rails.Count / 2.0)));
                quote.AddProduct(count, "SSP.601.099.01");
            } else
            {
                var count = 2 * Math.Max(0, (Rails.Count - 1));
                quote.AddProduct(count, "SSP.160.003");
            }
        }

        private void CalculateSideCovers(Quote quote)
        {
            if (!HasFloor) return;
            for (var i = 0; i < Rails.Count - 1; i++)
            {
                // Two side covers per gap, each 2.75 shorter than the rail spacing. The default 36
                // gap gives 33.25, and the 144–160 gap gives 13.25. Gaps are taken in list order.
                var length = Rails[i + 1].Position - Rails[i].Position - 2.75;
                quote.AddProduct(2, "SSP.601.415.{0:8TH}", length);
            }
        }

        private void CalculateTemplate(Quote quote)
        {
            // Only rails set on grout with at least one anti-tip get the two templates.
            if (!HasFloor && HasAntiTips)
            {
                quote.AddProduct(2, "SSP.501.001");
            }
        }

        /// <summary>
        /// Each end without a ramp is closed with a full-width cover, so a floor has between 0 and
        /// 2 covers.
        /// </summary>
        private void ConfigureCovers()
        {
            Covers.Clear();
            if (!FrontRamp)
                Covers.Add(Cover.Create(Width));
            if (!RearRamp)
                Covers.Add(Cover.Create(Width));
        }

        /// <summary>
        /// Builds one row of floor pieces per gap between consecutive rails. Utility.SubLengths
        /// splits the row's total Width, and each piece is as long as the rail gap. In a row, the
        /// first piece is not an adder and the last is the ender. The first row is the front and
        /// the last row is the rear; a single gap is both.
        /// </summary>
        private void ConfigureFloors()
        {
            Floors.Clear();
            for (var i = 0; i < Rails.Count - 1; i++)
            {
                var railA = Rails[i];
                var railB = Rails[i + 1];
                var position = 0.0;
                var isAdder = false;
                var widths = Utility.SubLengths(Width, 12, 48);
                for (var j = 0; j < widths.Count; j++)
                {
                    var width = widths[j];
                    var floor = Floor.Create(width, railB.Position - railA.Position);
                    floor.IsFront = i == 0;
                    floor.IsRear = i == Rails.Count - 2;
                    // Pieces sit 0.5 past the front rail's position; ConfigureTubeJoints subtracts
                    // that 0.5 to land back on the rail line.
                    floor.Location.SetLocation(position, 0.5 + railA.Position, 0);
                    Floors.Add(floor);
                    floor.IsAdder = isAdder;
                    floor.IsEnder = j == widths.Count - 1;
                    position += width;
                    isAdder = true;
                }
            }
        }

        /// <summary>
        /// Needs at least one rail, since Rails[0] throws on an empty list. The ramp starts at X 0
        /// on the first rail.
        /// </summary>
        private void ConfigureFrontRamp()
        {
            if (!FrontRamp) return;
            var rail = Rails[0];
            var ramp = new Ramp { Length = Width, Type = FrontRampType, AntiSlipPaint = FrontAntiSlipPaint };
            ramp.Location.SetLocation(0, rail.Position, 0);
            Ramps.Add(ramp);
        }

        /// <summary>
        /// A plate goes at the left edge of every adder piece, which is each join between
        /// neighbouring pieces in a row. It sits halfway along the piece's length and 1.5 up.
        /// </summary>
        private void ConfigurePlates()
        {
            Plates.Clear();
            foreach (var floor in Floors)
            {
                if (!floor.IsAdder) continue;
                var plate = new Plate();
                plate.Location.SetLocation(floor.Location.X, floor.Location.Y + floor.Length / 2, 1.5);
                Plates.Add(plate);
            }
        }

        /// <summary>
        /// Rails run the full Width; on a floor they sit 0.75 up, and on grout at 0.
        /// </summary>
        private void ConfigureRails()
        {
            foreach (var rail in Rails)
            {
                rail.Length = Width;
                rail.Location.Y = rail.Position;
                rail.Location.Z = HasFloor ? 0.75 : 0;
            }
        }

        private void ConfigureRamps()
        {
            Ramps.Clear();
            ConfigureFrontRamp();
            ConfigureRearRamp();
        }

        private void ConfigureRearRamp()
        {
            if (!RearRamp) return;
            var rail = Rails[Rails.Count - 1];
            var ramp = new Ramp { Length = Width, Type = RearRampType, AntiSlipPaint = RearAntiSlipPaint };
            // The rear ramp starts at X = Width and is turned 180, mirroring the front ramp onto
            // the last rail. Like the front ramp, it needs a non-empty Rails list.
            ramp.Location.SetLocation(Width, rail.Position, 0);
            ramp.Orientation.SetOrientation(0, 0, 180);
            Ramps.Add(ramp);
        }

        /// <summary>
        /// floor.Configure must run first to fill each piece's Tubes. Front-row tubes get enders on
        /// the front rail line (Y - 0.5). Rear-row tubes get enders turned 180 on the next rail
        /// line (Y - 0.5 + Length). Every row except the front gets joints on its starting rail,
        /// where it meets the previous row.
        /// </summary>
        private void ConfigureTubeJoints()
        {
            TubeEnders.Clear();
            TubeJoints.Clear();
            foreach (var floor in Floors)
            {
                floor.Configure();
                if (floor.IsFront)
                {
                    foreach (var tube in floor.Tubes)
                    {
                        var tubeEnder = new TubeEnder();
                        tubeEnder.Location.SetLocation(floor.Location.X + tube.Location.X, floor.Location.Y - 0.5, 0);
                        TubeEnders.Add(tubeEnder);
                    }
                }
                if (floor.IsRear)
                {
                    foreach (var tube in floor.Tubes)
                    {
                        var tubeEnder = new TubeEnder();
                        tubeEnder.Location.SetLocation(floor.Location.X + tube.Location.X, floor.Length + floor.Location.Y - 0.5, 0);
                        tubeEnder.Orientation.SetOrientation(0, 0, 180);
                        TubeEnders.Add(tubeEnder);
                    }
                }
                if (!floor.IsFront)
                {
                    foreach (var tube in floor.Tubes)
                    {
                        var tubeJoint = new TubeJoint();
                        tubeJoint.Location.SetLocation(floor.Location.X + tube.Location.X, floor.Location.Y - 0.5, 0);
                        TubeJoints.Add(tubeJoint);
                    }
                }
            }  
        }

        /// <summary>
        /// Order matters: rails are placed before the floors read their positions, and tube joints
        /// and plates need the floors and their flags built first.
        /// </summary>
        private void ConfigureWithFloor()
        {
            ConfigureZone();
            ConfigureRails();
            ConfigureFloors();
            ConfigureRamps();
            ConfigureCovers();
            ConfigureTubeJoints();
            ConfigurePlates();
        }

        /// <summary>
        /// Without a floor only the rails are laid; Clear has already emptied the derived lists.
        /// </summary>
        private void ConfigureWithoutFloor()
        {
            ConfigureZone();
            ConfigureRails();
        }

        /// <summary>
        /// The zone is Width wide and as deep as the largest rail position, 160 by default. Because
        /// the height starts from 0, it never goes negative.
        /// </summary>
        private void ConfigureZone()
        {
            Rectangle.Width = Width;
            Rectangle.Height = 0.0;
            foreach (var rail in Rails)
                Rectangle.Height = Math.Max(Rectangle.Height, rail.Position);
        }
    }
}
