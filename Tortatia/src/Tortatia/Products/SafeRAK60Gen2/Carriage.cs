/*
 * Lays out a carriage row from its sections, draws it in 2D and 3D, and adds its parts to a quote.
 * Configure first stacks the sections along Y into the row rectangle, then rebuilds the trolley
 * list with one more trolley than there are sections. Drawing, rendering and pricing all read
 * those two lists afterwards. Pricing copies each section's motor flag from the trolley list, so
 * Configure must have run for the current sections before Calculate.
 */
using System;
using System.Collections.Generic;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using IDrawer = Foundation.Drawing.IDrawer;

namespace Tortatia.Products.SafeRAK60Gen2
{
	/// <summary>
	/// A carriage row: its sections stacked along Y, one trolley at each section boundary, and
	/// the front and rear bumpers across its width.
	/// </summary>
	public class Carriage : Row
	{
		public Carriage()
		{
			Description = "Carriage";
			Sections = new List<Section>();
			Trolleys = new List<Trolley>();
			CarriageWidth2 = new Property<double>();
		}

		public List<Section> Sections { get; set; }
		public List<Trolley> Trolleys { get; set; }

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
			// 3 on each side of the carriage width for the side bumpers.
			Rectangle.Width = 3 + CarriageWidth2 + 3;

			// Height restarts at 0 and accumulates, so each section's Y is the sum of Length +
			// ExtraLengthCC of the sections before it. Lengths 96 and 120 with no extra give Y
			// values of 0 and 96 and a height of 216.
			Rectangle.Height = 0;
			foreach (Section section in Sections)
			{
				section.RackingHeight = RackingHeight;
				section.PalletsPerBay = PalletsPerBay;
				section.Rectangle.Y = Rectangle.Height;
				section.Width = CarriageWidth2;
				Rectangle.Height += section.Length + section.ExtraLengthCC;
			}
		}

		protected virtual void ConfigureTrolleys()
		{
			// Trolley positions accumulate FullLength, not the Length + ExtraLengthCC used for
			// Rectangle.Height. Full lengths of 96 and 96 give trolleys at 0, 96 and 192.
			double y = 0;

			// One trolley at the start, then one at the end of each section.
			Trolleys.Clear();
			Trolleys.Add(Trolley.Create(y, CarriageWidth2));
			foreach (Section section in Sections)
			{
				y += section.FullLength;
				Trolleys.Add(Trolley.Create(y, CarriageWidth2));
			}

			foreach (Trolley trolley in Trolleys)
			{
				trolley.Seismic = Seismic;
				trolley.TrolleyType = Trolley.TrolleyTypeEnum.Adder;
			}
			// These run after the loop so the end trolleys replace Adder. With no sections the
			// single trolley becomes Ender, because the second assignment wins.
			Trolleys[0].TrolleyType = Trolley.TrolleyTypeEnum.Starter;
			Trolleys[Trolleys.Count - 1].TrolleyType = Trolley.TrolleyTypeEnum.Ender;
		}

		protected virtual void ConfigureMotors()
		{
			// The base only makes a rod for each section and clears every motor flag; Configure in
			// this class does not call it.
			foreach (Section section in Sections)
			{
				section.Rod = Rod.Create(section);
			}

			// Overrides choose which trolleys carry a motor.
			foreach (Trolley trolley in Trolleys)
			{
				trolley.HasMotor = false;
			}
		}

		protected void DrawSelection(IDrawer drawer)
		{
			// The translucent fill covers the whole row rectangle and is shown only on screen for
			// a selected row.
			if (!Selected)
				return;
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
			// Save and Restore undo the translate and rotate, so later drawing keeps the row's
			// coordinates.
			drawer.Save();
			DrawFrontRearBumper(drawer);
			// The rear bumper is the front one turned half a turn about the far corner.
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
			// Drawn at negative Y, so the bumper sits just before the row's start; the wide bar
			// overhangs each side by 2.5.
			drawer.DrawFillRectangle(0, -3, 4.5, 3);
			drawer.DrawFillRectangle(CarriageWidth2 - 4.5, -3, 4.5, 3);
			drawer.DrawFillRectangle(-2.5, -6.5, CarriageWidth2 + 5, 3.5);
			drawer.DrawFillRectangle(-2.5, -6.5, 5, 3.5);
			drawer.DrawFillRectangle(CarriageWidth2 - 2.5, -6.5, 5, 3.5);
			drawer.Restore();
		}

		protected void RenderFrontBumpers(IDrawer3D drawer)
		{
			drawer.Save();
			RenderFrontBumper(drawer);
			// The 3D mirror pivots on GetFullLength(), while the 2D version pivots on
			// Rectangle.Height.
			drawer.Translate(CarriageWidth2, GetFullLength(), 0);
			drawer.Rotate(180, 0, 0, 1);
			RenderFrontBumper(drawer);
			drawer.Restore();
		}

		protected void RenderFrontBumper(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.SetColor(Color.Black);
			drawer.DrawCube(4, -6.5, 0, CarriageWidth2 - 8, 6.5, 6.3f);
			drawer.SetColor(Color.Yellow);
			drawer.DrawCube(-2, -6.5, 0, 6, 6.5, 6.3f);
			drawer.DrawCube(CarriageWidth2 - 4, -6.5, 0, 6, 6.5, 6.3f);
			drawer.Restore();
		}

		protected void RenderSections(IDrawer3D drawer)
		{
			drawer.Save();
			foreach (Section section in Sections)
			{
				section.Render(drawer);
			}
			drawer.Restore();
		}

		protected void RenderTrolleys(IDrawer3D drawer)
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
			// Counts the HasMotor flags left by the last motor configuration.
			int count = 0;
			foreach (Trolley trolley in Trolleys)
			{
				if (trolley.HasMotor)
					count++;
			}
			return count;
		}

		public double GetLength()
		{
			double length = 0.0;
			foreach (Section section in Sections)
			{
				length += section.Length;
			}
			return length;
		}

		/// <summary>
		/// Matches the Y of the last trolley after ConfigureTrolleys, since both sum FullLength.
		/// </summary>
		public double GetFullLength()
		{
			double length = 0.0;
			foreach (Section section in Sections)
			{
				length += section.FullLength;
			}
			return length;
		}

		public double GetWidth()
		{
			return Rectangle.Width;
		}

		public override void Calculate(Quote quote)
		{
			// Save and Restore keep the Carriage category from carrying over to products priced
			// after this row.
			quote.Save();
			quote.SetCategory("Carriage");
			CalculateBumpers(quote);
			CalculateTrolleys(quote);
			CalculateSections(quote);
			quote.Restore();
		}

		/// <summary>
		/// Empty hook that overrides fill with bumper parts, for example through
		/// CalculateBumpersCorners.
		/// </summary>
		protected virtual void CalculateBumpers(Quote quote)
		{
		}

		protected void CalculateBumpersCorners(Quote quote)
		{
			// Two paint groups, each adding two of each of two corner parts.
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

		private void CalculateTrolleys(Quote quote)
		{
			foreach (Trolley trolley in Trolleys)
			{
				trolley.Calculate(quote);
			}
		}

		private void CalculateSections(Quote quote)
		{
			// Each section takes its motor from the trolley at its start.
			for (int i = 0; i < Sections.Count; i++)
			{
				// ConfigureTrolleys must have run since Sections last changed. It builds one more
				// trolley than there are sections, so Trolleys[i] exists for every i.
				Sections[i].HasMotor = Trolleys[i].HasMotor;
				Sections[i].Calculate(quote);
			}
		}
	}
}
