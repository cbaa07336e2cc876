/*
 * Draws the 2D elevation sheet for a QuadraL system: a ground bar, a side view of every row, a
 * front view of the current section without doors, an optional front view with doors, and the
 * legend. Draw advances a running X offset between views. Each view raises its contents by a floor
 * height and, for mobile carriages, a carriage height. The choice of shelving style (cabinet style
 * or smart shelf) and rail type (standard or butterfly) decides which parts are drawn. The shared
 * Legend and CanvasOptions singletons are cleared, read or toggled along the way.
 */
using Foundation;
using Foundation.Canvas;
using Tortatia.MoDraw;
using Tortatia.Products.Shared;
using System.Drawing;

namespace Tortatia.MoSystems.QuadraL
{
    public class QuadraLElevationDrawer
    {

        private readonly QuadraLSystem System;
        /// <summary>
        /// Not readonly: DrawSide points this at each row's first section in turn and then restores
        /// it, because most helpers read Section rather than take it as a parameter.
        /// </summary>
        private Section Section;
        /// <summary>
        /// Used both as the floor lift for mobile carriages on butterfly rails and as the thickness
        /// of the butterfly floor strips in the front and side views.
        /// </summary>
        private readonly float BUTTERFLY_FLOOR_HEIGHT = 0.5f;

        public QuadraLElevationDrawer(QuadraLSystem System, Section Section)
        {

            this.System = System;
            this.Section = Section;
        }

        public static QuadraLElevationDrawer Create(QuadraLSystem aSystem, Section Section)
        {
            return new QuadraLElevationDrawer(aSystem, Section);
        }

        /// <summary>
        /// Views are placed left to right. For example, with System.Width 100 and Section.Height 36
        /// and doors on, the side view starts at 0, the plain front at 125, the door front at 186
        /// and the legend at 232.
        /// </summary>
        public void Draw(IGraphics2D G)
        {
            float X = 0;
            Legend.Instance.Clear();
            // Ground bar under all views; it starts 5 units left of the origin and sits just below
            // Y = 0.
            G.DrawRectangle(-5, -0.5, this.System.GetElevationSize(this.System.GetElevationUtility().GetCurrentSection()).Width - 45, 0.5, Color.Black, Color.Black);

            // ---------------- SHELVES ----------------
            // -- SIDE
            DrawSide(G, X, 0);

            // -- FRONT WITHOUT DOORS
            X += this.System.Width + 25;
            // The base starts 1 unit left of the front and is Section.Height + 4 wide, so it
            // overhangs the shelving by 1 on the left and 3 on the right.
            DrawFront_Base(G, X - 1, 0, this.Section.Height + 4, true);
            DrawFront_WithoutDoors(G, X, 0);

            // -- FRONT WITH DOORS
            if (this.Section.CabinetDoors.Value)
            {
                X += Section.Height + 25;
                DrawFront_Base(G, X - 1, 0, this.Section.Height + 4, true);
                DrawFront_WithDoors(G, X, 0);
            }
            else
            {
                // Without a door view the legend moves only 15 further, so it ends up at
                // System.Width + 25 + 15 + Section.Height + 10.
                X += 15;
            }

            X += Section.Height + 10;
            // Runs once all views are drawn. The legend, cleared at the start, is drawn last, 10
            // units above the shelving height.
            this.System.AddAdditionnalItems();
            Legend.Instance.Draw(G, X, Section.ShelvingHeight.Value + 10);
        }

        /// <summary>
        /// Draws a single front view, picking the door or doorless variant from the section's
        /// CabinetDoors flag.
        /// </summary>
        public void DrawFront(IGraphics2D G, float X, float Y)
        {
            if (this.Section.CabinetDoors.Value)
            {
                DrawFront_WithDoors(G, X, Y);
            }
            else
            {
                DrawFront_WithoutDoors(G, X, Y);
            }
        }

