/*
 * Models a SafeRAK Gen2 mobile carriage, optionally joined back-to-back to a tandem carriage
 * across a flue spacer. Carriage width, tandem flag, flue spacer and tandem width are Property
 * values whose defaults come from the system's wizard info through SetSafeRAK or SetSafeRAKGen2.
 * Configure sizes the rectangle, builds sections, trolleys, motors and the tandem carriage, and
 * creates the sensor, control box, RXTX and motor sub-products that Calculate later quotes. Draw,
 * DrawFront, DrawSide and Render produce plan, elevation and 3D views, choosing shelving by
 * racking supplier. The dimension methods draw only for the first MobileCarriage in the system's
 * rows.
 */
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.Products.Dalmeto;
using Tortatia.Products.Imaginary;
using MoDraw;
using Newtonsoft.Json;
using System.Linq;
using Tortatia.Products.SafeRAK;

namespace Tortatia.Products.SafeRAK2
{
    public class MobileCarriage : Carriage
    {
        #region Fields
        /// <summary>
        /// Sub-products are created by Configure and quoted by Calculate, so they stay null until
        /// Configure has run.
        /// </summary>
        protected Product ControlBoxProduct;
        protected Product MotorProduct;
        protected Product RXTXProduct;
        /// <summary>
        /// The owning system, read for sections, rows, wizard info, racking height, pallets per bay
        /// and dual access.
        /// </summary>
        protected SafeRAKGen2 SafeRAK;
        protected Product SensorProduct;
        /// <summary>
        /// Holds a new tandem carriage after each Configure with Tandem2 on, and null otherwise;
        /// callers reach it through ?.
        /// </summary>
        protected TandemCarriage TandemCarriage;

        #endregion

        #region Constructors

        public MobileCarriage()
        {
            // The width of 15 holds only until ConfigureRectangle recomputes it from the carriage
            // width.
            Rectangle.Width = 15;
            Tandem2 = new Property<bool>();
            FlueSpacer2 = new Property<double>();
            TandemWidth2 = new Property<double>();
        }

        public MobileCarriage(SafeRAKGen2 safeRak)
        {
            // Unlike SetSafeRAK, this constructor sets only the system reference and leaves
            // Sections and the property defaults alone.
            SafeRAK = safeRak;
            Rectangle.Width = 15;
            Tandem2 = new Property<bool>();
            FlueSpacer2 = new Property<double>();
            TandemWidth2 = new Property<double>();
        }

        #endregion

        #region Methods

        public override void Calculate(global::MoDraw.Quote quote)
        {
            // SensorProduct, ControlBoxProduct, RXTXProduct and MotorProduct are called without
            // null checks, so Configure must run before Calculate.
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
            // ConfigureRectangle must come before ConfigureTandem, because it overwrites
            // Rectangle.Width and ConfigureTandem then adds the flue and tandem widths to it.
            ConfigureRectangle();
            ConfigureSections();
            ConfigureTrolleys();
            // Motors are placed by index into Trolleys, so ConfigureTrolleys has to run first.
            ConfigureMotors();
            ConfigureTandem();

            SensorProduct = Sensor.CreateGen2(this);
            ControlBoxProduct = ControlBox.Create(SafeRAK, this);
            RXTXProduct = RXTX.CreateGen2(this);
            MotorProduct = Tortatia.Products.SafeRAK2.Motor.Create(this);
        }

        public double DimD()
        {
            return CarriageWidth2 / 2;
        }

        /// <summary>
        /// For example, a 48 carriage with a 6 flue spacer and a 48 tandem gives 24 + 6 + 48 = 78;
        /// without the tandem it gives 24.
        /// </summary>
        public double DimE()
        {
            if (Tandem2)
            {
                return CarriageWidth2 / 2 + FlueSpacer2 + TandemWidth2;
            }
            return CarriageWidth2 / 2;
        }

