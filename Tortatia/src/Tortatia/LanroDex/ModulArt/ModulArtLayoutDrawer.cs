/*
 * Draws the plan view of a ModulArt system: a left end panel, the starter, each adder side by
 * side, a right end panel, then the overall dimensions and those that include the open panel.
 * Modules are placed left to right with a running X that starts at 1 + LeftPanelExtra and grows by
 * each module's Width. Dimension objects held by the system's annotation manager and by each
 * module are set in place on every Draw and then drawn.
 */
using Foundation.Canvas;
using Utils.Core;
using F = Foundation.Canvas.Graphics2DExtensions;

namespace Tortatia.MoSystems.ModulArt
{
    public class ModulArtLayoutDrawer
    {
        readonly ModulArtSystem ModulArt;
        private ModulArtLayoutDrawer(ModulArtSystem ModulArt)
            => this.ModulArt = ModulArt ;
        public static ModulArtLayoutDrawer Create(ModulArtSystem ModulArt) => new ModulArtLayoutDrawer(ModulArt) ;

        public void Draw(IGraphics2D G){
            // The plan depth is SystemDepth + 2, because DrawModulArtModule draws 2-deep rails at
            // 0 and at SystemDepth.
            F.DrawRectangle(G, 0, 0, ModulArt.LeftPanelExtra, ModulArt.SystemDepth + 2*1.0f) ;
            // X starts 1 in, so the first module's 2-wide post, drawn from X-1, begins right where
            // the left panel ends.
            float X = 1.0f ;
            X += this.ModulArt.LeftPanelExtra ;
            DrawModulArtModule(G, X, 0, ModulArt.Starter) ;
            X += this.ModulArt.Starter.Width ;
            foreach(var AdderModule in this.ModulArt.Adders){
                DrawModulArtModule(G, X, 0, AdderModule) ;
                X += AdderModule.Width ;
            }//foreach Adder
            // The right panel is placed back from the far end, GetWidth() + 2, by its own width.
            F.DrawRectangle(G, ModulArt.GetWidth() + 2*1 - this.ModulArt.RightPanelExtra, 0, ModulArt.RightPanelExtra, ModulArt.SystemDepth + 2*1.0f) ;
            ModulArt.GetAnnotationManager().Annotations().DimFullWidth.PtA.Create(0, ModulArt.SystemDepth + 2) ;
            ModulArt.GetAnnotationManager().Annotations().DimFullWidth.PtB.Create(ModulArt.GetWidth() + 2*1.0f, ModulArt.SystemDepth + 2) ;
            ModulArt.GetAnnotationManager().Annotations().DimFullWidth.PtText.Create(1+ModulArt.GetWidth()/2, ModulArt.SystemDepth + 20) ;
            ModulArt.GetAnnotationManager().Annotations().DimFullWidth.IsActive = true ;
            // With no adders the starter's own dimension is switched off, so this text moves from
            // SystemDepth+20 to SystemDepth+10, the height that module dimension texts use.
            if(ModulArt.Adders.Count == 0) ModulArt.GetAnnotationManager().Annotations().DimFullWidth.PtText.Y -= 10 ;
            ModulArt.GetAnnotationManager().Annotations().DimFullWidth.Draw(G) ;

            ModulArt.GetAnnotationManager().Annotations().DimFullLength.eDimension = Dimension2D.EnumDimension.Vertical ;
            ModulArt.GetAnnotationManager().Annotations().DimFullLength.PtA.Create(0, 0) ;
            ModulArt.GetAnnotationManager().Annotations().DimFullLength.PtB.Create(0, ModulArt.SystemDepth + 2*1.0f) ;
            ModulArt.GetAnnotationManager().Annotations().DimFullLength.PtText.Create(-15, 1+ModulArt.SystemDepth/2) ;
            ModulArt.GetAnnotationManager().Annotations().DimFullLength.IsActive = true ;
            ModulArt.GetAnnotationManager().Annotations().DimFullLength.Draw(G) ;
            {
                Dimension2D D = new Dimension2D(){ eDimension = Dimension2D.EnumDimension.Vertical } ;
                D.PtA.Create(0, 0) ;
                D.PtB.Create(0, ModulArt.SystemDepth*2+ 2*1.0f - ModulArt.OpenPanelExtraLength + 2.264f) ;
                D.IsActive = true ;
                D.PtText.Create(-30, 2+ModulArt.SystemDepth) ;
                // Both dimensions are shifted by SystemDepth - OpenPanelExtraLength + 2.264, which
                // is the length the second one measures and the same length the elevation panel
                // dimensions horizontally; the first one adds the plan depth SystemDepth+2 to it.
                D.Y = D.Y - (ModulArt.SystemDepth - ModulArt.OpenPanelExtraLength + 2.264f) ;
                D.Draw(G) ;

                D = new Dimension2D(){ eDimension = Dimension2D.EnumDimension.Vertical } ;
                D.PtA.Create(0, 0) ;
                D.PtB.Create(0, ModulArt.SystemDepth - ModulArt.OpenPanelExtraLength + 2.264f) ;
                D.IsActive = true ;
                D.PtText.Create(-15, 1+ModulArt.SystemDepth/2) ;
                D.Y = D.Y - (ModulArt.SystemDepth - ModulArt.OpenPanelExtraLength + 2.264f) ;
                D.Draw(G) ;
            }
        }//Draw

        void DrawModulArtModule(IGraphics2D G, float X, float Y, ModulArtModule ModulArtModule){
            F.DrawRectangle(G, X-1, Y, ModulArtModule.Width+2, 2) ;
            F.DrawRectangle(G, X-1, Y+ModulArt.SystemDepth, ModulArtModule.Width+2, 2) ;
            F.DrawRectangle(G, X-1, Y, 2, ModulArt.SystemDepth + 2) ;
            // The posts are drawn 2 wide from X-1 and X-1+Width; the next module's X is this X
            // plus Width, so a module's right post falls exactly on the next module's left post.
            F.DrawRectangle(G, X-1+ModulArtModule.Width, Y, 2, ModulArt.SystemDepth + 2) ;
            foreach(var Position in ModulArtModule.GetMeshPositions()){
                // Mesh positions are offsets from the module's X; each gets a bar 1.5 wide centred
                // on it and a dashed line running back from Y by SystemDepth -
                // OpenPanelExtraLength. Dash mode is switched off again so the next bar is solid.
                F.DrawRectangle(G, X+Position-0.75f, Y+2, 1.5f, ModulArt.SystemDepth-2) ;
                G.SetDashMode(true) ;
                G.DrawLine(X+Position, Y-ModulArt.SystemDepth + ModulArt.OpenPanelExtraLength, X+Position, Y) ;
                G.SetDashMode(false) ;
            }//foreach MeshPosition
            ModulArtModule.Dimension.PtA.Create(X, ModulArt.SystemDepth+2) ;
            ModulArtModule.Dimension.PtB.Create(X+ModulArtModule.Width, ModulArt.SystemDepth+2) ;
            ModulArtModule.Dimension.PtText.Create(X+ModulArtModule.Width/2, ModulArt.SystemDepth+10) ;
            // Only a lone starter hides its dimension; DimFullWidth then shows the width.
            ModulArtModule.Dimension.IsActive = ModulArtModule == ModulArt.Starter && ModulArt.Adders.Count == 0 ? false : true ;
            ModulArtModule.Dimension.Draw(G) ;
        }//DrawModulArtModule
    }//class ModulArtLayoutDrawer
}//ns