        /// <summary>
        /// Draws a base only for a mobile section; for both known shelving styles a fixed section
        /// gets no front base.
        /// </summary>
        public void DrawFront_Base(IGraphics2D G, float X, float Y, float Width, bool IsOpened)
        {
            switch (this.System.QuadraLShelving())
            {
                case QuadraLSystem.QuadraLShelvingEnum.CabinetStyle:
                    if (this.Section.IsMobile())
                    {
                        this.DrawFront_Base_Concrete(G, X, Y, Width, IsOpened);
                    }
                    break;
                case QuadraLSystem.QuadraLShelvingEnum.SmartShelf:
                    if (this.Section.IsMobile())
                    {
                        this.DrawFront_Base_Concrete(G, X, Y, Width, IsOpened);
                    }
                    break;
            }
        }

        /// <summary>
        /// Cabinet style always uses the standard base; smart shelf picks the standard or butterfly
        /// base from the rail type. Other enum values draw nothing.
        /// </summary>
        public void DrawFront_Base_Concrete(IGraphics2D G, float X, float Y, float Width, bool IsOpened)
        {
            switch (this.System.QuadraLShelving())
            {
                case QuadraLSystem.QuadraLShelvingEnum.CabinetStyle:
                    //// -------------------- STANDARD
                    this.DrawFront_Base_Concrete_Standard(G, X, Y, Width, IsOpened);
                    break;
                case QuadraLSystem.QuadraLShelvingEnum.SmartShelf:
                    switch (this.System.QuadraLRails)
                    {
                        case QuadraLSystem.QuadraLRailsEnum.Standard:
                            this.DrawFront_Base_Concrete_Standard(G, X, Y, Width, IsOpened);
                            break;
                        case QuadraLSystem.QuadraLRailsEnum.Butterfly:
                            this.DrawFront_Base_Concrete_Butterfly(G, X, Y, Width, IsOpened);
                            break;
                    }
                    break;
            }
            
        }

        public void DrawFront_Base_Concrete_Butterfly(IGraphics2D G, float X, float Y, float Width, bool IsOpened)
        {
            // Thin dark-gray strip as tall as the butterfly floor height; IsOpened has no effect
            // here.
            G.DrawRectangle(X, Y, Width, this.BUTTERFLY_FLOOR_HEIGHT, Color.Black, Color.DarkGray);
        }

        public void DrawFront_Base_Concrete_Standard(IGraphics2D G, float X, float Y, float Width, bool IsOpened)
        {
            // Standard base is a 2-unit light-gray block.
            G.DrawRectangle(X, Y, Width, 2, Color.Black, Color.LightGray);
            if (IsOpened)
            {
                // When opened, the right border is redrawn in the fill colour, so that side reads
                // as open; the pen is reset to black for later drawing.
                G.SetForeGround(Color.LightGray);
                G.DrawLine(X + Width, Y, X + Width, Y + 2);
                G.SetForeGround(Color.Black);
            }
        }

        public void DrawFront_WithoutDoors(IGraphics2D G, float X, float Y)
        {
            var __Dimension2D = new Dimension2D();

            // Both operands are always evaluated; a fixed cabinet-style section gets a floor
            // height of 0 anyway, so only smart shelf or mobile sections actually rise.
            if ((this.System.QuadraLShelving() == QuadraLSystem.QuadraLShelvingEnum.SmartShelf) | this.Section.Carriage.IsMobile)
            {
                Y += GetFloorHeight(this.Section.Carriage.IsMobile);
            }

            if (this.Section.Carriage.IsMobile == true)
            {
                // The carriage is drawn 0.25 up with a 2.75 body, so its top lands at Y + 3, which
                // matches GetCarriageHeight. Example: a smart shelf on standard rails, mobile,
                // puts the shelving at Y = 2 + 3 = 5.
                this.DrawFront_Carriage(G, X, Y + 0.25f, this.Section.Height);
                Y += this.GetCarriageHeight();
            }

            this.DrawFront_Shelving(G, X, Y, Section.GetGroupShelf(), true);
            if (Section.FullBack.Value == true)
            {
                // Back-panel callout is centred across the front, 2 units below the top of the
                // shelving.
                Parts.Instance.DrawCircleCommentLegend(G, X + Section.Height / 2, Y + this.Section.ShelvingHeight.Value - 1 - 1, "BACK PANEL", false, false, true, true);
            }

            if (CanvasOptions.Main.ShowDimensions)
            {
                var __abstractShelving = Section.GetShelving(this.Section);

                // -- Vertical height
                __Dimension2D.eDimension = Dimension2D.EnumDimension.Vertical;
                // The overall height runs from the ground (0) to the top of the shelving, so it
                // includes any floor and carriage lift.
                __Dimension2D.PtA.Create(X, 0);
                __Dimension2D.PtB.Create(X, Y + __abstractShelving.GetSectionShelvingHeight(Section));
                __Dimension2D.SetDefaultTextPosition();
                // Moves the text 12 units left so it clears the shelving-side dimensions drawn at
                // -5.
                __Dimension2D.PtText.X -= 12;
                __Dimension2D.Draw(G);
            }
        }

