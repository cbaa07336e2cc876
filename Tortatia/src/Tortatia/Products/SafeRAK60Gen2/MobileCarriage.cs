/*
 * Models one mobile carriage row of a SafeRAK60Gen2 system, with its carriage, flue spacer and
 * tandem widths held as Property values whose defaults come from the system's wizard info through
 * SetSafeRAK or SetSafeRAK60. Configure builds the rectangle, sections, trolleys, motor assignment
 * and optional tandem carriage, then creates the sensor, control box, RXTX and motor sub-products.
 * Calculate adds the carriage and those sub-products, wires and racking to a quote. The remaining
 * methods draw the plan, side and front views, draw dimensions and render in 3D. SafeRAK must be
 * set before almost any member is used, and Configure must run before Calculate.
 */
using System;
using System.Linq;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.Products.Dalmeto;
using Tortatia.Products.Imaginary;
using MoDraw;
using Newtonsoft.Json;
using IDrawer = Foundation.Drawing.IDrawer;
using Tortatia.Products.SafeRAK;

namespace Tortatia.Products.SafeRAK60Gen2
{
	public class MobileCarriage : Carriage
	{
		/// <summary>
		/// The four sub-products are created only in Configure; Calculate calls them without null
		/// checks.
		/// </summary>
		protected Product ControlBoxProduct;

		protected Product MotorProduct;

		protected Product RXTXProduct;
		/// <summary>
		/// Set by the one-argument constructor or by either setter; the parameterless constructor
		/// leaves it null.
		/// </summary>
		protected SafeRAK60Gen2 SafeRAK;

		protected Product SensorProduct;
		/// <summary>
		/// Non-null only after ConfigureTandem runs with Tandem2 on; Calculate, Draw and Render
		/// skip it through null-conditional calls.
		/// </summary>
		protected TandemCarriage TandemCarriage;

		public bool DualAccess
		{
			get { return SafeRAK.DualAccess; }
		}

		[Obsolete("This property is obsolete; use property FlueSpacer2 instead")]
		public double FlueSpacer { get; set; }

		/// <summary>
		/// Adds to the widths and translations only when Tandem2 is on. DrawFrontDimensions and
		/// RenderShelvingOther test it without checking Tandem2.
		/// </summary>
		public Property<double> FlueSpacer2 { get; set; }

		public bool Master { get; set; }


		public bool Last { get; set; }

		[Obsolete("This property is obsolete; use property Tandem2 instead")]
		public bool Tandem { get; set; }

		public Property<bool> Tandem2 { get; set; }

		[Obsolete("This property is obsolete; use property TandemWidth2 instead")]
		public double TandemWidth { get; set; }

		public Property<double> TandemWidth2 { get; set; }


		/// <summary>
		/// Filled only by DrawFront, from the festoon tube, and not serialized, so both anchors
		/// keep their defaults until a front view has been drawn.
		/// </summary>
		[JsonIgnore]
		public Vector2 WireAnchorLeft { get; set; }

		[JsonIgnore]
		public Vector2 WireAnchorRight { get; set; }

		public MobileCarriage()
		{
			// Placeholder width; ConfigureRectangle replaces it with the real width.
			Rectangle.Width = 15;
			Tandem2 = new Property<bool>();
			FlueSpacer2 = new Property<double>();
			TandemWidth2 = new Property<double>();
		}

		public MobileCarriage(SafeRAK60Gen2 safeRak)
		{
			SafeRAK = safeRak;
			Rectangle.Width = 15;
			Tandem2 = new Property<bool>();
			FlueSpacer2 = new Property<double>();
			TandemWidth2 = new Property<double>();
		}

		/// <summary>
		/// Base items are added first, then the tandem carriage, the sub-products, dual-access
		/// wires and racking. Configure must have run, or the sub-product fields are null.
		/// </summary>
		public override void Calculate(Quote quote)
		{
			base.Calculate(quote);
			TandemCarriage?.Calculate(quote);
			SensorProduct.Calculate(quote);
			ControlBoxProduct.Calculate(quote);
			RXTXProduct.Calculate(quote);
			MotorProduct.Calculate(quote);
			CalculateDualAccessWires(quote);
			CalculateRacking(quote);
		}