        public override void Draw(IDrawer drawer)
        {
            // Configure runs on every plan draw, so the drawing always reflects the current
            // property values.
            Configure();

            drawer.Save();
            drawer.Translate(Rectangle.X, Rectangle.Y);

            DrawSideBumpers(drawer);
            // The side bumpers occupy the first 3 units of the rectangle, so the shift puts the
            // rest of the carriage at the body's left edge.
            drawer.Translate(3, 0);

            DrawFrontRearBumpers(drawer);
            DrawTrolleys(drawer);
            DrawSections(drawer);
            DrawColumns(drawer);
            TandemCarriage?.Draw(drawer);

            drawer.Restore();
            // The selection is drawn after Restore, in the caller's coordinates rather than the
            // carriage's.
            DrawSelection(drawer);
        }

        public override void DrawSide(IDrawer drawer)
        {
            drawer.Save();
            // The base strip starts 25/32 up, is 6 + 13/32 tall, and is as long as the first
            // section's FullLength.
            drawer.DrawRectangle(0, 25 / 32.0, SafeRAK.Sections.FirstOrDefault().FullLength, 6 + 13 / 32.0);
            // Racking starts 7 + 3/16 above the floor, the same offset the front dimension methods
            // use as the base of ShelvingHeight.
            drawer.Translate(0, 7 + 3 / 16.0);

            // Others draws an upright at each end with beams between them; Tortatia hands the
            // whole side view to the configured Dalmeto; any other supplier draws no racking.
            switch (SafeRAK.WizardInfo.RackingSupplier)
            {
                case RackingSupplierEnum.Others:
                    drawer.DrawRectangle(0, 0, SafeRAK.WizardInfo.UprightWidth, SafeRAK.WizardInfo.RackingHeight);
                    DrawSideShelfBeams(drawer);
                    drawer.DrawRectangle(SafeRAK.Sections.FirstOrDefault().FullLength - SafeRAK.WizardInfo.UprightWidth, 0, SafeRAK.WizardInfo.UprightWidth, SafeRAK.WizardInfo.RackingHeight);
                    break;

                case RackingSupplierEnum.Tortatia:
                    var c = SafeRAK.GetConfiguredDalmeto();
                    c.DrawSide(drawer);
                    break;
            }

            drawer.Restore();
        }

        private void DrawSideShelfBeams(IDrawer drawer)
        {
            // This guard also prevents a division by zero when the beam spacing is computed.
            if (SafeRAK.PalletsPerBay == 0)
            {
                return;
            }
            // For example, a racking height of 120 with 3 pallets per bay puts beams at y 0, 40
            // and 80. These values come from the system, not from this carriage's own properties.
            var distance = SafeRAK.RackingHeight / SafeRAK.PalletsPerBay;
            var y = 0D;
            for (int i = 0; i < SafeRAK.PalletsPerBay; i++)
            {
                // Each beam fills the gap between the two uprights: it starts at UprightWidth and
                // is FullLength − 2 × UprightWidth wide.
                drawer.DrawRectangle(SafeRAK.WizardInfo.UprightWidth, y, SafeRAK.Sections.FirstOrDefault().FullLength - SafeRAK.WizardInfo.UprightWidth * 2, SafeRAK.WizardInfo.BeamHeight);
                y += distance;
            }
        }