        private void DrawFront_Carriage(IGraphics2D G, float X, float Y, float Width)
        {
            switch (this.System.QuadraLShelving())
            {
                case QuadraLSystem.QuadraLShelvingEnum.CabinetStyle:
                    this.DrawFront_Carriage_Concrete(G, X, Y, Width);
                    break;
                case QuadraLSystem.QuadraLShelvingEnum.SmartShelf:
                    // Smart shelf carriages are widened by 0.625 on each side. DrawFront_Shelving
                    // shifts the shelving 0.625 right, so the carriage sticks out equally past
                    // both ends.
                    this.DrawFront_Carriage_Concrete(G, X, Y, (0.625f + Width + 0.625f));
                    break;
            }
        }

        private void DrawFront_Carriage_Concrete(IGraphics2D G, float X, float Y, float Width)
        {
            // Wheels sit one eighth of the width in from each end, both offset by 1. The rectangle
            // is drawn after them, so it covers whatever part of the wheels overlaps it.
            G.DrawCircle(X + 1 + Width / 8, Y + 0.25f, 0.5f, Color.Black, Color.Black);
            G.DrawCircle(X + 1 + Width - Width / 8, Y + 0.25f, 0.5f, Color.Black, Color.Black);
            G.DrawRectangle(X, Y, Width, 2.75f, Color.Black, Color.SaddleBrown);
        }

        private void DrawFront_Shelving(IGraphics2D G, float X, float Y, GroupShelf GroupShelf, bool IsZone)
        {
            // Keeps the unshifted X so the overall vertical dimension stays aligned with the
            // carriage edge rather than the inset shelving.
            float UnshiftedX = X;
            switch (this.System.QuadraLShelving())
            {
                case QuadraLSystem.QuadraLShelvingEnum.SmartShelf:
                    X += 0.625f;
                    break;
            }
            var __abstractShelving = Section.GetShelving(Section);
            var __SectionElevationContext = new SectionElevationContext(Section, false, true, IsZone);
            __SectionElevationContext.Origin = new PointF(X, Y);
            // The shelving draws in local coordinates, so the canvas is translated to the origin
            // and restored afterwards; without Restore, every later view would be offset.
            G.Save();
            G.TranslateRotate(X, Y, 0);

            Section.Carriage.Shelving().DrawSide(G, __SectionElevationContext);
            G.Restore();



            if (CanvasOptions.Main.ShowDimensions)
            {
                // Width dimension sits 5 units above the top of the shelving.
                DrawingHelper.DrawHorzDimension(G, X, Y + Section.GetShelvingHeight(), Section.Height, 5, 0, true, TextAlign.Center);

                // Drawn only when something lifts the shelving (floor or carriage). With Y at 0,
                // the overall dimension from the caller already covers it.
                if (Y != 0) DrawingHelper.DrawVertDimension(G, UnshiftedX, Y, __abstractShelving.GetSectionShelvingHeight(Section), -5);
            }
            // This switch sits outside the ShowDimensions check, so the fixed cabinet-style
            // dimension, measured from 2 units up, is drawn whatever that option says.
            switch (this.System.QuadraLShelving())
            {
                case QuadraLSystem.QuadraLShelvingEnum.CabinetStyle:
                    if (!this.Section.Carriage.IsMobile)
                    {
                        DrawingHelper.DrawVertDimension(G, X, Y + 2, __abstractShelving.GetSectionShelvingHeight(Section) - 2, -5);
                    }
                    break;
                case QuadraLSystem.QuadraLShelvingEnum.SmartShelf:
                    // Nothing
                    break;
            }

            // With three rows and a mobile carriage, a small two-piece bracket is drawn at each
            // end, at the default option's height above the shelving base.
            if ((this.System.ManagerRows.Rows.Count == 3) & this.Section.Carriage.IsMobile)
            {
                G.DrawRectangle(X, Y + this.System.DefaultOption.Height.Value, 2, 0.375f, Color.Black, Color.Black);
                G.DrawRectangle(X + 1.25f, Y + this.System.DefaultOption.Height.Value + 0.375f, 0.75f, 2, Color.Black, Color.Black);
                G.DrawRectangle(X + (Section.Height - 2), Y + this.System.DefaultOption.Height.Value, 2, 0.375f, Color.Black, Color.Black);
                G.DrawRectangle(X + (Section.Height - 2), Y + this.System.DefaultOption.Height.Value + 0.375f, 0.75f, 2, Color.Black, Color.Black);
            }
        }

