/*
 * A two-upright frame for a tray section whose braces and tie bars come from fixed tables keyed on
 * Height. GetChildren assembles uprights, braces and tie bars anew on each call, and every draw
 * and render method walks that list after positioning the frame. Child geometry therefore always
 * reflects the current Width, Height and HasFoot. Costing adds one coded product for the whole
 * frame.
 */
using System.Collections.Generic;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoMoney;

namespace Tortatia.Products.Agriculture4D.InfinityTrayComponents
{
	public class InfinityTrayFrameStandard : global::MoDraw.Product
	{
		public double Width { get; set; }

		public double Height { get; set; }

		public string Color { get; set; }

		/// <summary>
		/// Virtual so that a subtype can change it. When it is true, braces, tie bars and
		/// FullHeight are all raised by UprightFoot.Height.
		/// </summary>
		public virtual bool HasFoot => true;

		public double FullHeight => HasFoot ? UprightFoot.Height + Height : Height;

		/// <summary>
		/// Tie bars are placed this far below the table position they are created with.
		/// </summary>
		public const double CrossBarHeight = 1.266;
		public const double FirstPost = 6.75;
		public const double Distance = 4.75;

		public int SecCount { get; set; }

		public InfinityTrayFrameStandard()
		{
			SecCount = 2;
		}

		protected IEnumerable<global::MoDraw.Product> GetChildren()
		{
			// Uprights come first, then braces, then tie bars. The list is built fresh on each
			// call, so the children are new objects every time.
			List<global::MoDraw.Product> ret = new List<global::MoDraw.Product>();
			ret.AddRange(GetUprights());
			ret.AddRange(GetBraces());
			ret.AddRange(GetTieBars());
			return ret;
		}

		protected IEnumerable<Upright> GetUprights()
		{
			yield return new Upright
			{
				Location = new global::MoDraw.Point(Upright.Width / 2.0, Upright.Depth / 2.0, 0.0),
				Height = Height,
				HasFoot = HasFoot
			};
			// The second upright sits at the far end, inset by half an upright width, and is
			// turned 180 degrees about Z so that it mirrors the first.
			yield return new Upright
			{
				Location = new global::MoDraw.Point(Width - Upright.Width / 2.0, Upright.Depth / 2.0, 0.0),
				Orientation = new global::MoDraw.Orientation(0.0, 0.0, 180.0),
				Height = Height,
				HasFoot = HasFoot
			};
		}

		/// <summary>
		/// Brace position is offset by the foot height only when HasFoot is true, like
		/// CreateTieBar.
		/// </summary>
		protected Brace CreateBrace(double position, double height, Brace.AngleEnum angle)
		{
			double uHeight = HasFoot ? UprightFoot.Height : 0.0;
			// For example, CreateBrace(13.352, 25.145, Left) for Height 48 with a foot starts at z
			// = UprightFoot.Height + 13.352 and spans the full frame width.
			return new Brace
			{
				Location = new global::MoDraw.Point(0.0, Upright.Depth / 2.0, uHeight + position),
				Width = Width,
				Height = height,
				Angle = angle
			};
		}

		protected TieBar CreateTieBar(double position)
		{
			// For example, CreateTieBar(47.0) with a foot lands at z = UprightFoot.Height + 47 -
			// 1.266, which is UprightFoot.Height + 45.734. Without a foot it lands at 45.734.
			double uHeight = HasFoot ? UprightFoot.Height : 0.0;
			return new TieBar
			{
				Location = new global::MoDraw.Point(0.0, Upright.Depth / 2.0, uHeight + position - CrossBarHeight),
				Width = Width
			};
		}

		protected virtual IEnumerable<Brace> GetBraces()
		{
			// The switch matches exact doubles, so only the heights 24 to 120 in steps of 12 get
			// braces. Any other height, such as 50 or 48.0001, gets none.
			switch (Height)
			{
				case 24.0:
					return GetBracesStandard24();
				case 36.0:
					return GetBracesStandard36();
				case 48.0:
					return GetBracesStandard48();
				case 60.0:
					return GetBracesStandard60();
				case 72.0:
					return GetBracesStandard72();
				case 84.0:
					return GetBracesStandard84();
				case 96.0:
					return GetBracesStandard96();
				case 108.0:
					return GetBracesStandard108();
				case 120.0:
					return GetBracesStandard120();
				default:
					return new Brace[0];
			}
		}

		private IEnumerable<Brace> GetBracesStandard24()
		{
			yield break;
		}

		private IEnumerable<Brace> GetBracesStandard36()
		{
			yield return CreateBrace(13.151, 12.95, Brace.AngleEnum.Left);
		}

		private IEnumerable<Brace> GetBracesStandard48()
		{
			yield return CreateBrace(13.352, 25.145, Brace.AngleEnum.Left);
		}

		private IEnumerable<Brace> GetBracesStandard60()
		{
			// Heights 60 through 120 all use this same brace; only 36 and 48 use shorter ones, and
			// 24 has none.
			yield return CreateBrace(13.352, 30.145, Brace.AngleEnum.Left);
		}

		private IEnumerable<Brace> GetBracesStandard72()
		{
			yield return CreateBrace(13.352, 30.145, Brace.AngleEnum.Left);
		}

		private IEnumerable<Brace> GetBracesStandard84()
		{
			yield return CreateBrace(13.352, 30.145, Brace.AngleEnum.Left);
		}

