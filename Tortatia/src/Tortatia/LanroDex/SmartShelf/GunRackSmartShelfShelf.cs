/*
 * Describes a weapon shelf built on a plain shelf. Its bill of materials adds two parts to the
 * base shelf items: one coded from the width and one sized from the shelf depth and width.
 * Drawings and the 3D render stack the plain shelf, a back stop, side dividers and foam, with
 * everything above the shelf offset by Thickness. CreateProduct passes the Shelf's size,
 * full-depth flag and back height to a GunRackBase. GetZone grows by that same back height.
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
    public class GunRackSmartShelfShelf : SmartShelfShelf
    {
        #region Propriétés et Constructeur
        public const string ID = "GUNRACK";

        public GunRackSmartShelfShelf()
        {
            PrivateName = "WEAPON SHELF";
            PrivateShortName = "QSF";
            PrivateDescription = "WEAPON SHELF";
            PrivateThickness = 0.75f;
            ImageLink = "Tortatia/Resources/Shelves/WEAPON_SHELF.png";
        }
        #endregion

        #region Méthodes
        public override void Calculate(BOM BOM, Section Section)
        {
            // The base class adds its own items first; the two extra parts follow.
            base.Calculate(BOM, Section);
            BOM.AddProduct(1, ProductAPI.Format("C38.137.001.{0:00}", Shelf.Width), "", "", MaterialEnum.Normal);
            // The second part is 1.75 narrower and 0.375 shallower than the shelf, with depth
            // first in its code; a 36 wide, 24 deep shelf gives 23.625 and 34.25.
            var l = Shelf.Width - 1.75f;
            var p = Shelf.Depth - 0.375f;
            BOM.AddProduct(1, ProductAPI.Format("C16.142/{0:8TH}.{1:8TH}", p, l), "", "", MaterialEnum.Normal);
        }

        public override IProduct2 CreateProduct()
        {
            GunRackBase gunRack = new GunRackBase();

            gunRack.SetSize(Shelf.Width, Shelf.Depth, Shelf.Thickness);
            gunRack.SetFullDepth(Shelf.IsFullDepth());
            // GetBackHeight also feeds GetZone, so the product and the layout zone use the same
            // back height.
            gunRack.SetBackHeight(GetBackHeight());

            return gunRack;
        }

        public override string Description()
        {
            return Globalization.GetDocumentText(PrivateDescription);
        }

        public override void DrawFrontFullDepth(IGraphics2D G, float X, float Y, float Depth)
        {
            // After the standard front, everything starts at Y + Thickness. Two 6-high halves
            // leave a 0.5 gap at the center, a gray 0.5 by 5 strip fills it, and two 8 by 4 foam
            // blocks meet at the center. With Depth 24 the halves are 0 to 11.75 and 12.25 to 24.
            DrawFrontStandard(G, X, Y, Depth);

            G.DrawRectangle(X, Y + Thickness, Depth / 2 - 0.25, 6.00, Color.Black, Color.Transparent);
            G.DrawRectangle(X + Depth / 2 + 0.25, Y + Thickness, Depth / 2 - 0.25, 6.00, Color.Black, Color.Transparent);

            G.DrawRectangle(X + Depth / 2 - 0.25, Y + Thickness, 0.5, 5.00, Color.Black, Color.LightGray);

            G.DrawRectangle(X + Depth / 2, Y + Thickness, 8, 4, Color.Black, Color.White);
            G.DrawRectangle(X + Depth / 2 - 8, Y + Thickness, 8, 4, Color.Black, Color.White);
        }

        public override void DrawFrontLeft(IGraphics2D G, float X, float Y, float Depth)
        {
            // Left view: one 6-high outline across the depth and one foam block against the far
            // end; the right view mirrors it, with the block at X.
            G.DrawRectangle(X, Y + Thickness, Depth, 6.00, Color.Black, Color.Transparent);
            G.DrawRectangle(X + Depth - 8, Y + Thickness, 8, 4, Color.Black, Color.White);
        }

        public override void DrawFrontRight(IGraphics2D G, float X, float Y, float Depth)
        {
            G.DrawRectangle(X, Y + Thickness, Depth, 6.00, Color.Black, Color.Transparent);
            G.DrawRectangle(X, Y + Thickness, 8, 4, Color.Black, Color.White);
        }

        public override void DrawSide(IGraphics2D G, float X, float Y, float Width, float Depth)
        {
            // Base side view and back stop come first. The two filled 0.125 bars sit 0.75 in from
            // each edge; width 36 puts them at 0.75 and 35.125.
            base.DrawSide(G, X, Y, Width, Depth);
            DrawSideBackStop(G, X, Y, Width, Depth, false);

            G.DrawRectangle(X + 0.75f, Y + Thickness, 0.125f, 6.00, Color.Black, Color.Black);
            G.DrawRectangle(X + Width - 0.875f, Y + Thickness, 0.125f, 6.00, Color.Black, Color.Black);
            DrawSide_FoamAll(G, X, Y);
        }

        public override RectangleF GetZone(bool IsSide)
        {
            // The zone height adds the back height to Thickness, so it reaches above the shelf
            // itself.
            return new RectangleF(0, 0, 10, Thickness + GetBackHeight());
        }

        public override bool HasBookSupportOption() => false;
        public override bool HasReferenceShelfOption() => false;
        public override bool HasWireBookSupportOption() => false;

        public override void Render(IDrawer3D G3D)
        {
            // The system material is set once, before the five render steps.
            G3D.SetMaterial(Shelf.GetSection().GetSystem().GetSystemMaterial());
            RenderPlainShelf(G3D);
            RenderPlainBackStop(G3D);
            RenderSideDividers(G3D);
            RenderBaseFoam(G3D);
            // The back foam starts at Thickness so it sits on the shelf, and is called with 8 here
            // where the adjustable rack passes 0 and 4.
            RenderBackFoam(G3D, Thickness, 8);
        }

        private void DrawSide_FoamAll(IGraphics2D G, float x, float y)
        {
            // Same 3.09375 spacing as the adjustable gun rack, but each profile is raised by
            // Thickness to sit on the shelf surface.
            for (float dy = 0; dy <= GetRealShelfWidth(Shelf.Width) - 2; dy += 3.09375f)
            {
                DrawSide_FoamSingle(G, x + 0.625f + dy, y + Thickness);
            }
        }

        private void DrawSide_FoamSingle(IGraphics2D G, float x, float y)
        {
            // This outline matches the adjustable rack's profile point for point, so a change to
            // one shape does not carry over to the other.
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