        private void DrawFront_WithDoors(IGraphics2D G, float X, float Y)
        {

            if ((this.System.QuadraLShelving() == QuadraLSystem.QuadraLShelvingEnum.SmartShelf) | this.Section.Carriage.IsMobile)
            {
                Y += GetFloorHeight(this.Section.Carriage.IsMobile);
            }


            if (this.Section.Carriage.IsMobile == true)
            {
                this.DrawFront_Carriage(G, X, Y + 0.25f, this.Section.Height);
                Y += this.GetCarriageHeight();
            }

            bool IsComments = CanvasOptions.Main.ShowComments;
            // Comments are switched off only while the shelving behind the doors draws; the saved
            // value is put back right after.
            CanvasOptions.Main.ShowComments = false;
            this.DrawFront_Shelving(G, X, Y, null, false);
            CanvasOptions.Main.ShowComments = IsComments;
            switch (this.System.QuadraLShelving())
            {
                case QuadraLSystem.QuadraLShelvingEnum.SmartShelf:
                    // The X here is this method's own copy, so the 0.625 smart-shelf inset must be
                    // applied again to line the doors up with the shelving.
                    X += 0.625f;
                    break;
            }
            foreach (var __CabinetDoor in CabinetDoor.GetCabinetDoors(Section))
            {
                __CabinetDoor.DrawSide(G, X, Y);
            }
        }

        private void DrawSide(IGraphics2D G, float X, float Y)
        {
            var __Dimension2D = new Dimension2D();

            // The base always starts at the origin and spans the full system width, whatever X and
            // Y were passed.
            this.DrawSide_Base(G, 0, 0, this.System.Width);

            // -- Large
            __Dimension2D.eDimension = Dimension2D.EnumDimension.Horizontal;
            __Dimension2D.PtA.Create(0, 0);
            __Dimension2D.PtB.Create(this.System.Width, 0);
            __Dimension2D.SetDefaultTextPosition();
            __Dimension2D.PtText.Y -= 5;
            __Dimension2D.Draw(G);

            var __FixedCarriage = this.System.FixedCarriage();
            var __MobileCarriage = this.System.MobileCarriage(0);
            // A top profile is drawn at the far edge of the fixed carriage, level with the top of
            // its first section.
            this.DrawSide_Top(G, X + __FixedCarriage.Width, Y + this.GetFloorHeight(false) + __FixedCarriage.Sections.First.GetShelvingHeight());
            if (this.System.ManagerRows.Rows.Count == 3)
            {
                // The last argument is the height gap between the mobile and fixed tops. Example,
                // cabinet style: (2 + 3 + 84) - (0 + 84) = 5 when both shelving heights are 84.
                this.DrawSide_TopDouble(G, X + __FixedCarriage.Width, Y + this.GetFloorHeight(false) + __FixedCarriage.Sections.First.GetShelvingHeight(), __MobileCarriage.Width, this.GetFloorHeight(true) + this.GetCarriageHeight() + __MobileCarriage.Sections.First.GetShelvingHeight() - (this.GetFloorHeight(false) + __FixedCarriage.Sections.First.GetShelvingHeight()));
            }

            var __section = Section;
            foreach (var __Row in this.System.ManagerRows.Rows)
            {

                // Each row is drawn through its first carriage's first section, with the rows
                // spaced by carriage width plus a 2-unit gap; the original Section is restored
                // after the loop.
                Section = __Row.Carriages[0].Sections.First;
                this.DrawSide_Shelving(G, X, Y + this.GetFloorHeight(__Row.Carriages[0].IsMobile));
                X += __Row.Carriages[0].Width + 2;
            }
            Section = __section;
        }

