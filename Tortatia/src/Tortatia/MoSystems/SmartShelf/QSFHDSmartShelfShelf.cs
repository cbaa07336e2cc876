/*
 * Heavy-duty plain box variant of QSF that uses plain numeric formatting, is 0.75 thick, and rests
 * on supports rather than hooks. It offers back-to-back and full-depth 18 and 20 supported options
 * and always reports SUPPORTED. It draws a 0.5 strip under the shelf in side view, extends its
 * front zone down by 0.5, and renders heavy supports after the base 3D render.
 */
using AlsaRo.SmartShelf;
using ProductsNET;
using System.Drawing;
using Tortatia.MoMoney;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
    /// <summary>
    /// Smart Class: QSFHD Heavy Duty Plain Box Shelf
    /// </summary>
    public class QSFHDSmartShelfShelf : QSFSmartShelfShelf
    {
        public const string Id = "QSFHD";

        public QSFHDSmartShelfShelf()
        {
            Format8th = false;
            PrivateName = "QSFHD Heavy Duty Plain Box Shelf";
            PrivateShortName = Id;
            PrivateDescription = "HEAVY DUTY PLAIN BOX SHELF";
            PrivateThickness = 0.75F;
        }
        #region "033. APP7 - Quote"

        #endregion"
        #region "035. APP9 - Draw"

        public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
        {
            //Side Drawing for overlapping top and back supports
            G.DrawRectangle(X, Y - 0.5F, Width, 0.5, Color.Black, Color.DarkGray);
            // The strip from Y - 0.5 to Y is drawn before the base side view, so the base drawing
            // is laid over it.
            base.DrawSide(G, X, Y, Width, Depth);
        }

        #endregion
        #region "036. APP10 - Options"
        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> available_shelf_supports = new GenericCollection<ShelfSupportOption>();
            available_shelf_supports.Add(ShelfSupportOption.BackToBackSupported());
            available_shelf_supports.Add(ShelfSupportOption.FullDepthSupported18());
            available_shelf_supports.Add(ShelfSupportOption.FullDepthSupported20());
            return available_shelf_supports;
        }
        public override ShelfSupport.SupportType GetSupportType(ShelfSupport.SupportType SupportType)
        {
            // Returns SUPPORTED whatever type is asked for.
            return ShelfSupport.SupportType.SUPPORTED;
        }

        public override RectangleF GetZone(bool IsSide)
        {
            
            //  Front is 0.5" less 
            var zone = base.GetZone(IsSide);
            // Only the front zone changes: Y moves down 0.5 and the height grows by 0.5, so the
            // top edge stays put. A base zone with Y 0 and height 0.75 becomes Y -0.5 with height
            // 1.25.
            if (IsSide == false)
                zone = new RectangleF(zone.X, zone.Y-0.5F, zone.Width, zone.Height+0.5F);
            return zone;
        }
        #endregion
        #region "037. APP11 - Render"
        public override void Render(IDrawer3D G3D)
        {
            base.Render(G3D);
            // Heavy supports are rendered after the base shelf, on the same drawer.
            RenderHeavySupports(G3D);
        }
        #endregion
    }
}
