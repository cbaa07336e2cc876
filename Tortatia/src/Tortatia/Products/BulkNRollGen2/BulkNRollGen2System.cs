/*
 * Customizes a mobile-shelving system so that each drawing, 3D render and bill-of-materials entry
 * depends on the carriage kind and on ColumnType (Metal or Plastic). Most column, handle and
 * dimension work is skipped for carriages that are not mobile. Every drawing helper wraps its work
 * in Save/Translate/Restore, so each part is placed in its own local frame and the caller's
 * transform is unchanged afterwards. The static GetCarriageHeight gives fixed carriages a -0.25
 * offset, and the front view, the 3D shelving and the side floor dimension all use it, so they
 * stay aligned. Configure runs after the base configuration and overwrites shelf depths for every
 * carriage.
 */
using System.Collections.Generic;
using Tortatia.Products.BulkNRollGen2.Components;
using Tortatia.Products.GreenRak2;
using Tortatia.Products.Shared;
using Tortatia.MoMoney;
using Foundation.Windows;
using Foundation.Canvas;
using Foundation.Drawing;
using MoDraw;
using System.Windows.Forms;
using Foundation.Drawing3D;
using Column = Tortatia.Products.BulkNRoll.Components.Column;

namespace Tortatia.Products.BulkNRollGen2
{
    public class BulkNRollGen2System : GreenRakSystem
    {
		/// <summary>
		/// Chooses which column and handle variant the drawing, rendering and trolley-quoting
		/// switches use; a value outside the two cases draws and quotes nothing there.
		/// </summary>
		public enum ColumnEnum
		{
			Metal,
			Plastic,
		}

		/// <summary>
		/// Metal is the default, so the metal column and handle paths are used until the properties
		/// view sets another value.
		/// </summary>
		public ColumnEnum ColumnType = ColumnEnum.Metal;
		public bool IsGolf = false;

        public override void AddRows()
        {
            // Every count starts at 0, so a confirmed dialog with no edits adds no carriages or
            // aisles.
            var dlg = new AddingRowsView
            {
                CountDoubleFaceMobile = { Value = 0 },
                CountSingleFaceMobile = { Value = 0 },
                CountDoubleFaceFixed = { Value = 0 },
                CountSingleFaceFixed = { Value = 0 },
                AisleCount = { Value = 0 }
            };

            // Disabling the single-face mobile counter leaves it at its initial 0 unless the view
            // itself changes it.
            dlg.CountSingleFaceMobile.Enabled = false;
            // Cancelling returns before any AddCarriages or AddAisles call, so the layout is left
            // as it was.
            if (!ConfirmationView.ShowWindow("Add New Rows", dlg, 300, 200))
                return;

            // Carriages are added in a fixed order: double-face mobile, single-face mobile,
            // double-face fixed, then single-face fixed. The two flags are the double-face and
            // mobile flags, and aisles are added last.
            AddCarriages(dlg.CountDoubleFaceMobile.Value, true, true);
            AddCarriages(dlg.CountSingleFaceMobile.Value, false, true);
            AddCarriages(dlg.CountDoubleFaceFixed.Value, true, false);
            AddCarriages(dlg.CountSingleFaceFixed.Value, false, false);
            AddAisles(dlg.AisleCount.Value, dlg.AisleWidth.Value);
        }

        protected override void ConfigureColor()
        {
            // Carriage and panel colors both follow the system color rather than keeping their
            // own.
            ColorOption.Carriage = ColorOption.System;
            ColorOption.Panel = ColorOption.System;
        }

        protected override void CalculateCarriageColumn(BOM quote, Carriage carriage, FrontRearEnum frontRear)
        {
            // Fixed carriages get no column product in the quote.
            if (!carriage.IsMobile)
                return;

            var column = CreateColumn(carriage, frontRear);
            column.Calculate(quote);
        }

        protected override void CalculateCarriageHandle(BOM quote, Carriage carriage)
        {
            if (!carriage.IsMobile)
                return;

            // Exactly one handle per mobile carriage is quoted, and its product code is picked
            // from the handle option's color.
            var code = HandleSafeCrank.GetProductFromColor(carriage.HandleOption.Value.Color);
            quote.AddProduct(1, code, "", "", Material.MaterialEnum.Normal);
        }