		public override void Configure()
		{
			Description = "Carriage";
			// Order matters: the rectangle width is set before ConfigureTandem adds to it, and
			// trolleys exist before ConfigureMotors indexes into them.
			ConfigureRectangle();
			ConfigureSections();
			ConfigureTrolleys();
			ConfigureMotors();
			ConfigureTandem();
			SensorProduct = Sensor.Create60(this);
			ControlBoxProduct = ControlBox.Create(SafeRAK, this);
			RXTXProduct = RXTX.Create60(this);
			MotorProduct = Motor.Create(this);
		}

		public double DimD()
		{
			return CarriageWidth2 / 2;
		}

		/// <summary>
		/// With a tandem, the value reaches past the tandem carriage. For example, width 40, flue
		/// spacer 6 and tandem width 36 give 20 + 6 + 36 = 62.
		/// </summary>
		public double DimE()
		{
			if (Tandem2)
				return CarriageWidth2 / 2 + FlueSpacer2 + TandemWidth2;
			return CarriageWidth2 / 2;
		}

		public override void Draw(IDrawer drawer)
		{
			// Reconfigures on every draw, so the plan view reflects the current property values.
			Configure();
			drawer.Save();
			drawer.Translate(Rectangle.X, Rectangle.Y);
			DrawSideBumpers(drawer);
			// Shifts past the 3-wide left bumper strip that DrawSideBumpers places at x = 0.
			drawer.Translate(3, 0);
			DrawFrontRearBumpers(drawer);
			DrawTrolleys(drawer);
			DrawSections(drawer);
			DrawColumns(drawer);
			TandemCarriage?.Draw(drawer);
			drawer.Restore();
			// Drawn after Restore, in the caller's untranslated coordinates.
			DrawSelection(drawer);
		}

		public override void DrawSide(IDrawer drawer)
		{
			drawer.Save();
			// Uses the first section's full length, so at least one section is assumed. The body
			// rectangle starts 0.78125 up, the same offset DrawFront uses for the bumpers.
			drawer.DrawRectangle(0, 0.78125, SafeRAK.Sections.FirstOrDefault().FullLength, 9 - 0.0237500305175781);
			// Shelving starts at this height, the same base the dimension methods use for
			// ShelvingHeight.
			drawer.Translate(0, 9.757499694824219);
			switch (SafeRAK.WizardInfo.RackingSupplier)
			{
				case RackingSupplierEnum.Others:
				{
					drawer.DrawRectangle(0, 0, SafeRAK.WizardInfo.UprightWidth, SafeRAK.WizardInfo.RackingHeight);
					DrawSideShelfBeams(drawer);
					drawer.DrawRectangle(SafeRAK.Sections.FirstOrDefault().FullLength - SafeRAK.WizardInfo.UprightWidth,
						0,
						SafeRAK.WizardInfo.UprightWidth, SafeRAK.WizardInfo.RackingHeight);
					break;
				}
				case RackingSupplierEnum.Tortatia:
				{
					SafeRAK.GetConfiguredDalmeto().DrawSide(drawer);
					break;
				}
			}

			drawer.Restore();
		}

		private void DrawSideShelfBeams(IDrawer drawer)
		{
			if (SafeRAK.PalletsPerBay == 0)
				return;

			// Beams are evenly spaced from the bottom, with none at the top. For example,
			// RackingHeight 120 and 3 pallets per bay put beams at y = 0, 40 and 80.
			var distance = SafeRAK.RackingHeight/SafeRAK.PalletsPerBay;
			var currentY = 0.0;

			for (var i = 0; i < SafeRAK.PalletsPerBay; i++)
			{
				drawer.DrawRectangle(SafeRAK.WizardInfo.UprightWidth, currentY,
					SafeRAK.Sections.FirstOrDefault().FullLength - SafeRAK.WizardInfo.UprightWidth*2,
					SafeRAK.WizardInfo.BeamHeight);
				currentY += distance;
			}
		}

