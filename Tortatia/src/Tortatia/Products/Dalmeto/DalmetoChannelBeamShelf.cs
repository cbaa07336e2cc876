/*
 * Models a shelf level made of two channel beams plus the stored objects the shelf holds. The real
 * beam length is always Width − 2.25, and that value feeds the billed beam code, the side-view
 * rectangle and the 3D cubes. Calculate bills two beams every time and adds one tie only for
 * shelves at least 84 wide. The side view draws stored objects first and the beam rectangle after
 * them. Render wraps both beams and the stored objects in one group under Save/Restore.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.Objects;
using Tortatia.Products.Shared;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Utils.Core;

namespace Tortatia.Products.Dalmeto
{
    public class DalmetoChannelBeamShelf : AbstractShelf
    {
        public const string Name = "DalmetoChannelBeam";

        /// <summary>
        /// This is recomputed by counting Shelf.GetStoredObjectPositions() on every read.
        /// </summary>
        public int TireCount => Shelf.GetStoredObjectPositions().Count();

        public DalmetoChannelBeamShelf()
        {
            PrivateName = "Channel Beam";
            PrivateDescription = "Channel Beam";
            PrivateThickness = 3f;
            ImageLink = "Tortatia/Resources/None.png";
        }

        public override void Calculate(BOM quote, Section section)
        {
            CalculateBeams(quote);
            CalculateBeamTie(quote);
        }

        #region INFORMATION

        public override string Description()
        {
            return "CHANNEL BEAM";
        }

        #endregion INFORMATION

        #region DRAW

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            DrawSideStoredObjects(drawer, y, width);
            DrawSideBeams(drawer, x, y, width);
        }

        public override IEnumerable<float> GetAvailableDepths()
        {

            GenericCollection<float> list = new GenericCollection<float>();
            list.AddRange(GenericService.GetFloats(14f, 48f, 2f));
            return list;
        }

        public override float GetRealShelfWidth(float width)
        {
            // For example, a width of 96 gives 93.75, the same value that CalculateBeams bills.
            return width - 2.25f;
        }

        public override void Render(IDrawer3D drawer)
        {
            float width = GetRealShelfWidth(Shelf.Width);
            float depth = Shelf.Depth;

            drawer.Save();
            drawer.BeginGroup();
            drawer.SetMaterial(MoDrawMaterials.DalmetoOrange);
            
            //Double beams
            drawer.Translate(0.0, 0.5 + 0.625, 0.0);
            drawer.DrawCube(0.0, 0.0, 0.0, 1, width, 3);
            // One beam sits at depth 0 and the other at depth − 1, so both 1-thick beams stay
            // inside the shelf depth.
            drawer.DrawCube(depth - 1, 0.0, 0.0, 1, width, 3);
            drawer.Translate(0.0, -1 * (0.5 + 0.625), 0.0);

            //Stored objects
            RenderStoredObjects(drawer);

            drawer.EndGroup();
            drawer.Restore();
        }

        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            // With no stored object the front view draws nothing.
            IStoredObject storedObject = Shelf.GetStoredObject();

            if (storedObject == null)
                return;

            drawer.Save();

            // This centres the object on the shelf depth. For example, x = 10, depth 36 and an
            // object 40 deep give 10 − 2 = 8.
            drawer.Translate((x - (storedObject.Depth - depth) / 2), y);
            storedObject.DrawFront(drawer);

            drawer.Restore();
        }

        #endregion DRAW

        #region PRIVATE METHODS

        #region CALCULATE

        private void CalculateBeams(BOM quote)
        {
            // The quantity 2 matches the two beams drawn in Render. The length passed is the real
            // shelf width.
            quote.AddProduct(2, BOM.Format("CW.CB1525.{0:0000_8TH}", Shelf.Width - 2.25f));
        }

        private void CalculateBeamTie(BOM quote)
        {
            // Shelves narrower than 84 get no tie. Wider ones get exactly one, sized by depth.
            if (Shelf.Width >= 84)
                quote.AddProduct(1, BOM.Format("CW.CT1525.{0:8TH}", Shelf.Depth));
        }

        #endregion CALCULATE

        #region DRAW

        private static void DrawSideBeams(IGraphics2D drawer, float x, float y, float width)
        {
            // The rectangle starts 1.125 right of x, because 1.25 − 0.125 = 1.125. It is Width −
            // 2.25 long and 3 high.
            drawer.DrawRectangle(x + 1.25f - 0.125f, y, width - 2.25f, 3, Color.Black, Color.White);
        }

        private void DrawSideStoredObjects(IGraphics2D drawer, float y, float width)
        {
            IStoredObject storedObject = Shelf.GetStoredObject();

            if (storedObject == null)
                return;

            drawer.Save();
            drawer.Translate(0, y);

            // Each object gets its own Save/Restore, so the X offsets do not add up from one
            // position to the next.
            foreach (PointF point in GetStoredObjectPositions(storedObject))
            {
                drawer.Save();
                drawer.Translate(point.X, 0);
                storedObject.DrawSide(drawer);
                drawer.Restore();
            }

            drawer.Restore();
        }

        #endregion DRAW

        #endregion PRIVATE METHODS
    }
}