        public override void DrawFront(IDrawer drawer)
        {
            // The outer Save is restored at the very end. The second Save is restored once the
            // carriage and tandem are drawn, so the bumpers start again from the carriage origin.
            drawer.Save();
            drawer.Save();
            ElevationDrawings.DrawMobileCarriage(drawer, CarriageWidth2);
            drawer.Save();
            drawer.Translate(0, 7 + 3 / 16.0);

            switch (SafeRAK.WizardInfo.RackingSupplier)
            {
                case RackingSupplierEnum.Others:
                    var f = new DalmetoFrame
                    {
                        Height = (float)SafeRAK.RackingHeight,
                        Width = (float)(double)CarriageWidth2,
                    };
                    f.DrawFront(new DrawerGraphics2D(drawer));
                    break;
                case RackingSupplierEnum.Tortatia:
                    var c = SafeRAK.GetConfiguredDalmeto();
                    c.DrawFront(drawer);

                    // Spacers are drawn at the carriage's right edge inside the inner save, so
                    // this translation is undone by the next Restore.
                    if (Tandem2)
                    {
                        drawer.Translate(CarriageWidth2, 0);
                        c.DrawFrontSpacers(drawer);
                    }

                    break;
            }

            drawer.Restore();

            // The tandem starts past the carriage width plus the flue spacer, and its shelving
            // uses TandemWidth2 instead of CarriageWidth2.
            if (Tandem2)
            {
                drawer.Translate(CarriageWidth2, 0);
                drawer.Translate(FlueSpacer2, 0);
                ElevationDrawings.DrawTandem(drawer, TandemWidth2);

                drawer.Save();
                drawer.Translate(0, 7 + 3 / 16.0);

                switch (SafeRAK.WizardInfo.RackingSupplier)
                {
                    case RackingSupplierEnum.Others:
                        var f = new DalmetoFrame
                        {
                            Height = (float)SafeRAK.RackingHeight,
                            Width = (float)(double)TandemWidth2,
                        };
                        f.DrawFront(new DrawerGraphics2D(drawer));
                        break;
                    case RackingSupplierEnum.Tortatia:
                        var c = SafeRAK.GetConfiguredDalmeto();
                        c.DrawFront(drawer);
                        break;
                }

                drawer.Restore();
            }

            drawer.Restore();
            drawer.Save();

            drawer.Translate(0, 25 / 32.0);
            var b = new Bumper();
            b.DrawFront(drawer);

            // The right bumper sits at the carriage's right edge, or past the flue spacer and
            // tandem when Tandem2 is on.
            drawer.Translate(CarriageWidth2, 0);

            if (Tandem2)
            {
                drawer.Save();
                drawer.Translate(0, 3 + 19 / 32.0);
                // The flue spacer is drawn in its own save, 3 + 19/32 higher, so the following
                // translations stay level with the bumper.
                var f = new FlueSpacer
                {
                    Width = FlueSpacer2,
                };
                f.DrawFront(drawer);
                drawer.Restore();

                drawer.Translate(FlueSpacer2, 0);
                drawer.Translate(TandemWidth2, 0);
            }

            // Mirroring in x lets the same Bumper drawing face the other way at the right end.
            drawer.Scale(-1, 1);
            b = new Bumper();
            b.DrawFront(drawer);
            drawer.Restore();
            // The column and festoon tube are centred on the main carriage at racking height,
            // whatever the tandem setting.
            drawer.Translate(CarriageWidth2 / 2, 7 + 3 / 16.0);

            var column = new Column();
            column.DrawFront(drawer);
            var ft = new FestoonTube
            {
                RackingHeight = RackingHeight,
            };
            ft.DrawFront(drawer);
            // The wire anchors are known only after the festoon tube has drawn, so they are stale
            // or default until DrawFront has run.
            WireAnchorLeft = ft.WireAnchorLeft;
            WireAnchorRight = ft.WireAnchorRight;

            drawer.Restore();
        }

