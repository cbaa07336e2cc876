/*
 * Abstract base for a textile support level: two side supports, cross tubes with end pieces, and
 * up to four hooks. Subclasses supply the tube code format, the tube length reduction, the
 * horizontal shift, whether faces share tubes, and the end-piece profiles. Pricing, the text
 * description, the side and front drawings and the 3D render all work from the floored depth and
 * width through TextileSupportGeometry, so they stay consistent with one another. Tube count and
 * support positions depend on HasFacingSupport, which looks for a matching shelf on the opposite
 * side at the same position. Validate also checks the level fits below the top.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Foundation.Platform;
using static Foundation.UnitSystem;
using AlsaRo;
using AlsaRo.Galrotor;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor
{
    public abstract class TextileSupportShelf : GalrotorShelf
    {
        public const string SupportFormat = "10.702.016.{0:00}";
        public const string HookCode = "10.702.417.01";
        public const float TotalHeight = 8.13f;
        public const float SupportClearance = 10f;
        public const float CanopyClearance = 4f;
        public const int MaximumHookCount = 4;
        const int TubesPerLevel = 2;
        const int SupportsPerLevel = 2;
        /// <summary>
        /// The hook model is loaded from an embedded STEP resource on first use and shared by all
        /// instances.
        /// </summary>
        static readonly Lazy<IDrawable3D> Hook = new Lazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDraw.MoDrawResources.TextileSupportHook)));

        protected abstract string TubeFormat { get; }
        protected abstract float TubeLengthReduction { get; }
        protected abstract float Shift { get; }

        public override string Name
        {
            get => PrivateDescription;
        }

        public override void Calculate(MoMoney.BOM quote, Products.Shared.Section section)
        {
            var depth = MathService.Floor(Shelf.Depth);
            var color = section.GetSystem().GetShelvingColor();
            // Two supports are always priced, coded by the floored depth.
            quote.AddProduct(SupportsPerLevel, MoMoney.BOM.Format(SupportFormat, depth), GetInstallationCode(section), color);

            var tubeCount = GetTubeCount(section);
            if (tubeCount > 0)
            {
                quote.AddProduct(tubeCount, TubeCode(), "", "");
            }
            var holeCount = TextileSupportGeometry.GetSlopeHoles(depth).Length;
            // Hooks are counted per support, after the clamped total has been split between the
            // two supports, and are limited by the holes available at this depth.
            var hookCount = Enumerable.Range(0, SupportsPerLevel).Sum(support => TextileSupportGeometry.GetHookHoles(holeCount, GetHookCount(support)).Length);
            if (hookCount > 0)
            {
                quote.AddProduct(hookCount, HookCode, "", "");
            }
        }

        public override string Description()
        {
            var section = Shelf.GetSection();
            // Without a section, the description assumes the full two tubes.
            var tubes = TubesPerLevel;
            if (section != null)
            {
                tubes = GetTubeCount(section);
            }
            return $"{tubes}x {TubeCode()} / {SupportsPerLevel}x {ProductCode()}\r\n" + Globalization.GetDocumentText(PrivateDescription);
        }

        public string TubeCode()
        {
            var width = MathService.Floor(Shelf.Width);
            // For example, a 36.4 width floors to 36, which gives a tube length of 35.25 for the
            // standard version and 33.125 for the recessed one.
            return MoMoney.BOM.Format(TubeFormat, width - TubeLengthReduction);
        }

        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            var zone = MathService.Floor(depth);
            var length = GetTubeLength(width);
            // This value is the tube's left edge: the tube is centred in the width. The end pieces
            // sit a protrusion gap beyond each tube end and are boss wide.
            var center = x + (width - length) / 2f;
            foreach (var offset in TextileSupportGeometry.GetTubeCenters(zone))
            {
                // Each tube is drawn 1.25 tall, centred on its centre Y (±0.625), matching the
                // front view's 0.625 radius circle.
                drawer.DrawRectangle(center, y + offset.Y - 0.625f, length, 1.25, Color.Black, Color.DarkGray);
                foreach (var (profile, protrusion, boss) in GetEndPieces(offset))
                {
                    var top = profile.Min(point => point.Y);
                    var bottom = profile.Max(point => point.Y);
                    drawer.DrawRectangle(center - protrusion - boss, y + top, boss, bottom - top, Color.Black, Color.Gray);
                    drawer.DrawRectangle(center + length + protrusion, y + top, boss, bottom - top, Color.Black, Color.Gray);
                }
            }
            foreach (var support in GetSupportPositions(width))
            {
                // Each support is drawn 1.5 wide and the full TotalHeight tall.
                drawer.DrawRectangle(x + support, y, 1.5, TotalHeight, Color.Black, Color.LightGray);
            }
        }

        public override IEnumerable<float> GetAvailableDepths()
        {
            // Depths use the bounds SupportClearance (10) and 16.
            return GetAvailableDepths(SupportClearance, 16f);
        }

        public override string GetBaseShelf()
        {
            return "L36BSA";
        }

        public static int GetHookCount(int total, int support)
        {
            // The total is split as evenly as possible, with any remainder going to support 0. For
            // example, 3 becomes 2 and 1, 4 becomes 2 and 2, and 0 becomes 0 and 0.
            var count = total / SupportsPerLevel;
            if (support < total % SupportsPerLevel)
                count += 1;
            return count;
        }

        public override int GetMaximumTextileHookCount()
        {
            return MaximumHookCount;
        }

        public override RectangleF GetZone(bool isSide)
        {
            // The zone is the same for both views: 1 wide and SupportClearance tall.
            return new RectangleF(0, 0, 1, SupportClearance);
        }

        public override bool HasBookSupportOption()
        {
            return false;
        }

        public override bool HasDividerOption()
        {
            return false;
        }

        public override bool HasReferenceShelfOption()
        {
            return false;
        }

        public override bool HasTextileHookOption()
        {
            return true;
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            var depth = MathService.Floor(Shelf.Depth);
            var system = Shelf.GetSection()?.GetSystem();
            if (system != null)
            {
                drawer.SetMaterial(system.GetSystemMaterial());
            }
            drawer.Save();
            // The Shift translation moves the whole mesh and the hooks, just as DrawFrontStandard
            // moves the 2D front.
            drawer.Translate(Shift, 0, 0);
            {
                var mesh = new TextileSupportMesh();
                var profiles = TextileSupportGeometry.GetSegments(TextileSupportGeometry.GetLowerStrip(depth))
                    .Concat(TextileSupportGeometry.GetUpperSegments(depth)).ToList();
                var plate = TextileSupportGeometry.GetSlopePlate(depth);
                var supports = GetSupportPositions(Shelf.Width);
                for (int support = 0; support < supports.Length; ++support)
                {
                    var protrusion = supports[support];
                    foreach (var profile in profiles)
                    {
                        // Each strip profile is extruded 1.5 at every support position, the same
                        // as the 1.5-wide support rectangles in DrawSide.
                        mesh.AddProfile(profile, protrusion + 1.5f, 1.5f);
                    }
                    if (plate.HasValue)
                    {
                        mesh.AddSlopePlate(plate.Value.Top, plate.Value.Bottom, protrusion);
                    }
                    foreach (var (first, second) in GetHookHoles(depth, support))
                    {
                        // Hooks are placed at protrusion + 0.75, the middle of the 1.5-wide
                        // support.
                        RenderHook(drawer, first, second, protrusion + 0.75f);
                    }
                }
                var length = GetTubeLength(Shelf.Width);
                var left = (Shelf.Width - length) / 2f;
                var right = left + length;
                foreach (var offset in TextileSupportGeometry.GetTubeCenters(depth))
                {
                    // The tube and end-piece arguments use the same left and right edges,
                    // protrusion gap and boss width as the DrawSide rectangles.
                    mesh.AddProfile(TextileSupportGeometry.GetTube(offset, 24), right, length);
                    foreach (var (profile, protrusion, boss) in GetEndPieces(offset))
                    {
                        mesh.AddProfile(profile, left - protrusion, boss);
                        mesh.AddProfile(profile, right + protrusion + boss, boss);
                    }
                }
                mesh.Render(drawer);
            }
            drawer.Restore();
        }

        public override void Validate()
        {
            base.Validate();
            // The clearance check runs after the base validation and only adds an error message.
            // It does not change the shelf.
            ValidateTopClearance();
        }

        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            var zone = MathService.Floor(depth);
            // The front view is moved by Shift in the same way as the 3D render.
            x += Shift;
            foreach (var strip in new[] { TextileSupportGeometry.GetLowerStrip(zone), TextileSupportGeometry.GetUpperStrip(zone) })
            {
                drawer.DrawPolygon(Offset(TextileSupportGeometry.GetOutline(strip), x, y), Color.Black, Color.LightGray);
            }
            foreach (var offset in TextileSupportGeometry.GetTubeCenters(zone))
            {
                foreach (var (profile, _, _) in GetEndPieces(offset))
                {
                    drawer.DrawPolygon(Offset(profile, x, y), Color.Black, Color.Gray);
                }
                drawer.DrawCircle(x + offset.X, y + offset.Y, 0.625f, Color.Black, Color.DarkGray);
            }
            DrawHooks(drawer, x, y, zone);
        }

        protected override string ProductCode()
        {
            return MoMoney.BOM.Format(SupportFormat, MathService.Floor(Shelf.Depth));
        }

        void DrawHooks(IGraphics2D drawer, float x, float y, float depth)
        {
            foreach (var points in Enumerable.Range(0, SupportsPerLevel)
                .SelectMany(support => GetHookHoles(depth, support))
                .Select(holes => TextileSupportGeometry.GetHook(holes.First, holes.Second)))
            {
                // Each hook is drawn as a polyline joining its consecutive points.
                for (int index = 0; index + 1 < points.Length; ++index)
                {
                    drawer.DrawLine(x + points[index].X, y + points[index].Y, x + points[index + 1].X, y + points[index + 1].Y);
                }
            }
        }

        List<(PointF First, PointF Second)> GetHookHoles(float depth, int support)
        {
            var holes = TextileSupportGeometry.GetSlopeHoles(depth);
            return TextileSupportGeometry.GetHookHoles(holes.Length, GetHookCount(support))
                .Select(index => (holes[index], holes[index + 2])).ToList();
        }

        int GetHookCount(int support)
        {
            // TextileHookCount is clamped to 0..4 before splitting, so 7 becomes 4, which is 2 per
            // support.
            return GetHookCount(Math.Max(0, Math.Min(Shelf.TextileHookCount, MaximumHookCount)), support);
        }

        float[] GetSupportPositions(float width)
        {
            var section = Shelf.GetSection();
            // Tubes are treated as shared only when the subclass allows it, the section is
            // double-face, and a facing support exists. This is the same test GetTubeCount uses.
            var sharesTubes = section is object
                && SharesTubesBetweenFaces
                && section.IsDoubleFace()
                && HasFacingSupport(section);
            return TextileSupportGeometry.GetSupportPositions(width, sharesTubes);
        }

        int GetTubeCount(Tortatia.Products.Shared.Section section)
        {
            if (!SharesTubesBetweenFaces || !section.IsDoubleFace())
            {
                return TubesPerLevel;
            }
            if (!HasFacingSupport(section))
            {
                return TubesPerLevel;
            }
            // One tube per level is priced when the opposite face supplies the other tube.
            return 1;
        }

        float GetTubeLength(float width)
        {
            return MathService.Floor(width) - TubeLengthReduction;
        }

        bool HasFacingSupport(Tortatia.Products.Shared.Section section)
        {
            if (Shelf.Side == Products.Shared.Shelf.ShelfSide.Both)
            {
                // A shelf on both sides faces itself.
                return true;
            }
            var otherSide = Shelf.Side == Products.Shared.Shelf.ShelfSide.Left
                ? Products.Shared.Shelf.ShelfSide.Right
                : Products.Shared.Shelf.ShelfSide.Left;
            // A facing support is another shelf in the group on the opposite side, of the same
            // type and at an equal Position.
            return section.GetGroupShelf().GetAllShelfs().Any(shelf => shelf != Shelf && shelf.Side == otherSide
                && shelf.ShelfType == Shelf.ShelfType && shelf.Position.Equals(Shelf.Position));
        }

        protected abstract List<(PointF[] Profile, float Protrusion, float Boss)> GetEndPieces(PointF tube);

        static GenericCollection<PointF> Offset(IEnumerable<PointF> points, float x, float y)
        {
            var output = new GenericCollection<PointF>();
            foreach (var point in points)
            {
                output.Add(new PointF(x + point.X, y + point.Y));
            }
            return output;
        }

        static void RenderHook(IDrawer3D drawer, PointF first, PointF second, float y)
        {
            var center = TextileSupportGeometry.GetHookCenter(first, second);
            // The angle in degrees runs from the first hole to the second, with the Y difference
            // reversed. It rotates about the vertical axis before the model is stood up 90° about
            // X.
            var angle = Math.Atan2(first.Y - second.Y, second.X - first.X) * 180d / Math.PI;
            drawer.Save();
            drawer.Translate(center.X, y, center.Y);
            drawer.Rotate(angle, 0, 1, 0);
            drawer.Rotate(90, 1, 0, 0);
            // Nothing is drawn if the loaded model is null.
            Hook.Value?.Render(drawer);
            drawer.Restore();
        }

        protected abstract bool SharesTubesBetweenFaces { get; }

        void ValidateTopClearance()
        {
            var section = Shelf.GetSection();
            if (section is null)
            {
                return;
            }
            var top = section.GetTopShelf();
            // With a top shelf, the limit is its position minus CanopyClearance, otherwise the
            // shelving height. For example, a top at 80 gives 76: a level at 68 reaches 76.13 and
            // fails, while one at 67 reaches 75.13 and passes.
            var limit = top is object && Products.Shared.Section.HasTop(section)
                ? top.GetPosition() - CanopyClearance
                : section.ShelvingHeight.Value;
            var position = Shelf.GetPosition();
            if (position + TotalHeight <= limit)
            {
                return;
            }
            var title = section.GetGroupShelf().GetTitle(section);
            var detail = string.Format(Globalization.GetText("Galrotor.TextileSupport.TopClearance"),
                Measure.Format(position), Measure.Format(CanopyClearance));
            MessageManager.Instance.AddError($"{title}{detail}");
        }
    }
}