		public override void DrawFront(IDrawer drawer)
		{
			// Three nested saves: this one is restored at the end, before the elevation outline;
			// the next wraps the whole nave; the third undoes the shelving offset and spacer shift
			// so the tandem starts from the carriage origin.
			drawer.Save();

			#region Nave

			drawer.Save();
			drawer.Save();

			drawer.Translate(0, 9.757499694824219);

			switch (SafeRAK.WizardInfo.RackingSupplier)
			{
				case RackingSupplierEnum.Others:
				{
					var frame = new DalmetoFrame
					{
						Height = (float)SafeRAK.RackingHeight,
						Width = (float)CarriageWidth2
					};
					frame.DrawFront(new DrawerGraphics2D(drawer));
					break;
				}
				case RackingSupplierEnum.Tortatia:
				{
					var dalmeto = SafeRAK.GetConfiguredDalmeto();

					dalmeto.DrawFront(drawer);

					if (Tandem2.Value)
					{
						drawer.Translate(CarriageWidth2, 0);
						dalmeto.DrawFrontSpacers(drawer);
					}
					break;
				}
			}

			drawer.Restore();

			// The tandem section starts at x = CarriageWidth2 + FlueSpacer2.
			if (Tandem2.Value)
			{
				drawer.Translate(CarriageWidth2, 0);
				drawer.Translate(FlueSpacer2, 0);
				ElevationDrawings.DrawTandem(drawer, TandemWidth2);

				drawer.Save();
				drawer.Translate(0, 9.757499694824219);
				switch (SafeRAK.WizardInfo.RackingSupplier)
				{
					case RackingSupplierEnum.Others:
					{
						var frame = new DalmetoFrame
						{
							Height = (float)SafeRAK.RackingHeight,
							Width = (float)TandemWidth2
						};
						frame.DrawFront(new DrawerGraphics2D(drawer));
						break;
					}
					case RackingSupplierEnum.Tortatia:
					{
						var dalmeto = SafeRAK.GetConfiguredDalmeto();
						dalmeto.DrawFront(drawer);
						break;
					}
				}
				drawer.Restore();
			}

			drawer.Restore();

			#endregion

			#region Bumpers

			drawer.Save();
			// Bumpers sit 0.78125 up. The left bumper is drawn at the origin, then the frame moves
			// to the carriage's right edge, and with a tandem on to the tandem's right edge.
			drawer.Translate(0, 0.78125);
			new Bumper().DrawFront(drawer);
			drawer.Translate(CarriageWidth2, 0);

			if (Tandem2.Value)
			{
				drawer.Save();
				drawer.Translate(0, 4.87874984741211);
				// The flue spacer fills the gap that starts at the carriage's right edge, raised
				// further so it sits between the two racks.
				new FlueSpacer { Width = FlueSpacer2 }.DrawFront(drawer);
				drawer.Restore();

				drawer.Translate(FlueSpacer2, 0);
				drawer.Translate(TandemWidth2, 0);
			}

			// Mirroring horizontally draws the right bumper as a flipped copy of the left one.
			drawer.Scale(-1, 1);
			new Bumper().DrawFront(drawer);

			drawer.Restore();

			#endregion

			// The column and festoon tube are centred on the main carriage at the shelving base.
			// The tube's wire anchors are kept for later use.
			drawer.Translate(CarriageWidth2 / 2, 9.757499694824219);
			new Column().DrawFront(drawer);
			var wireAnchors = new FestoonTube { RackingHeight = RackingHeight };
			wireAnchors.DrawFront(drawer);
			WireAnchorLeft = wireAnchors.WireAnchorLeft;
			WireAnchorRight = wireAnchors.WireAnchorRight;

			drawer.Restore();
			ElevationDrawings.DrawMobileCarriage(drawer, CarriageWidth2);
		}

