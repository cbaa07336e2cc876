/*
 * Draws the side elevation of a ModulArt system onto an IGraphics2D, with every size taken from
 * the system's SystemDepth, SystemHeight, OpenPanelExtraLength and LeftPanel. Draw lays a ground
 * strip and then calls DrawFrame, which calls the part drawers in a fixed order, so filled shapes
 * drawn later appear over earlier ones. Parts drawn in their own local frame wrap their work in
 * G.Save, TranslateRotate and G.Restore, so each one leaves the graphics state as it found it. The
 * wheeled panel is drawn shifted along the depth and adds its own dimensions.
 */
using System.Drawing;
using Foundation;
using Foundation.Canvas;
using Tortatia.Products.Shared;
using Utils.Core;
using F = Foundation.Canvas.Graphics2DExtensions;

namespace Tortatia.MoSystems.ModulArt
{
    public class ModulArtElevationDrawer
    {
        /// <summary>
        /// Every method reads the sizes from this system when it draws; nothing is cached, so each
        /// Draw uses the system's current values.
        /// </summary>
        readonly ModulArtSystem ModulArt ;
        private ModulArtElevationDrawer(ModulArtSystem ModulArt)
            => this.ModulArt = ModulArt ;
        /// <summary>
        /// The constructor is private, so instances come only from Create.
        /// </summary>
        public static ModulArtElevationDrawer Create(ModulArtSystem ModulArt) => new ModulArtElevationDrawer(ModulArt) ;

        public void Draw(IGraphics2D G){
            // The strip starts 10 before the front post and runs SystemDepth*2+20, so with
            // SystemDepth 24 it spans -10 to 58 and covers the frame and the panel drawn beyond
            // it.
            F.DrawRectangle(G, -10, -0.5, ModulArt.SystemDepth*2+20,0.5, Color.Black, Color.Black) ;
            DrawFrame(G) ;
        }//Draw

        /// <summary>
        /// Draws a rectangle of the given width centred on X, with a circle of radius 7/16 one unit
        /// in from each end; Height 5 puts the circles at 1 and 4.
        /// </summary>
        void DrawConnector(IGraphics2D G, float X, float Y, float Width, float Height){
            G.Save() ;
            G.TranslateRotate(X, Y) ;
            F.DrawRectangle(G, -Width/2, 0, Width, Height, Color.Black, Color.White) ;
            F.DrawCircle(G, 0, 1, 7f/16) ;
            F.DrawCircle(G, 0, Height-1, 7f/16) ;
            G.Restore() ;
        }//DrawConnector

        void DrawFrame(IGraphics2D G){
            DrawSlide(G) ;
            // The panel's origin sits 4.625 before the back post and 5.125 off the base line; the
            // -5.125 dimension in DrawPanel measures that lift.
            DrawPanel(G, ModulArt.SystemDepth-4.625f, 5.125f) ;
            DrawRail(G) ;
            DrawSidePanel(G) ;
            // SystemHeight + 3/8 is the top edge used throughout; the upper two frames hang down
            // from it by 1.5 and 99/32, while the lowest frame stays at a fixed 301/32.
            DrawSideFrame(G, 0, 301f/32, 1.5f) ;
            DrawSideFrame(G, 0, ModulArt.SystemHeight + 3f/8 - 1.5f, 1.5f) ;
            DrawSideFrame(G, 0, ModulArt.SystemHeight + 3f/8 - 99f/32, 1.3125f) ;
            DrawFrameDimensions(G);
            // The posts come after the frames and side panel so they appear over them, one at 0
            // and one at SystemDepth.
            DrawUpRightFrame(G, 0, 0) ;
            DrawUpRightFrame(G, ModulArt.SystemDepth, 0) ;
            // Only Plain suppresses the brace, so Mesh and any other panel type get one.
            if(ModulArt.LeftPanel != ModulArtSystem.PanelType.Plain) DrawSwayBrace(G) ;
        }//DrawFrame

