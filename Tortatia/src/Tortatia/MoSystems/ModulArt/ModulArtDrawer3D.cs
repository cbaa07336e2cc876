/*
 * Draws a whole ModulArt system in 3D: the starter module at the origin, each adder module shifted
 * along X by the summed widths before it, then the two side panels. Every module goes through the
 * same routine, which builds a frame, plus a slide and a panel at each mesh position, and adds a
 * top face when the module asks for one. The outer Save and Restore keep the system material and
 * transforms from reaching the caller.
 */
using Tortatia.MoParts;
using Foundation.Drawing3D;
using Utils.Core3D;

namespace Tortatia.MoSystems.ModulArt
{
    class ModulArtDrawer3D
    {
        private readonly ModulArtSystem ModulArt;

        public ModulArtDrawer3D(ModulArtSystem ModulArtSystem)
        {
            ModulArt = ModulArtSystem;
        }

        public void Render(IDrawer3D G3D)
        {
            // Running X offset: with a starter 36 wide and adders 36 and 24 wide, the adders start
            // at 36 and 72.
            var PosX = 0f;
            G3D.Save();
            G3D.SetMaterial(ModulArt.GetSystemMaterial());
            RenderModulArtModule(G3D, ModulArt.Starter);
            PosX += ModulArt.Starter.Width;
            foreach (var Adder in ModulArt.Adders)
            {
                // Each adder gets its own Save and Restore so the translate does not add up across
                // the loop.
                G3D.Save();
                G3D.Translate(PosX, 0, 0);
                RenderModulArtModule(G3D, Adder);
                G3D.Restore();
                PosX += Adder.Width;
            }

            RenderSidePanel(G3D, 0, ModulArt.LeftPanel);
            RenderSidePanel(G3D, ModulArt.GetWidth() - ModulArt.LeftPanelExtra - ModulArt.RightPanelExtra, ModulArt.RightPanel);
            G3D.Restore();
        }

        private void RenderModulArtModule(IDrawer3D G3D, ModulArtModule ModulArtModule)
        {
            var Frame = new ModulArtFrame();
            var Panel = new ModulArtPanel();
            var Slide = new ModulArtSlide();

            Frame.SetSize(ModulArtModule.Width, ModulArt.SystemDepth, ModulArt.SystemHeight);
            Frame.Render(G3D);
            // Panels are lifted 5.125 and slides sit at SystemHeight - 3; with SystemHeight 72 the
            // slide is at 69 and the panel body is 62.5625 tall.
            Panel.SetSize(0, ModulArt.SystemDepth - 2, ModulArt.SystemHeight - 9.4375f);
            Slide.SetSize(0, ModulArt.SystemDepth, 0f);
            foreach (var PanelPosition in ModulArtModule.GetMeshPositions())
            {
                Slide.Render(G3D, PanelPosition, 0, ModulArt.SystemHeight - 3, 0, 0, 0);
                Panel.Render(G3D, PanelPosition, 0, 5.125f, 0, 0, 0);
            }

            if (ModulArtModule.Top)
            {
                FaceBuilder.Create(ModulArtModule.Width, ModulArt.SystemDepth).Render(G3D, 0, 0, ModulArt.SystemHeight, 0, 0, 0);
            }
        }

        private void RenderSidePanel(IDrawer3D G3D, float X, ModulArtSystem.PanelType Panel)
        {
            switch (Panel)
            {
                case(ModulArtSystem.PanelType.Plain):
                    // An X of exactly 0 means the left edge and becomes -1.1; any other X moves
                    // 1.1 the other way. Values other than Plain and Mesh draw nothing.
                    X = X == 0 ? -1.1f : X + 1.1f;
                    FaceBuilder.Create(ModulArt.SystemHeight - 10, ModulArt.SystemDepth).Render(G3D, X, 0, 10, 0, -90, 0);
                    break;
                case(ModulArtSystem.PanelType.Mesh):
                    X = X == 0 ? -1.1f : X + 1.1f;
                    FaceBuilder.Create(ModulArt.SystemHeight - 10, ModulArt.SystemDepth).Render(G3D, X, 0, 10, 0, -90, 0);
                    var MeshPanel = new ModulArtMeshPanel();
                    MeshPanel.SetSize(0, ModulArt.SystemDepth, ModulArt.SystemHeight - 10);
                    MeshPanel.Render(G3D, X, 0, 10, 0, 0, 0);
                    break;
            }
        }
    }
}