		public void DrawFrontElevationDalmetoDimensions(IDrawer drawer)
		{
			// Only the first MobileCarriage in Rows draws dimensions, so they appear once per
			// drawing; the other dimension methods use the same check.
			if (SafeRAK.Rows.OfType<MobileCarriage>().FirstOrDefault() != this)
				return;

			var startY = 9.757499694824219;
			var endY = startY + RackingHeight;

			switch (SafeRAK.WizardInfo.RackingSupplier)
			{
				case RackingSupplierEnum.Others:
				{
					drawer.DrawDimensionVertical("SystemHeight", 0, 0, endY, -36);
					break;
				}
				case RackingSupplierEnum.Tortatia:
				{
					// With Tortatia racking the shelving height is measured from the floor, not
					// from the top of the carriage.
					startY = 0;
					break;
				}
			}

			// With Others, the shelving dimension spans RackingHeight starting at 9.7575; with
			// Tortatia, it starts at 0.
			drawer.DrawDimensionVertical("ShelvingHeight", 0, startY, RackingHeight, -18);

			drawer.DrawDimensionHorizontal("CarriageWidth", 0, 0, CarriageWidth2, -6);

			if (FlueSpacer2 > 0)
				drawer.DrawDimensionHorizontal("FlueSpacer", CarriageWidth2, 0, FlueSpacer2, -12);
		}

		public override bool Edit()
		{
			var form = new UIForm();
			form.SetTitle("Carriage Properties");
			// The form edits the Property objects themselves, and the method returns whatever
			// form.Open returns.
			form.AddCustomComboBox(CarriageWidth2, "Default", "Carriage Width",
				SafeRAK60Gen2.GetChoicesCarriageWidth());
			form.AddCustomCheckBox(Tandem2, "Default", "Back-to-Back");
			form.AddCustomComboBox(FlueSpacer2, "Default", "Flue Spacer", SafeRAK60Gen2.GetChoicesFlueSpacer());
			form.AddCustomComboBox(TandemWidth2, "Default", "Tandem Carriage Width",
				SafeRAK60Gen2.GetChoicesCarriageWidth());
			return form.Open();
		}

		/// <summary>
		/// Same value as DimD; Motor uses it to compute cable lengths.
		/// </summary>
		public double GetLeftDistance()
		{
			return CarriageWidth2 / 2;
		}

		/// <summary>
		/// Unlike Draw, this does not call Configure and relies on an earlier configuration.
		/// </summary>
		public override void Render(IDrawer3D drawer)
		{
			drawer.Save();
			RenderSideBumpers(drawer);
			drawer.Translate(3, 0, 0);
			RenderTrolleys(drawer);
			RenderSections(drawer);
			RenderFrontBumpers(drawer);
			RenderColumns(drawer);
			TandemCarriage?.Render(drawer);
			RenderShelving(drawer);
			drawer.Restore();
		}

		/// <summary>
		/// Sets the defaults of all four properties from the wizard info; the tandem width defaults
		/// to the racking depth, like the carriage width. The system's Sections collection is
		/// assigned directly, whereas ConfigureTandem gives the tandem carriage a clone.
		/// </summary>
		public void SetSafeRAK(SafeRAK60Gen2 safeRak)
		{
			SafeRAK = safeRak;
			Sections = safeRak.Sections;
			CarriageWidth2.SetDefault(safeRak.WizardInfo.RackingDepth);
			Tandem2.SetDefault(safeRak.WizardInfo.Tandem);
			FlueSpacer2.SetDefault(safeRak.WizardInfo.FlueSpacer);
			TandemWidth2.SetDefault(safeRak.WizardInfo.RackingDepth);
		}

		protected void DrawColumns(IDrawer drawer)
		{
			drawer.Save();
			DrawColumn(drawer, 20f);
			if (DualAccess)
			{
				// The back column moves to the far corner (CarriageWidth2, GetLength()) and turns
				// 180 degrees, so it is drawn at the opposite end.
				drawer.Translate(CarriageWidth2, GetLength());
				drawer.Rotate(180);
				DrawColumn(drawer, 12f);
			}
			drawer.Restore();
		}

		protected void DrawColumn(IDrawer drawer, float width)
		{
			drawer.SetColor(Color.Black);
			drawer.SetBackColor(Color.White);
			// The column is centred across the carriage and extends 6.5 below y = 0. For example,
			// width 40 and column 20 give x = 10.
			drawer.DrawFillRectangle((CarriageWidth2 - width) / 2, -6.5f, width, 6.5f);
		}