        void DrawFrameDimensions(IGraphics2D G){
            Dimension2D D ;
            D = new Dimension2D(){ eDimension = Dimension2D.EnumDimension.Vertical } ;
            D.PtA.Create(0, 0) ;
            // The overall height runs from the base to SystemHeight + 3/8, which is the top of the
            // posts.
            D.PtB.Create(0, ModulArt.SystemHeight + 0.375f) ;
            D.SetDefaultTextPosition() ;
            D.PtOffset.X = -10 ;
            D.PtOffset.Y = 0 ;
            D.Draw(G) ;

            D = new Dimension2D(){ eDimension = Dimension2D.EnumDimension.Horizontal } ;
            D.PtA.Create(0, ModulArt.SystemHeight + 0.375f) ;
            D.PtB.Create(ModulArt.SystemDepth, ModulArt.SystemHeight + 0.375f) ;
            D.SetDefaultTextPosition() ;
            D.PtOffset.X = 0 ;
            D.PtOffset.Y = 7 ;
            D.Draw(G) ;

            D = new Dimension2D(){ eDimension = Dimension2D.EnumDimension.Horizontal } ;
            D.PtA.Create(0, ModulArt.SystemHeight + 0.375f) ;
            // The span SystemDepth+2 matches the outer faces of the two posts, each 2 wide and
            // centred on 0 and SystemDepth; offset 14 places it outside the depth dimension at
            // offset 7.
            D.PtB.Create(ModulArt.SystemDepth+2, ModulArt.SystemHeight + 0.375f) ;
            D.SetDefaultTextPosition() ;
            D.X-- ;
            D.PtOffset.X = 0 ;
            D.PtOffset.Y = 14 ;
            D.Draw(G) ;
        }//DrawFrameDimensions

        void DrawLabel(IGraphics2D G, float X, float Y){
            G.Save() ;
            G.TranslateRotate(X, Y) ;
            F.DrawRectangle(G, 0, 0, 3f/8, 7, Color.Black, Color.Black) ;
            G.Restore() ;
        }//DrawLabel

        /// <summary>
        /// Fills the area with crossed diagonals in 1.5 cells; a cell starts at every multiple of
        /// 1.5 up to and including Width and Height, so the last cell can reach up to 1.5 past
        /// them; Width 4 gives cells at 0, 1.5 and 3, ending at 4.5.
        /// </summary>
        void DrawMesh(IGraphics2D G, float X, float Y, float Width, float Height){
            G.Save() ;
            G.TranslateRotate(X, Y) ;
            for(float x = 0; x <= Width; x = x + 1.5f){
                for(float y = 0; y <= Height; y = y + 1.5f){
                    G.DrawLine(x, y, x+1.5f, y+1.5f) ;
                    G.DrawLine(x+1.5f, y, x, y+1.5f) ;
                }//for
            }//for x
            G.Restore() ;
        }//DrawMesh