        private void DrawSide_Base(IGraphics2D G, float X, float Y, float Width)
        {
            switch (this.System.QuadraLShelving())
            {
                case QuadraLSystem.QuadraLShelvingEnum.CabinetStyle:
                    this.DrawSide_Base_CabinetStyle(G, X, Y, Width);
                    break;
                case QuadraLSystem.QuadraLShelvingEnum.SmartShelf:
                    this.DrawSide_Base_SmartShelf(G, X, Y, Width);
                    break;
            }

        }

        private void DrawSide_Base_CabinetStyle(IGraphics2D G, float X, float Y, float Width)
        {
            var __vertices = new Utils.Core.GenericCollection<PointF>();
            // The base starts at the fixed carriage's shelf depth plus 2. Example: width 100 and
            // depth 24 give a base from 26 to 100.
            var __deepness = this.System.FixedCarriage().ShelfDepth.Value + 2;
            X += __deepness;
            Width -= __deepness;
            __vertices.Add(new PointF(X, Y));
            __vertices.Add(new PointF(X + Width, Y));
            // The right end steps in by 0.5 twice, so the top edge ends 2 units short of the
            // bottom edge.
            __vertices.Add(new PointF(X + Width - 0.5f, Y + 0.25f));
            __vertices.Add(new PointF(X + Width - 1, Y + 0.5f));
            __vertices.Add(new PointF(X + Width - 1, Y + 1.5f));
            __vertices.Add(new PointF(X + Width - 1.5f, Y + 1.75f));
            __vertices.Add(new PointF(X + Width - 2, Y + 2));
            __vertices.Add(new PointF(X, Y + 2));
            G.DrawPolygon(__vertices, Color.Black, Color.LightGray);
        }

        private void DrawSide_Base_SmartShelf(IGraphics2D G, float X, float Y, float Width)
        {
        }

        private void DrawSide_Carriage(IGraphics2D G, float X, float Y)
        {
            // Two large wheels sit near the ends and two smaller ones sit higher up.
            G.DrawCircle(X + 0.5f, Y + 0.25f + 1.375f, 1f, Color.Black, Color.Black);
            G.DrawCircle(X + Section.Carriage.Width - 0.5f, Y + 0.25f + 1.375f, 1f, Color.Black, Color.Black);
            G.DrawCircle(X + 1, Y + 0.25f + 0.25f, 0.5f, Color.Black, Color.Black);
            G.DrawCircle(X + Section.Carriage.Width - 1, Y + 0.25f + 0.25f, 0.5f, Color.Black, Color.Black);

            // Body from Y + 0.25 with height 2.75, so its top is at Y + 3, the carriage height.
            G.DrawRectangle(X, Y + 0.25f, Section.Carriage.Width, 2.75f, Color.Black, Color.SaddleBrown);
        }

