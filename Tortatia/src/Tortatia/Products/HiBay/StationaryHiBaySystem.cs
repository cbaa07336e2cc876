/*
 * Lays out and draws a floor-fixed hi-bay system made of rows. Each non-aisle row holds one
 * carriage, and optional floor-angle or end-row protection adds a 4-unit space on one or both
 * sides. Configure places the rows left to right, sizes each row, carriage and section from the
 * carriage-length option, removes all rails and panels, and sets the bumper from the protection
 * choices. The plan, elevation and 3D drawing methods read the zones and widths that Configure
 * stores, and DrawLayout calls Configure again before drawing. Calculate adds two fixed products,
 * then one quote per carrier carriage, then the base quote.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Foundation.Windows;
using Tortatia.MoDraw;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utils.Core;

namespace Tortatia.Products.HiBay {
    public class StationaryHiBaySystem : GenericSystem, IProduct {
        #region Constructeurs et destructeurs

        public StationaryHiBaySystem() {
        }

        #endregion Constructeurs et destructeurs

        #region Propriétés

        public bool Kickstrip;
        /// <summary>
        /// This field and EndRowProtection decide the side spaces in GetLeftSpace and GetRightSpace
        /// and the bumper value set in Configure.
        /// </summary>
        public FullLengthFloorAngleEnum FullLengthFloorAngle;
        public EndRowProtectionEnum EndRowProtection;

        public IEnumerable<IProduct> Children {
            // A new empty list is returned on every read, so callers never see any children.
            get { return new List<IProduct>(); }
        }

        #endregion Propriétés

        #region Méthodes

        /// <summary>
        /// The view model is loaded from this system before the window opens. Save runs only when
        /// OpenWindow returns true; otherwise Cancel is returned and nothing is written back.
        /// </summary>
        public override System.Windows.Forms.DialogResult ShowProperties() {
            StationaryHiBayViewModel myDatasource = new StationaryHiBayViewModel(this);
            myDatasource.Load();
            if (UIService.OpenWindow(myDatasource)) {
                myDatasource.Save();
                return global::System.Windows.Forms.DialogResult.OK;
            }
            return global::System.Windows.Forms.DialogResult.Cancel;
        }

        /// <summary>
        /// Adds 3.25 for each counted section plus one more. For example, Length 100 with counts 2,
        /// 1 and 0 gives 4 × 3.25 = 13, so the result is 113.
        /// </summary>
        private float GetCarriageLength3() {
            CarriageLength length = GeneralOption.CarriageLength.Value;
            int nbSection = length.nbSec1 + length.nbSec2 + length.nbSec3 + 1;
            return length.Length + nbSection * 3.25f;
        }

        /// <summary>
        /// The order matters: the kick strip height is forced to 5 after Configure has run. The
        /// plan pass through DrawPlan then calls DrawLayout, which runs Configure again.
        /// </summary>
        public void Build() {
            Initialize();
            Configure();
            GeneralOption.KickStrip.Value.Height = 5;
            DrawPlan(new Foundation.Canvas.FakeGraphics2D());
        }

        #endregion Méthodes

        public enum FullLengthFloorAngleEnum {
            None, BothSides, LeftOnly, RightOnly
        }

        public enum EndRowProtectionEnum {
            None, BothEnds, FrontOnly, RearOnly
        }

        #region Méthodes

        public override System.Drawing.RectangleF GetCarriageZone(Carriage carriage) {
            // Uses carriage.Height rather than Zone.Height; ConfigureCarriage sets both to the
            // same carriage length.
            return new RectangleF() { X = carriage.Zone.X, Y = carriage.Zone.Y, Width = carriage.Zone.Width, Height = carriage.Height };
        }

        /// <summary>
        /// Carriage and floor heights are fixed at 0, and the base height is fixed at 5.
        /// </summary>
        public override float GetCarriageHeight() {
            return 0;
        }

        public override float GetBaseHeight() {
            return 5;
        }

        public override float GetFloorHeight() {
            return 0;
        }

        public override void InitializeFeatures() {
            // The base features are set up first, so the three removals act on that set.
            base.InitializeFeatures();
            RemoveFeature("SHOW_ROW");
            RemoveFeature("SHOW_ROW_ADDNEW");
            RemoveFeature("SHOW_CARRIAGE");
        }

        public override void Configure() {
            // Configuration pour l'infrastructure en rangées
            ConfigureRows();
            ConfigureCarriages();
            ConfigureRails();
            Shelving().Configure(this);
            // Pas de panneaux
            GeneralOption.FrontPanels.Value = false;
            GeneralOption.EndPanels.Value = false;

            // Calcul automatique du Bumper selon la protection
            if (FullLengthFloorAngle == FullLengthFloorAngleEnum.None
             && EndRowProtection == EndRowProtectionEnum.None) {
                GeneralOption.Bumper.Value = 0f;
            } else {
                GeneralOption.Bumper.Value = 4f;
            }
        }

        private void ConfigureRows() {
            // X accumulates the width of each row as it is configured. For example, rows 40 and 30
            // wide start at 0 and 40.
            float position = 0;
            foreach (Row row in Rows) {
                ConfigureRow(row, position);
                position += row.Zone.Width;
            }
        }

        private void ConfigureRow(Row row, float positionX) {
            // The parent is set before any sizing so the row is attached to this system.
            row.SetParent(this);
            if (row.IsAisle) {
                ConfigureRowAisle(row, positionX);
                return;
            } else {
                ConfigureRowCarriages(row, positionX);
            }
        }

        private void ConfigureRowAisle(Row row, float positionX) {
            // An aisle keeps its own Width and takes the full carriage length as its height.
            row.Zone.X = positionX;
            row.Zone.Width = row.Width;
            row.Zone.Height = GetCarriageLength3();
            row.Height = row.Zone.Height;
        }

        private void ConfigureRowCarriages(Row row, float positionX) {
            row.Zone.X = positionX;
            // The zone is reset first, so a row without a carriage ends with a zero-size zone.
            // Because of the early return, its Width and Height keep their earlier values.
            row.Zone.Width = 0;
            row.Zone.Height = 0;

            // Only the first carriage of a row is laid out here.
            Carriage carriage = row.Carriages.FirstOrDefault();
            if (carriage == null) return;

            ConfigureCarriage(carriage, positionX);

            // Width started at 0, so after this line it equals the full width including the side
            // spaces.
            row.Zone.Width += GetFullWidth(carriage);
            row.Zone.Height = Math.Max(row.Zone.Height, carriage.Zone.Height);
            row.Width = row.Zone.Width;
            row.Height = row.Zone.Height;
        }

        private void ConfigureCarriage(Carriage carriage, float positionX) {
            carriage.Zone.X = positionX;
            // The carriage zone uses the full width including side spaces, while each section's
            // Width below is the bare carriage width.
            carriage.Zone.Width = GetFullWidth(carriage);
            carriage.Zone.Height = GetCarriageLength3();
            carriage.Width = carriage.Zone.Width;
            carriage.Height = carriage.Zone.Height;
            float position = 0;
            foreach (Section section in carriage.Sections) {
                // Sections are stacked from Y 0 downward by their heights. For example, heights 50
                // and 60 start at 0 and 50.
                section.Zone = new RectangleF(positionX, position, carriage.Width, section.GetHeight());
                section.Width = carriage.GetCarriageWidth();
                position += section.GetHeight();
            }
        }

        protected override void ConfigureCarriages() {
            foreach (Row row in Rows) {
                row.Configure();
                foreach (Carriage carriage in row.Carriages) {
                    // The carriage is marked as fixed on the floor before its own Configure runs.
                    // Its width is then overwritten with the full width, and section sizes are
                    // corrected by the shelving before each section configures itself.
                    carriage.IsFixedOnFloor = true;
                    carriage.Configure();
                    carriage.Width = GetFullWidth(carriage);
                    carriage.FrontPanel.Config();
                    carriage.BackPanel.Config();
                    Shelving().CorrectSectionSize(carriage);
                    foreach (Section section in carriage.Sections) {
                        section.Configure();
                    }
                }
            }
        }

        public override bool IsFixedOnFloor() {
            return true;
        }

        public override bool HasFloor() {
            return false;
        }

        protected override float GetFalseFloorHeight() {
            return 0;
        }

        private void ConfigureRails() {
            // Clearing the rails leaves this system with no rails.
            Rails.Clear();
        }

        public float GetLeftSpace() {
            // Any end-row protection gives 4 on both sides, whatever the floor-angle choice.
            // Otherwise only LeftOnly or BothSides adds 4 here; RightOnly gives 0 on the left and
            // 4 on the right.
            if (EndRowProtection != EndRowProtectionEnum.None) {
                return 4f;
            }
            switch (FullLengthFloorAngle) {
                case FullLengthFloorAngleEnum.LeftOnly:
                case FullLengthFloorAngleEnum.BothSides:
                    return 4f;

                default:
                    return 0;
            }
        }

        public float GetRightSpace() {
            if (EndRowProtection != EndRowProtectionEnum.None) {
                return 4f;
            }
            switch (FullLengthFloorAngle) {
                case FullLengthFloorAngleEnum.RightOnly:
                case FullLengthFloorAngleEnum.BothSides:
                    return 4f;

                default:
                    return 0;
            }
        }

        public float GetFullWidth(Carriage carriage) {
            // For example, a carriage 96 wide with BothSides gives 4 + 96 + 4 = 104.
            return GetLeftSpace() + carriage.GetCarriageWidth() + GetRightSpace();
        }

        protected override void DrawPlan(IGraphics2D drawer) {
            // The layout is drawn first, and that layout reconfigures the system before the name
            // is drawn.
            DrawLayout(drawer);
            DrawName(drawer);
        }

        private void DrawName(IGraphics2D drawer) {
            RectangleF r = GenericService.Get(GetZone());
            // The name sits 5.5 past X and 8.5 short of the far Y edge of the zone rectangle.
            DrawName(drawer, X + 5.5f, r.Y + r.Height - 8.5f);
        }

        public void DrawLayout(IGraphics2D drawer) {
            // Reconfiguring here makes the drawing reflect the current option values.
            Configure();
            DrawLayoutRows(drawer);
            DrawLayoutDimensionWidth(drawer);
            DrawLayoutDimensionCarriageLength(drawer);
        }

        private void DrawLayoutDimensionWidth(IGraphics2D drawer) {
            PointF source = new PointF(Zone.X, GetCarriageLength());
            // The full width is measured at the base class carriage length, with an offset of 35.
            GetAnnotationManager().Annotations().DimFullWidth.DrawHorizonal(drawer, source, Width, 35);
        }

        private void DrawLayoutDimensionCarriageLength(IGraphics2D drawer) {
            float beforeHeight = Shelving().GetExtraFrontBack();
            float afterHeight = Shelving().GetExtraFrontBack();
            Dimension2D dim = GetAnnotationManager().Annotations().DimFullLength;
            float posX = -40;
            // Starts at minus the shelving's extra front/back value and spans the carriage length
            // plus that extra twice. For example, with extra 2 and length 113, it starts at -2 and
            // spans 117, drawn at x -40.
            dim.DrawVertical(drawer, new PointF(0, -beforeHeight), GetCarriageLength3() + beforeHeight + afterHeight, posX, 0);
        }

        private void DrawLayoutRows(IGraphics2D drawer) {
            foreach (Row row in Rows) {
                DrawLayoutRow(drawer, row);
            }
        }

        private void DrawLayoutRow(IGraphics2D drawer, Row row) {
            if (row.IsAisle) {
                DrawLayoutRowAisle(drawer, row);
            } else {
                DrawLayoutRowCarriages(drawer, row);
            }
            // Each row's selection is drawn after its contents.
            row.DrawSelected(drawer, 0, 0);
        }

        private static void DrawLayoutRowAisle(IGraphics2D drawer, Row row) {
            Dimension2D dim = row.GetDimensionWidth();
            PointF pt = row.Zone.TopLeft;
            dim.DrawHorizonal(drawer, pt, row.Width, 15);
        }

        private void DrawLayoutRowCarriages(IGraphics2D drawer, Row row) {
            foreach (Carriage carriage in row.Carriages) {
                DrawLayoutCarriage(drawer, carriage);
            }
            DrawLayoutRowCarriageDimension(drawer, row);
        }

        private void DrawLayoutRowCarriageDimension(IGraphics2D drawer, Row row) {
            Carriage carriage = row.Carriages.First;
            // The dimension comes from the first carriage only; a row with none gets no dimension.
            if (carriage == null) return;
            Dimension2D dim = row.GetDimensionWidth();
            PointF pt = carriage.Zone.TopLeft;
            dim.DrawHorizonal(drawer, pt, GetFullWidth(carriage), 15);
        }

        private void DrawLayoutCarriage(IGraphics2D drawer, Carriage carriage) {
            // Save and Restore keep the carriage X translation limited to the shelving. Selection
            // is drawn afterwards in untranslated coordinates, using the carriage zone position.
            drawer.Save();
            drawer.Translate(carriage.Zone.X, 0);
            DrawLayoutCarriageDirect(drawer, carriage);
            drawer.Restore();
            DrawLayoutCarriageSelected(drawer, carriage);
        }

        private void DrawLayoutCarriageDirect(IGraphics2D drawer, Carriage carriage) {
            DrawLayoutCarriageShelving(drawer, carriage);
        }

        private void DrawLayoutCarriageSelected(IGraphics2D drawer, Carriage carriage) {
            carriage.DrawSelected(drawer, carriage.Zone.X, carriage.Zone.Y);
            // Section selections start at 3.25, and each next one moves down by the previous
            // height plus 3.25. For example, heights 50 and 60 give y 3.25 and 56.5, each shifted
            // right by the left space.
            float y = 3.25f;
            foreach (Section section in carriage.Sections) {
                RectangleF r = section.Zone;
                section.DrawSelected(drawer, r.X + GetLeftSpace(), y);
                y += section.GetHeight() + 3.25f;
            }
        }

        private void DrawLayoutCarriageShelving(IGraphics2D drawer, Carriage carriage) {
            drawer.Save();
            // Shifts the shelving right by the left space so it sits inside the protection space.
            drawer.Translate(GetLeftSpace(), 0);
            carriage.Shelving().DrawLayout(drawer, carriage);
            drawer.Restore();
        }

        /// <summary>
        /// Nothing is drawn for the section rail on side views.
        /// </summary>
        public override void DrawSideSectionRail(IGraphics2D drawer, float x, Section section) {
        }

        protected override void DrawElevationB_CarriageDimension(IGraphics2D drawer, Section section, float x) {
            // Spans the bare carriage width at y 2, with the text centred at y -5.
            Dimension2D dimension = new Dimension2D() { eDimension = Dimension2D.EnumDimension.Horizontal };
            dimension.PtA.Create(x, 2);
            dimension.PtB.Create(x + section.Carriage.GetCarriageWidth(), 2);
            dimension.PtText.Create(x + section.Carriage.GetCarriageWidth() / 2, -5);
            dimension.Draw(drawer);
        }

        protected override void DrawElevationB_ShelvingDimension(IGraphics2D drawer, float x, Section section, float carriageHeight) {
            // Both dimensions are measured from 0 whatever x is passed, at the shelving height
            // above the carriage. The first spans the flue spacer after the shelf depth; the
            // second runs from shelf depth plus double-face spacer to the carriage width.
            x = 0;
            float intersection = section.Carriage.ShelfDepth.Value + section.Carriage.DoubleFaceSpacer.Value;
            float width = section.Carriage.GetCarriageWidth();
            float y = carriageHeight + section.ShelvingHeight.Value;

            Dimension2D dimension = new Dimension2D() { eDimension = Dimension2D.EnumDimension.Horizontal };
            dimension.PtA.Create(x + section.Carriage.ShelfDepth.Value, y);
            dimension.PtB.Create(x + section.Carriage.ShelfDepth.Value + section.Carriage.FlueSpacer.Value, y);
            dimension.SetDefaultTextPosition(0, 3);
            dimension.Draw(drawer);

            Dimension2D dimension2 = new Dimension2D() { eDimension = Dimension2D.EnumDimension.Horizontal };
            dimension2.PtA.Create(x + intersection, y);
            dimension2.PtB.Create(x + width, y);
            dimension2.SetDefaultTextPosition(0, 6);
            dimension2.Draw(drawer);
        }

        protected override void DrawElevationB_BumperDimensions(IGraphics2D drawer, float x, Section section) {
            // Returns when there is no side space. Otherwise it spans the full width starting
            // left-space before x; for example, left 4, right 0 and width 96 gives x - 4 to x +
            // 96, with the text forced right at y -10.
            if (section.Carriage.GetCarriageWidth() == GetFullWidth(section.Carriage)) return;
            Dimension2D dimension = new Dimension2D() { eDimension = Dimension2D.EnumDimension.Horizontal };
            dimension.PtA.Create(x, 5);
            dimension.PtA.X -= GetLeftSpace();
            dimension.PtB.Create(x + GetFullWidth(section.Carriage) - GetLeftSpace(), 5);
            dimension.SetDefaultTextPosition();
            dimension.ForceTextToRight();
            dimension.PtText.Y = -10;
            dimension.Draw(drawer);
        }

        protected override void DrawSideDimensionsTop(IGraphics2D drawer, float x, float y, Section section) {
            Dimension2D dimension = new Dimension2D();
            AbstractShelving shelving = Shelving();
            FrontRearPanel panel = null;
            // A section that is neither front nor back gets only the section-height dimension,
            // then returns. A panel dimension is added only when the panel exists and the carriage
            // has no column.
            if (section.IsFront()) {
                panel = section.Carriage.FrontPanel;
            } else if (section.IsBack()) {
                panel = section.Carriage.BackPanel;
            }
            dimension.eDimension = Dimension2D.EnumDimension.Horizontal;
            dimension.PtA.Create(x, y + section.ShelvingHeight.Value);
            dimension.PtB.Create(x + shelving.GetSectionHeight(section), y + section.ShelvingHeight.Value);
            dimension.PtText.Create(x + shelving.GetSectionHeight(section) / 2, y - section.Carriage.CarriageHeight() + GetSystemTop(section) + 5);
            dimension.Draw(drawer);
            if (panel == null) return;
            if (panel.HasPanel() && !section.Carriage.HasColumn()) {
                DrawElevationC_DimensionTop_Panel(drawer, x, y, panel, section);
            }
        }

        public override void Render(IDrawer3D drawer) {
            base.Render(drawer);
        }

        protected override void RenderCarriages(IDrawer3D drawer) {
            // Each carriage is translated by its zone X and Y, set during configuration, and
            // Restore undoes that before the next carriage.
            foreach (Row row in ManagerRows.Rows) {
                foreach (Carriage carriage in row.Carriages) {
                    drawer.Save();
                    drawer.Translate(carriage.Zone.X, carriage.Zone.Y, 0);
                    carriage.Render(drawer);
                    drawer.Restore();
                }
            }
        }

        public override void Calculate(MoMoney.BOM quote) {
            // The two fixed products are added once per system, before the carriage lines and the
            // base quote.
            quote.SetSystemName(GetName());
            quote.AddProduct(1, "HB.TEMPLATE-DRILL");
            quote.AddProduct(1, "HB.REPORT-STRUCT");
            CalculateCarriages(quote);
            base.Calculate(quote);
        }

        private void CalculateCarriages(MoMoney.BOM quote) {
            // Only the carriages returned by GetCarrierCarriages are quoted, each passing true to
            // CalculateQuote.
            foreach (Carriage carriage in ManagerRows.GetCarrierCarriages()) {
                CalculateCarriage(quote, carriage);
            }
        }

        private void CalculateCarriage(MoMoney.BOM quote, Carriage carriage) {
            carriage.CalculateQuote(quote, true);
        }

        #endregion Méthodes
    }
}