		protected override void CalculateBumpers(Quote quote)
		{
			// The two bumper parts depend on DualAccess, and each part code embeds CarriageWidth2
			// formatted as 00.000. Fixed carriages skip the last two parts.
			CalculateBumpersCorners(quote);

			quote.Paint("", delegate
			{
				if (DualAccess)
				{
					quote.AddProduct(1, "SR60.124.{0:00.000}", CarriageWidth2.Value);
					quote.AddProduct(1, "SR60.444.{0:00.000}", CarriageWidth2.Value);
				}
				else
				{
					quote.AddProduct(1, "SR60.124.{0:00.000}", CarriageWidth2.Value);
					quote.AddProduct(1, "SR60.445.{0:00.000}", CarriageWidth2.Value);
				}
			});

			if (Fixed)
				return;

			quote.Paint("", delegate
			{
				quote.AddProduct(1, "SR60.120.001");
				quote.AddProduct(1, "SR32.438.001");
			});
		}

		protected override void ConfigureMotors()
		{
			base.ConfigureMotors();
			if (Tandem2)
				ConfigureMotorsWithTandem();
			else
				ConfigureMotorsWithoutTandem();
		}

		protected void DrawSideBumpers(IDrawer drawer)
		{
			drawer.Save();
			drawer.SetBackColor(Color.Black);
			foreach (var trolley in Trolleys)
			{
				// Each trolley gets a 3 × 2.75 block at both outer edges, centred on the trolley's
				// Y.
				drawer.FillRectangle(0, trolley.Rectangle.Y - 1.375, 3, 2.75);
				drawer.FillRectangle(Rectangle.Width - 3, trolley.Rectangle.Y - 1.375, 3, 2.75);
			}
			drawer.Restore();
		}

		protected void RenderFrontColumn(IDrawer3D drawer, float width)
		{
			var column = new Column();
			column.Render(drawer);
		}

		protected void RenderBackColumn(IDrawer3D drawer, float width)
		{
			var column = new Column();
			column.RenderBack(drawer);
		}

		protected void RenderColumns(IDrawer3D drawer)
		{
			drawer.Save();

			RenderFrontColumn(drawer, 20f);
			if (DualAccess)
			{
				drawer.Translate(CarriageWidth2, GetLength(), 0);
				drawer.Rotate(180, 0, 0, 1);
				RenderBackColumn(drawer, 12f);
			}

			drawer.Restore();
		}

		protected void RenderShelving(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.Translate(0, 0, 9.757499694824219);
			switch (SafeRAK.WizardInfo.RackingSupplier)
			{
				case RackingSupplierEnum.Others:
				{
					RenderShelvingOther(drawer);
					break;
				}
				case RackingSupplierEnum.Tortatia:
				{
					var dalmeto = SafeRAK.GetConfiguredDalmeto();
					dalmeto.Render(drawer);
					break;
				}
			}

			drawer.Restore();
		}

		private void RenderShelvingOther(IDrawer3D drawer)
		{
			// A zero flue spacer gives cantilever shelving. Otherwise four-post shelving is used,
			// with a zero second width when there is no tandem.
			if (FlueSpacer2 == 0)
				new ShelvingCantilever(this).Render(drawer);
			else
			{
				var imaginary = new Shelving4Posts
				{
					PostWidth = SafeRAK.WizardInfo.UprightWidth,
					ShelvingWidthA = CarriageWidth2.Value,
					FlueSpacer = FlueSpacer2.Value,
					ShelvingWidthB = Tandem2.Value ? TandemWidth2.Value : 0,
					Tiers = PalletsPerBay,
					ShelvingHeight = RackingHeight,
					Sections = Sections.Select(x => x.FullLength).ToList()
				};
				imaginary.Render(drawer);
			}
		}

		protected void CalculateDualAccessWires(Quote quote)
		{
			if (!DualAccess)
				return;

			var fixedDistance = 120;
			var width = 2 * CarriageWidth2;


			// Example: width 40 gives 80; with length 200 and 3 trolleys (12 × 3 + 1 = 37) the
			// total is 120 + 80 + 200 + 37 = 437, and 437 / 12 = 36.4 prints as "036".
			var totalWireLength = fixedDistance + width + GetLength() + (12 * Trolleys.Count + 1);
			quote.Save();
			quote.SetCategory("Electrical / Wires");
			quote.AddProduct(1, "SR32.EW1.CBL125.{0:000}", totalWireLength / 12);
			quote.AddProduct(1, "SR32.EW1.CBL2A.{0:000}", totalWireLength / 12);
			quote.Restore();
		}

