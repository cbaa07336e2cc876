/*
 * Defines the heavy duty slotted shelf as a QSS subclass, with the same additions QSHD makes to
 * QS. In the side drawing it adds a 0.5-high strip from Y - 0.5 to Y, and it grows the non-side
 * zone by 0.5 on that same side. It renders heavy supports after the slotted shelf and offers only
 * supported mountings. The QSS back stop, divider and front stop logic is inherited unchanged, and
 * Format8th is switched off.
 */
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using AlsaRo.SmartShelf;
using Utils.Core;
using static Tortatia.Products.Shared.ShelfSupport;

namespace Tortatia.MoSystems.SmartShelf
{
    public class QSSHDSmartShelfShelf : QSSSmartShelfShelf
    {
        public const string Id = "QSSHD";

        public QSSHDSmartShelfShelf()
        {
            Format8th = false;
            PrivateName = "QSSHD Heavy Duty Slotted Shelf";
            PrivateShortName = Id;
            PrivateDescription = "HEAVY DUTY SLOTTED SHELF";
            PrivateThickness = 0.75f;
        }

        public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
        {
            // The strip is drawn before base.DrawSide, so the slotted shelf, back stop and
            // dividers paint over it where they overlap.
            G.DrawRectangle(X, Y - 0.5f, Width, 0.5, Color.Black, Color.DarkGray);
            base.DrawSide(G, X, Y, Width, Depth);
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> c = new GenericCollection<ShelfSupportOption>();
            c.Add(ShelfSupportOption.BackToBackSupported());
            c.Add(ShelfSupportOption.FullDepthSupported18());
            c.Add(ShelfSupportOption.FullDepthSupported20());
            return c;
        }

        public override SupportType GetSupportType(SupportType SupportType)        
        {
            // The argument is not used; every request gets SUPPORTED.
            return SupportType.SUPPORTED;
        }

        public override RectangleF GetZone(bool IsSide)
        {
            RectangleF zone = base.GetZone(IsSide);

            if (!IsSide)
            {
                // Y drops by 0.5 and Height rises by 0.5, keeping the bottom edge fixed: Y 4 with
                // Height 0.75 becomes Y 3.5 with Height 1.25, still ending at 4.75.
                zone = new RectangleF(zone.X, zone.Y - 0.5f, zone.Width, zone.Height + 0.5f);
            }

            return zone;
        }

        public override void Render(IDrawer3D G3D)
        {
            // The full QSS slotted render, with its back stop, dividers and front stop, runs
            // before the heavy supports are added.
            base.Render(G3D);
            RenderHeavySupports(G3D);
        }
    }
}
