/*
 * Builds 2D outlines for a textile wall-support part as point lists. These cover bent metal strips
 * given as centre polylines, hole positions along the upper strip's slope, hook curves, tube
 * circles and end-plate outlines, plus helpers that thicken polylines and triangulate polygons.
 * Strip points are fixed coordinates, except that the points near the far end move with depth
 * through GetEnd. The slope holes, the slope plate and the split upper segments all read points 2
 * and 3 of GetUpperStrip, so reordering that strip changes all three. No method keeps state
 * between calls; AddArc extends whichever list it is handed, starting from that list's last point.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    /// <summary>
    /// Creates the textile wall-support part entirely in vector space; no images are used.
    /// </summary>
    public static class TextileSupportGeometry
    {
        /// <summary>
        /// Full metal thickness; GetOffsets and GetHookCenter use half of it on each side of a
        /// centre line.
        /// </summary>
        public const float Thickness = 0.1875f;
        public const float StripWidth = 1.5f;
        public const float Height = 8.13f;
        public const float TubeDiameter = 1.25f;
        public const float EndPlateThickness = 0.105f;
        public const float SupportInset = 2.625f;

        private const float StaggerClearance = 0.5f;
        private const float TubeDepth = 1.455f;
        /// <summary>
        /// Evaluates to 1.051; GetRecessedEndPieces shifts every recessed outline by this much
        /// along X.
        /// </summary>
        private const float RecessedTubeDepth = TubeDepth - 0.404f;
        private const float RecessedTabOffset = 1.02f;
        private const float UpperTubeHeight = 7.318f;
        private const float LowerTubeHeight = 1.309f;
        /// <summary>
        /// Distance between neighbouring slope holes; GetSlopePlate also extends the plate by half
        /// of it beyond the first and last hole.
        /// </summary>
        public const float HoleSpacing = 0.875f;
        private const float HoleTopMargin = 0.965f;
        private const float HoleBottomMargin = 1.320f;
        public const float SlopeHoleDiameter = 0.3125f;
        public const float HookDiameter = 0.25f;
        public const float HookLegLength = 1.875f;
        /// <summary>
        /// GetHookHoles keeps this many holes free after the last chosen hole, and keeps chosen
        /// holes at least this plus one indices apart.
        /// </summary>
        public const int HookHoleStep = 2;
        /// <summary>
        /// GetHook samples its half circle at HookArcSteps + 1 points, so 8 gives 9 arc points.
        /// </summary>
        private const int HookArcSteps = 8;

        public static float GetRecessedShift()
        {
            // Fixed value; it does not depend on depth or any other input.
            return -2.506f;
        }

        /// <summary>
        /// Returns the left and right support positions. For width 20 the right one is 20 - 2.625 -
        /// 1.5 = 15.875, or 13.875 when staggered; the left one is always SupportInset.
        /// </summary>
        public static float[] GetSupportPositions(float width, bool staggered)
        {
            float right = width - SupportInset - StripWidth;
            if (staggered)
            {
                right -= 2f;
            }
            return new[] { SupportInset, right };
        }

        public static float GetEnd(float depth)
        {
            return depth - 2f;
        }

        /// <summary>
        /// Centre line of the lower strip; only the first point's X follows depth.
        /// </summary>
        public static PointF[] GetLowerStrip(float depth)
        {
            float end = GetEnd(depth);
            return new[]
            {
                new PointF(end + 1.893f, 0.281f),
                new PointF(2.174f, 0.281f),
                new PointF(2.174f, 8.036f),
                new PointF(0.663f, 8.036f),
                new PointF(0.663f, 6.942f)
            };
        }

        /// <summary>
        /// Centre line of the upper strip. Points 2 to 3 form the slope that carries the holes, and
        /// only points 0 to 2 move with depth.
        /// </summary>
        public static PointF[] GetUpperStrip(float depth)
        {
            float end = GetEnd(depth);
            return new[]
            {
                new PointF(end + 1.268f, 0.093f),
                new PointF(end + 2.174f, 0.093f),
                new PointF(end + 2.174f, 1.571f),
                new PointF(3.610f, 7.093f),
                new PointF(2.361f, 7.093f),
                new PointF(2.361f, 2.027f),
                new PointF(0.601f, 2.027f),
                new PointF(0.601f, 0.933f)
            };
        }

        /// <summary>
        /// Places holes along the slope, starting HoleTopMargin from point 3 and stepping
        /// HoleSpacing toward point 2, as long as HoleBottomMargin stays free at point 2. For depth
        /// 10 the slope is about 8.578 long, (8.578 - 2.285) / 0.875 is about 7.19, so 8 holes fit.
        /// </summary>
        public static PointF[] GetSlopeHoles(float depth)
        {
            PointF[] strip = GetUpperStrip(depth);
            PointF top = strip[3];
            PointF bottom = strip[2];
            float dx = bottom.X - top.X;
            float dy = bottom.Y - top.Y;
            float length = (float)Math.Sqrt(dx * dx + dy * dy);

            /*
             * Holes are measured from the end of the slope, not from the sharp
             * outer corner where several metal layers meet.
             */
            int count = (int)Math.Floor((length - HoleTopMargin - HoleBottomMargin) / HoleSpacing + 0.001f) + 1;
            return Enumerable
                .Range(0, Math.Max(0, count))
                .Select(index => (HoleTopMargin + index * HoleSpacing) / length)
                .Select(ratio => new PointF(top.X + dx * ratio, top.Y + dy * ratio))
                .ToArray();
        }

        /// <summary>
        /// The upper metal layers end before the lowest hole.  Their faces are
        /// closed by a small plate so the visible layers appear continuous.
        /// </summary>
        public static (PointF Top, PointF Bottom)? GetSlopePlate(float depth)
        {
            // Returns null when the slope has no holes; callers treat that as "no plate".
            PointF[] holes = GetSlopeHoles(depth);
            if (holes.Length == 0)
            {
                return null;
            }

            PointF[] strip = GetUpperStrip(depth);
            float length = Distance(strip[3], strip[2]);
            // Unit vector from point 3 toward point 2, scaled to half a hole spacing. With 8 holes
            // at depth 10, the plate then runs from 0.5275 to 7.5275 along the slope.
            float extraX = (strip[2].X - strip[3].X) / length * HoleSpacing * 0.5f;
            float extraY = (strip[2].Y - strip[3].Y) / length * HoleSpacing * 0.5f;
            PointF first = holes[0];
            PointF last = holes[holes.Length - 1];

            return (new PointF(first.X - extraX, first.Y - extraY), new PointF(last.X + extraX, last.Y + extraY));
        }

        /// <summary>
        /// Thickens the upper strip into one quadrilateral per edge. When a plate exists, the slope
        /// quad at index 2 is split around the plate span, giving one more quad in the result.
        /// </summary>
        public static List<PointF[]> GetUpperSegments(float depth)
        {
            PointF[] strip = GetUpperStrip(depth);
            var result = GetSegments(strip).ToList();
            (PointF Top, PointF Bottom)? plate = GetSlopePlate(depth);
            if (plate == null)
            {
                return result;
            }

            /*
             * The last solid segment is replaced with a closed quadrilateral so
             * it includes the same metal thickness as the surrounding segments.
             */
            PointF[] offsets = GetOffsets(strip);
            // This is the normal of the slope edge itself. Offsetting the plate ends by half the
            // thickness along it keeps the split quads as wide as the mitred corners at points 2
            // and 3.
            PointF direction = GetNormal(strip[2], strip[3]);
            PointF thicknessOffset = new PointF(direction.X * Thickness / 2, direction.Y * Thickness / 2);
            (PointF top, PointF bottom) = plate.Value;
            // The lower part runs from point 2 to the plate's bottom end. It takes the slope's own
            // index so that neighbouring quads stay in strip order.
            result[2] = new[]
            {
                Add(strip[2], offsets[2], -1),
                Add(bottom, thicknessOffset, -1),
                Add(bottom, thicknessOffset, 1),
                Add(strip[2], offsets[2], 1)
            };
            // The upper part, from the plate's top end to point 3, is inserted right after the
            // lower part. This step must follow the replacement at index 2, or the indices would
            // shift.
            result.Insert(3, new[]
            {
                Add(top, thicknessOffset, -1),
                Add(strip[3], offsets[3], -1),
                Add(strip[3], offsets[3], 1),
                Add(top, thicknessOffset, 1)
            });
            return result;
        }

        /// <summary>
        /// Chooses evenly spaced hanger holes for the hooks, keeping adjacent
        /// hooks at least three holes apart. Layouts too small for that rule
        /// simply contain fewer hooks.
        /// </summary>
        public static int[] GetHookHoles(int holeCount, int hookCount)
        {
            // Highest hole a hook may start on, leaving HookHoleStep holes after it.
            int lastHole = holeCount - 1 - HookHoleStep;
            // The count is capped at holeCount / 3. That guarantees lastHole >= 3 * (hookCount -
            // 1), so the backward pass below can never push the first hook below zero.
            hookCount = Math.Min(hookCount, GetMaximumHookCount(holeCount));
            if (hookCount <= 0 || lastHole < 0)
            {
                return new int[0];
            }

            int[] holes = new int[hookCount];
            for (int index = 0; index < hookCount; index++)
            {
                // Ideal positions spread evenly from 0 to lastHole. Math.Round uses banker's
                // rounding here, and a single hook sits at lastHole / 2 with integer division.
                int ideal = hookCount == 1
                    ? lastHole / 2
                    : (int)Math.Round((double)index * lastHole / (hookCount - 1));

                // Forward pass: each hook starts at least HookHoleStep + 1 indices after the
                // previous one.
                holes[index] = index == 0 ? ideal : Math.Max(ideal, holes[index - 1] + HookHoleStep + 1);
            }

            // Clamp the last hook, then walk backward so every earlier hook stays at least three
            // indices below its successor. For example, holeCount 9 and hookCount 3 give lastHole
            // 6 and holes 0, 3, 6.
            holes[hookCount - 1] = Math.Min(holes[hookCount - 1], lastHole);
            for (int index = hookCount - 2; index >= 0; index--)
            {
                holes[index] = Math.Min(holes[index], holes[index + 1] - HookHoleStep - 1);
            }
            return holes;
        }

        public static int GetMaximumHookCount(int holeCount)
        {
            // Integer division, so 8 holes allow 2 hooks; a negative count yields 0.
            return Math.Max(0, holeCount / 3);
        }

        public static PointF GetHookCenter(PointF first, PointF second)
        {
            // The centre lies off the midpoint of first and second, along the upward normal.
            PointF normal = GetHookNormal(first, second);
            float baseLength = Distance(first, second) / 2;

            float halfMaterial = Thickness / 2;
            // For points 1.75 apart the offset is 0.09375 + 0.875 - 0.125 = 0.84375.
            float offset = halfMaterial + baseLength - HookDiameter / 2;
            return new PointF((first.X + second.X) / 2 + normal.X * offset,
                              (first.Y + second.Y) / 2 + normal.Y * offset);
        }

        /// <summary>
        /// Unit normal to the first-to-second direction, rotated a quarter turn counterclockwise
        /// and flipped if needed so that Y is never negative. The two points must differ, since the
        /// length is used as a divisor.
        /// </summary>
        public static PointF GetHookNormal(PointF first, PointF second)
        {
            float length = Distance(first, second);
            PointF normal = new PointF(-(second.Y - first.Y) / length, (second.X - first.X) / length);

            return normal.Y < 0 ? new PointF(-normal.X, -normal.Y) : normal;
        }

        /// <summary>
        /// Builds an open polyline of 11 points: one leg end, a half circle of radius equal to half
        /// the point distance, and the other leg end. Both legs reach HookLegLength back against
        /// the normal from the arc ends.
        /// </summary>
        public static PointF[] GetHook(PointF first, PointF second)
        {
            float length = Distance(first, second);
            PointF direction = new PointF((second.X - first.X) / length, (second.Y - first.Y) / length);
            PointF normal = GetHookNormal(first, second);
            PointF center = GetHookCenter(first, second);
            float radius = length / 2;
            List<PointF> points = new List<PointF>
            {
                new PointF(center.X - direction.X * radius - normal.X * HookLegLength,
                           center.Y - direction.Y * radius - normal.Y * HookLegLength)
            };

            for (int step = 0; step <= HookArcSteps; step++)
            {
                // The angle runs from 0 to pi. Step 0 lands at center - direction * radius, the
                // middle step at center + normal * radius, and the last step at center + direction
                // * radius.
                double angle = Math.PI * step / HookArcSteps;
                float dx = (float)Math.Cos(angle);
                float dy = (float)Math.Sin(angle);
                points.Add(new PointF(center.X - direction.X * radius * dx + normal.X * radius * dy,
                                      center.Y - direction.Y * radius * dx + normal.Y * radius * dy));
            }

            points.Add(new PointF(center.X + direction.X * radius - normal.X * HookLegLength,
                                  center.Y + direction.Y * radius - normal.Y * HookLegLength));
            return points.ToArray();
        }

        private static float Distance(PointF a, PointF b)
        {
            return (float)Math.Sqrt((a.X - b.X) * (a.X - b.X) +
                                    (a.Y - b.Y) * (a.Y - b.Y));
        }

        /// <summary>
        /// Upper tube centre first, then the lower one, both at the same X.
        /// </summary>
        public static PointF[] GetTubeCenters(float depth)
        {
            return new[]
            {
                new PointF(TubeDepth, UpperTubeHeight),
                new PointF(TubeDepth, LowerTubeHeight)
            };
        }

        /// <summary>
        /// Traces the end-plate outline relative to the tube centre, mixing straight points and
        /// AddArc arcs. Each arc begins at the point added just before it.
        /// </summary>
        public static PointF[] GetEndPlate(PointF tube)
        {
            var points = new List<PointF>
            {
                new PointF(-1.610f, 0.193f)
            };
            AddArc(points, -1.684f, 0.216f, -1.684f, 0.138f);
            points.Add(new PointF(-1.767f, 0.138f));
            AddArc(points, -1.767f, 0.216f, -1.845f, 0.216f);
            points.Add(new PointF(-1.845f, 0.507f));
            AddArc(points, -1.767f, 0.507f, -1.767f, 0.585f);
            points.Add(new PointF(0.114f, 0.585f));
            AddArc(points, -0.033f, -0.023f, 0.535f, -0.285f);
            AddArc(points, 0.795f, -0.988f, 0.045f, -0.988f);
            points.Add(new PointF(0.045f, -2.540f));
            AddArc(points, -0.455f, -2.540f, -0.455f, -3.04f);
            points.Add(new PointF(-1.486f, -3.040f));
            points.Add(new PointF(-1.486f, -2.581f));
            points.Add(new PointF(-1.611f, -2.542f));
            points.Add(new PointF(-1.611f, -2.306f));
            points.Add(new PointF(-1.476f, -2.166f));
            AddArc(points, -1.533f, -2.112f, -1.455f, -2.112f);
            // The same notch profile is repeated at two heights one unit apart.
            foreach (float start in new[] { -1.299f, -0.299f })
            {
                points.Add(new PointF(-1.455f, start - 0.313f));
                points.Add(new PointF(-1.550f, start - 0.313f));
                points.Add(new PointF(-1.610f, start - 0.508f));
                AddArc(points, -1.684f, start - 0.485f, -1.684f, start - 0.563f);
                points.Add(new PointF(-1.767f, start - 0.563f));
                AddArc(points, -1.767f, start - 0.485f, -1.845f, start - 0.485f);
                points.Add(new PointF(-1.845f, start - 0.078f));
                AddArc(points, -1.767f, start - 0.078f, -1.767f, start);
                points.Add(new PointF(-1.455f, start));
            }
            points.Add(new PointF(-1.455f, 0.382f));
            points.Add(new PointF(-1.552f, 0.382f));
            // Reversing flips the winding of the traced outline before it is moved to the tube
            // position.
            return points.AsEnumerable().Reverse()
                         .Select(point => new PointF(tube.X + point.X, tube.Y + point.Y))
                         .ToArray();
        }

        /// <summary>
        /// Each piece is an outline plus a recess and a thickness; this plain plate is a single
        /// piece with no recess.
        /// </summary>
        public static List<(PointF[] Points, float Recess, float Thickness)> GetEndPieces(PointF tube)
        {
            return new(PointF[] Points, float Recess, float Thickness)[]
            {
                (GetEndPlate(tube), 0, EndPlateThickness)
            }.ToList();
        }

        /// <summary>
        /// Yields five pieces: the outer plate, a back rectangle recessed by the plate thickness,
        /// and three tabs. The tabs share one profile placed two units apart and are each recessed
        /// by RecessedTabOffset. Unlike GetEndPlate, these outlines are not reversed.
        /// </summary>
        public static List<(PointF[] Points, float Recess, float Thickness)> GetRecessedEndPieces(PointF tube)
        {
            float shift = RecessedTubeDepth;
            var outer = new List<PointF> { new PointF(-1.895f + shift, -2.312f) };
            AddArc(outer, -1.645f + shift, -2.312f, -1.645f + shift, -2.562f);
            outer.Add(new PointF(EndPlateThickness + shift, -2.562f));
            outer.Add(new PointF(EndPlateThickness + shift, 2.375f));
            outer.Add(new PointF(-1.645f + shift, 2.375f));
            AddArc(outer, -1.645f + shift, 2.125f, -1.895f + shift, 2.125f);
            var innerBack = new[]
            {
                new PointF(shift, -2.562f),
                new PointF(EndPlateThickness + shift, -2.562f),
                new PointF(EndPlateThickness + shift, 2.375f),
                new PointF(shift, 2.375f)
            };
            var pieces = new List<(PointF[] Points, float Recess, float Thickness)>
            {
                (Offset(outer, tube), 0, EndPlateThickness),
                (Offset(innerBack, tube), EndPlateThickness, 0.91499996f)
            };
            foreach (float start in new[] { -1.938f, 0.062f, 2.062f })
            {
                var tab = new List<PointF>
                {
                    new PointF(EndPlateThickness + shift, start - 0.312f),
                    new PointF(EndPlateThickness + shift, start),
                    new PointF(-0.281f + shift, start)
                };
                AddArc(tab, -0.281f + shift, start - 0.093f, -0.375f + shift, start - 0.093f);
                tab.Add(new PointF(-0.375f + shift, start - 0.452f));
                AddArc(tab, -0.265f + shift, start - 0.452f, -0.156f + shift, start - 0.465f);
                tab.Add(new PointF(-0.140f + shift, start - 0.339f));
                AddArc(tab, -0.109f + shift, start - 0.343f, -0.109f + shift, start - 0.312f);
                pieces.Add((Offset(tab, tube), RecessedTabOffset, EndPlateThickness));
            }
            return pieces;
        }

        /// <summary>
        /// Moves every point by origin.
        /// </summary>
        private static PointF[] Offset(IEnumerable<PointF> points, PointF origin)
        {
            return points.Select(point => new PointF(origin.X + point.X, origin.Y + point.Y)).ToArray();
        }

        /// <summary>
        /// Appends an arc from the list's last point around the given centre to the end point (x,
        /// y). The list must not be empty.
        /// </summary>
        private static void AddArc(List<PointF> points, float centerX, float centerY, float x, float y)
        {
            PointF start = points[points.Count - 1];
            // The radius comes from the start point; the end point is appended exactly as given.
            float radius = Distance(start, new PointF(centerX, centerY));
            double startAngle = Math.Atan2(start.Y - centerY, start.X - centerX);
            double endAngle = Math.Atan2(y - centerY, x - centerX);
            double delta = endAngle - startAngle;
            // Wrapping the difference into the range -pi to pi makes the arc take the shorter way
            // round.
            delta = Math.Atan2(Math.Sin(delta), Math.Cos(delta));
            // Picks enough steps that each step covers at most 0.1 of arc length. A quarter turn
            // of radius 0.078 gives ceil(1.225) = 2 steps, so one middle point at 45 degrees plus
            // the end point.
            int steps = Math.Max(1, (int)Math.Ceiling(Math.Abs(delta) * radius / 0.1));
            for (int index = 1; index < steps; index++)
            {
                double angle = startAngle + delta * index / steps;
                points.Add(new PointF(centerX + radius * (float)Math.Cos(angle),
                                      centerY + radius * (float)Math.Sin(angle)));
            }
            points.Add(new PointF(x, y));
        }

        /// <summary>Returns index triples for a simple polygon.</summary>
        public static List<int[]> Triangulate(IList<PointF> polygon)
        {
            // Ear clipping. The sign of the area fixes the winding, so "convex" means the cross
            // product has that same sign. A zero-area polygon finds no ears.
            int sign = Math.Sign(SignedArea(polygon));
            var remaining = Enumerable.Range(0, polygon.Count).ToList();
            var triangles = new List<int[]>();
            while (remaining.Count > 3)
            {
                int ear = -1;
                for (int i = 0; i < remaining.Count && ear < 0; i++)
                {
                    PointF a = polygon[remaining[(i + remaining.Count - 1) % remaining.Count]];
                    PointF b = polygon[remaining[i]];
                    PointF c = polygon[remaining[(i + 1) % remaining.Count]];
                    // A corner is skipped if it is flat or reflex, or if any remaining vertex lies
                    // strictly inside its triangle. The triangle's own corners give zero cross
                    // products and are never counted as inside.
                    if (Cross(a, b, c) * sign <= 1e-7f ||
                        remaining.Any(other => IsInside(polygon[other], a, b, c, sign)))
                    {
                        continue;
                    }
                    ear = i;
                }
                if (ear < 0)
                {
                    // If no ear is found, the loop stops and only the triangles found so far are
                    // returned.
                    break;
                }
                // Triangles hold indices into the caller's polygon, not into remaining.
                triangles.Add(new[]
                {
                    remaining[(ear + remaining.Count - 1) % remaining.Count],
                    remaining[ear],
                    remaining[(ear + 1) % remaining.Count]
                });
                remaining.RemoveAt(ear);
            }
            // Fewer than three points yield no triangles.
            if (remaining.Count == 3)
            {
                triangles.Add(remaining.ToArray());
            }
            return triangles;
        }

        /// <summary>
        /// Shoelace formula: positive for counterclockwise order with Y up, zero for an empty list.
        /// </summary>
        public static float SignedArea(IList<PointF> points)
        {
            float area = 0;
            for (int index = 0; index < points.Count; index++)
            {
                PointF next = points[(index + 1) % points.Count];
                area += points[index].X * next.Y - next.X * points[index].Y;
            }
            return area / 2;
        }

        private static float Cross(PointF a, PointF b, PointF c)
        {
            // Z component of (b - a) x (c - a); it is positive when c lies left of the line from a
            // to b.
            return (b.X - a.X) * (c.Y - a.Y) - (b.Y - a.Y) * (c.X - a.X);
        }

        private static bool IsInside(PointF point, PointF a, PointF b, PointF c, int sign)
        {
            return Cross(a, b, point) * sign > 1e-7f &&
                   Cross(b, c, point) * sign > 1e-7f &&
                   Cross(c, a, point) * sign > 1e-7f;
        }

        /// <summary>
        /// Points lie on a circle of TubeDiameter / 2, counterclockwise from angle 0 with no
        /// repeated closing point; the default 24 points are 15 degrees apart.
        /// </summary>
        public static PointF[] GetTube(PointF center, int count = 24)
        {
            float radius = TubeDiameter / 2;
            return Enumerable
                .Range(0, count)
                .Select(index => 2 * Math.PI * index / count)
                .Select(angle => new PointF(center.X + radius * (float)Math.Cos(angle),
                                            center.Y + radius * (float)Math.Sin(angle)))
                .ToArray();
        }

        /// <summary>
        /// Closed outline with 2n points: the right side of the line walked forward, then the left
        /// side walked back.
        /// </summary>
        public static GenericCollection<PointF> GetOutline(PointF[] line)
        {
            PointF[] offsets = GetOffsets(line);
            var points = new GenericCollection<PointF>();
            for (int index = 0; index < line.Length; index++)
            {
                points.Add(Add(line[index], offsets[index], -1));
            }
            for (int index = line.Length - 1; index >= 0; index--)
            {
                points.Add(Add(line[index], offsets[index], 1));
            }
            return points;
        }

        /// <summary>
        /// Lazily yields one quad per edge, n - 1 in all. Neighbouring quads share mitred corner
        /// points, so they meet without gaps.
        /// </summary>
        public static IEnumerable<PointF[]> GetSegments(PointF[] line)
        {
            PointF[] offsets = GetOffsets(line);
            for (int index = 0; index + 1 < line.Length; index++)
            {
                yield return new[]
                {
                    Add(line[index], offsets[index], -1),
                    Add(line[index + 1], offsets[index + 1], -1),
                    Add(line[index + 1], offsets[index + 1], 1),
                    Add(line[index], offsets[index], 1)
                };
            }
        }

        /// <summary>
        /// Computes miter offsets: each vertex gets the sum of the normals of the edges on either
        /// side, while end vertices use their single edge's normal.
        /// </summary>
        private static PointF[] GetOffsets(PointF[] line)
        {
            float halfThickness = Thickness / 2;
            var offsets = new PointF[line.Length];
            for (int index = 0; index < line.Length; index++)
            {
                PointF before = index == 0 ? PointF.Empty : GetNormal(line[index - 1], line[index]);
                PointF after = index + 1 == line.Length ? PointF.Empty : GetNormal(line[index], line[index + 1]);
                if (index == 0)
                {
                    before = after;
                }
                if (index + 1 == line.Length)
                {
                    after = before;
                }
                float x = before.X + after.X;
                float y = before.Y + after.Y;
                // Scaling so the offset's projection onto each edge normal equals half the
                // thickness keeps both sides parallel to the edges. A straight vertex gives (0,
                // 0.09375), a right angle gives (0.09375, 0.09375). The line needs two or more
                // distinct consecutive points and no full reversal, since that makes the divisor
                // zero.
                float scale = halfThickness / (x * before.X + y * before.Y);
                offsets[index] = new PointF(x * scale, y * scale);
            }
            return offsets;
        }

        private static PointF GetNormal(PointF start, PointF end)
        {
            float x = end.X - start.X;
            float y = end.Y - start.Y;
            float length = (float)Math.Sqrt(x * x + y * y);
            // Left-hand unit normal: a rotation of (x, y) to (-y, x), so (0,0) to (2,0) gives
            // (0,1).
            return new PointF(-y / length, x / length);
        }

        private static PointF Add(PointF point, PointF offset, int sign)
        {
            // A sign of 1 adds the offset and a sign of -1 subtracts it.
            return new PointF(point.X + sign * offset.X, point.Y + sign * offset.Y);
        }
    }
}