        private void DrawSide_Door(IGraphics2D G, float X, float Y)
        {
            // Doors are drawn if any section of the carriage has them, but only the current
            // Section's doors are enumerated.
            if (HasDoor(Section.Carriage))
            {
                if (Section.Carriage.IsMobile == true)
                {
                    Y += GetCarriageHeight();
                }

                foreach (var __CabinetDoor in CabinetDoor.GetCabinetDoors(Section))
                {
                    // Doors are placed at the right edge of the carriage, on top of the carriage
                    // when it is mobile.
                    __CabinetDoor.DrawFront(G, X + Section.Carriage.Width, Y);
                }
            }
        }

        private void DrawSide_Floor(IGraphics2D G, float X, float Y)
        {

            switch (this.System.QuadraLRails)
            {
                case QuadraLSystem.QuadraLRailsEnum.Standard:
                    this.DrawSide_Floor_Standard(G, X, Y);
                    break;
                case QuadraLSystem.QuadraLRailsEnum.Butterfly:
                    this.DrawSide_Floor_Butterfly(G, X, Y);
                    break;
            }
            
        }

        private void DrawSide_Floor_Butterfly(IGraphics2D G, float X, float Y)
        {
            // Butterfly floor is two 2-wide pads under each end of the carriage, always drawn from
            // Y = 0.
            G.DrawRectangle(X, 0, 2, BUTTERFLY_FLOOR_HEIGHT, Color.Black, Color.Black);
            G.DrawRectangle(X + Section.Carriage.Width - 2, 0, 2, BUTTERFLY_FLOOR_HEIGHT, Color.Black, Color.Black);
        }

        private void DrawSide_Floor_Standard(IGraphics2D G, float X, float Y)
        {
            G.DrawRectangle(X, 0, Section.Carriage.Width, 1, Color.Black, Color.LightGray);
            // A 1-high strip across the full width, with a 2-high block inset 2 units from each
            // end, always drawn from ground level.
            G.DrawRectangle(X + 2, 0, Section.Carriage.Width - 4, 2, Color.Black, Color.LightGray);

            G.Save();
            // Thin (0.2) lines trace ramps that run 1 unit past each end; Save and Restore keep
            // this pen width from leaking into later drawing.
            G.SetForeGround(Color.Black, 0.2f);
            G.DrawLine(X - 1, 0, X, 2);
            G.DrawLine(X, 2, X + Section.Carriage.Width, 2);
            G.DrawLine(X + Section.Carriage.Width, 2, X + Section.Carriage.Width + 1, 0);

            G.Restore();
        }

        private void DrawSide_Shelving(IGraphics2D G, float X, float Y)
        {
            switch (this.System.QuadraLShelving())
            {
                case QuadraLSystem.QuadraLShelvingEnum.CabinetStyle:
                    DrawSide_Shelving_CabinetStyle(G, X, Y);
                    break;
                case QuadraLSystem.QuadraLShelvingEnum.SmartShelf:
                    DrawSide_Shelving_SmartShelf(G, X, Y);
                    break;
            }
        }

        private void DrawSide_Shelving_CabinetStyle(IGraphics2D G, float X, float Y)
        {

            var __Dimension2D = new Dimension2D();
            var __ShelfHeight = Section.GetShelvingHeight();

            if (Section.Carriage.IsMobile)
            {

                DrawSide_Carriage(G, X, Y);

                // The mobile shelving starts 3 units up, on top of the carriage body.
                G.DrawRectangle(X, Y + 3, Section.Carriage.Width, __ShelfHeight, Color.Black, Color.LightGray);
                DrawSide_Door(G, X, Y);
            }
            else
            {
                G.DrawRectangle(X, Y, Section.Carriage.Width, __ShelfHeight, Color.Black, Color.LightGray);
                DrawSide_Door(G, X, Y);
            }

            // The label's vertical position is 4/5 of the shelf height, not offset by Y, so it
            // does not move with the floor or carriage lift.
            G.DrawText(X + Section.Carriage.Width / 2, __ShelfHeight * 4 / 5, Section.Carriage.IsMobile ? Globalization.GetDocumentText("MOBILE") : Globalization.GetDocumentText("FIXE"));

            G.Save();

            if (CanvasOptions.Main.ShowDimensions)
            {
                // Large
                G.TextHeight = 2.4f;
                __Dimension2D.eDimension = Dimension2D.EnumDimension.Horizontal;
                __Dimension2D.PtA.Create(X, __ShelfHeight / 2);
                __Dimension2D.PtB.Create(X + Section.Carriage.Width, __ShelfHeight / 2);
                __Dimension2D.SetDefaultTextPosition();
                __Dimension2D.Draw(G);
            }

            G.Restore();
        }