        protected override Product CreateColumn(Carriage carriage, FrontRearEnum frontRear)
        {
            return new Column
            {
                FrontRear = frontRear,
                Width = carriage.GetCarriageWidth(),
                Color = carriage.GetShelvingColor()
            };
        }

        protected override Product CreatePlate(Carriage carriage)
        {
            return new Plate
            {
                Width = carriage.GetCarriageWidth(),
                Color = carriage.GetShelvingColor(),
            };
        }

        public override bool ShowCarriageProperties()
        {
            // The selection is copied into a list so it can be counted and handed to the view; an
            // empty selection returns false without opening a window.
            var rows = new List<Carriage>(ManagerRows.GetSelectedCarriages());
            if (rows.Count == 0)
                return false;

            var dlg = new CarriageView(rows);
            // Returns true only when the window is confirmed, and only then are the edits saved.
            if (ConfirmationView.ShowWindow("Carriage Properties", dlg, 400, 300))
            {
                dlg.Save();
                return true;
            }

            return false;
        }

        public override DialogResult ShowProperties()
        {
            // The view model is filled from this system and written back only on OK, so Cancel
            // leaves the system untouched.
            var dlg = new BulkNRollGen2ViewModel();
            dlg.Load(this);

            if (UIService.OpenWindow(dlg))
            {
                dlg.Save(this);
                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }

        protected override void DrawElevationC_Extra(IGraphics2D drawer, float x, float y, Section section)
        {
            drawer.Save();
            drawer.Translate(x, y);

            DrawSideFrontRear(drawer, section);

            drawer.Restore();
        }

        private void DrawSideFrontRear(IGraphics2D drawer, Section section)
        {
            // Fixed carriages get no side column, plate or handle in elevation C.
            if (!section.Carriage.IsMobile)
                return;

            switch (ColumnType)
            {
                case ColumnEnum.Plastic:
                    DrawSideColumn(drawer, section.Carriage);
                    DrawSidePlate(drawer, section.Carriage);
                    DrawSideHandleSafeCrank(drawer);
                    break;

                case ColumnEnum.Metal:
                    DrawSideMetalColumn(drawer, section.Carriage);
                    DrawSideMetalHandle(drawer, section.Carriage);
                    break;
            }
        }

        /// <summary>
        /// The handle is mirrored horizontally by Scale(-1, 1) and placed 4 units left of the
        /// section origin at height 41.019; the carriage argument does not affect the result.
        /// </summary>
        private void DrawSideMetalHandle(IGraphics2D drawer, Carriage carriage)
        {
            drawer.Save();
            drawer.Translate(-4f, 41.019f);
            drawer.Scale(-1, 1);

            HandleCollection.SafeCrank.DrawSide(drawer);

            drawer.Restore();
        }

        private void DrawSideMetalColumn(IGraphics2D drawer, Carriage carriage)
        {
            drawer.Save();

            drawer.SetBackGround(Color4.White.ToColor());
            // In local units, the body is a 3-wide, 6-tall rectangle from 1.875 to 7.875 above
            // 34.888. Thin 0.1-wide outlines at x 2.9 cover 0 to 1.875 below it and 7.875 to 9.75
            // above it.
            drawer.Translate(-4f, 34.888f);
            
            drawer.DrawRectangle(2.9f, 0f, 0.1f, 1.875f);
            drawer.FillRectangle(0f, 1.875f, 3f, 6f);
            drawer.DrawRectangle(0f, 1.875f, 3f, 6f);
            drawer.DrawRectangle(2.9f, 7.875f, 0.1f, 1.875f);

            drawer.Restore();
        }

        protected override void DrawElevationB_Extra(IGraphics2D drawer, float x, float y, Section section)
        {
            var carriage = section.Carriage;
            drawer.Save();
            drawer.Translate(x, y);
            DrawFrontCarriageFrontRear(drawer, carriage);
            drawer.Restore();
        }

        private void DrawFrontCarriageFrontRear(IGraphics2D drawer, Carriage carriage)
        {
            if (!carriage.IsMobile)
                return;

            switch (ColumnType)
            {
                case ColumnEnum.Plastic:
                    DrawFrontCarriagePlate(drawer, carriage);
                    DrawFrontCarriageColumn(drawer, carriage);
                    DrawFrontCarriageHandle(drawer, carriage);
                    break;

                case ColumnEnum.Metal:
                    DrawFrontMetalColumn(drawer, carriage);
                    DrawFrontMetalHandle(drawer, carriage);
                    break;
            }
        }

        private void DrawFrontMetalHandle(IGraphics2D drawer, Carriage carriage)
        {
            drawer.Save();

            // The handle is centered across the carriage: for a width of 36 it sits at x 18, at
            // height 39.819.
            drawer.Translate(carriage.GetCarriageWidth() / 2, 39.819f);
            HandleCollection.SafeCrank.DrawFront(drawer);

            drawer.Restore();
        }

        private void DrawFrontMetalColumn(IGraphics2D drawer, Carriage carriage)
        {
            drawer.Save();

            drawer.SetBackGround(Color4.White.ToColor());
            drawer.Translate(0f, 34.888f);
            // The white outer block spans the full carriage width and is 9.862 tall from 34.888.
            // The inner band from 1.875 to 7.875 is filled and outlined on top of it, so it shows
            // as a separate strip.
            drawer.FillRectangle(0f, 0f, carriage.GetCarriageWidth(), 9.862f);
            drawer.DrawRectangle(0f, 0f, carriage.GetCarriageWidth(), 9.862f);
            drawer.FillRectangle(0f, 1.875f, carriage.GetCarriageWidth(), 6f);
            drawer.DrawRectangle(0f, 1.875f, carriage.GetCarriageWidth(), 6f);

            drawer.Restore();
        }

        protected override void DrawLayoutCarriageFront(IGraphics2D drawer, Carriage carriage)
        {
            if (!carriage.IsMobile)
                return;

            // In plan view the plastic variant draws only the plate and handle, while the metal
            // variant draws the column and handle.
            switch (ColumnType)
            {
                case ColumnEnum.Plastic:
                    DrawLayoutCarriageFrontPlate(drawer, carriage);
                    DrawLayoutCarriageFrontHandle(drawer, carriage);
                    break;

                case ColumnEnum.Metal:
                    DrawLayoutCarriageMetalColumn(drawer, carriage);
                    DrawLayoutCarriageMetalHandle(drawer, carriage);
                    break;
            }
        }

        private void DrawLayoutCarriageMetalHandle(IGraphics2D drawer, Carriage carriage)
        {
            var handle = new HandleSafeCrank();

            drawer.Save();
            // In plan view the handle is centered on the carriage width and placed at y -4.125,
            // just in front of the metal column strip.
            drawer.Translate(carriage.GetCarriageWidth() / 2, -4.125f);
            handle.DrawLayout(drawer);
            drawer.Restore();
        }

        private void DrawLayoutCarriageMetalColumn(IGraphics2D drawer, Carriage carriage)
        {
            drawer.Save();

            drawer.SetBackGround(Color4.White.ToColor());
            // The metal column appears in plan as a 3-deep strip from y -4 to -1 across the whole
            // carriage width.
            drawer.FillRectangle(0f, -4f, carriage.GetCarriageWidth(), 3f);
            drawer.DrawRectangle(0f, -4f, carriage.GetCarriageWidth(), 3f);

            drawer.Restore();
        }

        protected override void RenderFront(IDrawer3D drawer, Carriage carriage, FrontRearEnum frontRear)
        {
            if (!carriage.IsMobile)
                return;

            switch (ColumnType)
            {
                case ColumnEnum.Plastic:
                    RenderFrontColumn(drawer, carriage, frontRear);
                    RenderFrontPlate(drawer, carriage);
                    RenderFrontHandle(drawer, carriage);
                    break;

                case ColumnEnum.Metal:
                    RenderFrontMetalColumn(drawer, carriage);
                    RenderFrontMetalHandle(drawer, carriage);
                    break;
            }
        }

        private void RenderFrontMetalHandle(IDrawer3D drawer, Carriage carriage)
        {
            var handle = new HandleSafeCrank();
            // A handle with no color falls back to black before the material lookup.
            var color = carriage.HandleOption.Value.Color ?? ColorChart.Black.Name;

            drawer.Save();
            // The handle origin is the carriage center at y -4.125 and z 37.888, with 90 passed as
            // the first rotation angle.
            drawer.SetOrigin(carriage.GetCarriageWidth() / 2, -4.125, 37.888f, 90, 0, 0);
            handle.Render(drawer, ColorChart.GetMaterial(color));
            drawer.Restore();
        }

        private void RenderFrontMetalColumn(IDrawer3D drawer, Carriage carriage)
        {
            drawer.Save();
            // After this translation the main cube is 3 deep and 6 tall. The two 0.1-thick slabs
            // at y 2.9 reach 1.875 below it (z -1.875 to 0) and 1.875 above it (z 6 to 7.875).
            drawer.Translate(0, -4, 34.888f);
            drawer.DrawCube(carriage.GetCarriageWidth(), 3, 6);
            drawer.DrawCube(0, 2.9f, -1.875, carriage.GetCarriageWidth(), 0.1f, 1.875);
            drawer.DrawCube(0, 2.9f, 6, carriage.GetCarriageWidth(), 0.1f, 1.875);
            drawer.Restore();
        }

        protected override void CalculateCarriageTrolleys(BOM quote, Carriage carriage)
        {
            // Single-face carriages add no trolley products at all.
            if (!carriage.IsDoubleFace)
                return;

            var width = carriage.GetCarriageWidth();
            // One GR.101 trolley is quoted per section after the first. For example, 4 sections
            // give 3 of them, plus one leading and one trailing product, so 5 entries in total.
            var trolleys = carriage.Sections.Count - 1;
            var color = carriage.GetCarriageColor();
            // Dual access doubles the safe-crank count from 1 to 2.
            var countSafeCrank = GeneralOption.DualAccess ? 2 : 1;

            switch (ColumnType)
            {
                case ColumnEnum.Plastic:
                    quote.AddProduct(1, BOM.Format("GR.137.{0:00.000}", width), "", color);
                    quote.AddProduct(trolleys, BOM.Format("GR.101.{0:00.000}", width), "", color);
                    // The trailing product code depends on dual access; the Plastic and Metal
                    // branches differ only in their leading and dual-access codes.
                    quote.AddProduct(1, BOM.Format(GeneralOption.DualAccess ? 
                        "GR.138.{0:00.000}" : "GR.102.{0:00.000}", width), "", color);
                    if (carriage.IsMobile)
                    {
                        // The crank length is the carriage width minus 1.5, for example 36 gives
                        // 34.5, and it is quoted only for mobile carriages.
                        quote.AddProduct(countSafeCrank, BOM.Format("GR.494.{0:8TH}", width - 1.5f));
                    }
                    break;

                case ColumnEnum.Metal:
                    quote.AddProduct(1, BOM.Format("GR.100.{0:00.000}", width), "", color);
                    quote.AddProduct(trolleys, BOM.Format("GR.101.{0:00.000}", width), "", color);
                    quote.AddProduct(1, BOM.Format(GeneralOption.DualAccess ? 
                        "GR.103.{0:00.000}" : "GR.102.{0:00.000}", width), "", color);
                    if (carriage.IsMobile)
                    {
                        quote.AddProduct(countSafeCrank, BOM.Format("GR.494.{0:8TH}", width - 1.5f));
                    }
                    break;
            }
        }

        public override void Configure()
        {
            // The base configuration runs first, so the depths and floor fixing set below override
            // whatever it chose.
            base.Configure();
            foreach (var row in ManagerRows.Rows)
            {
                // Aisle rows are skipped, and only carriages in shelving rows are changed.
                if (row.IsAisle)
                    continue;

                foreach (var carriage in row.Carriages)
                {
                    if (carriage.IsDoubleFace)
                    {
                        // Double-face carriages get depth 15 and single-face ones get 16. Setting
                        // both Value and the custom value keeps the two equal.
                        carriage.ShelfDepth.Value = 15;
                        carriage.ShelfDepth.SetCustomValue(15);
                    }
                    else
                    {
                        carriage.ShelfDepth.Value = 16;
                        carriage.ShelfDepth.SetCustomValue(16);
                    }

                    if (carriage.IsFixe)
                    {
                        // Fixed carriages are always marked as fixed on the floor, whatever they
                        // were before.
                        carriage.IsFixedOnFloor = true;
                    }
                }
            }
        }

        protected override void DrawFrontViewCarriage(IGraphics2D drawer, Carriage carriage)
        {
            // The first section supplies both the elevation context and the section passed to the
            // front extras.
            var context = GetElevationContext(carriage.Sections.First);
            var x = carriage.GetLeftSpace();

            drawer.Save();
            drawer.Translate(x, 0);

            drawer.Save();
            // Shelving is lifted by the floor height plus the carriage height. For a fixed
            // carriage on a floor of 4, that is 4 - 0.25 = 3.75.
            drawer.Translate(0, GetFloorHeight() + GetCarriageHeight(carriage));
            carriage.Shelving().DrawFront(drawer, context);
            drawer.Restore();

            DrawFrontCarriage(drawer, carriage);
            // Column and handle extras are drawn from the floor height, not from the shelving
            // base, inside the same left-space translation.
            DrawElevationB_Extra(drawer, 0, GetFloorHeight(), carriage.Sections.First);
            drawer.Restore();
        }

        public override float GetCarriageHeight()
        {
            return base.GetCarriageHeight();
        }

        protected override void RenderShelving(IDrawer3D drawer, Carriage carriage)
        {
            drawer.Save();
            // Shelving is raised 0.313 plus the carriage height, so a fixed carriage's shelving
            // sits at 0.313 - 0.25 = 0.063.
            drawer.Translate(0, 0, 0.313f + GetCarriageHeight(carriage));
            carriage.RenderShelving(drawer);
            drawer.Restore();
        }

        protected override void RenderCarrier(IDrawer3D drawer, Carriage carriage)
        {
            // Only mobile carriages get a rendered carrier.
            if (carriage.IsMobile)
                base.RenderCarrier(drawer, carriage);
        }

        public static float GetCarriageHeight(Carriage carriage)
        {
            // Fixed carriages are lowered by 0.25, while mobile ones use their own carriage
            // height.
            return carriage.IsFixe ? -0.25f : carriage.CarriageHeight();
        }

        protected override Dimension2D CreateSideDimensionsHeightFromCarriage(float x, float offsetX, Section section)
        {
            if (section.Carriage.IsMobile)
                return base.CreateSideDimensionsHeightFromCarriage(x, offsetX, section);

            // Fixed carriages get a vertical dimension with no points set in place of the
            // carriage-based height.
            return new Dimension2D { eDimension = Dimension2D.EnumDimension.Vertical };
        }

        protected override Dimension2D CreateSideDimensionsHeightFromFalseFloor(float x, float offsetX, Section section)
        {
            if (section.Carriage.IsMobile)
                return base.CreateSideDimensionsHeightFromFalseFloor(x, offsetX, section);

            // As with the carriage-based height, fixed carriages get an unpositioned vertical
            // dimension here.
            return new Dimension2D { eDimension = Dimension2D.EnumDimension.Vertical };
        }

        protected override Dimension2D CreateSideDimensionsHeightFromFloor(float x, float offsetX, Section section)
        {
            if (section.Carriage.IsMobile)
                return base.CreateSideDimensionsHeightFromFloor(x, offsetX, section);

            // For a fixed carriage the dimension runs from 0 up to the shelving height plus the
            // floor height.
            var height = section.Carriage.Shelving().GetSectionShelvingHeight(section);
            height += GetFloorHeight();
            // Applies the same 0.25 lowering that GetCarriageHeight gives fixed carriages, so the
            // floor dimension of a fixed carriage measures up to the drawn shelving top.
            height += GetCarriageHeight(section.Carriage);
            var dim = new Dimension2D { eDimension = Dimension2D.EnumDimension.Vertical };
            dim.PtA.Create(x, 0);
            dim.PtB.Create(x, height);
            // The label sits at half the height minus 10, offset sideways. For example, shelving
            // 80 plus floor 4 minus 0.25 gives 83.75, so the label is placed at 31.875.
            dim.PtText.Create(x + offsetX, height / 2 - 10);
            return dim;
        }

        public override void DrawElevationC_Dimensions(IGraphics2D drawer, Carriage carriage, float x)
        {
            // Elevation C dimensions are drawn only for mobile carriages, and fixed ones get none.
            if (carriage.IsMobile)
                base.DrawElevationC_Dimensions(drawer, carriage, x);
        }
    }
}