		private void CalculateRacking(Quote quote)
		{
			quote.Save();
			quote.SetCategory("Racking");
			// Racking is quoted only for the Tortatia supplier, under a category that Restore
			// undoes afterwards.
			switch (SafeRAK.WizardInfo.RackingSupplier)
			{
				case RackingSupplierEnum.Others:
				{
					break;
				}
				case RackingSupplierEnum.Tortatia:
				{
					SafeRAK.GetConfiguredDalmeto().Calculate(quote);
					break;
				}
			}

			quote.Restore();
		}

		protected void ConfigureMotorsWithoutTandem()
		{
			// Switches on trolley count minus one. With 0 or 1 trolley there are no motors, and
			// with 2 trolleys the first gets the motor. From there on motors go on every other
			// trolley from index 1, capped at four, which is what the default case covers.
			switch (Trolleys.Count - 1)
			{
				case 1:
					Trolleys[0].HasMotor = true;
					break;
				case 2:
					Trolleys[1].HasMotor = true;
					break;
				case 3:
					Trolleys[1].HasMotor = true;
					break;
				case 4:
					Trolleys[1].HasMotor = true;
					Trolleys[3].HasMotor = true;
					break;
				case 5:
					Trolleys[1].HasMotor = true;
					Trolleys[3].HasMotor = true;
					break;
				case 6:
					Trolleys[1].HasMotor = true;
					Trolleys[3].HasMotor = true;
					Trolleys[5].HasMotor = true;
					break;
				case 7:
					Trolleys[1].HasMotor = true;
					Trolleys[3].HasMotor = true;
					Trolleys[5].HasMotor = true;
					break;
				case 8:
					Trolleys[1].HasMotor = true;
					Trolleys[3].HasMotor = true;
					Trolleys[5].HasMotor = true;
					Trolleys[7].HasMotor = true;
					break;
				case -1:
				case 0:
					break;
				default:
					Trolleys[1].HasMotor = true;
					Trolleys[3].HasMotor = true;
					Trolleys[5].HasMotor = true;
					Trolleys[7].HasMotor = true;
					break;
			}
		}

		protected void ConfigureMotorsWithTandem()
		{
			// Same as the layout without a tandem, except that odd cases 3, 5 and 7 add one more
			// motor on index 2, 4 or 6 respectively.
			switch (Trolleys.Count - 1)
			{
				case 1:
					Trolleys[0].HasMotor = true;
					break;
				case 2:
					Trolleys[1].HasMotor = true;
					break;
				case 3:
					Trolleys[1].HasMotor = true;
					Trolleys[2].HasMotor = true;
					break;
				case 4:
					Trolleys[1].HasMotor = true;
					Trolleys[3].HasMotor = true;
					break;
				case 5:
					Trolleys[1].HasMotor = true;
					Trolleys[3].HasMotor = true;
					Trolleys[4].HasMotor = true;
					break;
				case 6:
					Trolleys[1].HasMotor = true;
					Trolleys[3].HasMotor = true;
					Trolleys[5].HasMotor = true;
					break;
				case 7:
					Trolleys[1].HasMotor = true;
					Trolleys[3].HasMotor = true;
					Trolleys[5].HasMotor = true;
					Trolleys[6].HasMotor = true;
					break;
				case 8:
					Trolleys[1].HasMotor = true;
					Trolleys[3].HasMotor = true;
					Trolleys[5].HasMotor = true;
					Trolleys[7].HasMotor = true;
					break;
				case -1:
				case 0:
					break;
				default:
					Trolleys[1].HasMotor = true;
					Trolleys[3].HasMotor = true;
					Trolleys[5].HasMotor = true;
					Trolleys[7].HasMotor = true;
					break;
			}
		}

		private void ConfigureRectangle()
		{
			// Adds the 3-wide bumper strip on each side. For example, width 40 gives 46.
			Rectangle.Width = 3 + CarriageWidth2 + 3;
		}

