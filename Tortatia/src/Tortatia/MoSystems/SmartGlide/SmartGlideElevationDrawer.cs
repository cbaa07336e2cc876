/*
 * Draws a 2D elevation of a SmartGlide system onto an IGraphics2D canvas, laid out left to right:
 * a side view of every row, a front view of the current section without doors, optionally a second
 * front view with doors, and then the legend. Most helpers branch on the system's shelving mode
 * (CabinetStyle or SmartShelf) and rail type (FloorMountedRail or PlywoodFloor). Before shelving
 * is drawn, they raise y by a floor height and, for mobile carriages, by the 3-unit carriage
 * height. DrawSide temporarily points the Section field at each row's first section so the shared
 * helpers draw that row, and it restores the field afterwards.
 */
using Foundation.Canvas;
using Tortatia.Products.Shared;
using System.Drawing;
using System.Linq;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideElevationDrawer
    {
        /// <summary>
        /// Supplies the shelving mode, rail type, rows and carriages that every drawing branch
        /// reads.
        /// </summary>
        private readonly SmartGlideSystem System;
        /// <summary>
        /// Section used by the front views; it is not readonly because DrawSide swaps it row by row
        /// while drawing.
        /// </summary>
        private Section Section;

        /// <summary>
        /// Thickness of the strip drawn by the two Butterfly methods.
        /// </summary>
        private readonly float BUTTERFLY_FLOOR_HEIGHT = 0.5f;

        public SmartGlideElevationDrawer( SmartGlideSystem system, Section section )
        {
            System = system;
            Section = section;
        }

        /// <summary>
        /// Factory equivalent to calling the constructor directly.
        /// </summary>
        public static SmartGlideElevationDrawer Create( SmartGlideSystem system, Section section )
        {
            return new SmartGlideElevationDrawer( system, section );
        }

        /// <summary>
        /// The legend is cleared first so that entries from a previous drawing do not carry over.
        /// Each view advances x by its own width plus a gap, so the views never overlap.
        /// </summary>
        public void Draw( IGraphics2D drawer )
        {
            float x = 0;

            Legend.Instance.Clear();

            // Ground line half a unit thick, running below y = 0 from x = -5; its length is the
            // current section's elevation width minus 45.
            drawer.DrawRectangle( -5, -0.5, this.System.GetElevationSize( this.System.GetElevationUtility().GetCurrentSection()).Width-45f, 0.5, Color.Black, Color.Black );
            this.DrawSide( drawer, x, 0 );

            // The front view uses Section.Height as its horizontal extent. With a system width of
            // 100, it starts at x = 125 and its base runs from 124 over Height + 4 units.
            x += this.System.Width + 25;
            this.DrawFront_Base( drawer, x-1, 0, this.Section.Height+4, true );
            DrawFront_WithoutDoors( drawer, x, 0 );

            if (this.Section.CabinetDoors.Value)
            {
                // The doors view is placed one front-view width plus a 25-unit gap to the right.
                x += this.Section.Height + 25;
                this.DrawFront_Base( drawer, x - 1, 0, this.Section.Height + 4, true );
                DrawFront_WithDoors( drawer, x, 0 );
            }
            else
            {
                // Without a doors view, only a 15-unit gap is added before the legend.
                x += 15;
            }

            x += this.Section.Height + 10;

            // Runs after all views are drawn and before the legend is rendered.
            System.AddAdditionnalItems();
            // The legend sits beside the last view, 10 units above the section's shelving height.
            Legend.Instance.Draw(drawer, x, this.Section.ShelvingHeight.Value+10f);
        }

        /// <summary>
        /// Draws a single front view, choosing the doors or no-doors variant from the section's
        /// CabinetDoors flag.
        /// </summary>
        public void DrawFront( IGraphics2D drawer, float x, float y )
        {
            if (Section.CabinetDoors.Value)
            {
                DrawFront_WithDoors( drawer, x, y );
            }
            else
            {
                DrawFront_WithoutDoors( drawer, x, y );
            }
        }

        /// <summary>
        /// A base is drawn only under a mobile section, in either shelving mode; fixed sections get
        /// no base here.
        /// </summary>
        public void DrawFront_Base( IGraphics2D drawer, float x, float y, float width, bool isOpened )
        {
            switch ( this.System.SmartGlideShelving() )
            {
                case SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle:
                    if ( Section.IsMobile() )
                    {
                        DrawFront_Base_Concrete( drawer, x, y, width, isOpened );
                    }
                    break;
                case SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf:
                    if ( Section.IsMobile() )
                    {
                        DrawFront_Base_Concrete( drawer, x, y, width, isOpened );
                    }
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// CabinetStyle always gets the standard slab, while SmartShelf gets it only on a plywood
        /// floor; a floor-mounted rail draws nothing.
        /// </summary>
        public void DrawFront_Base_Concrete( IGraphics2D drawer, float x, float y, float width, bool isOpened )
        {
            var shelvingMode = this.System.SmartGlideShelving();
            switch ( shelvingMode )
            {
                case SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle:
                    DrawFront_Base_Concrete_Standard( drawer, x, y, width, isOpened );
                    break;
                case SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf:
                    switch ( System.SmartGlideRails )
                    {
                        case SmartGlideSystem.SmartGlideRailsEnum.FloorMountedRail:
                            break;
                        case SmartGlideSystem.SmartGlideRailsEnum.PlywoodFloor:
                            DrawFront_Base_Concrete_Standard( drawer, x, y, width, isOpened );
                            break;
                    }
                    break;
            }
        }

        public void DrawFront_Base_Concrete_Butterfly( IGraphics2D drawer, float x, float y, float width, bool isOpened )
        {
            drawer.DrawRectangle( x, y, width, this.BUTTERFLY_FLOOR_HEIGHT, Color.Black, Color.DarkGray );
        }

        /// <summary>
        /// Draws a 2-unit-high light gray slab. When isOpened is true, its right edge is redrawn in
        /// light gray and the pen is then reset to black for later drawing.
        /// </summary>
        public void DrawFront_Base_Concrete_Standard( IGraphics2D drawer, float x, float y, float width, bool isOpened )
        {
            drawer.DrawRectangle(x, y, width, 2, Color.Black, Color.LightGray);

            if ( !isOpened )
            {
                return;
            }

            drawer.SetForeGround( Color.LightGray );
            drawer.DrawLine( x + width, y, x + width, y + 2f );
            drawer.SetForeGround( Color.Black );
        }

        /// <summary>
        /// The shelving is stacked above the floor and carriage. For a mobile CabinetStyle section
        /// on plywood, y becomes 2 for the floor, the carriage is drawn at 2.25, and the shelving
        /// starts at 5.
        /// </summary>
        public void DrawFront_WithoutDoors( IGraphics2D drawer, float x, float y )
        {
            var dimCabinet = new Dimension2D();

            if (this.System.SmartGlideShelving() == SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf || 
                this.Section.Carriage.IsMobile)
            {
                // Returns 0 for fixed carriages and for floor-mounted rails, so this raise only
                // matters on a plywood floor.
                y += GetFloorHeight(this.Section.Carriage.IsMobile);
            }

            if ( Section.Carriage.IsMobile )
            {
                DrawFront_Carriage( drawer, x, y + 0.25f, Section.Height );
                y += GetCarriageHeight();
            }


            DrawFront_Shelving( drawer, x, y, Section.GetGroupShelf(), true );

            if ( Section.FullBack.Value )
            {
                // The back panel callout is centred across the front and placed 2 units below the
                // top of the shelving.
                Foundation.Canvas.Parts.Instance.DrawCircleCommentLegend( drawer, 
                    x + (Section.Height / 2), 
                    y + Section.ShelvingHeight.Value - 1 - 1, 
                    "BACK PANEL", false, false, true, true );
            }

            if ( CanvasOptions.Main.ShowDimensions )
            {
                AbstractShelving shelving = Tortatia.Products.Shared.Section.GetShelving(Section);
                dimCabinet.eDimension = Dimension2D.EnumDimension.Vertical;
                dimCabinet.PtA.Create( x, 0 );
                // The overall dimension runs from the ground, not from the shelving base, so it
                // includes floor and carriage heights; its text is moved 12 units left.
                dimCabinet.PtB.Create( x, y+shelving.GetSectionShelvingHeight(Section) );
                dimCabinet.SetDefaultTextPosition();
                dimCabinet.PtText.X -= 12;
                dimCabinet.Draw( drawer );
            }
        }

        /// <summary>
        /// For SmartShelf, the carriage is 0.625 wider on each side. Because the shelving is
        /// shifted right by 0.625, the carriage overhangs it equally at both ends.
        /// </summary>
        private void DrawFront_Carriage( IGraphics2D drawer, float x, float y, float width )
        {
            switch ( this.System.SmartGlideShelving() )
            {
                case SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle:
                    DrawFront_Carriage_Concrete( drawer, x, y, width );
                    break;
                case SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf:
                    DrawFront_Carriage_Concrete( drawer, x, y, 0.625f + width + 0.625f );
                    break;
            }
        }

        /// <summary>
        /// Wheels sit 1 unit plus one eighth of the width in from each end and are drawn before the
        /// 2.75-high body.
        /// </summary>
        private void DrawFront_Carriage_Concrete( IGraphics2D drawer, float x, float y, float width )
        {
            drawer.DrawCircle( x + 1 + (width / 8), y + 0.25f, 0.5f, Color.Black, Color.Black );
            drawer.DrawCircle( x + 1 + width - (width / 8), y + 0.25f, 0.5f, Color.Black, Color.Black );

            drawer.DrawRectangle( x, y, width, 2.75, Color.Black, Color.SaddleBrown );
        }

        /// <summary>
        /// Draws the section's shelving front by translating the canvas origin to (x, y) and
        /// letting the carriage's shelving draw in local coordinates. Save/Restore keeps that
        /// translation from leaking into later drawing.
        /// </summary>
        private void DrawFront_Shelving( IGraphics2D drawer, 
            float x, 
            float y, 
            GroupShelf groupShelf, 
            bool isZone )
        {
            // Keeps the unshifted x so the vertical dimension aligns with the carriage edge, not
            // with the 0.625-shifted shelving.
            float X = x;

            switch ( this.System.SmartGlideShelving() )
            {
                case SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle:
                    break;
                case SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf:
                    x += 0.625f;
                    break;
            }

            var shelving = Tortatia.Products.Shared.Section.GetShelving(Section);
            var context = new SectionElevationContext( Section, false, true, isZone );

            context.Origin = new PointF(x, y);

            drawer.Save();
            drawer.TranslateRotate( x, y, 0 );

            this.Section.Carriage.Shelving()
                    .DrawSide( drawer, context );

            drawer.Restore();

            if ( CanvasOptions.Main.ShowDimensions )
            {
                // Width dimension for the front, drawn 5 units above the top of the shelving.
                DrawingHelper.DrawHorzDimension( drawer, x, y + Section.GetShelvingHeight(), Section.Height, 5, 0, true, TextAlign.Center );


                // A non-zero y means floor or carriage offsets were applied, so the raised
                // shelving height gets its own dimension.
                if ( y != 0 )
                {
                    DrawingHelper.DrawVertDimension( drawer, X, y, shelving.GetSectionShelvingHeight( Section ), -5 );
                }
            }


            switch ( this.System.SmartGlideShelving() )
            {
                case SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle:
                    if (!Section.Carriage.IsMobile)
                    {
                        // Fixed CabinetStyle shelving gets a dimension that starts 2 units up, so
                        // it excludes the bottom 2 units of the shelving.
                        DrawingHelper.DrawVertDimension( drawer, x, y+2, shelving.GetSectionShelvingHeight(Section)-2, -5 );
                    }
                    break;
                case SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf:
                    break;
            }

            // With three rows, a mobile carriage gets two small L-shaped brackets at the default
            // option height, one at each end of its width.
            if ( this.System.ManagerRows.Rows.Count == 3 && Section.Carriage.IsMobile )
            {
                drawer.DrawRectangle( x, y + this.System.DefaultOption.Height.Value, 2, 0.375, Color.Black, Color.Black );
                drawer.DrawRectangle( x + 1.25f, y + this.System.DefaultOption.Height.Value + 0.375f, 0.75, 2, Color.Black, Color.Black );

                drawer.DrawRectangle( x + Section.Height - 2, y + this.System.DefaultOption.Height.Value, 2, 0.375, Color.Black, Color.Black );
                drawer.DrawRectangle( x + Section.Height - 2, y + this.System.DefaultOption.Height.Value + 0.375f, 0.75, 2, Color.Black, Color.Black );
            }
        }

        /// <summary>
        /// Offsets match DrawFront_WithoutDoors so the doors line up with the shelving drawn
        /// beneath them.
        /// </summary>
        private void DrawFront_WithDoors( IGraphics2D drawer, float x, float y )
        {
            if (this.System.SmartGlideShelving() == SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf || 
                    this.Section.Carriage.IsMobile)
            {
                y += GetFloorHeight(this.Section.Carriage.IsMobile);
            }

            if ( Section.Carriage.IsMobile )
            {
                DrawFront_Carriage( drawer, x, y+0.25f, Section.Height );
                y += GetCarriageHeight();
            }

            bool showComments = CanvasOptions.Main.ShowComments;
            // Comments are switched off for this shelving pass only; the saved value is put back
            // right after.
            CanvasOptions.Main.ShowComments = false;
            DrawFront_Shelving( drawer, x, y, null, false );
            CanvasOptions.Main.ShowComments = showComments;

            switch ( this.System.SmartGlideShelving() )
            {
                case SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle:
                    break;
                case SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf:
                    // Shifts the doors by the same 0.625 offset that DrawFront_Shelving applies to
                    // SmartShelf shelving.
                    x += 0.625f;
                     break;
            }

            foreach ( var cabinetDoor in CabinetDoor.GetCabinetDoors( Section ) )
            {
                cabinetDoor.DrawSide(drawer, x, y);
            }
        }

        /// <summary>
        /// Side view: base, overall width and height dimensions, top brackets, then every row from
        /// left to right with a 2-unit gap between carriages.
        /// </summary>
        private void DrawSide( IGraphics2D drawer, float x, float y )
        {
            Dimension2D dimW = new Dimension2D();
            Dimension2D dimH = new Dimension2D();

            DrawSide_Base( drawer, 0, 0, this.System.Width );
            dimW.eDimension = Dimension2D.EnumDimension.Horizontal;
            dimW.PtA.Create( 0, 0 );
            dimW.PtB.Create( System.Width, 0 );
            dimW.SetDefaultTextPosition();
            dimW.PtText.Y -= 5;
            dimW.Draw( drawer );

            dimH.eDimension = Dimension2D.EnumDimension.Vertical;
            dimH.PtA.Create( 0, 0 );
            // Height is taken from the fixed carriage's first section, or from null when that
            // carriage has no sections.
            dimH.PtB.Create( 0, Tortatia.Products.Shared.Section.GetShelving(Section).GetSectionShelvingHeight(System.FixedCarriage().Sections.FirstOrDefault()) );
            dimH.SetDefaultTextPosition();
            dimH.PtText.X -= 12;
            dimH.Draw( drawer );

            var fixedCarriage = this.System.FixedCarriage();
            var mobileCarriage = this.System.MobileCarriage(0);

            // The top bracket sits at the fixed carriage's back edge, level with the top of its
            // shelving.
            DrawSide_Top( drawer, x + fixedCarriage.Width, y + GetFloorHeight(false)+fixedCarriage.Sections.First.GetShelvingHeight() );
            if ( this.System.ManagerRows.Rows.Count == 3 )
            {
                // Height spans from the fixed top to the mobile top. On plywood with both
                // shelvings 80 high, the mobile top is 2 + 3 + 80 = 85, the fixed top is 80, and
                // the height is 5.
                DrawSide_TopDouble( drawer, x + fixedCarriage.Width, y + GetFloorHeight(false)+fixedCarriage.Sections.First.GetShelvingHeight(), mobileCarriage.Width, GetFloorHeight(true)+GetCarriageHeight()+mobileCarriage.Sections.First.GetShelvingHeight()-(GetFloorHeight(false)+fixedCarriage.Sections.First.GetShelvingHeight()) );
            }

            var section = this.Section;
            int nbRow = 0;
            foreach ( var row in this.System.ManagerRows.Rows )
            {
                // Swaps the shared Section so every helper below draws this row's first section;
                // the original is restored after the loop.
                this.Section = row.Carriages[0].Sections.First;
                DrawSide_Shelving( drawer, x, y + GetFloorHeight(row.Carriages[0].IsMobile), nbRow );
                x += row.Carriages[0].Width + 2;
                nbRow++;
            }
            this.Section = section;
        }

        private void DrawSide_Base( IGraphics2D drawer, float x, float y, float width )
        {
            var shelvingMode = this.System.SmartGlideShelving();
            switch ( shelvingMode )
            {
                case SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle:
                    switch ( this.System.SmartGlideRails )
                    {
                        case SmartGlideSystem.SmartGlideRailsEnum.FloorMountedRail:
                            break;
                        case SmartGlideSystem.SmartGlideRailsEnum.PlywoodFloor:
                            DrawSide_Base_CabinetStyle( drawer, x, y, width );
                            break;
                    }
                    break;
                case SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf:
                    DrawSide_Base_SmartShelf( drawer, x, y, width );
                    break;
            }
        }

        /// <summary>
        /// The curb polygon starts past the fixed carriage's shelf depth plus 2, is 2 units high,
        /// and steps down in half-unit increments at its right end.
        /// </summary>
        private void DrawSide_Base_CabinetStyle( IGraphics2D drawer, float x, float y, float width )
        {
            var points = new Utils.Core.GenericCollection<PointF>();
            var depthCurb = this.System.FixedCarriage().ShelfDepth.Value + 2;

            x += depthCurb;
            width -= depthCurb;

            points.Add( new PointF( x, y ) );
            points.Add( new PointF( x + width, y ) );
            points.Add( new PointF( x + width - 0.5f, y + 0.25f ) );
            points.Add( new PointF( x + width - 1f, y + 0.5f ) );
            points.Add( new PointF( x + width - 1f, y + 1.5f ) );
            points.Add( new PointF( x + width - 1.5f, y + 1.75f ) );
            points.Add( new PointF( x + width - 2f, y + 2 ) );
            points.Add( new PointF( x, y + 2 ) );

            drawer.DrawPolygon( points, Color.Black, Color.LightGray );
        }

        private void DrawSide_Base_SmartShelf( IGraphics2D drawer, float x, float y, float width )
        {
        }

        /// <summary>
        /// Two large wheels of radius 1 and two small ones of radius 0.5 near each end. The body
        /// spans y + 0.25 to y + 3, which matches GetCarriageHeight.
        /// </summary>
        private void DrawSide_Carriage( IGraphics2D drawer, float x, float y )
        {
            drawer.DrawCircle( x + 0.5f, y + 0.25f + 1.375f, 1, Color.Black, Color.Black );
            drawer.DrawCircle( x + Section.Carriage.Width - 0.5f, y + 0.25f + 1.375f, 1, Color.Black, Color.Black );

            drawer.DrawCircle( x + 1, y + 0.25f + 0.25f, 0.5f, Color.Black, Color.Black );
            drawer.DrawCircle( x + Section.Carriage.Width - 1f, y + 0.25f + 0.25f, 0.5f, Color.Black, Color.Black );

            drawer.DrawRectangle( x, y + 0.25f, Section.Carriage.Width, 2.75, Color.Black, Color.SaddleBrown );
        }

        /// <summary>
        /// The check looks at every section of the carriage, but only the current Section's doors
        /// are drawn, placed at the carriage's right edge.
        /// </summary>
        private void DrawSide_Door( IGraphics2D drawer, float x, float y )
        {
            if ( HasDoor( Section.Carriage ) )
            {
                if ( Section.Carriage.IsMobile )
                {
                    y += GetCarriageHeight();
                }

                foreach ( var cabinetDoor in CabinetDoor.GetCabinetDoors( Section ) )
                {
                    cabinetDoor.DrawFront(drawer, x + Section.Carriage.Width, y);
                }
            }
        }

        private void DrawSide_Floor( IGraphics2D drawer, float x, float y )
        {
            switch ( System.SmartGlideRails )
            {
                case SmartGlideSystem.SmartGlideRailsEnum.FloorMountedRail:
                    break;
                case SmartGlideSystem.SmartGlideRailsEnum.PlywoodFloor:
                    DrawSide_Floor_Standard( drawer, x, y );
                    break;
            }
        }

        private void DrawSide_Floor_Butterfly( IGraphics2D drawer, float x, float y )
        {
            drawer.DrawRectangle( x, 0, 2, BUTTERFLY_FLOOR_HEIGHT, Color.Black, Color.Black );
            drawer.DrawRectangle( x + Section.Carriage.Width - 2, 0, 2, BUTTERFLY_FLOOR_HEIGHT, Color.Black, Color.Black );
        }

        /// <summary>
        /// Ignores y and always draws at ground level. It draws two stacked light gray slabs plus a
        /// thin outline whose slanted ends reach 1 unit past each side.
        /// </summary>
        private void DrawSide_Floor_Standard( IGraphics2D drawer, float x, float y )
        {
            drawer.DrawRectangle( x, 0, Section.Carriage.Width, 1, Color.Black, Color.LightGray );
            drawer.DrawRectangle( x+2, 0, Section.Carriage.Width-4, 2, Color.Black, Color.LightGray );

            drawer.Save();
            drawer.SetForeGround( Color.Black, 0.2f );
            drawer.DrawLine( x-1, 0, x, 2 );
            drawer.DrawLine( x, 2, x + Section.Carriage.Width, 2 );
            drawer.DrawLine( x + Section.Carriage.Width, 2, x + Section.Carriage.Width + 1, 0 );
            drawer.Restore();
        }

        /// <summary>
        /// Draws the row's shelving for the current mode, then its depth dimension.
        /// </summary>
        private void DrawSide_Shelving( IGraphics2D drawer, float x, float y, int index )
        {
            switch ( this.System.SmartGlideShelving() )
            {
                case SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle:
                    DrawSide_Shelving_CabinetStyle( drawer, x, y );
                    break;
                case SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf:
                    DrawSide_Shelving_SmartShelf(drawer, x, y);
                    break;
            }

            DrawSide_DimensionsDepth(drawer, x, y, index);
        }

        /// <summary>
        /// A mobile section is drawn as carriage plus a shelving box 3 units higher; a fixed
        /// section's box sits directly at y.
        /// </summary>
        private void DrawSide_Shelving_CabinetStyle( IGraphics2D drawer, float x, float y )
        {            
            var shelvingHeight = Section.GetShelvingHeight();

            if ( Section.Carriage.IsMobile )
            {
                this.DrawSide_Carriage( drawer, x, y );
                drawer.DrawRectangle( x, y + 3, Section.Carriage.Width, shelvingHeight, Color.Black, Color.LightGray );
            }
            else
            {
                drawer.DrawRectangle( x, y, Section.Carriage.Width, shelvingHeight, Color.Black, Color.LightGray );
            }

            this.DrawSide_Door( drawer, x, y );
        }

        /// <summary>
        /// This side view uses the shelving's DrawFront, whereas the front views use its DrawSide.
        /// Mobile carriages also get a floor and a carriage below the shelving.
        /// </summary>
        private void DrawSide_Shelving_SmartShelf( IGraphics2D drawer, float x, float y )
        {
            if ( Section.Carriage.IsMobile )
            {
               this.DrawSide_Floor( drawer, x, y );
               this.DrawSide_Carriage( drawer, x, y );

                drawer.Save();
                drawer.TranslateRotate( x, y+3, 0 );
                this.System.Shelving().DrawFront( drawer, new SectionElevationContext( Section ) );
                drawer.Restore();
            }
            else
            {
                drawer.Save();
                drawer.TranslateRotate( x, y, 0 );
                this.System.Shelving().DrawFront( drawer, new SectionElevationContext(Section) );
                drawer.Restore();
            }

            DrawSide_Door(drawer, x, y);
        }

        /// <summary>
        /// Dimensions the carriage depth at the system's shelving height, with its text 14 units
        /// up. Save/Restore undoes the 1.8 text height.
        /// </summary>
        private void DrawSide_DimensionsDepth( IGraphics2D drawer, float x, float y, int index )
        {
            var shelvingHeight = this.Section.GetSystem().GetShelvingHeight();
            var dimCarriage = new Dimension2D();

            drawer.Save();
            if ( CanvasOptions.Main.ShowDimensions )
            {
                drawer.TextHeight = 1.8f;
                dimCarriage.eDimension = Dimension2D.EnumDimension.Horizontal;
                dimCarriage.PtA.Create( x, shelvingHeight );
                dimCarriage.PtB.Create( x + Section.Carriage.Width, shelvingHeight );
                dimCarriage.SetDefaultTextPosition();
                dimCarriage.PtText.Y += 14;
                dimCarriage.Draw( drawer );
            }
            drawer.Restore();
        }

        /// <summary>
        /// Small fixed-size profile, about 2 by 2 units, built from five overlapping white
        /// rectangles.
        /// </summary>
        private void DrawSide_Top( IGraphics2D drawer, float x, float y )
        {
            drawer.DrawRectangle( x, y, 0.3f, 2, Color.Black, Color.White );
            drawer.DrawRectangle( x, y + 1.7f, 1.7f, 0.3f, Color.Black, Color.White );
            drawer.DrawRectangle( x+0.6f, y, 1.4f, 0.3f, Color.Black, Color.White );
            drawer.DrawRectangle( x+0.7f, y+0.3f, 1, 1.2f, Color.Black, Color.White );
            drawer.DrawRectangle( x+0.6f, y+0.5f, 1.2f, 0.5, Color.Black, Color.White );
        }

        /// <summary>
        /// Vertical post of height plus 2.25 from x - 2, and a cap spanning the mobile width plus
        /// 10.5 at the mobile top. A black tab sits past the cap's far end.
        /// </summary>
        private void DrawSide_TopDouble( IGraphics2D drawer, float x, float y, float width, float height )
        {
            drawer.DrawRectangle( x - 2, y, 2, 0.75, Color.Black, Color.White );
            drawer.DrawRectangle( x - 1.5f, y + 0.75f, 1, height + 2.25f, Color.Black, Color.White );
            drawer.DrawRectangle( x - 2, y + height + 0.375f, width + 10.5f, 2, Color.Black, Color.White );
            drawer.DrawRectangle( x + width + 4, y + height, 4.5, 0.375, Color.Black, Color.Black );
        }

        /// <summary>
        /// Matches the 2.75-high carriage body drawn at +0.25, giving a total of 3.
        /// </summary>
        private float GetCarriageHeight()
        {
            return 3f;
        }

        /// <summary>
        /// On a plywood floor, a mobile carriage is raised 2 units in either shelving mode; every
        /// other combination returns 0.
        /// </summary>
        private float GetFloorHeight(bool isMobile)
        {
            switch ( this.System.SmartGlideShelving() )
            {
                case SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle:
                    switch ( this.System.SmartGlideRails )
                    {
                        case SmartGlideSystem.SmartGlideRailsEnum.FloorMountedRail:
                            break;
                        case SmartGlideSystem.SmartGlideRailsEnum.PlywoodFloor:
                            return isMobile ? 2 : 0;
                    }
                    break;
                case SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf:
                    switch ( System.SmartGlideRails )
                    {
                        case SmartGlideSystem.SmartGlideRailsEnum.FloorMountedRail:
                            break;
                        case SmartGlideSystem.SmartGlideRailsEnum.PlywoodFloor:
                            return isMobile ? 2 : 0;
                    }
                    break;
            }

            return 0;
        }

        /// <summary>
        /// Returns true as soon as any section has doors; a carriage with no sections returns
        /// false.
        /// </summary>
        private bool HasDoor( Tortatia.Products.Shared.Carriage carriage )
        {
            foreach ( Section s in carriage.Sections )
            {
                if ( s.CabinetDoors.Value )
                {
                    return true;
                }
            }

            return false;
        }
    }
}