        public void DrawFrontElevationDalmetoDimensions(IDrawer drawer)
        {
            var firstRow = SafeRAK.Rows.OfType<MobileCarriage>().FirstOrDefault();

            // Only the first MobileCarriage among the system's rows draws dimensions, so they are
            // not repeated for every row.
            if (!ReferenceEquals(firstRow, this))
            {
                return;
            }

            var dimy = 7 + 3 / 16.0;
            var maxheight = dimy + RackingHeight;

            // Only Others gets a SystemHeight dimension. For Tortatia, dimy drops to 0, so
            // ShelvingHeight is measured from the floor.
            switch (SafeRAK.WizardInfo.RackingSupplier)
            {
                case RackingSupplierEnum.Others:
                    drawer.DrawDimensionVertical("SystemHeight", 0, 0, maxheight, -36);
                    break;
                case RackingSupplierEnum.Tortatia:
                    dimy = 0;
                    break;
            }

            // The negative offsets −36, −18, −6 and −12 keep each dimension line at its own
            // distance from the drawing.
            drawer.DrawDimensionVertical("ShelvingHeight", 0, dimy, RackingHeight, -18);
            drawer.DrawDimensionHorizontal("CarriageWidth", 0, 0, CarriageWidth2, -6);

            if (FlueSpacer2 > 0)
            {
                drawer.DrawDimensionHorizontal("FlueSpacer", CarriageWidth2, 0, FlueSpacer2, -12);
            }
        }

        public override bool Edit()
        {
            // Edit binds the four Property values straight to the form controls and returns
            // whatever Open returns.
            var f = new UIForm();
            f.SetTitle("Carriage Properties");
            f.AddCustomComboBox(CarriageWidth2, "Default", "Carriage Width", SafeRAKGen2.GetChoicesCarriageWidth());
            f.AddCustomCheckBox(Tandem2, "Default", "Back-to-Back");
            f.AddCustomComboBox(FlueSpacer2, "Default", "Flue Spacer", SafeRAKGen2.GetChoicesFlueSpacer());
            f.AddCustomComboBox(TandemWidth2, "Default", "Tandem Carriage Width", SafeRAKGen2.GetChoicesCarriageWidth());
            return f.Open();
        }

        public double GetLeftDistance()
        {
            // This gives the same half width as DimD; Motor uses it when sizing cables.
            return CarriageWidth2 / 2.0;
        }

        /// <summary>
        /// Unlike Draw, Render does not call Configure, so trolleys and the tandem carriage come
        /// from the last Configure.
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

        public void SetSafeRAK(SafeRAKGen2 safeRak)
        {
            SafeRAK = safeRak;
            Sections = safeRak.Sections;
            // Both CarriageWidth2 and TandemWidth2 default to the wizard's racking depth.
            CarriageWidth2.SetDefault(safeRak.WizardInfo.RackingDepth);
            Tandem2.SetDefault(safeRak.WizardInfo.Tandem);
            FlueSpacer2.SetDefault(safeRak.WizardInfo.FlueSpacer);
            TandemWidth2.SetDefault(safeRak.WizardInfo.RackingDepth);
        }

        protected void DrawColumns(IDrawer drawer)
        {
            drawer.Save();
            DrawColumn(drawer, 20);
            // Dual access adds a narrower 12-wide column, rotated 180° about the point
            // (CarriageWidth2, full length), so it sits at the far end facing back.
            if (DualAccess)
            {
                drawer.Translate(CarriageWidth2, GetFullLength());
                drawer.Rotate(180);
                DrawColumn(drawer, 12);
            }
            drawer.Restore();
        }

        protected void DrawColumn(IDrawer drawer, float width)
        {
            drawer.SetColor(Color.Black);
            drawer.SetBackColor(Color.White);
            // The column is centred across the carriage and drawn from y −6.5 to 0. For example, a
            // width of 48 with a 20 column starts at x 14.
            drawer.DrawFillRectangle((CarriageWidth2 - width) / 2, -6.5, width, 6.5);
        }