		private void ConfigureTandem()
		{
			if (Tandem2)
			{
				// A tandem extends the width, so 46 + 6 + 36 = 88 in the running example. The
				// tandem carriage gets its own width and starts at x = CarriageWidth2.
				Rectangle.Width += FlueSpacer2 + TandemWidth2;

				var carriage = new TandemCarriage
				{
					RackingHeight = RackingHeight,
					PalletsPerBay = PalletsPerBay,
					Sections = MoDrawApp.Clone(Sections)
				};
				carriage.CarriageWidth2.SetDefault(TandemWidth2);
				carriage.RackingHeight = RackingHeight;
				carriage.PalletsPerBay = PalletsPerBay;
				carriage.FlueSpacer = FlueSpacer2;
				carriage.Rectangle.X = CarriageWidth2;
				carriage.Configure();
				TandemCarriage = carriage;
			}
			else
			{
				TandemCarriage = null;
			}
		}

		public void DrawFrontDimensions(IDrawer drawer)
		{
			if (SafeRAK.Rows.OfType<MobileCarriage>().FirstOrDefault() != this)
				return;

			// TopGap is drawn as a fixed 36 above the top of the shelving, and the flue dimension
			// here does not depend on Tandem2.
			var overallHeight = 9.757499694824219 + RackingHeight;

			drawer.DrawDimensionVertical("FullHeight", 0, 0, SafeRAK.CeilingHeight, -54);

			drawer.DrawDimensionVertical("SystemHeight", 0, 0, overallHeight, -36);
			drawer.DrawDimensionVertical("ShelvingHeight", 0, 9.757499694824219, RackingHeight, -18);
			drawer.DrawDimensionVertical("TopGap", 0, overallHeight, 36, -18);

			drawer.DrawDimensionHorizontal("CarriageWidth", 0, 0, CarriageWidth2, -24);
			if (FlueSpacer2 > 0)
				drawer.DrawDimensionHorizontal("FlueSpacer", CarriageWidth2, 0, FlueSpacer2, -36);
		}

		public void DrawFrontElevationDimensions(IDrawer drawer)
		{
			if (SafeRAK.Rows.OfType<MobileCarriage>().FirstOrDefault() != this)
				return;

			var overallHeight = 9.757499694824219 + RackingHeight;
			drawer.DrawDimensionVertical("SystemHeight", 0, 0, overallHeight, -36);

			drawer.DrawDimensionVertical("ShelvingHeight", 0, 9.757499694824219, RackingHeight, -18);

			drawer.DrawDimensionHorizontal("CarriageWidth", 0, 0, CarriageWidth2, -24);
			// Unlike DrawFrontDimensions, the flue dimension appears only when the tandem is on.
			if (Tandem2.Value && FlueSpacer2 > 0)
				drawer.DrawDimensionHorizontal("FlueSpacer", CarriageWidth2, 0, FlueSpacer2, -36);
		}

		private void RenderSideBumpers(IDrawer3D drawer)
		{
			drawer.Save();
			drawer.SetColor(Color.Black);
			// One bumper pair is drawn at the start of each section and one more after the last,
			// so n sections give n + 1 pairs.
			foreach (var section in Sections)
			{
				drawer.DrawCube(0, 0 - 1.375, 3 - 1, 3, 2.75, 3 - 1);
				drawer.DrawCube(Rectangle.Width - 3, 0 - 1.375, 3 - 1, 3, 2.75, 3 - 1);
				drawer.Translate(0, section.Length, 0);
			}

			drawer.DrawCube(0, 0 - 1.375, 3 - 1, 3, 2.75, 3 - 1);
			drawer.DrawCube(Rectangle.Width - 3, 0 - 1.375, 3 - 1, 3, 2.75, 3 - 1);
			drawer.Restore();
		}

		public void SetSafeRAK60(SafeRAK60Gen2 safeRak60)
		{
			SafeRAK = safeRak60;
			Sections = safeRak60.Sections;
			CarriageWidth2.SetDefault(safeRak60.WizardInfo.RackingDepth);
			Tandem2.SetDefault(safeRak60.WizardInfo.Tandem);
			FlueSpacer2.SetDefault(safeRak60.WizardInfo.FlueSpacer);
			TandemWidth2.SetDefault(safeRak60.WizardInfo.RackingDepth);
		}
	}
}
