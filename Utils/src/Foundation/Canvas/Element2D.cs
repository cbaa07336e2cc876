/*
 * One 2D primitive, picked by eElement and stored in public fields. It paints itself on an
 * IGraphics2D at an offset and, for lines only, extrudes into a 3D face. Which fields matter
 * depends on the kind: lines use both points, and arcs use Radius with aStart and aEnd. Circles
 * use Radius, ellipses Radius and RadiusH, and text the text fields.
 */
using Utils.Core;
using Utils.Core3D;

using Foundation.Drawing3D;
using Foundation.Drawing;

namespace Foundation.Canvas
{
    public class Element2D : ICustomObject
    {
        public enum EnumElement
        {
            ELEMENT_ARC,
            ELEMENT_CIRCLE,
            ELEMENT_LINE,
            ELEMENT_ELLIPSE,
            ELEMENT_TEXT
        }

        public EnumElement eElement = EnumElement.ELEMENT_ARC;
        public float X;
        public float Y;
        public float X2;
        public float Y2;
        public float Radius;
        public float RadiusH;
        public float aStart;
        public float aEnd;
        public float Rotation;
        public float TextHeight;
        public string Text;
        public TextAlign HorzAlign;
        public TextAlign VertAlign;

        /// <summary>
        /// Arc angles are stored in radians and converted to degrees for DrawArc.
        /// </summary>
        public void Draw(IGraphics2D G, float OffsetX, float OffsetY)
        {
            switch (eElement)
            {
                case EnumElement.ELEMENT_ARC:
                    G.DrawArc(X + OffsetX, Y + OffsetY, Radius, Radius, (float)MathService.Rad2Deg(aStart), (float)MathService.Rad2Deg(aEnd));
                    break;
                case EnumElement.ELEMENT_CIRCLE:
                    G.DrawCircle(X + OffsetX, Y + OffsetY, Radius, System.Drawing.Color.Black, System.Drawing.Color.White);
                    break;
                case EnumElement.ELEMENT_ELLIPSE:
                    // X, Y is the centre. Centre (10, 10) with radii 4 and 2 gives a box at (6, 8)
                    // sized 8 by 4.
                    G.DrawEllipse(X + OffsetX - Radius, Y + OffsetY - RadiusH, Radius * 2, RadiusH * 2, System.Drawing.Color.Black, System.Drawing.Color.White);
                    break;
                case EnumElement.ELEMENT_LINE:
                    G.DrawLine(X + OffsetX, Y + OffsetY, X2 + OffsetX, Y2 + OffsetY);
                    break;
                case EnumElement.ELEMENT_TEXT:
                    // Text is drawn at the origin after translating and rotating, so Rotation
                    // turns it about its anchor. Save and Restore bracket the doubled height,
                    // rotation flag and transform.
                    G.Save();
                    G.IsTextRotated = true;
                    G.Translate(X + OffsetX, Y + OffsetY);
                    G.TextHeight = TextHeight * 2;
                    G.Rotate(-Rotation);
                    G.DrawText(0, 0, Text, false, HorzAlign, VertAlign);
                    G.Restore();
                    break;
            }
        }

        /// <summary>
        /// Always false, so no element compares equal to anything, itself included.
        /// </summary>
        bool ICustomObject.IsEqual(object Value)
        {
            return false;
        }

        /// <summary>
        /// Only lines produce geometry: a vertical quad along the segment from height 0 to
        /// Block2D.Elevation. Other kinds draw nothing in 3D.
        /// </summary>
        public void Render(IDrawer3D G3D, float x, float y)
        {
            switch (eElement)
            {
                case EnumElement.ELEMENT_LINE:
                    Face F = new Face();
                    F.AddVertex(x + X, y + Y, 0);
                    F.AddVertex(x + X2, y + Y2, 0);
                    F.AddVertex(x + X2, y + Y2, Block2D.Elevation);
                    F.AddVertex(x + X, y + Y, Block2D.Elevation);
                    G3D.DrawFace(F, true, false);
                    break;
            }
        }
    }
}