        protected override void CalculateBumpers(global::MoDraw.Quote quote)
        {
            CalculateBumpersCorners(quote);
            quote.Paint("", new System.Action(() =>
            {
                if(DualAccess)
                {
                    // The carriage width is formatted into the part code, so 48 gives 48.000. Dual
                    // access takes two of this bumper; single access takes one plus one SR32.444.
                    quote.AddProduct(2, @"SR32.121.{0:00.000}", CarriageWidth2.Value);
                    return;
                }
                else
                {
                    quote.AddProduct(1, @"SR32.121.{0:00.000}", CarriageWidth2.Value);
                    quote.AddProduct(1, @"SR32.444.{0:00.000}", CarriageWidth2.Value);
                }
            }));

            // Fixed carriages stop here and skip the second group of products.
            if (Fixed)
            {
                return;
            }

            quote.Paint("", new System.Action(() =>
           {
               quote.AddProduct(1, @"SR32.120.001");
               quote.AddProduct(1, @"SR32.438.001");
           }));
        }

        protected override void ConfigureMotors()
        {
            base.ConfigureMotors();

            // The two layouts differ only for 4, 6 and 8 trolleys, where the tandem version adds a
            // motor at index Count − 2.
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
                // Each trolley gets a 3-wide black block at both outer edges, 11/4 tall and
                // centred on the trolley's Y. Because Rectangle.Width already includes any tandem,
                // the right block sits at the far edge.
                drawer.FillRectangle(0, trolley.Rectangle.Y - 11 / 8.0, 3, 11 / 4.0);
                drawer.FillRectangle(Rectangle.Width - 3, trolley.Rectangle.Y - 11 / 8.0, 3, 11 / 4.0);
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
            RenderFrontColumn(drawer, 20);
            if (DualAccess)
            {
                // This mirrors DrawColumns in 3D, rotating 180° about the z axis for the back
                // column.
                drawer.Translate(CarriageWidth2, GetFullLength(), 0);
                drawer.Rotate(180, 0, 0, 1);
                RenderBackColumn(drawer, 12);
            }
            drawer.Restore();
        }

        protected void RenderShelving(IDrawer3D drawer)
        {
            drawer.Save();
            // Shelving is lifted by the same 7 + 3/16 racking offset used in the 2D views, here
            // along z.
            drawer.Translate(0, 0, 7 + 3 / 16.0);

            switch (SafeRAK.WizardInfo.RackingSupplier)
            {
                case RackingSupplierEnum.Others:
                    RenderShelvingOther(drawer);
                    break;

                case RackingSupplierEnum.Tortatia:
                    var c = SafeRAK.GetConfiguredDalmeto();
                    c.Render(drawer);
                    break;
            }

            drawer.Restore();
        }

        private void RenderShelvingOther(IDrawer3D drawer)
        {
            // With no flue spacer, a cantilever shelf is rendered. Otherwise four-post shelving
            // spans both sides, and ShelvingWidthB is 0 when there is no tandem.
            if (FlueSpacer2 == 0)
            {
                var cantilever = new ShelvingCantilever(this);
                cantilever.Render(drawer);
            }
            else
            {
                var shelving = new Shelving4Posts()
                {
                    PostWidth = SafeRAK.WizardInfo.UprightWidth,
                    ShelvingWidthA = CarriageWidth2.Value,
                    FlueSpacer = FlueSpacer2.Value,
                    ShelvingWidthB = (Tandem2 ? TandemWidth2.Value : 0),
                    Tiers = PalletsPerBay,
                    ShelvingHeight = RackingHeight,
                    Sections = Sections.Select(x => x.FullLength).ToList(),
                };
                shelving.Render(drawer);
            }
        }

        protected void CalculateDualAccessWires(global::MoDraw.Quote quote)
        {
            if (DualAccess == false)
            {
                return;
            }

            // The length is 120 + 2 × width + GetLength() + 12 × trolley count + 1. For example,
            // width 48, length 360 and 4 trolleys give 625, which divided by 12 is about 52.1 and
            // formats as 052.
            double l = 120;
            l += 2 * CarriageWidth2;
            l += GetLength();
            l += Trolleys.Count * 12 + 1;

            // Save and Restore keep the Electrical / Wires category from affecting later quote
            // lines.
            quote.Save();
            quote.SetCategory("Electrical / Wires");
            quote.AddProduct(1, @"SR32.EW1.CBL125.{0:000}", l / 12.0);
            quote.AddProduct(1, @"SR32.EW1.CBL2A.{0:000}", l / 12.0);
            quote.Restore();
        }

