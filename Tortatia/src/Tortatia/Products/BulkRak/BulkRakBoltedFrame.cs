/*
 * Describes a bolted frame by its width, height, color and options, and turns it into one or two
 * frame pieces on demand. GetFrames is an iterator, so each Calculate, Render and drawing call
 * rebuilds the pieces from the current properties. Each of those calls then hands the work to the
 * pieces inside a Save and Restore pair.
 */
using Foundation;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System.Collections.Generic;

namespace Tortatia.Products.BulkRak
{
	public class BulkRakBoltedFrame : Product
	{
		public double Width { get; set; }
		public double Height { get; set; }
		public string Color { get; set; }
		public bool NoTieBars = false;
		public int SeismicZone = 0;
		public bool IsPreassembled = false;

		public IEnumerable<BulkRakBoltedFrameStandard> GetFrames()
		{
			// Heights over 120 split into a standard and an extension: 130 gives 96 + 34, and 150
			// gives 120 + 30. A height of exactly 120 stays a single frame.
			if (Height > 120)
			{
				var standardHeight = Height <= 144 ? 96 : 120;
				var extensionHeight = Height - standardHeight;

				var standard = new BulkRakBoltedFrameStandard
				{
					Location = new Point(0, 0, 0),
					Width = Width,
					Height = standardHeight,
					Color = this.Color,
					TotalHeight = this.Height,
					NoTieBars = this.NoTieBars,
					SeismicZone = this.SeismicZone,
				};
				var extension = new BulkRakBoltedFrameExtension
				{
					Location = new Point(0, 0, standard.FullHeight),
					Width = Width,
					Height = extensionHeight,
					Color = this.Color,
					SeismicZone = this.SeismicZone
				};
				yield return standard;
				yield return extension;
			}
			else
			{
				// Only this single-frame case passes IsPreassembled, and only the split case sets
				// TotalHeight and a Location.
				yield return new BulkRakBoltedFrameStandard()
				{
					Width = Width,
					Height = Height,
					Color = this.Color,
					NoTieBars = this.NoTieBars,
					SeismicZone = this.SeismicZone,
					IsPreassembled = this.IsPreassembled
				};
			}
		}

		public override void Calculate(BOM quote)
		{
			foreach (var item in GetFrames())
			{
				item.Calculate(quote);
			}
		}

		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();

			Place(drawer);

			foreach (var frame in GetFrames())
			{
				frame.Render(drawer);
			}
			drawer.Restore();
		}

		public override void Draw(IDrawer drawer)
		{
			drawer.Save();
			// The plan view uses X and Y and turns by the Z orientation, while the front and side
			// views below use X/Z and Y/Z without any rotation.
			drawer.Translate(Location.X, Location.Y);
			drawer.Rotate(Orientation.Z);

			foreach (var frame in GetFrames())
			{
				frame.Draw(drawer);
			}

			drawer.Restore();
		}

		public override void DrawFront(IDrawer drawer)
		{
			drawer.Save();
			drawer.Translate(Location.X, Location.Z);
			foreach (var frame in GetFrames())
			{
				frame.DrawFront(drawer);
			}
			drawer.Restore();
		}

		public override void DrawSide(IDrawer drawer)
		{
			drawer.Save();
			drawer.Translate(Location.Y, Location.Z);
			foreach (var frame in GetFrames())
			{
				frame.DrawSide(drawer);
			}
			drawer.Restore();
		}
	}
}
