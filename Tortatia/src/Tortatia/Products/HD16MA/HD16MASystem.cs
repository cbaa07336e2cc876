/*
 * Keeps the settings of one HD16MA mobile carriage system and rebuilds a fresh Components.HD16MA
 * model from them whenever the system is drawn, rendered, priced, sized or asked for rails.
 * CreateProduct takes the section widths from GeneralOption.CarriageLength and turns each row into
 * an Aisle or a Carriage. A carriage gets Dalmeto racking only when Racking is "DalmetoRacking".
 * The property dialogs change rows and settings, and then Initialize is called so the next rebuild
 * picks them up. Elevation views combine two embedded DWG drawings with the racking model.
 * Validation adds seismic-rail and carriage-length checks to the base checks.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Data;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Foundation.Platform;
using Foundation.Windows;
using MoDraw;
using Tortatia.LoadComputation;
using Tortatia.MoDraw;
using Tortatia.MoDraw.Menus;
using Tortatia.MoMoney;
using Tortatia.Products.Dalmeto;
using Tortatia.Products.HD16MA.Components;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using Utils.Core;
using Utils.UI;
using Dalmeto = Tortatia.Products.Dalmeto;
using Color = System.Drawing.Color;

namespace Tortatia.Products.HD16MA
{
    public class HD16MASystem : GenericSystem, ILoadComputation
    {
        /// <summary>
        /// Only Seismic makes HasSeismicRails return true. Every other value, including any value
        /// outside the enum, counts as non-seismic.
        /// </summary>
        public enum RailTypeEnum
        {
            TopMounted,
            Embedded,
            Seismic,
        }

        /// <summary>
        /// Caption of the main properties window opened by ShowProperties.
        /// </summary>
        private const string Title = "HD16M Properties";

        /// <summary>
        /// System-wide settings, read through .Value when CreateProduct and CreateCarriage copy
        /// them onto the model. RailType is the exception: the Data object itself is handed to the
        /// product.
        /// </summary>
        public Data<RailTypeEnum> RailType;
        public Data<bool> HasRamp;
        public Data<bool> NoGrout;
        public Data<bool> DualAccess;
        public Data<bool> HasMechanicalSafetyBrake;
        public Data<double> CeilingHeight;
        public Data<bool> ShowRackingNotIncluded;
        public Data<bool> HasShims;

        /// <summary>
        /// Dalmeto racking options. CreateRacking copies them onto the racking, and ConnectorType
        /// and FrameType also decide the per-section allowance in GetSectionExtraLength.
        /// </summary>
        public Data<ConnectorTypeEnum> ConnectorType;
        public Data<Dalmeto.DalmetoFrameType> FrameType;
        public Data<BeamTypeEnum> BeamType;
        public Data<BeamSize> BeamSize;
        public Data<SafetyBarTypeEnum> SafetyBarType;
        public Data<int> SafetyBarQuantity;
        public Data<ColorTypeEnum> ColorTypeFrames;
        public Data<ColorTypeEnum> ColorTypeBeams;

        /// <summary>
        /// Has no storage of its own and reads and writes GeneralOption.Shelving. The
        /// "DalmetoRacking" checks in GetSectionExtraLength and CreateShelving read this value.
        /// </summary>
        public string Racking
        {
            get
            {
                return GeneralOption.Shelving;
            }
            set
            {
                GeneralOption.Shelving = value;
            }
        }

        /// <summary>
        /// This property and the next three forward to the system defaults. The depth and flue
        /// spacer used per carriage come from each Shared.Carriage in CreateCarriage, not from
        /// these.
        /// </summary>
        public float RackingDepth
        {
            get
            {
                return DefaultOption.ShelfDepth.Value;
            }
            set
            {
                DefaultOption.ShelfDepth.Value = value;
            }
        }

        public float RackingHeight
        {
            get
            {
                return DefaultOption.Height.Value;
            }
            set
            {
                DefaultOption.Height.Value = value;
            }
        }

        public int LevelsPerBay
        {
            get
            {
                return DefaultOption.Tiers;
            }
            set
            {
                DefaultOption.Tiers = value;
            }
        }

        public float MyFlueSpacer
        {
            get
            {
                return FlueSpacer.Value;
            }
            set
            {
                FlueSpacer.Value = value;
            }
        }

        public HD16MASystem()
        {
            // New systems start with this racking name. Dalmeto-specific sizing and shelving
            // apply only when Racking is "DalmetoRacking".
            Racking = "MadixWideSpan";

            RailType = new Data<RailTypeEnum>();
            HasRamp = new Data<bool>();
            NoGrout = new Data<bool>();
            DualAccess = new Data<bool>();
            HasMechanicalSafetyBrake = new Data<bool>();
            CeilingHeight = new Data<double>();
            ShowRackingNotIncluded = new Data<bool>();
            // HasShims is the only flag here that starts as true. The other bools start false, and
            // the remaining settings use the values passed in or their type defaults.
            HasShims = new Data<bool>() { Value = true };
            ConnectorType = new Data<ConnectorTypeEnum>(ConnectorTypeEnum.Redirack);
            FrameType = new Data<Dalmeto.DalmetoFrameType>(Dalmeto.DalmetoFrameTypes.Bolted_Frame_3_25_X_2_69_14GA);
            BeamType = new Data<BeamTypeEnum>();
            BeamSize = new Data<BeamSize>();
            SafetyBarType = new Data<SafetyBarTypeEnum>(SafetyBarTypeEnum.SafetyBar);
            SafetyBarQuantity = new Data<int>(0);
            ColorTypeFrames = new Data<ColorTypeEnum>(ColorTypeEnum.BlueMercury);
            ColorTypeBeams = new Data<ColorTypeEnum>(ColorTypeEnum.Orange);
        }

        /// <summary>
        /// Sizes the system's zone from a newly built product. Build must run first, because Length
        /// is read right after it.
        /// </summary>
        protected override void InitializeZone(bool doConfigure)
        {
            var product = CreateProduct();
            product.Build();
            if (doConfigure)
            {
                Configure();
            }

            // The zone width is the product length and the height is the sum of all section
            // widths.
            this.Zone.Width = (float)product.Length;
            this.Zone.Height = (float)product.Sections.Sum();

            // An empty product would give a zero-sized zone, so a 100 by 50 placeholder is used
            // instead.
            if (MathService.Equals(this.Zone.Width, 0))
            {
                this.Zone.Width = 100;
            }

            if (MathService.Equals(this.Zone.Height, 0))
            {
                this.Zone.Height = 50;
            }

            const float leftOffset = 7.0f;
            const float topOffset = 10.8125f;
            const float rightOffset = 3.5f;

            // Adds margins around the model and moves the origin up and to the left. For example,
            // length 200 with sections 96 and 96 gives a zone of (-7, -10.8125, 7 + 200 + 7 = 214,
            // 10.8125 + 192 + 3.5 = 206.3125).
            this.Zone = new RectangleF(
                -leftOffset,
                -topOffset,
                leftOffset + this.Zone.Width + leftOffset,
                topOffset + this.Zone.Height + rightOffset);

            this.Width = this.Zone.Width;
            this.Height = this.Zone.Height;
        }

        /// <summary>
        /// Fills the row counts on the dialog from the current rows: the aisle count, the first
        /// aisle's width (0 if there is none), and the single-face and double-face carriage counts.
        /// </summary>
        public override DialogResult ShowProperties()
        {
            var view = new HD16MAView(this);
            view.AddingRows.AisleCount.Value = Rows.Where(x => x.IsAisle).Count();
            view.AddingRows.AisleWidth.Value = Rows.FirstOrDefault(x => x.IsAisle)?.Width ?? 0;
            view.AddingRows.CountSingleFaceMobile.Value = GetAllCarriages().Where(x => !x.IsDoubleFace).Count();
            view.AddingRows.CountDoubleFaceMobile.Value = GetAllCarriages().Where(x => x.IsDoubleFace).Count();

            // On cancel the view is never saved, so nothing changes.
            if (!ConfirmationView.ShowWindow(HD16MASystem.Title, view, 900, 700))
            {
                return DialogResult.Cancel;
            }
            view.Save();

            // The row counts are applied only while the system is new. For an existing system,
            // counts edited in this dialog do not add or remove rows here.
            if (IsNew)
            {
                AdjustRows(view);
            }

            Initialize();
            return DialogResult.OK;
        }

        /// <summary>
        /// Appends rows without removing any. Double-face carriages are added first, then
        /// single-face carriages, then aisles, all at the end of the existing rows.
        /// </summary>
        public override void AddRows()
        {
            var view = new AddingRowsView();
            view.DisableFixes();
            // Aisle width choices span 24 to 120. The starting value comes from
            // GetDefaultAisleWidth.
            view.AisleWidth.SetChoices(Choices.GetMeasureChoices(24.0f, 120.0f));
            view.AisleWidth.Value = GetDefaultAisleWidth(ManagerRows.GetSelectedRow());

            if (!ConfirmationView.ShowWindow(Globalization.GetText("Add New Rows"), view, 300, 200))
            {
                return;
            }

            // Enumerable.Range with a count of 0 yields nothing, so an empty field adds no rows. A
            // negative count would make Range throw.
            foreach (int i in Enumerable.Range(1, view.CountDoubleFaceMobile.Value))
            {
                var carriage = AddCarriage();
                carriage.IsDoubleFace = true;
            }

            foreach (int i in Enumerable.Range(1, view.CountSingleFaceMobile.Value))
            {
                var carriage = AddCarriage();
                carriage.IsDoubleFace = false;
            }

            foreach (int i in Enumerable.Range(1, view.AisleCount.Value))
            {
                AddAisle(view.AisleWidth.Value);
            }
        }

        /// <summary>
        /// Uses the selected row's width if that row is an aisle. Otherwise it uses the first
        /// aisle's width, or 0 if the system has no aisles.
        /// </summary>
        private float GetDefaultAisleWidth(Shared.Row selectedRow)
        {
            if (selectedRow != null && selectedRow.IsAisle)
            {
                return selectedRow.Width;
            }
            return GetAllAisles().FirstOrDefault()?.Width ?? 0;
        }

        /// <summary>
        /// Makes the rows match the dialog counts. In each group (aisles, single-face rows,
        /// double-face rows) the first rows are kept and the extra ones are removed, and then any
        /// missing rows are appended.
        /// </summary>
        private void AdjustRows(HD16MAView view)
        {
            int aisleCount = view.AddingRows.AisleCount.Value;
            int countSingleFaceMobile = view.AddingRows.CountSingleFaceMobile.Value;
            int countDoubleFaceMobile = view.AddingRows.CountDoubleFaceMobile.Value;

            // A row counts as double-face or single-face by its first carriage only.
            var singleFaceMobileRows = GetAllCarriageRows().Where(x => !x.GetFirstCarriage().IsDoubleFace);
            var doubleFaceMobileRows = GetAllCarriageRows().Where(x => x.GetFirstCarriage().IsDoubleFace);
            var aisles = GetAllAisles();

            var aisleSuperflous = aisles.Skip(aisleCount);
            // ToList fixes which rows will be removed before Rows.Remove starts changing the rows
            // the query is built on.
            var singleFaceMobileSuperflous = singleFaceMobileRows.Skip(countSingleFaceMobile).ToList();
            var doubleFaceMobileSuperflous = doubleFaceMobileRows.Skip(countDoubleFaceMobile).ToList();

            foreach (var row in aisleSuperflous)
            {
                Rows.Remove(row);
            }

            foreach (var row in singleFaceMobileSuperflous)
            {
                Rows.Remove(row);
            }

            foreach (var row in doubleFaceMobileSuperflous)
            {
                Rows.Remove(row);
            }

            // Math.Max clamps to zero when the system already had more rows than requested. For
            // example, 3 requested with 1 existing gives 2 new rows. 1 requested with 3 existing
            // removes 2, and the result here is max(0, 1 - 1) or max(0, 1 - 3), which is 0 either
            // way.
            int newSingleFaceMobileCount = Math.Max(0, countSingleFaceMobile - singleFaceMobileRows.Count());
            int newDoubleFaceMobileCount = Math.Max(0, countDoubleFaceMobile - doubleFaceMobileRows.Count());
            int newAisleCount = Math.Max(0, aisleCount - aisles.Count());

            // Unlike AddRows, this adds single-face carriages before double-face ones, and aisles
            // last.
            foreach (int i in Enumerable.Range(1, newSingleFaceMobileCount))
            {
                var carriage = AddCarriage();
                carriage.IsDoubleFace = false;
            }

            foreach (int i in Enumerable.Range(1, newDoubleFaceMobileCount))
            {
                var carriage = AddCarriage();
                carriage.IsDoubleFace = true;
            }

            foreach (int i in Enumerable.Range(1, newAisleCount))
            {
                AddAisle(view.AddingRows.AisleWidth.Value);
            }
        }

        /// <summary>
        /// Builds a new, unbuilt model on every call, and nothing is cached. Callers that need
        /// Length or Rails (InitializeZone, GetRails) call Build themselves.
        /// </summary>
        private Components.HD16MA CreateProduct()
        {
            var product = new Components.HD16MA();

            product.RailType = RailType;
            product.HasRamp = this.HasRamp.Value;
            product.Color = ColorOption.System;
            product.HandleColor = HandleOption.Value.Color;
            product.DualAccess = DualAccess.Value;
            product.NoGrout = NoGrout.Value;
            product.ShowRackingNotIncluded = ShowRackingNotIncluded.Value;
            product.HasShims = HasShims.Value;
            product.MechanicalSafetyBrake = HasMechanicalSafetyBrake.Value;

            var carriageLength = GeneralOption.CarriageLength.Value;
            // These are the stored widths, which include any connector allowance.
            // GetCarriageLengths subtracts that allowance, but this code does not.
            var sectionWidths = carriageLength.GetSectionWidths();
            // Sections must be filled before the rows are created, because CreateCarriage copies
            // product.Sections into each carriage.
            product.Sections.AddRange(sectionWidths.Select(x => (double)x));

            foreach (var row in GetRows())
            {
                if (row.IsAisle)
                {
                    // Aisles carry only their width and a selection drawer that redraws the source
                    // row.
                    product.Rows.Add(new Components.Aisle { Parent = product, Width = row.Width, DrawSelection = DrawSelectionRow(row) });
                    continue;
                }

                // Depth, flue spacer and face are taken from the row's first carriage only.
                var rowOtherSystemRow = row.GetFirstCarriage();
                var carriage = CreateCarriage(product, row, rowOtherSystemRow);
                var racking = CreateShelving(carriage);
                carriage.Shelving = racking;

                product.Rows.Add(carriage);
            }

            return product;
        }

        /// <summary>
        /// Combines per-carriage values (flue spacer, face, depth) with system-wide ones (racking
        /// name, dual access, brake). The product's sections must already be filled, since they are
        /// copied at the end.
        /// </summary>
        private Components.Carriage CreateCarriage(Components.HD16MA product, Tortatia.Products.Shared.Row row, Shared.Carriage carriage)
        {
            var newCarriage = new Components.Carriage
            {
                Parent = product,
                Racking = this.Racking,
                FlueSpacer = carriage.FlueSpacer.Value,
                BackToBack = carriage.IsDoubleFace,
                RackingDepth = carriage.ShelfDepth.Value,
                DrawSelection = DrawSelectionCarriage(row, carriage),
                DualAccess = DualAccess.Value,
                MechanicalSafetyBrake = HasMechanicalSafetyBrake.Value,
            };

            newCarriage.Sections.AddRange(product.Sections);
            return newCarriage;
        }

        /// <summary>
        /// Extra length per section that the connectors take up. It applies only to
        /// DalmetoRacking. Redirack adds the frame depth plus 0.25, Teardrop adds a fixed 3.375,
        /// and any other connector type adds 0.
        /// </summary>
        private double GetSectionExtraLength()
        {
            double extraLength = 0;

            if (Racking != "DalmetoRacking")
            {
                return extraLength;
            }

            // There is no default case, so any connector type other than Redirack or Teardrop
            // keeps an allowance of 0.
            switch (ConnectorType.Value)
            {
                case ConnectorTypeEnum.Redirack:
                    // The allowance grows with the frame depth. A frame of depth D gives D + 0.25
                    // per section.
                    extraLength = FrameType.Value.Depth + 0.25;
                    break;
                case ConnectorTypeEnum.Teardrop:
                    extraLength = 3.375;
                    break;
            }

            return extraLength;
        }

        /// <summary>
        /// A shelving model is produced only for Dalmeto racking. For any other racking this
        /// returns null, so the carriage has no racking.
        /// </summary>
        private global::MoDraw.Product CreateShelving(Components.Carriage newCarriage)
        {
            if (Racking != "DalmetoRacking")
            {
                return null;
            }

            var product = new DalmetoProduct();
            var racking = CreateRacking(newCarriage);
            product.Racking = racking;
            product.Location.Z = 6.37;

            return product;
        }

        /// <summary>
        /// Copies the system's shelving settings and the carriage's depth and sections onto a new
        /// Dalmeto racking. CreateShelving and DrawElevation both use it.
        /// </summary>
        private DalmetoRacking CreateRacking(Components.Carriage newCarriage)
        {
            var racking = new Dalmeto.DalmetoRacking();

            racking.ShelvingHeight = this.RackingHeight;
            racking.ShelvingWidthA = newCarriage.RackingDepth;

            // Only back-to-back carriages set a second shelving width and a flue spacer.
            // Single-face racking keeps whatever DalmetoRacking starts with for both.
            if (newCarriage.BackToBack)
            {
                racking.FlueSpacer = newCarriage.FlueSpacer;
                racking.ShelvingWidthB = newCarriage.RackingDepth;
            }

            racking.SectionsLengths = newCarriage.Sections;
            racking.Tiers = this.LevelsPerBay;
            racking.ConnectorType = ConnectorType.Value;
            racking.FrameType = FrameType.Value;
            racking.BeamType = BeamType.Value;
            racking.BeamSize = BeamSize.Value;
            racking.SafetyBarType = SafetyBarType.Value;
            racking.SafetyBarQuantity = SafetyBarQuantity.Value;
            racking.ColorTypeFrames = ColorTypeFrames.Value;
            racking.ColorTypeBeams = ColorTypeBeams.Value;

            return racking;
        }

        /// <summary>
        /// Returns a callback that, each time it runs, writes the drawn rectangle back into the
        /// row, the carriage and its sections, so their stored zones follow the last drawing. The
        /// height is always replaced by GetCarriageLength, whatever height was passed in.
        /// </summary>
        private Action<IDrawer, RectangleF> DrawSelectionCarriage(Shared.Row row, Shared.Carriage carriage)
        {
            return (IDrawer drawer, RectangleF zone) =>
            {
                var graphics = drawer as IGraphics2D;
                zone.Height = GetCarriageLength();
                row.Zone.X = zone.X;
                row.Zone.Y = zone.Y;
                row.Zone.Width = zone.Width;
                row.Zone.Height = zone.Height;

                carriage.Zone.X = zone.X;
                carriage.Zone.Y = zone.Y;
                carriage.Zone.Width = zone.Width;
                carriage.Zone.Height = zone.Height;

                carriage.Width = zone.Width;
                carriage.Height = zone.Height;

                graphics.Save();

                // Stacks the sections: each section starts at the sum of the heights before it.
                // For example, heights 48 and 60 give starts at zone.Y and zone.Y + 48.
                float yd = 0;
                foreach (var section in carriage.Sections)
                {
                    var sectionZone = new RectangleF(zone.X, zone.Y + yd, zone.Width, section.Height);
                    section.Zone = sectionZone;
                    section.Width = zone.Width;
                    yd += section.Height;
                }

                // All section zones are assigned before any section is drawn. The carriage and row
                // outlines are drawn afterwards, on top of the sections.
                foreach (var section in carriage.Sections)
                {
                    var sectionZone = section.Zone;
                    section.DrawSelected(graphics, sectionZone.X, sectionZone.Y);
                }

                carriage.DrawSelected(graphics, zone.X, zone.Y);
                row.DrawSelected(graphics, 0, 0);

                graphics.Restore();
            };

        }

        /// <summary>
        /// Same idea as DrawSelectionCarriage for aisle rows: only the row zone is updated, with
        /// its height set to GetCarriageLength.
        /// </summary>
        private Action<IDrawer, RectangleF> DrawSelectionRow(Shared.Row row)
        {
            return (IDrawer drawer, RectangleF zone) =>
            {
                var graphics = drawer as IGraphics2D;
                row.Zone.X = zone.X;
                row.Zone.Y = zone.Y;
                row.Zone.Width = zone.Width;
                row.Zone.Height = GetCarriageLength();

                graphics.Save();

                row.DrawSelected(graphics, 0, 0);

                graphics.Restore();
            };
        }

        /// <summary>
        /// The system name is set on the quote before the freshly created model adds its own items.
        /// </summary>
        public override void Calculate(BOM quote)
        {
            quote.SetSystemName(GetName());
            var project = CreateProduct();
            project?.Calculate(quote);
        }

        protected override void DrawSystemName(IGraphics2D drawer)
        {
            var zone = GetZone().Get();
            DrawName(drawer, X - zone.X + 8, Y + zone.Height - 5);
        }

        /// <summary>
        /// ExtensionDrawer links the product drawing to this system. The system name is drawn last,
        /// over the plan.
        /// </summary>
        protected override void DrawPlan(IGraphics2D drawer)
        {
            var product = CreateProduct();

            product?.Draw(new ExtensionDrawer(drawer, this));

            DrawSystemName(drawer);
        }

        public override void DrawRail(IGraphics2D drawer)
        {
            var product = CreateProduct();

            product?.DrawRail(new ExtensionDrawer(drawer, this));

            DrawSystemName(drawer);
        }

        public override void DrawFront(IGraphics2D drawer)
        {
        }

        public override void DrawElevationFull(IGraphics2D drawer)
        {
        }

        /// <summary>
        /// Measures the elevation by running the full DrawElevation into a bounds-counting graphics
        /// object. Measuring therefore also clears the shared Legend and switches the static
        /// DalmetoRacking flags, just as a real drawing does.
        /// </summary>
        public override RectangleF GetElevationSize(ElevationContext context)
        {
            var counting = new BoundsGraphics2D(true);
            this.DrawElevation(counting, context);
            return counting.GetBounds();
        }

        /// <summary>
        /// Static, so one instance is shared by every HD16MASystem. The DWG is read from embedded
        /// resource bytes only when first needed.
        /// </summary>
        protected static AsyncLazy<IDrawable2D> FrontDWG = new AsyncLazy<IDrawable2D>(() =>
        {
            return Factory.LoadDWG(new MemoryStream(TortatiaResources.hd16ma_elev_front));
        });

        protected static AsyncLazy<IDrawable2D> SideDWG = new AsyncLazy<IDrawable2D>(() =>
        {
            return Factory.LoadDWG(new MemoryStream(TortatiaResources.hd16ma_elev_side));
        });

        /// <summary>
        /// Lays out from left to right: the front view, then a shift of carriageWidth + 30 to the
        /// side view, then a shift of rackingLength + 50 to the legend. The floor line is drawn
        /// afterwards in its own Save/Restore, spanning all three.
        /// </summary>
        public override void DrawElevation(IGraphics2D drawer, ElevationContext context)
        {
            var carriage = context.Section.Carriage;
            var section = context.Section;

            var product = CreateProduct();
            // The racking is built from the carriage of the section being viewed. The Racking
            // setting is not checked here, so the elevation shows Dalmeto racking whatever the
            // plan uses.
            var racking = CreateRacking(CreateCarriage(product, carriage.Row, carriage));

            var carriageWidth = carriage.GetCarriageWidth();
            // Uses the first section's length without the connector allowance, or 0 when there are
            // no sections.
            var rackingLength = (float)GetCarriageLengths().FirstOrDefault();

            var rackingHeight = section.ShelvingHeight.Value;

            var ext = new ExtensionDrawer(drawer, this);

            drawer.Save();

            // Legend is a shared instance. It is emptied before the racking drawing calls below,
            // and drawn after them.
            Legend.Instance.Clear();

            DrawElevationFront(drawer, carriageWidth, () =>
            {
                racking?.DrawFrontFull(ext);
                DrawingHelper.DrawHorzDimension(drawer, 0, 10f, carriageWidth, -25f, 0, true);
            });

            // HasMechanicalSafetyBrake is a Data<bool> tested directly as a condition.
            if (HasMechanicalSafetyBrake)
            {
                drawer.DrawRectangle(-0.18f, 1.25f, 1.25f, 2.5f);
                drawer.DrawRectangle(carriageWidth - 0.18f + 1.25f, 1.25f, 1.25f, 2.5f);
            }

            drawer.Translate(carriageWidth + 30, 0);
            // The dimension height is 2.0 + 3.125 + 2.0 + 0.21875 = 7.34375 plus RackingHeight,
            // placed rackingLength + 40 to the right of the side view's origin.
            DrawingHelper.DrawVertDimension(drawer, rackingLength + 40, 0, 2.0f + 3.125f + 2.0f + 0.21875f + RackingHeight, 5);

            DrawElevationSide(drawer, rackingLength, () =>
            {
                drawer.Translate(1.625f, 0);

                // These flags are static and apply to every DalmetoRacking. They are switched on
                // only for this side view and reset right after DrawSide, so other drawings do not
                // show these dimensions.
                DalmetoRacking.ShowRackingWidth = true;
                DalmetoRacking.ShowDimensionRight = true;
                DalmetoRacking.ShowRackingHeight = true;
                racking?.DrawSide(ext);
                DalmetoRacking.ShowRackingWidth = false;
                DalmetoRacking.ShowDimensionRight = false;
                DalmetoRacking.ShowRackingHeight = false;
            });

            if (HasMechanicalSafetyBrake)
            {
                drawer.DrawRectangle(4.875, 1.5, rackingLength + 13, 2.5, Color.Black, Color.White);
            }

            drawer.Translate(rackingLength + 50, 0);

            Legend.Instance.Draw(ext, 0, rackingHeight);

            drawer.Restore();

            drawer.Save();
            this.DrawElevation_Floor(drawer, -20, carriageWidth + 30 + rackingLength + 150);
            drawer.Restore();
        }

        /// <summary>
        /// Draws the front DWG at the carriage width and runs drawRacking where the DWG's
        /// "Insert_Shelving" slot is.
        /// </summary>
        private static void DrawElevationFront(IGraphics2D drawer, float width, Action drawRacking)
        {
            var drawable = new ParametricDrawable();
            drawable.Drawable = HD16MASystem.FrontDWG.Value;
            // The original height and the target height are both 25.4 * (1 / 2.54) = 10, so only
            // the width differs from the DWG's stated width of 66.2392.
            drawable.Original = new SizeF(66.2392f, (float)25.4 * (1 / 2.54f));
            drawer.Save();
            drawable.Draw(drawer, new SizeF(width, (float)25.4 * (1 / 2.54f)), new Dictionary<string, Action>
            {
                ["Insert_Shelving"] = drawRacking,
            });
            drawer.Restore();
        }

        /// <summary>
        /// Same as DrawElevationFront but for the side DWG. Its stated width of 98.25 is drawn at
        /// rackingLength, and the height stays 25.4 / 2.54 = 10.
        /// </summary>
        private static void DrawElevationSide(IGraphics2D drawer, float rackingLength, Action drawRacking)
        {
            var drawable = new ParametricDrawable();
            drawable.Drawable = HD16MASystem.SideDWG.Value;
            drawable.Original = new SizeF(98.25f, (float)25.4 * (1.0f) / 2.54f);
            drawer.Save();
            drawable.Draw(drawer, new SizeF(rackingLength, (float)25.4 * (1 / 2.54f)), new Dictionary<string, Action>
            {
                ["Insert_Shelving"] = drawRacking,
            });
            drawer.Restore();
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            var product = CreateProduct();
            product?.Render(drawer);
        }

        /// <summary>
        /// Returns the section lengths without the connector allowance from GetSectionExtraLength.
        /// SetCarriageLengths adds the same amount back, so a get followed by a set leaves the
        /// stored widths unchanged. For example, with Dalmeto racking and Teardrop connectors, a
        /// stored width of 96 is reported as 96 - 3.375 = 92.625.
        /// </summary>
        public IList<float> GetCarriageLengths()
        {
            var carriageLength = GeneralOption.CarriageLength.Value;
            var sectionWidths = carriageLength.GetSectionWidths();
            double extraLength = GetSectionExtraLength();
            var listLengths = sectionWidths.Select(x => (float)(x - extraLength)).ToList();
            return listLengths;
        }

        /// <summary>
        /// The inverse of GetCarriageLengths. The allowance is worked out at call time from the
        /// current Racking and ConnectorType. If those change between a get and a set, the stored
        /// widths shift by the difference.
        /// </summary>
        public void SetCarriageLengths(IList<float> lengths)
        {
            double extraLength = GetSectionExtraLength();
            var sectionWidths = lengths.Select(x => (float)(x + extraLength)).ToList();
            GeneralOption.CarriageLength.Value.SetLengths(sectionWidths);
        }

        /// <summary>
        /// Collects selectable sub-objects by drawing a new product into a graphics object that
        /// renders nothing and then reading what the ExtensionDrawer gathered. Only Layout and the
        /// two elevation views draw anything. Any other view leaves SubObjects empty after the
        /// Clear.
        /// </summary>
        public override void BuildSubObjects()
        {
            var product = CreateProduct();

            var drawer = new ExtensionDrawer(new FakeGraphics2D(), this);

            InitializeZone();

            SubObjects.Clear();

            switch (RoomView.Current)
            {
                case RoomView.View.Layout: product.Draw(drawer); break;
                case RoomView.View.Elevation:
                case RoomView.View.ElevationFull: product.DrawRail(drawer); break;
            }

            foreach (var item in drawer.SubObjects)
            {
                AddSubObject(item);
            }
        }

        /// <summary>
        /// Null items from the drawer are skipped.
        /// </summary>
        private void AddSubObject(Object2D obj)
        {
            if (obj == null) return;
            SubObjects.Add(obj);
        }

        /// <summary>
        /// The menu is cleared first, so calling this again rebuilds it instead of adding entries
        /// twice. Row and Carriage commands are grouped in their own submenus.
        /// </summary>
        public override void InitializeContextMenu(MenuCommand contextMenu)
        {
            contextMenu.Clear();

            contextMenu.Append(new ObjectShowAllDimensionsCommand());

            contextMenu.AppendBreak();

            contextMenu.Append(new ObjectDeleteCommand());

            contextMenu.AppendBreak();

            contextMenu.Append(new ObjectDuplicateCommand());
            contextMenu.Append(new ObjectMoveToRoomCommand());

            contextMenu.AppendBreak();

            contextMenu.Append(new ObjectLockUnlockCommand());

            contextMenu.AppendBreak();

            var rowCommand = new MenuCommand(Globalization.GetText("MoDrawForm.Object.Row"));
            rowCommand.Append(new ObjectRowAddNewCommand());
            rowCommand.AppendBreak();
            rowCommand.Append(new ObjectRowDeleteCommand());
            rowCommand.AppendBreak();
            rowCommand.Append(new ObjectRowMoveLeftCommand());
            rowCommand.Append(new ObjectRowMoveRightCommand());
            rowCommand.AppendBreak();
            rowCommand.Append(new ObjectRowPropertiesCommand());
            contextMenu.Append(rowCommand);

            var carriageCommand = new MenuCommand(Globalization.GetText("MoDrawForm.Object.Carriage"));
            carriageCommand.Append(new ObjectCarriageDeleteCommand());
            carriageCommand.AppendBreak();
            carriageCommand.Append(new ObjectCarriagePropertiesCommand());
            contextMenu.Append(carriageCommand);

            contextMenu.AppendBreak();

            contextMenu.Append(new ObjectCreateTemplateCommand());
            contextMenu.Append(new ObjectExportAutodeskCommand());

            contextMenu.AppendBreak();

            contextMenu.Append(new ObjectRotationCommand());

            contextMenu.AppendBreak();

            contextMenu.Append(new ObjectEnableDisableCommand());

            contextMenu.AppendBreak();

            contextMenu.Append(new ObjectPropertiesCommand());
        }

        /// <summary>
        /// Edits only the selected aisles. Returns false when none are selected or the window is
        /// cancelled, and returns true only after the view is saved.
        /// </summary>
        public override bool ShowRowProperties()
        {
            var rows = GetAllSelectedAisles();
            if (!rows.Any()) return false;

            var view = new AisleView(rows.ToList());

            if (ConfirmationView.ShowWindow("Aisle Properties", view, 350, 200))
            {
                view.Save();
                return true;
            }

            return false;
        }

        /// <summary>
        /// Same pattern as ShowRowProperties, for the selected carriages. This view also receives
        /// the system itself.
        /// </summary>
        public override bool ShowCarriageProperties()
        {
            var carriages = GetAllSelectedCarriages();
            if (carriages.Count() == 0) return false;

            var view = new CarriageView(this, carriages.ToList());

            if (ConfirmationView.ShowWindow("Carriage Properties", view, 400, 300))
            {
                view.Save();
                return true;
            }

            return false;
        }

        /// <summary>
        /// The range is fixed at 50.25 to 600 whether or not enableUnlimited is set.
        /// </summary>
        public override VRange GetCarriageLengthRange(bool enableUnlimited)
        {
            return new VRange(50.25f, 600f);
        }

        /// <summary>
        /// Build is called because CreateProduct does not build. Rails are mapped in the product's
        /// order, and only the first one is marked IsFront.
        /// </summary>
        public override GenericCollection<Shared.Rail> GetRails()
        {
            var rails = new GenericCollection<Shared.Rail>();
            var product = CreateProduct();
            product.Build();
            rails.AddRange(product.Rails.Select((x, i) => new Shared.Rail { Position = (float)x.Location.Y, Length = (float)x.Length, IsFront = i == 0 }));
            return rails;
        }

        /// <summary>
        /// Base checks run first, then the seismic-rail check, then the carriage-length check.
        /// </summary>
        public override void Validate()
        {
            base.Validate();

            ValidateSeismicRails();
            ValidateCarriageLength();
        }

        protected override bool HasSeismicRails()
        {
            switch (RailType.Value)
            {
                case RailTypeEnum.TopMounted: return false;
                case RailTypeEnum.Embedded: return false;
                case RailTypeEnum.Seismic: return true;
                default: return false;
            }
        }

        /// <summary>
        /// Reports an error when the carriage length falls outside GetCarriageLengthRange. The
        /// message always quotes the maximum, so a length of 650, or one below 50.25, both produce
        /// "... is 600" in the current unit format.
        /// </summary>
        private void ValidateCarriageLength()
        {
            var range = GetCarriageLengthRange(true);
            float length = GetCarriageLength();
            if (range.IsBetween(length)) return;

            string message = Globalization.GetText("[System {0}] The maximum carriage length of a HD16MA is {1}");
            string lengthText = UnitSystem.Current.MeasureSystem.FormatBig(range.Maximum);
            MessageManager.Instance.AddError(string.Format(message, GetName(), lengthText));
        }
    }
}