        private void CalculateRacking(global::MoDraw.Quote quote)
        {
            quote.Save();
            quote.SetCategory("Racking");

            // Others adds no racking products; Tortatia quotes the configured Dalmeto under
            // Racking.
            switch (SafeRAK.WizardInfo.RackingSupplier)
            {
                case RackingSupplierEnum.Others:
                    break;
                case RackingSupplierEnum.Tortatia:
                    var c = SafeRAK.GetConfiguredDalmeto();
                    c.Calculate(quote);
                    break;
            };

            quote.Restore();
        }

        protected void ConfigureMotorsWithoutTandem()
        {
            // The switch uses the trolley count minus one. Two trolleys put the motor on trolley
            // 0; from there motors go on indexes 1, 3, 5 and 7 as trolleys allow. For example, 5
            // trolleys (case 4) motorise 1 and 3. Zero or one trolley gets none, and more than 9
            // get the same four as 9. Flags are only ever set here, never cleared.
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
            // This has the same layout as without a tandem, except for 4, 6 and 8 trolleys, which
            // add index 2, 4 and 6 respectively. For example, 6 trolleys motorise 1, 3 and 4.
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
            // The 3-unit side bumper strip at each edge is included, so a 48 carriage gives 54.
            Rectangle.Width = 3 + CarriageWidth2 + 3;
        }

        private void ConfigureTandem()
        {
            if (Tandem2)
            {

                // For example, 54 + 6 flue + 48 tandem gives 108, so side bumpers and selection
                // cover both carriages.
                Rectangle.Width += FlueSpacer2 + TandemWidth2;

                // tandem
                var tandemCarriage = new TandemCarriage
                {
                    RackingHeight = RackingHeight,
                    PalletsPerBay = PalletsPerBay,
                    Sections = MoDrawApp.Clone(Sections),
                };
                // tandem
                tandemCarriage.CarriageWidth2.SetDefault(TandemWidth2);
                tandemCarriage.RackingHeight = RackingHeight;
                tandemCarriage.PalletsPerBay = PalletsPerBay;
                tandemCarriage.FlueSpacer = FlueSpacer2;
                // The tandem's X is the carriage width, and the flue spacer is handed over
                // separately as its FlueSpacer.
                tandemCarriage.Rectangle.X = CarriageWidth2;
                tandemCarriage.Configure();

                TandemCarriage = tandemCarriage;
            }
            else
            {
                // Clearing this on every Configure with Tandem2 off stops a previous tandem from
                // being drawn or quoted.
                TandemCarriage = null;
            }
        }

        public void DrawFrontDimensions(IDrawer drawer)
        {
            var firstRow = SafeRAK.Rows.OfType<MobileCarriage>().FirstOrDefault();

            if (!ReferenceEquals(firstRow, this))
            {
                return;
            }

            var dimy = 7 + 3 / 16.0;
            var maxheight = dimy + RackingHeight;

            // Vertical dimensions stack outward at −18, −36 and −54. TopGap shares −18 with
            // ShelvingHeight but spans a fixed 36 above the system height. For example, a racking
            // height of 96 gives a system height of 103.1875 and a gap up to 139.1875.
            drawer.DrawDimensionVertical("FullHeight", 0, 0, SafeRAK.CeilingHeight, -54);
            drawer.DrawDimensionVertical("SystemHeight", 0, 0, maxheight, -36);
            drawer.DrawDimensionVertical("ShelvingHeight", 0, 7 + 3 / 16.0, RackingHeight, -18);
            drawer.DrawDimensionVertical("TopGap", 0, maxheight, 36, -18);

            drawer.DrawDimensionHorizontal("CarriageWidth", 0, 0, CarriageWidth2, -24);

            // The flue spacer dimension starts at the carriage's right edge and is drawn whenever
            // it is positive, even without Tandem2.
            if (FlueSpacer2 > 0)
            {
                drawer.DrawDimensionHorizontal("FlueSpacer", CarriageWidth2, 0, FlueSpacer2, -36);
            }
        }

