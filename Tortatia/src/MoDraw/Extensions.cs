/*
 * Adapts System.Drawing colors and points to the Foundation 2D and 3D drawer interfaces. Colors
 * become Color4 values or materials, and points become Vector2 or Vertex3 arrays, before the
 * drawer's own overloads are called. DrawAt and FillCircle put their drawing between Save and
 * Restore, so the translation DrawAt applies does not carry over to later drawing. Circle outlines
 * are built from a Sketch arc and converted to vectors, and both FillCircle and DrawCylinder reuse
 * them.
 */
using System.Drawing.Drawing2D;
using System.Linq;
using DrawingNET;
using Foundation.Canvas;
using OpenTK;

namespace MoDraw
{
    using System.Drawing;
    using System;
    using Foundation.Drawing;
    using OpenTK.Graphics.ES20;
    using Foundation;
    using Foundation.Drawing3D;
    using Vertex3 = Foundation.Drawing3D.Vertex3;

    public static class Extensions
    {
        /// <summary>
        /// Shifts the origin by (x, y) only while drawAction runs. Restore then undoes the
        /// translation, so the caller's drawer keeps its previous origin.
        /// </summary>
        public static void DrawAt(this IDrawer drawer, double x, double y, Action<IDrawer> drawAction)
        {
            drawer.Save();
            drawer.Translate(x, y);
            drawAction(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Builds a Comment2D that runs from the first point to the second, with its text placed at
        /// the second point and centered both ways. It draws through a DrawerGraphics2D adapter.
        /// Coordinates are narrowed to float, so 1.000000001 becomes 1.
        /// </summary>
        public static void DrawComment(this IDrawer drawer, double x1, double y1, double x2, double y2, string text)
        {
            var comment = new Comment2D();
            comment.PtA.Create((float)x1, (float)y1);
            comment.PtB.Create((float)x2, (float)y2);
            comment.PtText.Create((float)x2, (float)y2);
            comment.HorzAlign = TextAlign.Center;
            comment.VertAlign = TextAlign.Center;
            comment.Text = text;
            comment.Draw(new DrawerGraphics2D(drawer));
        }

        /// <summary>
        /// Extrudes a circle centered on the local origin with the given radius. The profile lies
        /// at Z = 0 because the Vector2 conversion fills Z with zero, and elevation is passed as
        /// the extrusion distance.
        /// </summary>
        public static void DrawCylinder(this IDrawer3D drawer, double radius, double elevation)
        {
            var profilePoints = GetCirclePoints(0, 0, radius);
            drawer.DrawExtrusion(profilePoints.ToVector3(), elevation);
        }

        public static void DrawExtrusion(this IDrawer3D drawer, Point[] points, double elevation)
        {
            drawer.DrawExtrusion(points.ToVector3(), elevation);
        }

        public static void DrawFace(this IDrawer3D drawer, Point[] points)
        {
            drawer.DrawFace(points.ToVector3());
        }

        /// <summary>
        /// Converts the points to Vector2 before delegating, which drops each point's Z value.
        /// </summary>
        public static void DrawFillPath(this IDrawer drawer, params Point[] points)
        {
            drawer.DrawFillPath(points.ToVector2());
        }

        /// <summary>
        /// Fills a circle centered at (x, y) rather than at the origin; the center is baked into
        /// the outline points.
        /// </summary>
        public static void FillCircle(this IDrawer drawer, double x, double y, double radius)
        {
            drawer.Save();
            drawer.FillPath(GetCirclePoints(x, y, radius));
            drawer.Restore();
        }

        public static void SetBackColor(this IDrawer drawer, System.Drawing.Color color)
        {
            drawer.SetBackColor(color.ToColor4());
        }

        public static void SetColor(this IDrawer3D drawer, System.Drawing.Color color)
        {
            drawer.SetMaterial(Foundation.Drawing3D.Material3D.GetFromColor(color));
        }

        /// <summary>
        /// Casts to System.Drawing.Color and reuses that overload, so the color becomes a material
        /// in the same way.
        /// </summary>
        public static void SetColor(this IDrawer3D drawer, MoDraw.Color color)
        {
            drawer.SetColor((System.Drawing.Color)color);
        }

        /// <summary>
        /// Goes through System.Drawing.Color because the material is built from that type.
        /// </summary>
        public static void SetColor(this IDrawer3D drawer, Color4 color)
        {
            drawer.SetMaterial(Foundation.Drawing3D.Material3D.GetFromColor(color.ToColor()));
        }


        /// <summary>
        /// Passes a size of zero; the overload below passes the size explicitly.
        /// </summary>
        public static void SetColor(this IDrawer drawer, System.Drawing.Color color)
        {
            drawer.SetColor(color.ToColor4(), 0);
        }

        public static void SetColor(this IDrawer drawer, System.Drawing.Color color, double size)
        {
            drawer.SetColor(color.ToColor4(), size);
        }

        public static void SetFont(this IDrawer drawer, string fontName, double size, System.Drawing.Color color)
        {
            drawer.SetFont(fontName, size, color.ToColor4());
        }

        /// <summary>
        /// Copies the channels as their 0 to 255 byte values without scaling, so ARGB (255, 10, 20,
        /// 30) gives A = 255, R = 10, G = 20, B = 30.
        /// </summary>
        public static Color4 ToColor4(this System.Drawing.Color color)
        {
            return new Color4 { A = color.A, R = color.R, G = color.G, B = color.B };
        }

        public static Vector2[] ToVector2(this Point[] points)
        {
            return (from point in points
                    select new Vector2(point.X, point.Y)).ToArray();
        }

        public static Foundation.Drawing3D.Vertex3[] ToVector3(this Point[] points)
        {
            return (from point in points
                    select new Foundation.Drawing3D.Vertex3(point.X, point.Y, point.Z)).ToArray();
        }

        /// <summary>
        /// Places 2D points on the Z = 0 plane.
        /// </summary>
        public static Vertex3[] ToVector3(this Vector2[] points)
        {
            return (from point in points
                    select new Vertex3(point.X, point.Y, 0)).ToArray();
        }

        /// <summary>
        /// Samples a full 0 to 360 degree arc about (x, y) through Sketch and keeps only the X and
        /// Y of each returned vector.
        /// </summary>
        private static Vector2[] GetCirclePoints(double x, double y, double radius)
        {
            var sketch = new Sketch();
            sketch.AddArc((float)x, (float)y, (float)radius, 0, 360, 5);
            return (from v in sketch.GetVectors()
                    select new Vector2(v.X, v.Y)).ToArray();
        }
    }
}
