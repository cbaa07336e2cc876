/*
 * Wraps a library mesh product. Each quote or 3D render builds a fresh ProductRef from Color,
 * Width and Depth and delegates to it. The 2D front and side views instead draw line segments
 * loaded from resources and stretch them to this mesh's size. Render stores the library geometry
 * in a block named from Width, Depth and Color, so equal meshes use the same block name.
 */
using System;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDesigner;
using Tortatia.MoDesigner.Products;
using MoDraw;
using Tortatia.MoMoney;

namespace Tortatia.Products.Agriculture4D
{
    public class SingleWireMesh : Product
    {
        public string Color { get; set; }

        public double Width { get; set; }

        public double Depth { get; set; }

        protected ProductRef CreateProductRef()
        {
            var productRef = MoDesigner.Library.CreateProduct("Dalmeto.Mesh2");
            productRef.InitializeDefaultProperties();
            // The color is passed wrapped in single quotes, while Width and Depth are passed as
            // numbers.
            productRef.SetProperty("Color", "'" + Color + "'");
            productRef.SetProperty("Width", Width);
            productRef.SetProperty("Depth", Depth);
            return productRef;
        }

        public override void Calculate(BOM quote)
        {
            var productRef = CreateProductRef();
            // Quoting is left to the library product.
            productRef.Calculate(quote);
        }

        public override void DrawFront(IDrawer drawer)
        {
            var segments = Helper.GetSegments(Resource.Segments_Mesh_Front);

            drawer.Save();

            drawer.Translate(Depth/2, 0);
            // The segments are scaled in X by Depth/48, so a Depth of 48 leaves them as stored.
            // The Translate comes first, so the Depth/2 shift itself is not scaled.
            drawer.Scale(Depth/48d, 1);

            foreach (var segment in segments)
                drawer.DrawLine(segment.V1.X, segment.V1.Y, segment.V2.X, segment.V2.Y);

            drawer.Restore();
        }

        public override void DrawSide(IDrawer drawer)
        {
            var segments = Helper.GetSegments(Resource.Segments_Mesh_Side);

            drawer.Save();

            drawer.Translate(Location.X, 0);
            // Here X is scaled by Width/45.25 after moving to Location.X, so a Width of 45.25
            // draws the stored segments unchanged.
            drawer.Scale(Width/45.25, 1);

            foreach (var segment in segments)
                drawer.DrawLine(segment.V1.X, segment.V1.Y, segment.V2.X, segment.V2.Y);

            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            var productRef = CreateProductRef();
            drawer.Save();
            Place(drawer);

            var blockName = GetBlockName();
            drawer.CreateBlock(blockName, x => productRef.DrawThreeD(new MoDesignerDrawer3D(x)));
            drawer.InsertBlock(blockName);

            drawer.Restore();
        }

        private string GetBlockName()
        {
            // Invariant formatting keeps a dot as the decimal separator whatever the current
            // culture. For example, Width 45.25, Depth 48 and Color Red give
            // SingleWireMesh.45.25.48.Red.
            return FormattableString.Invariant($"SingleWireMesh.{Width}.{Depth}.{Color}");
        }
    }
}