        public void DrawFrontElevationDimensions(IDrawer drawer)
        {
            var firstRow = SafeRAK.Rows.OfType<MobileCarriage>().FirstOrDefault();

            if (!ReferenceEquals(firstRow, this))
            {
                return;
            }

            var dimy = 7 + 3 / 16.0;
            var maxheight = dimy + RackingHeight;

            drawer.DrawDimensionVertical("SystemHeight", 0, 0, maxheight, -36);
            drawer.DrawDimensionVertical("ShelvingHeight", 0, 7 + 3 / 16.0, RackingHeight, -18);


            drawer.DrawDimensionHorizontal("CarriageWidth", 0, 0, CarriageWidth2, -24);


            // Unlike DrawFrontDimensions, the flue spacer dimension here also requires Tandem2.
            if (Tandem2)
            {
                if (FlueSpacer2 > 0)
                {
                    drawer.DrawDimensionHorizontal("FlueSpacer", CarriageWidth2, 0, FlueSpacer2, -36);
                }
            }
        }

        private void RenderSideBumpers(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetColor(Color.Black);
            // One pair of bumpers goes at each section boundary, advancing by each section's
            // Length, and a final pair goes after the loop. So n sections give n + 1 pairs,
            // counted from Sections rather than Trolleys.
            foreach (var row in Sections)
            {
                drawer.DrawCube(0, -11 / 8.0, 2, 3, 11 / 4.0, 2);
                drawer.DrawCube(Rectangle.Width - 3, -11 / 8.0, 2, 3, 11 / 4.0, 2);

                drawer.Translate(0, row.Length, 0);
            }

            drawer.DrawCube(0, -11 / 8.0, 2, 3, 11 / 4.0, 2);
            drawer.DrawCube(Rectangle.Width - 3, -11 / 8.0, 2, 3, 11 / 4.0, 2);
            drawer.Restore();
        }

        public void SetSafeRAKGen2(SafeRAKGen2 safeRakGen2)
        {
            SafeRAK = safeRakGen2;
            Sections = safeRakGen2.Sections;
            CarriageWidth2.SetDefault(safeRakGen2.WizardInfo.RackingDepth);
            Tandem2.SetDefault(safeRakGen2.WizardInfo.Tandem);
            FlueSpacer2.SetDefault(safeRakGen2.WizardInfo.FlueSpacer);
            TandemWidth2.SetDefault(safeRakGen2.WizardInfo.RackingDepth);
        }

        #endregion

        #region Properties

        public bool DualAccess
        {
            // This reads straight through SafeRAK, so it needs the system reference to be set.
            get { return SafeRAK.DualAccess; }
        }

        [System.Obsolete("This property is obsolete; use property FlueSpacer2 instead")]
        public double FlueSpacer { get; set; }

        public Property<double> FlueSpacer2 { get; set; }

        public bool Master { get; set; }

        public bool Last { get; set; }

        [System.Obsolete("This property is obsolete; use property Tandem2 instead")]
        public bool Tandem { get; set; }

        public Property<bool> Tandem2 { get; set; }

        [System.Obsolete("This property is obsolete; use property TandemWidth2 instead")]
        public double TandemWidth { get; set; }

        public Property<double> TandemWidth2 { get; set; }

        /// <summary>
        /// Set only by DrawFront from the festoon tube and excluded from JSON, so it is not saved
        /// with the carriage.
        /// </summary>
        [JsonIgnore]
        public Vector2 WireAnchorLeft { get; set; }

        [JsonIgnore]
        public Vector2 WireAnchorRight { get; set; }

        #endregion
    }
}
