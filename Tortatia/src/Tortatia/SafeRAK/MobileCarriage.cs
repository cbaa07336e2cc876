/*
 * Models one mobile carriage in a SafeRAK layout. Configure works out its footprint, trolleys,
 * motors and optional back-to-back tandem carriage from the editable Property values, then creates
 * the sensor, control box, RXTX and motor products. Calculate adds this carriage's parts to a
 * quote, so Configure must run first, because those four products are only created there. Draw
 * calls Configure before drawing a plan view, DrawFront draws an elevation and records the festoon
 * wire anchors, and Render draws a 3D view. The owning SafeRAK comes from SetSafeRAK or the
 * constructor, and its DualAccess flag changes the columns, bumpers and wires.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.Products.Dalmeto;
using Tortatia.Products.Imaginary;
using Tortatia.Products.SafeRAK;
using Tortatia.Utilities;
using MoDraw;
using Newtonsoft.Json;
using System;
using System.Linq;
using ElevationDrawings = Tortatia.Products.SafeRAK2.ElevationDrawings;

namespace Tortatia.SafeRAK
{
    public class MobileCarriage : Carriage
    {
        /// <summary>
        /// The four product fields stay null until Configure assigns them, and Calculate
        /// dereferences them without a check.
        /// </summary>
        protected Product ControlBoxProduct;
        protected Product MotorProduct;
        protected Product RXTXProduct;
        protected SafeRAK SafeRAK;
        protected Product SensorProduct;
        /// <summary>
        /// Null when Tandem2 is off, so Calculate, Draw and Render skip it through the
        /// null-conditional calls.
        /// </summary>
        protected TandemCarriage TandemCarriage;
        /// <summary>
        /// Reads through the owning SafeRAK. After the parameterless constructor this is null until
        /// SetSafeRAK or the SafeRAK constructor sets it.
        /// </summary>
        public bool DualAccess => SafeRAK.DualAccess;

        [Obsolete("This property is obsolete; use property FlueSpacer2 instead")]
        public double FlueSpacer { get; set; }

        public Property<double> FlueSpacer2 { get; set; }

        public bool Master { get; set; }

        [Obsolete("This property is obsolete; use property Tandem2 instead")]
        public bool Tandem { get; set; }

        public Property<bool> Tandem2 { get; set; }

        [Obsolete("This property is obsolete; use property TandemWidth2 instead")]
        public double TandemWidth { get; set; }

        public Property<double> TandemWidth2 { get; set; }

        /// <summary>
        /// Filled in by DrawFront from the festoon tube, so they hold values only after an
        /// elevation has been drawn. JsonIgnore keeps them out of the serialized JSON.
        /// </summary>
        [JsonIgnore]
        public Vector2 WireAnchorLeft { get; set; }

        [JsonIgnore]
        public Vector2 WireAnchorRight { get; set; }

        public MobileCarriage()
            : base()
        {
            // Starting width only: ConfigureRectangle sets it again from CarriageWidth2 on every
            // Configure.
            Rectangle.Width = 15.0;
            // The Property objects are created here so that SetSafeRAK can call SetDefault on them
            // straight after construction.
            Tandem2 = new Property<bool>();
            FlueSpacer2 = new Property<double>();
            TandemWidth2 = new Property<double>();
        }

        public MobileCarriage(SafeRAK safeRak)
            : this()
        {
            SafeRAK = safeRak;
        }

        public override void Calculate(Quote quote)
        {
            // Base parts go first, then the tandem carriage, then the products created in
            // Configure, and finally the dual-access wires.
            base.Calculate(quote);

            TandemCarriage?.Calculate(quote);

            SensorProduct.Calculate(quote);
            ControlBoxProduct.Calculate(quote);
            RXTXProduct.Calculate(quote);
            MotorProduct.Calculate(quote);

            CalculateDualAccessWires(quote);
        }

        public override void Configure()
        {
            Description = "Carriage";

            // ConfigureRectangle has to run before ConfigureTandem, because it resets the width
            // and ConfigureTandem then adds the tandem width to it; in the other order the tandem
            // width would be lost.
            ConfigureRectangle();
            ConfigureSections();
            ConfigureTrolleys();
            ConfigureMotors();

            ConfigureTandem();

            SensorProduct = Sensor.Create(this);
            ControlBoxProduct = ControlBox.Create(SafeRAK, this);
            RXTXProduct = RXTX.Create(this);
            MotorProduct = Motor.Create(this);
        }

        /// <summary>
        /// Half the carriage width; Power uses it as the cable run from this carriage's centre.
        /// </summary>
        public double DimD() => CarriageWidth2 / 2.0;

        /// <summary>
        /// With a tandem this reaches out to the far edge of the tandem carriage. For example,
        /// width 48, flue spacer 6 and tandem width 42 give 24 + 6 + 42 = 72; without a tandem it
        /// is 24.
        /// </summary>
        public double DimE() => Tandem2 ? CarriageWidth2 / 2.0 + FlueSpacer2 + TandemWidth2 : CarriageWidth2 / 2.0;

        public override void Draw(IDrawer drawer)
        {
            // Reconfigures first so the plan always matches the current Property values. Render
            // does not do this.
            Configure();

            drawer.Save();
            drawer.Translate(Rectangle.X, Rectangle.Y);
            DrawSideBumpers(drawer);
            // Moves past the 3-unit left side-bumper strip that ConfigureRectangle adds on each
            // side of CarriageWidth2.
            drawer.Translate(3, 0);
            DrawFrontRearBumpers(drawer);
            DrawTrolleys(drawer);
            DrawSections(drawer);
            DrawColumns(drawer);

            TandemCarriage?.Draw(drawer);

            // DrawSelection runs after Restore, so it draws in the caller's coordinates and not in
            // the translated carriage frame.
            drawer.Restore();

            DrawSelection(drawer);
        }

        public override void DrawFront(IDrawer drawer)
        {
            var dalmetoFrame = new DalmetoFrame
            {
                Height = (float)SafeRAK.RackingHeight,
                Width = (float)CarriageWidth2.Value
            };
            var dalmetoFrameB = new DalmetoFrame
            {
                Height = (float)SafeRAK.RackingHeight,
                Width = (float)TandemWidth2.Value
            };

            // Draws dimensions only for the first mobile carriage of the system (see
            // DrawFrontDimensions).
            DrawFrontDimensions(drawer);

            // Outer save: it is matched by the final Restore, after the column and festoon tube
            // have been drawn at the carriage centre.
            drawer.Save();
            drawer.Save();
            ElevationDrawings.DrawMobileCarriage(drawer, CarriageWidth2);
            drawer.Save();
            // The shelving frame sits on top of the carriage base, CARRIAGE_HEIGHT above the
            // floor.
            drawer.Translate(0, CARRIAGE_HEIGHT);
            dalmetoFrame.DrawFront(new DrawerGraphics2D(drawer));
            drawer.Restore();

            if (Tandem2)
            {
                // The tandem elevation starts past this carriage's width plus the flue spacer gap.
                drawer.Translate(CarriageWidth2, 0);

                drawer.Translate(FlueSpacer2, 0);
                ElevationDrawings.DrawTandem(drawer, TandemWidth2);
                drawer.Save();
                drawer.Translate(0, CARRIAGE_HEIGHT);
                dalmetoFrameB.DrawFront(new DrawerGraphics2D(drawer));
                drawer.Restore();
            }

            // Goes back to the floor at the left edge of the carriage for the bumpers.
            drawer.Restore();
            drawer.Save();
            drawer.Translate(0, 0.78125);
            new Bumper().DrawFront(drawer);
            // Moves to the right edge of the main carriage, where the flue spacer starts when
            // there is a tandem.
            drawer.Translate(CarriageWidth2, 0);

            if (Tandem2)
            {
                drawer.Save();

                drawer.Translate(0, 3.59375); // From floor

                new FlueSpacer
                {
                    Width = FlueSpacer2
                }.DrawFront(drawer);

                drawer.Restore();
                // Moves on past the flue spacer and the tandem width, so the right bumper ends up
                // at the far edge of the whole assembly.
                drawer.Translate(FlueSpacer2, 0);
                drawer.Translate(TandemWidth2, 0);
            }

            // Mirrors horizontally so the same Bumper drawing serves as the right-hand bumper.
            drawer.Scale(-1, 1);
            new Bumper().DrawFront(drawer);
            drawer.Restore();

            // The column and festoon tube are centred on the main carriage only, at the top of the
            // carriage base.
            drawer.Translate(CarriageWidth2 / 2.0, CARRIAGE_HEIGHT);
            new Column().DrawFront(drawer);

            var festoonTube = new FestoonTube { RackingHeight = RackingHeight };
            festoonTube.DrawFront(drawer);

            // Anchors are copied after festoonTube.DrawFront has run.
            WireAnchorLeft = festoonTube.WireAnchorLeft;
            WireAnchorRight = festoonTube.WireAnchorRight;

            drawer.Restore();
        }

        public override bool Edit()
        {
            var uiForm = new UIForm();
            uiForm.SetTitle("Carriage Properties");
            // Each control binds a Property directly, so values the user chooses are written into
            // this carriage; the return value comes from uiForm.Open.
            uiForm.AddCustomComboBox(CarriageWidth2, "Default", "Carriage Width", SafeRAK.GetChoicesCarriageWidth());
            uiForm.AddCustomCheckBox(Tandem2, "Default", "Back-to-Back");
            uiForm.AddCustomComboBox(FlueSpacer2, "Default", "Flue Spacer", SafeRAK.GetChoicesFlueSpacer());
            uiForm.AddCustomComboBox(TandemWidth2, "Default", "Tandem Carriage Width", SafeRAK.GetChoicesCarriageWidth());
            return uiForm.Open();
        }

        /// <summary>
        /// Same value as DimD; Motor uses it as the horizontal offset in its cable length.
        /// </summary>
        public double GetLeftDistance() => CarriageWidth2 / 2.0;

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            RenderSideBumpers(drawer);
            // Shifts past the left side-bumper strip, as Draw does, but without first moving to
            // Rectangle.X and Rectangle.Y.
            drawer.Translate(3, 0, 0);
            RenderTrolleys(drawer);
            RenderSections(drawer);
            RenderFrontBumpers(drawer);
            RenderColumns(drawer);

            TandemCarriage?.Render(drawer);

            // Shelving goes last, stacked above CARRIAGE_HEIGHT by RenderShelving.
            RenderShelving(drawer);

            drawer.Restore();
        }

        public void SetSafeRAK(SafeRAK safeRak)
        {
            SafeRAK = safeRak;

            // Takes the system's Sections value, so trolleys and sections follow the system's bay
            // layout.
            Sections = safeRak.Sections;

            // Defaults come from the wizard; both carriage and tandem widths default to the
            // racking depth, and user-set values are presumably kept by Property.SetDefault.
            CarriageWidth2.SetDefault(safeRak.WizardInfo.RackingDepth);
            Tandem2.SetDefault(safeRak.WizardInfo.Tandem);
            FlueSpacer2.SetDefault(safeRak.WizardInfo.FlueSpacer);
            TandemWidth2.SetDefault(safeRak.WizardInfo.RackingDepth);
        }

        protected void DrawColumns(IDrawer drawer)
        {
            drawer.Save();

            // A 20-wide column at the near end, y = 0.
            DrawColumn(drawer, 20f);

            if (DualAccess)
            {
                // For dual access the second column sits at the far end, y = GetLength(). Rotating
                // 180 degrees about that corner makes it face outward with the same DrawColumn
                // code, and it is drawn 12 wide.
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
            // Centred across the carriage and drawn at negative y, just outside the edge it
            // belongs to. For example, width 48 and column 20 give x = 14 and span y -6.5 to 0.
            drawer.DrawFillRectangle((CarriageWidth2 - width) / 2.0, -6.5, width, 6.5);
        }

        protected override void CalculateBumpers(Quote quote)
        {
            CalculateBumpersCorners(quote);

            // Dual access gets two SR32.121 bumpers; single access pairs one SR32.121 with one
            // SR32.444. Codes carry the width, so 48 formats as "48.000".
            quote.Paint("", () =>
            {
                if (DualAccess)
                {
                    quote.AddProduct(2, "SR32.121.{0:00.000}", CarriageWidth2.Value);
                }
                else
                {
                    quote.AddProduct(1, "SR32.121.{0:00.000}", CarriageWidth2.Value);
                    quote.AddProduct(1, "SR32.444.{0:00.000}", CarriageWidth2.Value);
                }
            });

            // Fixed carriages stop here and skip the extra pair of parts below.
            if (Fixed)
            {
                return;
            }

            quote.Paint("", () =>
            {
                quote.AddProduct(1, "SR32.120.001");
                quote.AddProduct(1, "SR32.438.001");
            });
        }

        protected override void ConfigureMotors()
        {
            // The base runs first, then exactly one of the tables below marks which trolleys get
            // HasMotor, chosen by whether there is a tandem.
            base.ConfigureMotors();

            if (Tandem2)
            {
                ConfigureMotorsWithTandem();
            }
            else
            {
                ConfigureMotorsWithoutTandem();
            }
        }

        protected void DrawSideBumpers(IDrawer drawer)
        {
            drawer.Save();
            drawer.SetBackColor(Color.Black);

            foreach (var trolley in Trolleys)
            {
                // Each bumper block is 2.75 long, centred on the trolley's Y (±1.375), and 3 wide
                // at each outer edge of Rectangle.Width.
                drawer.FillRectangle(0, trolley.Rectangle.Y - 1.375, 3.0, 2.75);
                drawer.FillRectangle(Rectangle.Width - 3.0, trolley.Rectangle.Y - 1.375, 3.0, 2.75);
            }

            drawer.Restore();
        }

        protected void RenderColumn(IDrawer3D drawer, float width)
        {
            drawer.Save();
            drawer.SetColor(Color.Black);
            // The column is raised and then drawn as a 40-tall block; the green 8-wide block is
            // placed 30 up on the side that faces out.
            drawer.Translate(0.0, 0.0, 6.300000190734863);
            drawer.DrawCube((CarriageWidth2 - width) / 2.0, -6.5, 0.0, width, 5, 40);

            drawer.SetColor(Color.Green);
            drawer.DrawCube((CarriageWidth2 - 8) / 2.0, -7.0, 30, 8, 0.5, 5);
            drawer.Restore();
        }

        protected void RenderColumns(IDrawer3D drawer)
        {
            drawer.Save();
            RenderColumn(drawer, 20f);

            if (DualAccess)
            {
                // Same far-end placement as DrawColumns, with the 180-degree turn about the
                // vertical z axis.
                drawer.Translate(CarriageWidth2, GetLength(), 0);
                drawer.Rotate(180, 0, 0, 1);
                RenderColumn(drawer, 12f);
            }

            drawer.Restore();
        }

        protected void RenderShelving(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(0, 0, CARRIAGE_HEIGHT);

            // With no flue spacer the shelving is cantilever; with any flue spacer it is
            // four-post, spanning both widths and the gap between them.
            if (FlueSpacer2 == 0.0)
            {
                var shelvingCantilever = new ShelvingCantilever(this);
                shelvingCantilever.Render(drawer);
            }
            else
            {
                new Shelving4Posts
                {
                    PostWidth = 2.0,
                    ShelvingWidthA = CarriageWidth2.Value,
                    FlueSpacer = FlueSpacer2.Value,
                    ShelvingWidthB = Tandem2.Value ? TandemWidth2.Value : 0.0,
                    Tiers = PalletsPerBay,
                    ShelvingHeight = RackingHeight,
                    Sections = Sections.Select(x => x.Length).ToList()
                }.Render(drawer);
            }

            drawer.Restore();
        }

        private void CalculateDualAccessWires(Quote quote)
        {
            if (!DualAccess)
            {
                return;
            }

            // The length grows with width, run length and trolley count. For example, width 48,
            // length 240 and 4 trolleys give 120 + 96 + 240 + 49 = 505, which is 42.08 feet and
            // formats as "042".
            var cblSr32Eh2a000 = 120.0 + 2.0 * CarriageWidth2 + GetLength() + (12.0 * Trolleys.Count + 1.0);

            // Save and Restore bracket the category change so that it applies only to these two
            // cables.
            quote.Save();
            quote.SetCategory("Electrical / Wires");
            quote.AddProduct(1, "SR32.EW.CBL125.{0:000}", cblSr32Eh2a000 / 12.0);
            quote.AddProduct(1, "SR32.EW.CBL2A.{0:000}", cblSr32Eh2a000 / 12.0);
            quote.Restore();
        }

        private void ConfigureMotorsWithoutTandem()
        {
            // Indexes run up to 11, so layouts with more than 14 trolleys reuse the 14-trolley
            // positions (2, 5, 8, 11). For example, 8 trolleys put motors on 1, 3 and 5.
            switch (Trolleys.Count)
            {
                case 0:
                case 1:
                case 2:
                    Trolleys[0].HasMotor = true;
                    break;

                case 3:
                case 4:
                    Trolleys[1].HasMotor = true;
                    break;

                case 5:
                case 6:
                    Trolleys[1].HasMotor = true;
                    Trolleys[3].HasMotor = true;
                    break;

                case 7:
                    Trolleys[1].HasMotor = true;
                    Trolleys[4].HasMotor = true;
                    break;

                case 8:
                    Trolleys[1].HasMotor = true;
                    Trolleys[3].HasMotor = true;
                    Trolleys[5].HasMotor = true;
                    break;

                case 9:
                    Trolleys[1].HasMotor = true;
                    Trolleys[3].HasMotor = true;
                    Trolleys[6].HasMotor = true;
                    break;

                case 10:
                    Trolleys[2].HasMotor = true;
                    Trolleys[4].HasMotor = true;
                    Trolleys[7].HasMotor = true;
                    break;

                case 11:
                    Trolleys[1].HasMotor = true;
                    Trolleys[4].HasMotor = true;
                    Trolleys[6].HasMotor = true;
                    Trolleys[9].HasMotor = true;
                    break;

                case 12:
                case 13:
                    Trolleys[1].HasMotor = true;
                    Trolleys[4].HasMotor = true;
                    Trolleys[7].HasMotor = true;
                    Trolleys[10].HasMotor = true;
                    break;

                case 14:
                    Trolleys[2].HasMotor = true;
                    Trolleys[5].HasMotor = true;
                    Trolleys[8].HasMotor = true;
                    Trolleys[11].HasMotor = true;
                    break;

                default:
                    Trolleys[2].HasMotor = true;
                    Trolleys[5].HasMotor = true;
                    Trolleys[8].HasMotor = true;
                    Trolleys[11].HasMotor = true;
                    break;
            }
        }

        private void ConfigureMotorsWithTandem()
        {
            // Back-to-back carriages get more motors for the same trolley count. For example, 6
            // trolleys give four motors on 1–4, against two without a tandem; counts above 8 reuse
            // the 8-trolley layout.
            switch (Trolleys.Count)
            {
                case 0:
                case 1:
                case 2:
                    Trolleys[0].HasMotor = true;
                    break;

                case 3:
                    Trolleys[0].HasMotor = true;
                    Trolleys[1].HasMotor = true;
                    break;

                case 4:
                    Trolleys[1].HasMotor = true;
                    Trolleys[2].HasMotor = true;
                    break;

                case 5:
                    Trolleys[1].HasMotor = true;
                    Trolleys[2].HasMotor = true;
                    Trolleys[3].HasMotor = true;
                    break;

                case 6:
                    Trolleys[1].HasMotor = true;
                    Trolleys[2].HasMotor = true;
                    Trolleys[3].HasMotor = true;
                    Trolleys[4].HasMotor = true;
                    break;

                case 7:
                    Trolleys[1].HasMotor = true;
                    Trolleys[2].HasMotor = true;
                    Trolleys[4].HasMotor = true;
                    Trolleys[5].HasMotor = true;
                    break;

                case 8:
                    Trolleys[1].HasMotor = true;
                    Trolleys[3].HasMotor = true;
                    Trolleys[4].HasMotor = true;
                    Trolleys[6].HasMotor = true;
                    break;

                default:
                    Trolleys[1].HasMotor = true;
                    Trolleys[3].HasMotor = true;
                    Trolleys[4].HasMotor = true;
                    Trolleys[6].HasMotor = true;
                    break;
            }
        }
        private void ConfigureRectangle()
        {
            // Adds a 3-unit bumper strip on each side. For example, width 48 gives 54, which
            // matches the side bumpers drawn at 0 and Width - 3.
            Rectangle.Width = 3 + CarriageWidth2 + 3;
        }

        private void ConfigureTandem()
        {
            if (!Tandem2)
            {
                // Dropping the old tandem means turning Tandem2 off removes it from the quote and
                // from drawings on the next Configure.
                TandemCarriage = null;
            }
            else
            {
                // Widens the footprint so the side bumpers and selection cover the tandem too.
                Rectangle.Width += FlueSpacer2 + TandemWidth2;

                TandemCarriage = new TandemCarriage
                {
                    RackingHeight = RackingHeight,
                    PalletsPerBay = PalletsPerBay,
                    Sections = MoDrawApp.Clone(Sections)
                };

                // The tandem width is a default for the tandem's own CarriageWidth2, and the
                // tandem is positioned at x = CarriageWidth2, next to this carriage's frame.
                TandemCarriage.CarriageWidth2.SetDefault(TandemWidth2);

                TandemCarriage.RackingHeight = RackingHeight;
                TandemCarriage.PalletsPerBay = PalletsPerBay;
                TandemCarriage.FlueSpacer = FlueSpacer2;
                TandemCarriage.Rectangle.X = CarriageWidth2;
                // Configure is called last, once every input has been assigned.
                TandemCarriage.Configure();
            }
        }

        private void DrawFrontDimensions(IDrawer drawer)
        {
            // Only the first MobileCarriage in SafeRAK.Rows draws these, so a row of carriages
            // shows a single set of dimensions.
            if (SafeRAK.Rows.OfType<MobileCarriage>().FirstOrDefault() != this)
            {
                return;
            }

            var systemHeight = CARRIAGE_HEIGHT + RackingHeight;
            // Vertical dimensions are stacked at offsets -54, -36 and -18 so that they do not
            // overlap. TopGap is always drawn as 36 above the system height.
            drawer.DrawDimensionVertical("FullHeight", 0, 0, SafeRAK.CeilingHeight, -54);
            drawer.DrawDimensionVertical("SystemHeight", 0, 0, systemHeight, -36);
            drawer.DrawDimensionVertical("ShelvingHeight", 0, CARRIAGE_HEIGHT, RackingHeight, -18);
            drawer.DrawDimensionVertical("TopGap", 0, systemHeight, 36, -18);
            drawer.DrawDimensionHorizontal("CarriageWidth", 0, 0, CarriageWidth2, -24);

            if (FlueSpacer2 > 0.0)
            {
                drawer.DrawDimensionHorizontal("FlueSpacer", CarriageWidth2, 0, FlueSpacer2, -36);
            }
        }

        private void RenderSideBumpers(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetColor(Color.Black);

            // Places a bumper pair at the start of each section and one more after the loop at the
            // far end, giving Sections.Count + 1 pairs. For example, 3 sections give 4 pairs. The
            // 2D view instead places one pair per trolley.
            foreach (var section in Sections)
            {
                drawer.DrawCube(0.0, -1.375, 2.0, 3.0, 2.75, 2.0);
                drawer.DrawCube(Rectangle.Width - 3.0, -1.375, 2.0, 3.0, 2.75, 2.0);
                drawer.Translate(0, section.Length, 0);
            }
            drawer.DrawCube(0.0, -1.375, 2.0, 3.0, 2.75, 2.0);
            drawer.DrawCube(Rectangle.Width - 3.0, -1.375, 2.0, 3.0, 2.75, 2.0);
            drawer.Restore();
        }
    }
}
