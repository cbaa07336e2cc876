/*
 * Describes a long gun support. It adds one width-coded part to the bill of materials and builds a
 * GunRackAdjustable product sized from the Shelf. Front views draw a 0.25 upright with a 4 by 4
 * foam block. The side view draws a bar with repeated foam profiles, and the 3D render draws the
 * upright plus back foam. The constructor's thickness of 4 matches the 4-unit height used in every
 * drawing.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using AlsaRo.SmartShelf;
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Shared;
using ProductsNET;
using System.Drawing;
using Utils.Core;
using Section = Tortatia.Products.Shared.Section;

namespace Tortatia.MoSystems.SmartShelf
{
    public class GunRackAdjustableSmartShelfShelf : SmartShelfShelf
    {
        #region Propriétés et Constructeur
        public const string ID = "GUNRACK-LAT";

        public GunRackAdjustableSmartShelfShelf()
        {
            PrivateName = "LONG GUN SUPPORT";
            PrivateShortName = "QSF";
            PrivateDescription = "LONG GUN SUPPORT";
            PrivateThickness = 4;
            ImageLink = "Tortatia/Resources/Shelves/LONG_GUN_SUPPORT.png";
        }
        #endregion

        #region Méthodes
        public override void Calculate(BOM BOM, Section Section)
        {
            // Only the shelf width goes into the part code; the installation code and color are
            // passed as empty strings.
            BOM.AddProduct(1, ProductAPI.Format("00.110.016.{0:00}", Shelf.Width), "", "", MaterialEnum.Normal);
        }

        public override IProduct2 CreateProduct()
        {
            GunRackAdjustable gunRack = new GunRackAdjustable();

            // Passes the Shelf's own Thickness, so the product gets whatever thickness the Shelf
            // holds.
            gunRack.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);

            return gunRack;
        }

        public override string Description()
        {
            // Returns the localized fixed description, with no dimensions in it.
            return Globalization.GetDocumentText(PrivateDescription);
        }

        public override void DrawFrontFullDepth(IGraphics2D G, float X, float Y, float Depth)
        {
            // The upright starts 1.25 from X and is 0.25 wide; the foam block follows it directly
            // at X + 1.5.
            G.DrawRectangle(X + 1.25f, Y, 0.25, 4, Color.Black, Color.White);
            G.DrawRectangle(X + 1.25f + 0.25f, Y, 4, 4, Color.Black, Color.White);
        }

        public override void DrawFrontLeft(IGraphics2D G, float X, float Y, float Depth)
        {
            G.DrawRectangle(X + 1.25f, Y, 0.25, 4, Color.Black, Color.White);
            // In the left view the foam block sits at the far end instead, ending 1.5 before X +
            // Depth; Depth 24 places it from 18.5 to 22.5.
            G.DrawRectangle(X + Depth - 5.5f, Y, 4, 4, Color.Black, Color.White);
        }

        public override void DrawFrontRight(IGraphics2D G, float X, float Y, float Depth)
        {
            G.DrawRectangle(X + 1.25f, Y, 0.25, 4, Color.Black, Color.White);
            G.DrawRectangle(X + 1.25f + 0.25f, Y, 4, 4, Color.Black, Color.White);
        }

        public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
        {
            // The bar starts 0.75 in from X, spans the width GetRealShelfWidth returns and is 4
            // high.
            G.DrawRectangle(X + 0.75f, Y, GetRealShelfWidth(Width), 4, Color.Black, Color.White);
            DrawSide_FoamAll(G, X, Y);
        }

        public override RectangleF GetZone(bool IsSide)
        {
            return new RectangleF(0, 0, 10, Thickness);
        }

        public override bool HasBookSupportOption() => false;
        public override bool HasReferenceShelfOption() => false;
        public override bool HasWireBookSupportOption() => false;

        public override void Render(IDrawer3D G3D)
        {
            G3D.Save();
            G3D.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());
            // Translations accumulate between Save and Restore: the upright is drawn at x 1.25 and
            // the back foam at x 1.5, matching the front-view offsets. Restore returns the drawer
            // to the caller's origin.
            G3D.Translate(1.25, 0, 0);
            G3D.DrawCube(0, 0, 0, 0.25, Shelf.Width, 4);
            G3D.Translate(0.25, 0, 0);
            RenderBackFoam(G3D, 0, 4);
            G3D.Restore();
        }

        private void DrawSide_FoamAll(IGraphics2D G, float x, float y)
        {
            // Profiles repeat every 3.09375 while the offset stays within 2 of the usable width; a
            // usable width of 10 gives offsets 0, 3.09375 and 6.1875, and stops because 9.28125 is
            // past 8.
            for (float dy = 0; dy <= GetRealShelfWidth(Shelf.Width) - 2; dy += 3.09375f)
            {
                DrawSide_FoamSingle(G, x + 0.625f + dy, y);
            }
        }

        private void DrawSide_FoamSingle(IGraphics2D G, float x, float y)
        {
            // The outline is closed by repeating its first point and spans 0 to 2.875 in x and 0
            // to 4.25 in y; the four lines then divide it at 0.5, 1.125, 1.75 and 2.375 from x.
            GenericCollection<PointF> points = new GenericCollection<PointF>();

            points.Add(new PointF(x + 0.25f, y + 0));
            points.Add(new PointF(x + 0.5f + 1.875f + 0.25f, y + 0));
            points.Add(new PointF(x + 0.5f + 1.875f + 0.50f, y + 4));
            points.Add(new PointF(x + 0.5f + 1.875f, y + 4));
            points.Add(new PointF(x + 0.5f + 1.25f, y + 4.25f));
            points.Add(new PointF(x + 0.5f + 0.625f, y + 4.25f));
            points.Add(new PointF(x + 0.5f, y + 4));
            points.Add(new PointF(x, y + 4));
            points.Add(new PointF(x + 0.25f, y + 0));

            G.DrawPolygon(points, Color.Black, Color.White);
            G.DrawLine(x + 0.5f, y + 0, x + 0.5f, y + 4);
            G.DrawLine(x + 0.5f + 0.625f, y + 0.25f, x + 0.5f + 0.625f, y + 4);
            G.DrawLine(x + 0.5f + 1.25f, y + 0.25f, x + 0.5f + 1.25f, y + 4);
            G.DrawLine(x + 0.5f + 1.875f, y + 0, x + 0.5f + 1.875f, y + 4);
        }
        #endregion
    }
} // Tortatia.MoSystems.SmartShelf
