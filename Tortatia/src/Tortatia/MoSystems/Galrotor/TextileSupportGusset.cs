/*
 * Produces the gusset plates under the textile support shelves of a shelving carriage in three
 * forms: bill-of-materials lines, a dashed 2D side outline, and 3D plates with flaps. A separate
 * triangle-mesh builder handles extruded profiles and holed sloped plates. GetPositions and
 * GetProfile drive every output: positions set how many gussets are counted and at which section
 * boundaries they are rendered. The profile polygon depends on whether the carriage is fixed or
 * mobile and single- or double-face, and it feeds both the side drawing and the 3D plates.
 * TextileSupportMesh accumulates vertices and triangles over successive AddProfile and
 * AddSlopePlate calls, orienting each triangle against an outward hint, and Render hands the whole
 * collected mesh to the drawer at once.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utils.Core;
using Utils.Core3D;

namespace Tortatia.MoSystems.Galrotor
{
    /// <summary>
    /// Bill of materials, side drawing and 3D rendering of the gussets
    /// supporting a textile shelf on a carriage.
    /// </summary>
    public static class TextileSupportGusset
    {
        /// <summary>
        /// Part-number patterns are filled with the depth from GetDepth through BOM.Format.
        /// Calculate uses left, right and middle for single-face carriages and the double-face
        /// pattern otherwise.
        /// </summary>
        public const string RightFormat = "19.200.065.{0:8TH}";
        public const string LeftFormat = "19.200.066.{0:8TH}";
        public const string MiddleFormat = "19.200.065.{0:8TH}";
        public const string DoubleFaceFormat = "19.200.067.{0:8TH}";

        /// <summary>
        /// Profile dimensions for GetProfile: the Fixed set applies to carriages fixed on the floor
        /// and the Mobile set to all others. TopWidth is also the top width of every single-face
        /// profile, whatever the carriage.
        /// </summary>
        private const float TopWidth = 2;
        private const float FixedHeight = 48.148F;
        private const float FixedKneeHeight = 15.323F;
        private const float FixedEndHeight = 2.406F;
        private const float FixedLengthAllowance = 1.375F;
        private const float FixedKneeRatio = 0.53F;
        private const float MobileHeight = 48.023F;
        private const float MobileKneeHeight = 15.398F;
        private const float MobileEndHeight = 2.472F;
        private const float MobileSingleFaceAllowance = 0.125F;
        private const float MobileDoubleFaceAllowance = 0.25F;
        /// <summary>
        /// Plate thickness, used for both the profile extrusion and the flap in RenderPlate.
        /// </summary>
        private const float Thickness = 0.0598F;
        /// <summary>
        /// Flap depth along the stacking axis; Render negates it at the top boundary.
        /// </summary>
        private const float FlangeWidth = 1.5F;

        /// <summary>
        /// True only when the carriage is fixed on the floor, by its system or by itself, and at
        /// least one section holds a textile support shelf.
        /// </summary>
        public static bool Applies(Carriage carriage)
        {
            return IsFixedOnFloor(carriage) && HasTextileSupport(carriage);
        }

        public static bool HasTextileSupport(Carriage carriage)
        {
            return carriage.Sections.Any(HasTextileSupport);
        }

        public static bool IsFixedOnFloor(Carriage carriage)
        {
            return carriage.System.IsFixedOnFloor() || carriage.IsFixedOnFloor;
        }

        /// <summary>
        /// Adds one gusset per entry of GetPositions, always after two PACK.40 items. Single-face
        /// example: 5 sections with delta 2 give positions 0, 2, 4, 5, so a count of 4 yields one
        /// left, one right and two middle. Left and right are added even when the count is 2 or
        /// less; middles are added only above 2.
        /// </summary>
        public static void Calculate(BOM quote, Carriage carriage)
        {
            int count = GetPositions(carriage).Count;
            string color = carriage.System.GetShelvingColor();
            float depth = GetDepth(carriage);
            quote.AddProduct(2, "PACK.40", "", "", Material.MaterialEnum.Normal);
            // A double-face carriage gets count double-face gussets and nothing else.
            if (carriage.IsDoubleFace)
            {
                quote.AddProduct(count, BOM.Format(DoubleFaceFormat, depth), "", color, Material.MaterialEnum.Normal);
                return;
            }
            quote.AddProduct(1, BOM.Format(LeftFormat, depth), "", color, Material.MaterialEnum.Normal);
            quote.AddProduct(1, BOM.Format(RightFormat, depth), "", color, Material.MaterialEnum.Normal);
            if (count > 2)
            {
                quote.AddProduct(count - 2, BOM.Format(MiddleFormat, depth), "", color, Material.MaterialEnum.Normal);
            }
        }

        public static float GetDepth(Carriage carriage)
        {
            return carriage.GetCarriageWidth().Fix();
        }

        /// <summary>
        /// A section qualifies when any shelf of its shelf group has an abstract shelf of type
        /// TextileSupportShelf.
        /// </summary>
        public static bool HasTextileSupport(Section section)
        {
            return section.GetGroupShelf().GetAllShelfs().Any(shelf =>
                shelf.GetAbstractShelf() is TextileSupportShelf);
        }

        /// <summary>
        /// Picks one of four outlines. Fixed single-face: the length is depth plus 1.375 and the
        /// knee sits at 53% of it, so depth 24 gives length 25.375 and knee x 13.44875. Fixed
        /// double-face: each half spans depth / 2, with the knee at 53% of the half. Mobile
        /// profiles shorten the depth by 0.125 or 0.25. The mobile double-face knee sits halfway
        /// along each half, with a top half width of 1. The mobile single-face knee sits at (length
        /// + 1) / 2.
        /// </summary>
        public static GenericCollection<PointF> GetProfile(Carriage carriage)
        {
            float depth = GetDepth(carriage);
            if (IsFixedOnFloor(carriage))
            {
                if (carriage.IsDoubleFace)
                {
                    float half = depth / 2;
                    return GetDoubleFaceProfile(half, TopWidth, half * FixedKneeRatio,
                        FixedHeight, FixedKneeHeight, FixedEndHeight);
                }
                return GetSingleFaceProfile(depth + FixedLengthAllowance,
                    (depth + FixedLengthAllowance) * FixedKneeRatio,
                    FixedHeight, FixedKneeHeight, FixedEndHeight);
            }
            if (carriage.IsDoubleFace)
            {
                float length = depth - MobileDoubleFaceAllowance;
                return GetDoubleFaceProfile(length / 2, 1, length / 4,
                    MobileHeight, MobileKneeHeight, MobileEndHeight);
            }
            return GetSingleFaceProfile(depth - MobileSingleFaceAllowance,
                (depth - MobileSingleFaceAllowance + 1) / 2,
                MobileHeight, MobileKneeHeight, MobileEndHeight);
        }

        /// <summary>
        /// Closed polygon with its back edge on x = 0: a bottom run to length, a short end rise, a
        /// slope up to the knee, then up to the top corner at TopWidth and back. The last point
        /// lies on the back edge, in line with the others. Index 3 (knee) and index 4 (top corner)
        /// are read by DrawSide.
        /// </summary>
        private static GenericCollection<PointF> GetSingleFaceProfile(float length,
            float kneeX, float height, float kneeHeight, float endHeight)
        {
            GenericCollection<PointF> profile = new GenericCollection<PointF>();
            profile.Add(new PointF(0, 0));
            profile.Add(new PointF(length, 0));
            profile.Add(new PointF(length, endHeight));
            profile.Add(new PointF(kneeX, kneeHeight));
            profile.Add(new PointF(TopWidth, height));
            profile.Add(new PointF(0, height));
            profile.Add(new PointF(0, kneeHeight));
            return profile;
        }

        /// <summary>
        /// Outline mirrored about x = 0, walked from the bottom right around to the bottom left.
        /// The closing edge runs along y = 0 between plus and minus topHalfWidth. Indices 3 and 4
        /// are again the knee and the top corner of the right half, as DrawSide expects.
        /// </summary>
        private static GenericCollection<PointF> GetDoubleFaceProfile(float halfLength,
            float topHalfWidth, float kneeX, float height, float kneeHeight, float endHeight)
        {
            GenericCollection<PointF> profile = new GenericCollection<PointF>();
            profile.Add(new PointF(topHalfWidth, 0));
            profile.Add(new PointF(halfLength, 0));
            profile.Add(new PointF(halfLength, endHeight));
            profile.Add(new PointF(kneeX, kneeHeight));
            profile.Add(new PointF(topHalfWidth, height));
            profile.Add(new PointF(-topHalfWidth, height));
            profile.Add(new PointF(-kneeX, kneeHeight));
            profile.Add(new PointF(-halfLength, endHeight));
            profile.Add(new PointF(-halfLength, 0));
            profile.Add(new PointF(-topHalfWidth, 0));
            return profile;
        }

        /// <summary>
        /// Draws the profile offset by (x, y) as a dashed draft polygon inside a Save/Restore pair,
        /// so dash mode stays local. Quality is set back to Final before Restore.
        /// </summary>
        public static void DrawSide(IGraphics2D drawer, float x, float y, Carriage carriage, bool withComment)
        {
            GenericCollection<PointF> profile = GetProfile(carriage);
            GenericCollection<PointF> points = new GenericCollection<PointF>();
            foreach (PointF point in profile)
            {
                points.Add(new PointF(x + point.X, y + point.Y));
            }
            drawer.Save();
            drawer.SetDashMode(true);
            drawer.SetQualityLevel(QualityLevel.Draft);
            drawer.DrawPolygon(points);
            drawer.SetQualityLevel(QualityLevel.Final);
            drawer.Restore();
            // The legend is anchored at the midpoint of the knee-to-top-corner edge. Its
            // horizontal length runs from there to 2 past the profile's largest x.
            if (withComment)
            {
                float kneeX = (profile[3].X + profile[4].X) / 2;
                float kneeY = (profile[3].Y + profile[4].Y) / 2;
                float max = profile.Max(point => point.X);
                Parts.Instance.DrawCommentLegend(drawer, x + kneeX, y + kneeY, max - kneeX + 2, 0,
                    "GUSSET", Arrow.Direction.Down);
            }
        }

        /// <summary>
        /// Lists the section boundaries that get a gusset: every delta-th boundary from 0, then
        /// always the top boundary, count. Delta is 2 for fixed-on-floor carriages in seismic zones
        /// below 3, otherwise 1. Example: 5 sections with delta 2 give 0, 2, 4, 5, and 4 sections
        /// give 0, 2, 4. With an odd count and delta 2, the last two entries are adjacent.
        /// </summary>
        public static IList<int> GetPositions(Carriage carriage)
        {
            int count = carriage.Sections.Count;
            int delta = IsFixedOnFloor(carriage) && carriage.System.SeismicZone.Value < 3 ? 2 : 1;
            List<int> positions = new List<int>();
            for (int position = 0; position < count; position += delta)
            {
                positions.Add(position);
            }
            positions.Add(count);
            return positions;
        }

        /// <summary>
        /// Renders one gusset per position, translated along Y by the summed heights of the
        /// sections below that boundary.
        /// </summary>
        public static void Render(IDrawer3D drawer, Carriage carriage)
        {
            List<Section> sections = carriage.Sections.ToList();
            GenericCollection<PointF> profile = GetProfile(carriage);
            foreach (int position in GetPositions(carriage))
            {
                float height = sections.Take(position).Sum(item => item.Height);
                // The top boundary equals the section count, so it is clamped to reuse the last
                // section's closing side and width.
                Section section = sections[System.Math.Min(position, sections.Count - 1)];
                // At the top boundary the flap is flipped, so it extends back into the last
                // section rather than past the stack.
                float flange = position == sections.Count ? -FlangeWidth : FlangeWidth;
                drawer.Save();
                drawer.Translate(0, height, 0);
                Render(drawer, section, profile, flange);
                drawer.Restore();
            }
        }

        /// <summary>
        /// Double-face sections center the symmetric profile on the carriage width. Single-face
        /// sections start at the left edge, or mirror from the right edge with direction -1. Any
        /// other closing side renders nothing.
        /// </summary>
        private static void Render(IDrawer3D drawer, Section section, GenericCollection<PointF> profile, float flange)
        {
            float width = section.Carriage.GetCarriageWidth();
            if (section.IsDoubleFace())
            {
                RenderPlate(drawer, profile, width / 2, 1, flange);
                return;
            }
            switch (section.ClosingSide.Value)
            {
                case ClosingSide.Side.Left:
                    RenderPlate(drawer, profile, 0, 1, flange);
                    break;
                case ClosingSide.Side.Right:
                    RenderPlate(drawer, profile, width, -1, flange);
                    break;
            }
        }

        /// <summary>
        /// Profile x is mapped to origin + direction * x, so direction -1 mirrors the plate. The
        /// rotated plate and the unrotated flap are extruded perpendicular to each other.
        /// </summary>
        private static void RenderPlate(IDrawer3D drawer, GenericCollection<PointF> profile,
            float origin, int direction, float flange)
        {
            SketchPath path = new SketchPath();
            foreach (PointF point in profile)
            {
                path.Add(origin + direction * point.X, point.Y);
            }
            drawer.Save();
            drawer.Rotate(90, 1, 0, 0);
            Extrusion.Create(path, Thickness).Render(drawer);
            drawer.Restore();
            // With direction -1, minX holds the larger coordinate; the rectangle still spans the
            // plate's full footprint.
            float minX = origin + direction * profile.Min(point => point.X);
            float maxX = origin + direction * profile.Max(point => point.X);
            SketchPath flap = new SketchPath();
            flap.Add(minX, 0);
            flap.Add(maxX, 0);
            flap.Add(maxX, flange);
            flap.Add(minX, flange);
            Extrusion.Create(flap, Thickness).Render(drawer);
        }
    }

    /// <summary>
    /// Free 3D surface mesh of a profile and of inclined holed plates.
    /// </summary>
    public class TextileSupportMesh
    {
        /// <summary>
        /// Each hole ring has 16 points, 4 per side of its rectangular cell.
        /// </summary>
        private const int HoleSides = 16;
        /// <summary>
        /// Vertices are never shared, because AddTriangle appends three new vertices per triangle.
        /// Both lists only grow, since nothing clears them.
        /// </summary>
        private readonly List<Vertex3> vertices = new List<Vertex3>();
        private readonly List<Triangle3> triangles = new List<Triangle3>();

        /// <summary>
        /// Extrudes a 2D profile (points on the XZ plane) along Y, from right - thickness to right.
        /// </summary>
        public void AddProfile(IList<PointF> profile, float right, float thickness)
        {
            float left = right - thickness;
            // Caps come from Triangulate as index triples into the profile. Each is written once
            // at y = right facing +Y and once at y = left facing -Y.
            foreach (int[] triangle in TextileSupportGeometry.Triangulate(profile))
            {
                PointF a = profile[triangle[0]], b = profile[triangle[1]], c = profile[triangle[2]];
                AddTriangle(new Vertex3(a.X, right, a.Y), new Vertex3(b.X, right, b.Y),
                            new Vertex3(c.X, right, c.Y), new Vertex3(0, 1, 0));
                AddTriangle(new Vertex3(a.X, left, a.Y), new Vertex3(b.X, left, b.Y),
                            new Vertex3(c.X, left, c.Y), new Vertex3(0, -1, 0));
            }
            // Each side wall uses the edge perpendicular (dZ, -dX) times the sign of the signed
            // area. Reversing the profile's winding flips both, so the hint lands on the same side
            // either way.
            int sign = System.Math.Sign(TextileSupportGeometry.SignedArea(profile));
            for (int index = 0; index < profile.Count; index++)
            {
                PointF a = profile[index], b = profile[(index + 1) % profile.Count];
                Vertex3 outward = new Vertex3(sign * (b.Y - a.Y), 0, -sign * (b.X - a.X));
                AddQuad(new Vertex3(a.X, left, a.Y), new Vertex3(b.X, left, b.Y),
                        new Vertex3(b.X, right, b.Y), new Vertex3(a.X, right, a.Y), outward);
            }
        }

        /// <summary>
        /// Adds a 1.5 deep plate running from top towards bottom, with one
        /// chamfered hole every 0.875 of travel.
        /// </summary>
        public void AddSlopePlate(PointF top, PointF bottom, float left)
        {
            // The plate follows the top-to-bottom line: v runs 0 to 1.5 along Y from left, and w
            // spans plus and minus thickness across the line. Dividing by the length requires top
            // and bottom to differ.
            float length = (float)System.Math.Sqrt(
                (bottom.X - top.X) * (bottom.X - top.X) + (bottom.Y - top.Y) * (bottom.Y - top.Y));
            PointF along = new PointF((bottom.X - top.X) / length, (bottom.Y - top.Y) / length);
            PointF normal = new PointF(-along.Y, along.X);
            // Half thickness: the faces sit at w = +0.09375 and w = -0.09375.
            const float thickness = 0.09375F;
            const float depth = 1.5F;
            const float spacing = 0.875F;
            // The hole count is rounded, so travel can differ from the length. A length of 10
            // gives 11.43, which rounds to 11 holes and a travel of 9.625.
            int count = (int)System.Math.Round(length / spacing);
            int corners = 4;
            float radius = 0.15625F;
            // Outward hints for the front and back faces: the in-plane normal lifted into 3D, and
            // its negation.
            Vertex3 plane = Subtract(Point(top, along, normal, left, 0, 0, 1), Point(top, along, normal, left, 0, 0, 0));
            Vertex3 planeBack = Subtract(Point(top, along, normal, left, 0, 0, -1), Point(top, along, normal, left, 0, 0, 0));
            for (int hole = 0; hole < count; hole++)
            {
                float ground = hole * spacing;
                PointF center = new PointF(ground + spacing / 2, depth / 2);
                PointF[] polygon = new PointF[]
                {
                    new PointF(ground, 0), new PointF(ground + spacing, 0),
                    new PointF(ground + spacing, depth), new PointF(ground, depth)
                };
                // The cell's corners are walked with four samples per side, at fractions 0, 1/4,
                // 1/2 and 3/4, giving 16 outer points in order.
                PointF[] outer = Enumerable.Range(0, HoleSides)
                    .Select(index => Lerp(polygon[index / corners], polygon[(index / corners + 1) % 4], (float)(index % corners) / corners)).ToArray();
                // Each outer point is pulled onto a circle of radius 0.15625 around the cell
                // center. Lerping by radius / distance lands exactly radius away from the center.
                PointF[] inner = outer.Select(point => Lerp(center, point,
                    radius / (float)System.Math.Sqrt((point.X - center.X) * (point.X - center.X) +
                    (point.Y - center.Y) * (point.Y - center.Y)))).ToArray();
                for (int index = 0; index < HoleSides; index++)
                {
                    int next = (index + 1) % HoleSides;
                    // Front and back rings between the hole and the cell outline, each oriented by
                    // its own hint.
                    foreach (var side in new[] { (thickness, plane), (-thickness, planeBack) })
                    {
                        float w = side.Item1;
                        Vertex3 outward = side.Item2;
                        AddQuad(Point(top, along, normal, left, inner[index].X, inner[index].Y, w),
                            Point(top, along, normal, left, outer[index].X, outer[index].Y, w),
                            Point(top, along, normal, left, outer[next].X, outer[next].Y, w),
                            Point(top, along, normal, left, inner[next].X, inner[next].Y, w), outward);
                    }
                    // Hole wall quad, whose hint points from the wall's midpoint toward the
                    // center, into the hole.
                    PointF middle = Lerp(inner[index], inner[next], 0.5F);
                    AddQuad(Point(top, along, normal, left, inner[index].X, inner[index].Y, -thickness),
                            Point(top, along, normal, left, inner[next].X, inner[next].Y, -thickness),
                            Point(top, along, normal, left, inner[next].X, inner[next].Y, thickness),
                            Point(top, along, normal, left, inner[index].X, inner[index].Y, thickness),
                            Subtract(Point(top, along, normal, left, center.X, center.Y, 0),
                                Point(top, along, normal, left, middle.X, middle.Y, 0)));
                }
            }
            // The long faces along v = 0 and v = depth cover the full rounded travel, not the raw
            // length.
            float travel = count * spacing;
            // bottom and top faces
            AddQuad(Point(top, along, normal, left, 0, 0, -thickness),
                Point(top, along, normal, left, travel, 0, -thickness),
                Point(top, along, normal, left, travel, 0, thickness),
                Point(top, along, normal, left, 0, 0, thickness), new Vertex3(0, -1, 0));
            AddQuad(Point(top, along, normal, left, 0, depth, -thickness),
                Point(top, along, normal, left, travel, depth, -thickness),
                Point(top, along, normal, left, travel, depth, thickness),
                Point(top, along, normal, left, 0, depth, thickness), new Vertex3(0, 1, 0));
        }

        /// <summary>
        /// Draws everything accumulated so far as one mesh, without edges.
        /// </summary>
        public void Render(IDrawer3D drawer)
        {
            drawer.DrawMesh(vertices.ToArray(), new Edge3[0], triangles.ToArray());
        }

        /// <summary>
        /// Maps plate coordinates to 3D: u runs along the slope and w along its normal in the XZ
        /// plane, while v is an offset in Y from left.
        /// </summary>
        private static Vertex3 Point(PointF top, PointF along, PointF normal, float left, float u, float v, float w)
        {
            return new Vertex3(
                top.X + along.X * u + normal.X * w,
                left + v,
                top.Y + along.Y * u + normal.Y * w);
        }

        /// <summary>
        /// Splits along the a–c diagonal, so a, b, c and d must go around the quad in order.
        /// </summary>
        private void AddQuad(Vertex3 a, Vertex3 b, Vertex3 c, Vertex3 d, Vertex3 outward)
        {
            AddTriangle(a, b, c, outward);
            AddTriangle(a, c, d, outward);
        }

        /// <summary>
        /// Swaps b and c when the cross-product normal points against the hint, so every stored
        /// triangle winds counterclockwise as seen from the hint side. A zero-area triangle gives a
        /// dot product of 0 and is kept as is.
        /// </summary>
        private void AddTriangle(Vertex3 a, Vertex3 b, Vertex3 c, Vertex3 outward)
        {
            Vertex3 normal = Cross(Subtract(b, a), Subtract(c, a));
            if (normal.X * outward.X + normal.Y * outward.Y + normal.Z * outward.Z < 0)
            {
                Vertex3 swap = b;
                b = c;
                c = swap;
            }
            int start = vertices.Count;
            vertices.Add(a);
            vertices.Add(b);
            vertices.Add(c);
            triangles.Add(new Triangle3 { V1 = start, V2 = start + 1, V3 = start + 2 });
        }

        private static Vertex3 Cross(Vertex3 a, Vertex3 b)
        {
            return new Vertex3(
                a.Y * b.Z - a.Z * b.Y,
                a.Z * b.X - a.X * b.Z,
                a.X * b.Y - a.Y * b.X);
        }
        private static Vertex3 Subtract(Vertex3 a, Vertex3 b)
        {
            return new Vertex3(a.X - b.X, a.Y - b.Y, a.Z - b.Z);
        }

        /// <summary>
        /// A ratio of 0 returns a and 1 returns b; values in between move linearly from a to b.
        /// </summary>
        private static PointF Lerp(PointF a, PointF b, float ratio)
        {
            return new PointF(a.X + (b.X - a.X) * ratio, a.Y + (b.Y - a.Y) * ratio);
        }
    }
}
