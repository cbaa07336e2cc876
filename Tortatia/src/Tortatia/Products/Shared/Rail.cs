/*
 * Floor rail at Position, with GetPosA and GetPosB giving its lower and upper edges. SmartTrack
 * sets the upper edge first, then anti-tip and front or back decide the rest. The 2D view draws a
 * solid one-unit bar centred on Position and, for anti-tip rails that are not low profile, an
 * extra line at the extended edge. The 3D view draws a cube spanning those edges over Length and
 * dropped by FloorHeight. The three fields marked ExcludeField are kept apart from the serialized
 * rail data.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using System.Drawing;
using Utils.Serializer;

namespace Tortatia.Products.Shared
{
    public class Rail
    {
        [ExcludeField]
        public float FloorHeight = 0;

        [ExcludeField]
        public bool IsFront = false;

        [ExcludeField]
        public float Length = 0;

        public float Position;

        public bool HasAntiTip;

        public bool HasSmartTrack;

        public bool IsLowProfile;

        public static Rail Create(float position)
        {
            var rail = new Rail();
            rail.Position = position;
            return rail;
        }

        /// <summary>
        /// The bar spans from Position − 0.5 to Position + 0.5, offset by y.
        /// </summary>
        public void DrawRail(IGraphics2D drawer, float x, float y, float width, bool isFront)
        {
            drawer.DrawRectangle(x, y + Position - 0.5f, width, 1, Color.Black, Color.Black);
            this.DrawRailAntiTip(drawer, x, y, width, isFront);
        }

        private void DrawRailAntiTip(IGraphics2D drawer, float x, float y, float width, bool isFront)
        {
            if (!HasAntiTip)
            {
                return;
            }

            if (IsLowProfile)
            {
                return;
            }

            // Front rails mark the upper edge, where GetPosB adds 40/16; back rails mark the lower
            // edge, where GetPosA subtracts 40/16.
            if (isFront)
            {
                drawer.DrawLine(x, y + GetPosB(true), x + width, y + GetPosB(true));
                return;
            }

            drawer.DrawLine(x, y + GetPosA(false), x + width, y + GetPosA(false));
        }

        /// <summary>
        /// At Position 10 this gives 8.9375 without anti-tip, 8.875 for a front anti-tip rail and
        /// 7.5 for a back one.
        /// </summary>
        public float GetPosA(bool isFront)
        {
            if (!HasAntiTip)
            {
                return Position - (17f / 16f);
            }
            if (isFront)
            {
                return Position - (18f / 16f);
            }
            return Position - (40f / 16f);
        }

        /// <summary>
        /// SmartTrack is checked before anti-tip, so it always gives Position + 8. Otherwise, at
        /// Position 10, the result is 11.0625 without anti-tip, 12.5 for a front anti-tip rail and
        /// 11.125 for a back one.
        /// </summary>
        public float GetPosB(bool isFront)
        {
            if (HasSmartTrack)
            {
                return Position + 8f;

            }
            if (!HasAntiTip)
            {
                return Position + (17f / 16f);
            }
            if (isFront)
            {
                return Position + (40f / 16f);
            }
            return Position + (18f / 16f);
        }

        public void Render(IDrawer3D drawer)
        {
            drawer.SetMaterial(MoDrawMaterials.RailsMaterial);
            // Uses the IsFront field rather than a parameter. At Position 10 without anti-tip, the
            // cube runs from 8.9375 with a depth of 2.125, and from −FloorHeight up to 0.
            drawer.DrawCube(0, GetPosA(this.IsFront), -this.FloorHeight, Length, GetPosB(this.IsFront) - GetPosA(this.IsFront), this.FloorHeight);
        }
    }
}