		private IEnumerable<Brace> GetBracesStandard96()
		{
			yield return CreateBrace(13.352, 30.145, Brace.AngleEnum.Left);
		}

		private IEnumerable<Brace> GetBracesStandard108()
		{
			yield return CreateBrace(13.352, 30.145, Brace.AngleEnum.Left);
		}

		private IEnumerable<Brace> GetBracesStandard120()
		{
			yield return CreateBrace(13.352, 30.145, Brace.AngleEnum.Left);
		}

		protected virtual IEnumerable<TieBar> GetTieBars()
		{
			// The same exact-match rule as in GetBraces applies here: a height not listed gets no
			// tie bars.
			switch (Height)
			{
				case 24.0:
					return GetTieBarsStandard24();
				case 36.0:
					return GetTieBarsStandard36();
				case 48.0:
					return GetTieBarsStandard48();
				case 60.0:
					return GetTieBarsStandard60();
				case 72.0:
					return GetTieBarsStandard72();
				case 84.0:
					return GetTieBarsStandard84();
				case 96.0:
					return GetTieBarsStandard96();
				case 108.0:
					return GetTieBarsStandard108();
				case 120.0:
					return GetTieBarsStandard120();
				default:
					return new TieBar[0];
			}
		}

		private IEnumerable<TieBar> GetTieBarsStandard24()
		{
			// Every height starts with a tie bar at 7. For 24, 36 and 48 the second bar sits 1
			// below the frame height.
			yield return CreateTieBar(7.0);
			yield return CreateTieBar(23.0);
		}

		private IEnumerable<TieBar> GetTieBarsStandard36()
		{
			yield return CreateTieBar(7.0);
			yield return CreateTieBar(35.0);
		}

		private IEnumerable<TieBar> GetTieBarsStandard48()
		{
			yield return CreateTieBar(7.0);
			yield return CreateTieBar(47.0);
		}

		private IEnumerable<TieBar> GetTieBarsStandard60()
		{
			yield return CreateTieBar(7.0);
			// Heights 60 through 84 share bars at 7 and 53. Taller frames add 87 (96), 99 (108),
			// or 99 and 112 (120).
			yield return CreateTieBar(53.0);
		}

		private IEnumerable<TieBar> GetTieBarsStandard72()
		{
			yield return CreateTieBar(7.0);
			yield return CreateTieBar(53.0);
		}

		private IEnumerable<TieBar> GetTieBarsStandard84()
		{
			yield return CreateTieBar(7.0);
			yield return CreateTieBar(53.0);
		}

		private IEnumerable<TieBar> GetTieBarsStandard96()
		{
			yield return CreateTieBar(7.0);
			yield return CreateTieBar(53.0);
			yield return CreateTieBar(87.0);
		}

		private IEnumerable<TieBar> GetTieBarsStandard108()
		{
			yield return CreateTieBar(7.0);
			yield return CreateTieBar(53.0);
			yield return CreateTieBar(99.0);
		}

		private IEnumerable<TieBar> GetTieBarsStandard120()
		{
			yield return CreateTieBar(7.0);
			yield return CreateTieBar(53.0);
			yield return CreateTieBar(99.0);
			yield return CreateTieBar(112.0);
		}

		public override void Calculate(BOM quote)
		{
			// Width and Height go into the part code through the format string shown. The frame is
			// added as a single item of quantity 1, with an empty description and the frame's
			// color.
			string code = BOM.Format("4D.302.{0:8TH}.{1:0000_8TH}", Width, Height);
			quote.AddProduct(1, code, "", Color, Material.MaterialEnum.Normal);
		}

		private void Draw(IDrawer drawer, System.Action draw)
		{
			// Saving before the callback and restoring after it keeps the black pen, the white
			// fill and any translation or rotation the callback makes from leaking into the
			// caller's drawer.
			drawer.Save();
			drawer.SetColor(Color4.Black);
			drawer.SetBackColor(Color4.White);
			draw?.Invoke();
			drawer.Restore();
		}

		public override void Draw(IDrawer drawer)
		{
			Draw(drawer, delegate
			{
				// The plan view moves to X and Y and turns by the Z orientation before the
				// children draw in frame coordinates.
				drawer.Translate(Location.X, Location.Y);
				drawer.Rotate(Orientation.Z);

				foreach (global::MoDraw.Product child in GetChildren())
				{
					child.Draw(drawer);
				}
			});
		}

		public override void DrawFront(IDrawer drawer)
		{
			Draw(drawer, delegate
			{
				// The front view uses X across and Z up; the side view below shifts only by Z.
				drawer.Translate(Location.X, Location.Z);
				foreach (global::MoDraw.Product child in GetChildren())
				{
					child.DrawFront(drawer);
				}
			});
		}

		public override void DrawSide(IDrawer drawer)
		{
			Draw(drawer, delegate
			{
				drawer.Translate(0.0, Location.Z);
				foreach (global::MoDraw.Product child in GetChildren())
				{
					child.DrawSide(drawer);
				}
			});
		}

		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			// The material comes from the frame color, and Place applies the frame's transform
			// before the children render.
			drawer.SetMaterial(ColorChart.GetMaterial(Color));
			Place(drawer);
			foreach (global::MoDraw.Product child in GetChildren())
			{
				child.Render(drawer);
			}
			drawer.Restore();
		}
	}
}
