/*
 * Models a two-leaf cabinet door on one side of a section. GetCabinetDoors sizes and places a left
 * and a right door as the section asks, adjusting for Quadra L and fixed unit systems. Calculate
 * adds one product line to a BOM. DrawFront and DrawSide draw the door in 2D and Render draws it
 * in 3D, splitting its width into two leaves with a handle.
 */
using Foundation.Canvas;
using System.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Utils.Core3D;
using System.Collections.Generic;
using Tortatia.MoSystems.QuadraL;
using Tortatia.MoSystems.Stationary;

namespace Tortatia.Products.Shared
{
    public class CabinetDoor
    {
        /// <summary>
        /// Position holds the door's origin and orientation, and its Z offsets both 2D drawings
        /// vertically.
        /// </summary>
        public Position3D Position = new Position3D();
        public Size3D Size = new Size3D(0, 0, 0);

        public void Calculate(BOM quote, string color)
        {
            // Height is argument 0 and Width is argument 1 of the code format, so the width
            // appears first in the code.
            quote.AddProduct(1, BOM.Format("QS.DRSMI.{1:8TH}.{0:0000_8TH}A", Size.Height, Size.Width)
                , "", color, Material.MaterialEnum.Normal);
        }

        public void DrawFront(IGraphics2D drawer, float x, float y)
        {
            // The front view draws the door's depth as its width, offset by Position.Z.
            drawer.DrawRectangle(x, y + Position.Z, Size.Depth, Size.Height, Color.Black, Color.LightGray);
        }

        public void DrawSide(IGraphics2D drawer, float x, float y)
        {
            y += Position.Z;
            drawer.Save();
            drawer.Translate(x, y);
            // Each leaf is half the width less 0.5 and the height less 1, inset by 0.5. A 36 by 80
            // door gives leaves 17.5 by 79 at x 0.5 and 18, together spanning 0.5 to 35.5.
            float width = Size.Width / 2 - 0.5f;
            float height = Size.Height - 1;
            drawer.Translate(0.5f, 0.5f);
            drawer.DrawRectangle(0, 0, width, height, Color.Black, Color.LightGray);
            drawer.DrawRectangle(width, 0, width, height, Color.Black, Color.LightGray);
            DrawSideHandle(drawer, width + 2.436f, 39.145f);
            drawer.Restore();
        }

        /// <summary>
        /// Starts from a size whose last dimension is the shelving height less the base height plus
        /// the kick strip, and uses that base-plus-kick value as the doors' Z. For example, a base
        /// of 3 and a kick strip of 4 give 7, and a shelving height of 90 leaves 83.
        /// </summary>
        public static List<CabinetDoor> GetCabinetDoors(Section section)
        {
            List<CabinetDoor> cabinetDoors = new List<CabinetDoor>();
            Size3D size = new Size3D();
            BaseSystem system = section.GetSystem();
            float height = system.Shelving().GetBaseHeight() +section.KickStrip.Value.GetHeight();
            size.SetSize(section.Height, 1, section.ShelvingHeight.Value - height);

            // Quadra L patch, CabinetStyle or SmartShelf.
            var quadraL = system as Tortatia.MoSystems.QuadraL.QuadraLSystem;
            if (quadraL != null)
            {
                switch(quadraL.QuadraLShelving())
                {
                    case QuadraLSystem.QuadraLShelvingEnum.CabinetStyle:
                        // A mobile carriage drops the Z to the kick strip alone and makes the door
                        // 2 taller than the shelving height. A fixed carriage takes the shelving
                        // height but keeps the Z computed above.
                        if (section.Carriage.IsMobile)
                        {
                            height = section.KickStrip.Value.GetHeight();
                            size.Height = section.ShelvingHeight.Value + 2;
                        }
                        else
                        {
                            size.Height = section.ShelvingHeight.Value;
                        }
                        break;
                    case QuadraLSystem.QuadraLShelvingEnum.SmartShelf:
                        // Nothing to do, default.
                        break;
                }
            }

            // Fixed Unit Systems patch, CabinetStyle.
            var fixedUnitSystem = system as FixedUnitSystem;
            if (fixedUnitSystem != null)
            {
                // For this shelving on a fixed unit system, the Z keeps the same formula but the
                // size takes the full shelving height.
                if (system.Shelving().GetName() == "CabinetStyle")
                {
                    height = system.Shelving().GetBaseHeight() + section.KickStrip.Value.GetHeight();
                    size.SetSize(section.Height, 1, section.ShelvingHeight.Value);
                }
            }

            // The left door stands at y equal to the section height, turned -90 about Z; the right
            // door stands at x equal to the shelf depth, turned 90.
            if (section.HasLeftCabinetDoor)
            {
                CabinetDoor leftWraper = new CabinetDoor();
                leftWraper.Size.SetSize(size);
                leftWraper.Position.SetPosition(0, section.Height, height);
                leftWraper.Position.SetOrientation(0, 0, -90);
                cabinetDoors.Add(leftWraper);
            }
            if (section.HasRightCabinetDoor)
            {
                CabinetDoor rightWraper = new CabinetDoor();
                // Back-to-back sections span two shelf depths, so a depth of 12 puts the right
                // door at x 24.
                float Depth = section.IsBackToBack() ? section.GetShelfDepth() * 2 : section.GetShelfDepth();
                rightWraper.Size.SetSize(size);
                rightWraper.Position.SetPosition(Depth, 0, height);
                rightWraper.Position.SetOrientation(0, 0, 90);
                cabinetDoors.Add(rightWraper);
            }
            return cabinetDoors;
        }

        /// <summary>
        /// Renders the same two leaves as DrawSide, as 0.5-thick cubes, with the handle at the same
        /// offset from the second leaf.
        /// </summary>
        public void Render(IDrawer3D drawer)
        {
            drawer.Save();
            float width = Size.Width / 2 - 0.5f;
            float height = Size.Height - 1;
            drawer.SetOrigin(Position.X, Position.Y, Position.Z, Position.XRot, Position.YRot, Position.ZRot);
            drawer.Translate(0.5, -0.5, 0.5);
            drawer.DrawCube(0, 0, 0, width, 0.5, height);
            drawer.DrawCube(width, 0, 0, width, 0.5, height);
            RenderHandle(drawer, width + 2.436f, 39.145f);
            drawer.Restore();
        }

        /// <summary>
        /// Draws the handle plate and a filled circle 5.09 along it, matching the plate and
        /// cylinder that RenderHandle builds in 3D.
        /// </summary>
        private static void DrawSideHandle(IGraphics2D drawer, float x, float y)
        {
            drawer.Save();
            drawer.Translate(x, y);
            drawer.DrawRectangle(-0.7039999961853027, 0, 1.4079999923706055, 6.302999973297119, Color.Black, Color.White);
            drawer.DrawCircle(0, 5.09f, 0.3225f, Color.Black, Color.Black);
            drawer.Restore();
        }

        private static void RenderHandle(IDrawer3D drawer, float x, float z)
        {
            drawer.Save();
            drawer.SetOrigin(x, -0.5, z, 90, 0, 0);
            drawer.SetMaterial(MoDrawMaterials.Black);
            drawer.DrawCube(-0.7039999961853027f, 0, 0, 1.4079999923706055, 6.302999973297119, 0.05000000074505806);
            drawer.Translate(0, 5.090000152587891, 0);
            drawer.SetMaterial(MoDrawMaterials.LightGray);
            drawer.DrawCylinder(-0.3225f, -0.3225f, 0, 0.645f, 0.645f, 0.1f);
            drawer.Restore();
        }
    }
}
