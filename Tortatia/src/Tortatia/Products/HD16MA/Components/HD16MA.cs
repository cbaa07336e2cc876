/*
 * Assembles an HD16MA layout from Sections, the spacings between rails, and from Rows, then
 * derives its rails, ramps, end stops, grout and shims. Every read of Children calls Build. Build
 * recomputes Length from the row widths, lays out one more rail than there are sections, hangs
 * ramps and end stops off those rails and places the rows side by side along X. Calculate, Render
 * and Draw all walk Children, so they always see freshly built parts.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tortatia.MoMoney;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;

namespace Tortatia.Products.HD16MA.Components
{
    public class HD16MA : Product
	{
		public HD16MA()
		{
			Sections = new List<double>();
			Rails = new List<Rail>();
			Ramps = new List<Ramp>();
			EndStops = new List<EndStop>();
			Rows = new List<Row>();

		}

		public List<double> Sections { get; }


		public HD16MASystem.RailTypeEnum RailType { get; set; }
		public List<Rail> Rails { get; }
		public List<Ramp> Ramps { get; }
		public List<EndStop> EndStops { get; }
		public string Shelving { get; set; }
		public List<Row> Rows { get; }
		public bool HasRamp { get; set; }
		public double Length { get; set; }
		public string Color { get; set; }
		public string HandleColor { get; set; }
		public bool NoGrout { get; set; }
		public bool ShowRackingNotIncluded { get; set; }

		/// <summary>
		/// Each enumeration rebuilds the layout first, replacing Rails, Ramps and EndStops and
		/// creating new grout and shims objects.
		/// </summary>
		public IEnumerable<Product> Children
		{
			get
			{

				Build();

				foreach (Rail rail in Rails) yield return rail;
				Shims shims = CreateShims();
				if (shims != null) yield return shims;
				Grout grout = CreateGrout();
				if (grout != null) yield return grout;
				foreach (Ramp ramp in Ramps) yield return ramp;
				foreach (EndStop endStop in EndStops) yield return endStop;
				foreach (Row row in Rows) yield return row;
			}
		}

        public bool HasShims { get; set; }
        public bool DualAccess { get; set; }
        public bool MechanicalSafetyBrake { get; set; }

        /// <summary>
        /// Order matters: rail length depends on Length, and ramps and end stops are copied from
        /// Rails.
        /// </summary>
        public void Build()
        {
            InitializeLength();
            BuildRails();
            BuildRamps();
            BuildEndStops();
            BuildRows();
        }

        /// <summary>
        /// With no rows Length is 0, and each rail is just twice the bumper width.
        /// </summary>
        private void InitializeLength()
        {
            Length = 0;
            foreach (Row row in Rows)
            {
                Length += row.FullWidth;
            }
        }

        private void BuildRows()
		{
			foreach ((Row row, double position) in GetRowPositions())
            {
                row.Location = new global::MoDraw.Point(position, 0, 0);
            }
		}

		/// <summary>
		/// Pairs each row with the summed widths before it: widths 50 and 60 give positions 0 and
		/// 50.
		/// </summary>
		private IEnumerable<(Row Row, double Position)> GetRowPositions()
		{
			double position = 0;
            foreach (Row row in Rows)
            {
                yield return (row, position);
                position += row.FullWidth;
            }
		}

		private void BuildRails()
		{
            Bumper bumper = new Bumper() { MechanicalSafetyBrake = MechanicalSafetyBrake };
			double position = 0;
			Rails.Clear();
			foreach (double section in Sections)
			{
				// Every rail starts one bumper width before X = 0 and spans bumper + Length +
				// bumper.
				Rails.Add(new Rail()
				{
					Location = new global::MoDraw.Point(-bumper.Width, position, 0),
					RailType = RailType,
					Length = bumper.Width + Length + bumper.Width
				});

				// Sections [100, 120] give rails at Y 0, 100 and 220.
				position += section;
			}

			// Last rail
			Rails.Add(new Rail()
			{
				Location = new global::MoDraw.Point(-bumper.Width, position, 0),
				RailType = RailType,
				Length = bumper.Width + Length + bumper.Width
			});
		}

		private void BuildRamps()
		{
			// Clearing before the HasRamp check means turning ramps off also drops those of an
			// earlier build.
			Ramps.Clear();
			if (!HasRamp)
			{
				return;
			}

			// Every rail but the last gets a ramp at its start and one turned 180 degrees at its
			// end, so three rails give four ramps. Rails is never empty here because the last rail
			// is always added.
			foreach (Rail rail in Rails.Take(Rails.Count - 1))
			{
				Ramps.Add(new Ramp()
				{
					Location = rail.Location,
					Orientation = new global::MoDraw.Orientation(0, 0, 0),
					Length = rail.Length,

				});
				Ramps.Add(new Ramp()
				{
					Location = new global::MoDraw.Point(rail.Location.X + rail.Length, rail.Location.Y, rail.Location.Z),
					Orientation = new global::MoDraw.Orientation(0, 0, 180),
					Length = rail.Length,

				});
			}
		}

		/// <summary>
		/// Each rail gets two end stops: one at the far end and one at the start turned 180
		/// degrees.
		/// </summary>
		private void BuildEndStops()
		{
			EndStops.Clear();

			foreach (Rail rail in Rails)
			{
				EndStops.Add(new EndStop()
				{
					Location = new global::MoDraw.Point(rail.Location.X + rail.Length, rail.Location.Y, rail.Location.Z),
					Color = Color,
				});
				EndStops.Add(new EndStop()
				{
					Location = new global::MoDraw.Point(rail.Location.X, rail.Location.Y, rail.Location.Z),
					Orientation = new global::MoDraw.Orientation(0, 0, 180),
					Color = Color,
				});
			}
		}


		/// <summary>
		/// Returns null when NoGrout is set, for top-mounted rails and for any unlisted rail type.
		/// Otherwise the grout covers the summed length of all rails, with a bag size that depends
		/// on the type.
		/// </summary>
		public Grout CreateGrout()
		{
			if (NoGrout)
				return null;

			double length = Rails.Sum(x => x.Length);

			switch (RailType)
			{
				case HD16MASystem.RailTypeEnum.Embedded:
					return new Grout()
					{
						Length = length,
						LengthPerBag = 196.79999999999998,
					};
				case HD16MASystem.RailTypeEnum.TopMounted:
					return null;
				case HD16MASystem.RailTypeEnum.Seismic:
					return new Grout()
					{
						Length = length,
						LengthPerBag = 56.400000000000006
					};
			}

			return null;
		}

		/// <summary>
		/// Children skips the null returned when HasShims is off.
		/// </summary>
		public Shims CreateShims()
		{
			if (!HasShims)
				return null;

			double length = 0;
			foreach (Rail rail in Rails)
				length += rail.Length;

			return new Shims()
			{
				Length = length
			};
		}



		public override void Calculate(BOM quote)
        {
			foreach (Product product in Children)
            {
                product.Calculate(quote);
            }
        }


		public override void Render(IDrawer3D drawer)
		{
			foreach (Product product in Children)
			{
				product.Render(drawer);
			}
		}

		public override void Draw(IDrawer drawer)
		{
            Bumper bumper = new Bumper() { MechanicalSafetyBrake = MechanicalSafetyBrake };
			// Length must be fresh here because Children, which would refresh it, is only walked
			// after the dimensions.
			InitializeLength();

            drawer.DrawDimensionHorizontal("FullDimWidth", -bumper.Width, Sections.Sum(), bumper.Width + Length + bumper.Width, 40);
			drawer.DrawDimensionVertical("DimLengthCC", -bumper.Width, 0, Sections.Sum(), -20);
			// The length dimension starts 10 13/16 before the first rail and ends 3 1/8 past the
			// last.
			drawer.DrawDimensionVertical("DimLength", -bumper.Width, (-10 - 13 / 16.0), (10 + 13 / 16.0) + Sections.Sum() + (3 + 1/8.0), -40);

			foreach (Product product in Children)
            {
				product.Draw(drawer);
            }

			DrawWarning(drawer);
		}

		/// <summary>
		/// Draws only rails, ramps and end stops, plus spacing dimensions. Rows, grout and shims
		/// are left out.
		/// </summary>
		public void DrawRail(IDrawer drawer)
		{
            Bumper bumper = new Bumper() { MechanicalSafetyBrake = MechanicalSafetyBrake };
			InitializeLength();
			Build();
            drawer.DrawDimensionHorizontal("Rail.FullDimWidth", -bumper.Width, Sections.Sum(), bumper.Width + Length + bumper.Width, 40);

			double distance = 0;
			// The index keeps dimension names unique. distance accumulates, so Sections [100, 120]
			// give dimensions starting at 0 and 100.
			foreach (var v in Sections.Select((x, i) => new { Index = i, Value = x }))
			{
				drawer.DrawDimensionVertical($"Rail.Betweeen.{v.Index}", -bumper.Width, distance, v.Value, -20);

				distance += v.Value;
			}

			foreach (Rail rail in Rails)
			{
				rail.Draw(drawer);
			}

			foreach (Ramp ramp in Ramps)
			{
				ramp.Draw(drawer);
			}

			foreach (EndStop endStop in EndStops)
			{
				endStop.Draw(drawer);
			}
		}

		/// <summary>
		/// Writes a semi-transparent red note centred on the Length by Sections.Sum() area and
		/// tilted 30 degrees.
		/// </summary>
		void DrawWarning(IDrawer drawer)
        {
			if (!ShowRackingNotIncluded)
				return;

			drawer.Save();
			double width = Length;
			double height = Sections.Sum();

			drawer.IsTextRotated = true;

			drawer.SetFont("Arial", 14, Color4.FromArgb(100, Color4.Red));
			drawer.Translate(width / 2, height / 2);
			drawer.Rotate(30);
			drawer.DrawString("Racking not Included", 0, 0);

			drawer.Restore();

		}

	}
}
