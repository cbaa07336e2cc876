/*
 * Builds one sliding panel from its parts on every Render: a frame of 1.5 bars, two mesh sheets, a
 * handle, a label, two wheels and a rail. SetSize keeps Depth and Height but forces Width to 1.5,
 * and every sub-part is placed from these. The handle sits at height 30.5 and the label at
 * 45.9375.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;

namespace Tortatia.MoSystems.ModulArt
{
    class ModulArtPanel : Part
    {
        public override void Render(IDrawer3D G3D)
        {
            var MeshPanel = new ModulArtMeshPanel();
            var Label = new ModulArtLabel();
            var Wheels = new ModulArtWheel();
            var Rail = new ModulArtRail();

            // The mesh sheets are 3 smaller each way so that they fit inside the 1.5 frame bars,
            // where they start.
            MeshPanel.SetSize(0, Depth - 3, Height - 3);
            Label.SetSize(0, 0, 0);
            Wheels.SetSize(0, 0, 0);
            Rail.SetSize(0, Depth - 3, 0);

            // Bottom Left
            G3D.DrawCube(-Width / 2, 0, 1.5, Width, 1.5, Height - 3);
            // Top Left
            G3D.DrawCube(-Width / 2, Depth - 1.5f, 1.5, Width, 1.5, Height - 3);
            // Bottom Right
            G3D.DrawCube(-Width / 2, Depth / 2, 1.5, Width, 1.5, Height - 3);
            // Top Right
            G3D.DrawCube(-Width / 2, Depth / 2 - 1.5f, 1.5, Width, 1.5, Height - 3);
            // Bottom Horizontal Bar
            G3D.DrawCube(-Width / 2, 0, 0, Width, Depth, 1.5f);
            // Top Horizontal Bar
            G3D.DrawCube(-Width / 2, 0, Height - 1.5f, Width, Depth, 1.5f);
            // Top Horizontal Panel
            G3D.DrawCube(-Width / 2, 0, Height, Width, Depth, 1.3125f);
            // Inner Protection
            G3D.DrawCube(-Width / 2, 0, Height + 1 + 0.3125f, Width, 0.1f, 1.375f);

            // Right Mesh Panel
            MeshPanel.Render(G3D, -0.8f, 1.5f, 1.5f, 0f, 0f, 0f);

            // Left Mesh Panel
            MeshPanel.Render(G3D, 0.8f, 1.5f, 1.5f, 0f, 0f, 0f);
            // Handle
            ModulArtHandle.Instance.Render(G3D, -0.5f, 0f, 30.5f, -90f, 0f, -90f);
            // Label
            Label.Render(G3D, -0.5f, 0f, 45.9375f, -90f, 0f, -90f);

            // Left Wheels
            Wheels.Render(G3D, -0.5f, 1.5f, 0, 90f, 0f, 90f);

            // Right Wheels
            Wheels.Render(G3D, -0.5f, Depth - 1.5f, 0, 90f, 0f, 90f);

            // The -5.125 cancels the 5.125 lift the drawer gives each panel, so the rail sits at
            // the module base, spanning from 3 to Depth.
            Rail.Render(G3D, 0f, 3f, -5.125f, 0f, 0f, 0f);
        }

        public override void SetSize(float Width, float Depth, float Height)
        {
            base.SetSize(1.5f, Depth, Height);
        }
    }
}