        void DrawPanel(IGraphics2D G, float X, float Y){
            float Width = ModulArt.SystemDepth ;
            // With SystemHeight 60 the panel height is 50.5625, and the cross bars at its thirds
            // fall near 16.85 and 33.71.
            float Height = ModulArt.SystemHeight - 9.4375f ;

            G.Save() ;
            G.TranslateRotate(X, Y) ;

            // The wheels sit 1.5 in from each end, on the panel's origin line.
            DrawWheel(G, 1.5f,  0) ;
            DrawWheel(G, ModulArt.SystemDepth - 1.5f, 0) ;
            // The mesh is inset by the 1.5 border on every side.
            DrawMesh(G, 1.5f, 1.5f, Width-3, Height-3) ;
            F.DrawRectangle(G, 0, Height*(1f/3), Width, 0.5f, Color.Black, Color.White) ;
            F.DrawRectangle(G, 0, Height*(2f/3), Width, 0.5f, Color.Black, Color.White) ;
            // Two 1.5 bars, one on each side of Width/2, form the centre stile.
            F.DrawRectangle(G, Width/2 - 1.5f, 0, 1.5f, Height, Color.Black, Color.White) ;
            F.DrawRectangle(G, Width/2, 0, 1.5f, Height, Color.Black, Color.White) ;
            F.DrawRectangle(G, 0, 0, Width, 1.5f, Color.Black, Color.White) ;
            F.DrawRectangle(G, 0, Height-1.5f, Width, 1.5f, Color.Black, Color.White) ;
            F.DrawRectangle(G, 0, 0, 1.5f, Height, Color.Black, Color.White) ;
            F.DrawRectangle(G, Width - 1.5f, 0, 1.5f, Height, Color.Black, Color.White) ;
            // The strip below Height is 21/16 deep; the pieces drawn over it at the Width end are
            // where the handle and label are drawn.
            F.DrawRectangle(G, 0, Height, Width, 21f/16, Color.Black, Color.White) ;
            F.DrawRectangle(G, Width - 2, Height, 2, 21f/16, Color.Black, Color.White) ;
            F.DrawRectangle(G, Width-0.25f, Height, 0.25f, 43f/16, Color.Black, Color.White) ;

            // The handle and label sit on the Width edge at the fixed heights 30.5 and 45.9375,
            // whatever SystemHeight is.
            ModulArtHandle.Instance.DrawSide(G, Width, 30.5f) ;
            DrawLabel(G, Width, 45.9375f) ;
            {
                Dimension2D D ;
                D = new Dimension2D(){ eDimension = Dimension2D.EnumDimension.Vertical } ;
                D.PtA.Create(Width, 0) ;
                D.PtB.Create(Width, 30.5f) ;
                D.SetDefaultTextPosition() ;
                // The text offsets are added after SetDefaultTextPosition, so they move the text
                // from its default; 10 and 20 keep the 30.5 text and the full-height text apart.
                D.PtText.X += 10 ;
                D.Draw(G) ;

                D = new Dimension2D(){ eDimension = Dimension2D.EnumDimension.Vertical } ;
                D.PtA.Create(Width, 0) ;
                D.PtB.Create(Width, Height) ;
                D.SetDefaultTextPosition() ;
                D.PtText.X += 20 ;
                D.Draw(G) ;

                D = new Dimension2D(){ eDimension = Dimension2D.EnumDimension.Vertical } ;
                // Measures from -5.125 to the panel origin, and -5.125 is the base line in
                // DrawFrame's coordinates, so it shows the panel's 5.125 lift.
                D.PtA.Create(Width, -5.125f) ;
                D.PtB.Create(Width, 0) ;
                D.SetDefaultTextPosition() ;
                D.PtText.X += 10 ;
                D.Draw(G) ;

                D = new Dimension2D(){ eDimension = Dimension2D.EnumDimension.Horizontal } ;
                D.PtA.Create(0, 0) ;
                // SystemDepth - OpenPanelExtraLength + 2.264 is the same length that the layout
                // view dimensions vertically; the three horizontal dimensions stack at Y offsets
                // -46, -18 and -25.
                D.PtB.Create(ModulArt.SystemDepth-ModulArt.OpenPanelExtraLength + 2.264f, 0) ;
                D.SetDefaultTextPosition() ;
                D.Y = D.Y + 35f ;
                D.X = D.X + ModulArt.OpenPanelExtraLength ;
                D.PtOffset.Y = -46 ;
                D.Draw(G) ;

                D = new Dimension2D(){ eDimension = Dimension2D.EnumDimension.Horizontal } ;
                D.PtA.Create(0, 0) ;
                D.PtB.Create(ModulArt.SystemDepth - ModulArt.OpenPanelExtraLength, 0) ;
                D.SetDefaultTextPosition() ;
                D.X = D.X + ModulArt.OpenPanelExtraLength ;
                D.PtOffset.Y = -18 ;
                D.Draw(G) ;

                D = new Dimension2D(){ eDimension = Dimension2D.EnumDimension.Horizontal } ;
                D.PtA.Create(0, 0) ;
                D.PtB.Create(ModulArt.SystemDepth, 0) ;
                D.SetDefaultTextPosition() ;
                D.PtOffset.Y = -25 ;
                D.Draw(G) ;
            }
            
            G.Restore() ;
        }//DrawPanel

        void DrawRail(IGraphics2D G){
            F.DrawRectangle(G, 0.5, 0, ModulArt.SystemDepth - 26/8f, 0.5, Color.Black, Color.White) ;
        }//DrawRail

        void DrawSideFrame(IGraphics2D G, float X, float Y, float Height){
            F.DrawRectangle(G, X, Y, ModulArt.SystemDepth, Height, Color.Black, Color.White) ;
        }//DrawSideFrame

        void DrawSidePanel(IGraphics2D G){
            // Only Mesh and Plain draw anything here; other panel types leave the side bare,
            // although DrawFrame still adds the sway brace.
            switch(ModulArt.LeftPanel){
                case ModulArtSystem.PanelType.Mesh:
                    DrawSidePanel_Mesh(G) ;
                    break ;
                case ModulArtSystem.PanelType.Plain:
                    DrawSidePanel_Plain(G) ;
                    break ;
            }//switch ModulArt.LeftPanel            
        }//DrawSidePanel

        void DrawSidePanel_Mesh(IGraphics2D G){
            RectangleF R = GetSidePanelRect() ;
            DrawMesh(G, R.X, R.Y, R.Width, R.Height) ;
        }//DrawSidePanel_Mesh

        void DrawSidePanel_Plain(IGraphics2D G){
            RectangleF R = GetSidePanelRect() ;
            F.DrawRectangle(G, R.X, R.Y, R.Width, R.Height, Color.Black, Color.White) ;
        }//DrawSidePanel_Plain

        void DrawSlide(IGraphics2D G){
            // The slide starts at mid depth and runs SystemDepth - 3.25, so with SystemDepth 24 it
            // spans 12 to 32.75, past the back post, 4 below the top edge.
            F.DrawRectangle(G, ModulArt.SystemDepth/2 , ModulArt.SystemHeight + 3f/8 - 64/16f, ModulArt.SystemDepth - 26/8f, 1.5, Color.Black, Color.White) ;
        }//DrawSlide