        private void DrawSide_Shelving_SmartShelf(IGraphics2D G, float X, float Y)
        {

            if (Section.Carriage.IsMobile)
            {

                DrawSide_Floor(G, X, Y);
                DrawSide_Carriage(G, X, Y);
                G.Save();
                // Smart shelf mobile rows get the floor, then the carriage, then the shelving
                // lifted 3 units; fixed rows draw the shelving directly at Y.
                G.TranslateRotate(X, Y + 3, 0);
                this.System.Shelving().DrawFront(G, new SectionElevationContext(Section));
                G.Restore();
            }
            else
            {
                G.Save();
                G.TranslateRotate(X, Y, 0);
                this.System.Shelving().DrawFront(G, new SectionElevationContext(Section));
                G.Restore();
            }


            DrawSide_Door(G, X, Y);
        }

        private void DrawSide_Top(IGraphics2D G, float X, float Y)
        {
            // Small 2 x 2 white profile built from five rectangles at the top corner of the fixed
            // carriage.
            G.DrawRectangle(X, Y, 0.3f, 2, Color.Black, Color.White);
            G.DrawRectangle(X, Y + 1.7f, 1.7f, 0.3f, Color.Black, Color.White);
            G.DrawRectangle(X + 0.6f, Y, 1.4f, 0.3f, Color.Black, Color.White);
            G.DrawRectangle(X + 0.7f, Y + 0.3f, 1, 1.2f, Color.Black, Color.White);
            G.DrawRectangle(X + 0.6f, Y + 0.5f, 1.2f, 0.5f, Color.Black, Color.White);
        }

        private void DrawSide_TopDouble(IGraphics2D G, float X, float Y, float Width, float Height)
        {
            // Cap and post left of X, then a horizontal bar spanning Width + 10.5 at the mobile
            // top, ending in a black stop 4 units past the mobile carriage.
            G.DrawRectangle(X - 2, Y, 2, 0.75f, Color.Black, Color.White);
            G.DrawRectangle(X - 1.5f, Y + 0.75f, 1, Height + 2.25f, Color.Black, Color.White);
            G.DrawRectangle(X - 2, Y + Height + 0.375f, Width + 10.5f, 2, Color.Black, Color.White);
            G.DrawRectangle(X + Width + 4f, Y + Height, 4.5f, 0.375f, Color.Black, Color.Black);
        }

        private float GetCarriageHeight()
        {
            // Matches the 0.25 offset plus the 2.75 body of the drawn carriages.
            return 3;
        }

        private float GetFloorHeight(bool IsMobile)
        {
            // Fixed carriages always get 0. Mobile carriages get 2, except on smart-shelf
            // butterfly rails, where they get 0.5. Unknown enum values fall through to 0.
            switch (this.System.QuadraLShelving())
            {
                case QuadraLSystem.QuadraLShelvingEnum.CabinetStyle:
                    if (IsMobile) return 2;
                    return 0;
                case QuadraLSystem.QuadraLShelvingEnum.SmartShelf:
                    switch (this.System.QuadraLRails)
                    {
                        case QuadraLSystem.QuadraLRailsEnum.Standard:
                            if (IsMobile) return 2;
                            return 0;

                        case QuadraLSystem.QuadraLRailsEnum.Butterfly:
                            if (IsMobile) return this.BUTTERFLY_FLOOR_HEIGHT;
                            return 0;
                    }
                    break;
            }
            return 0;
        }

        private bool HasDoor(Carriage Carriage)
        {
            // Returns false for a carriage with no sections.
            foreach (var __Section in Carriage.Sections)
            {
                if (__Section.CabinetDoors.Value)
                {
                    return true;
                }
            }

            return false;
        }
    }
}