        void DrawSwayBrace(IGraphics2D G){
            RectangleF R = GetSwayBraceRect() ;
            Comment2D C = new Comment2D() ;
            G.DrawLine(R.X, R.Y, R.X+R.Width, R.Y+R.Height) ;
            G.DrawLine(R.X+R.Width, R.Y, R.X, R.Y+R.Height) ;
            C.Text = Globalization.GetDocumentText("SWAY BRACE") ;
            // The leader starts a quarter of the way across and three quarters of the way up the
            // brace rectangle and runs 5 diagonally; the text sits 18 along from its start.
            C.PtA.Create(R.X + 1f/4*R.Width, R.Y + 3f/4*R.Height) ;
            C.PtB.Create(R.X + 1f/4*R.Width + 5, R.Y + 3f/4*R.Height + 5) ;
            C.PtText.Create(R.X + 1f/4*R.Width + 18, R.Y + 3f/4*R.Height + 5) ;
            C.Draw(G) ;
        }//DrawSwayBrace

        /// <summary>
        /// The post is 2 wide and centred on X, standing on base plates that reach 1; its height of
        /// SystemHeight - 1 + 3/8 puts its top at SystemHeight + 3/8, where the upper connector
        /// also ends.
        /// </summary>
        void DrawUpRightFrame(IGraphics2D G, float X, float Y){
            G.Save() ;
            G.TranslateRotate(X, Y) ;
            F.DrawRectangle(G, -2, 0, 4, 3f/32, Color.Black, Color.White) ;
            F.DrawRectangle(G, -5f/16, 3f/32, 5f/8, 8/32f, Color.Black, Color.White) ;
            F.DrawRectangle(G, -5f/32, 3f/32, 5f/16, 29/32f, Color.Black, Color.White) ;
            F.DrawRectangle(G, -1, 1, 2, ModulArt.SystemHeight - 1 + 3f/8, Color.Black, Color.White) ;
            DrawConnector(G, 0, 245f/32, 2.25f, 5) ;
            DrawConnector(G, 0, ModulArt.SystemHeight + 3f/8 - 3.5f, 2.25f, 3.5f) ;
            G.Restore() ;
        }//DrawUpRightFrame

        void DrawWheel(IGraphics2D G, float X, float Y){
            float r = 3/16f ;
            GenericCollection<PointF> Poly = new GenericCollection<PointF>() ;
            Poly.Add(new PointF(-1.5f, 0)) ;
            Poly.Add(new PointF(-1.5f, -48/16f)) ;
            Poly.Add(new PointF(-10/16f, -60/16f)) ;
            Poly.Add(new PointF(+10/16f, -60/16f)) ;
            Poly.Add(new PointF(+1.5f, -48/16f)) ;
            Poly.Add(new PointF(+1.5f, 0)) ;
            G.Save() ;
            G.TranslateRotate(X, Y) ;
            // The circle is centred 3 below the origin with radius 2.125, so it reaches 5.125
            // below; at DrawPanel's origin that is exactly the base line. The polygon comes next
            // and is drawn over it.
            F.DrawCircle(G, 0, -3, 2.125f) ;
            F.DrawPolygon(G, Poly, Color.Black, Color.White) ;
            F.DrawCircle(G, 0, -1.5f, r) ;
            F.DrawCircle(G, 0, -2.25f, r) ;
            F.DrawCircle(G, 0, -(1.5f + 1.5f), r) ;
            G.Restore() ;
        }//DrawWheel

        /// <summary>
        /// This is the sway brace rectangle moved 1 in along the depth and 1 back in Y, and 2
        /// narrower, with the same height; with SystemDepth 24 it runs from 1 to 23.
        /// </summary>
        RectangleF GetSidePanelRect(){
            RectangleF R = GetSwayBraceRect() ;
            R.X = R.X + 1 ;
            R.Y = R.Y - 1 ;
            R.Width = R.Width - 2 ;
            return R ;
        }//GetSidePanelRect
        
        RectangleF GetSwayBraceRect(){
            RectangleF R = default(RectangleF) ; 
            R.X = 0 ;
            R.Y = 11.625f ;
            R.Width = ModulArt.SystemDepth ;
            // The height runs from 11.625 to 2.125 short of SystemHeight; with SystemHeight 60 it
            // is 46.25, and a SystemHeight below 13.75 makes it negative.
            R.Height = ModulArt.SystemHeight - 2.125f - R.Y ;
            return R ;
        }//GetSwayBraceRect
    }//class ModulArtElevationDrawer
}//ns
