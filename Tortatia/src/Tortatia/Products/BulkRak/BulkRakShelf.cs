/*
 * Base for BULKRAK shelves. Each concrete shelf supplies only its BeamKit, and this class builds
 * drawing, 3D rendering, accessories, costing and validation from it. Every view lifts the shelf
 * by BottomOffset, draws or renders the beam kit, then the products from GetProducts. GetProducts
 * picks wire mesh, light supports, tray and plants from the shelf's options and places them on top
 * of the beam. Calculate costs those same kinds of products. RenderDropPanels works from the shelf
 * width and CalculateDropPanels from the section length; after removing a 2.25 margin from either,
 * both split the length into 8 pieces plus one 12 piece when 4 would be left over.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.Products.Agriculture4D;
using static Tortatia.Products.Shared.Shelf;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;
using MoDraw;
using System;
using Tortatia.MoMoney;
using Tortatia.MoClient;

namespace Tortatia.Products.BulkRak
{
    public abstract class BulkRakShelf : AbstractShelf
    {
        /// <summary>
        /// Pot option key compared in GetProducts to mark the tray as show-only.
        /// </summary>
        private const string PotsShowOnly = "Pots_ShowOnly";
        private const string Pots = "Pots";
        private const string LightSupportOptionDefault = "Default";
        public const string WireMeshDeckingOptionDefault = "Default";

        /// <summary>
        /// Lift of 7/16 = 0.4375 applied to side, front and 3D views and to GetBottomPosition, so
        /// drawings and reported positions agree.
        /// </summary>
        protected const float BottomOffset = 7f / 16f;
        /// <summary>
        /// Called again by each member that needs it rather than cached. Subclasses decide whether
        /// to return a new kit each time.
        /// </summary>
        protected abstract BeamKit GetBeamKit();

        public override IEnumerable<float> GetAvailableDepths()
        {
            var result = new GenericCollection<float> { 12, 14, 15, 16 };

            result.AddRange(GenericService.GetFloats(18f, 48f, 6f));

            if (MoClientAccess.HasGrowRakExtended())
                result.Add(60);

            return result;
        }

        /// <summary>
        /// A single support option, the Agriculture4D default.
        /// </summary>
        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            var result = new GenericCollection<ShelfSupportOption>();
            result.Add(ShelfSupportOption.Agriculture4DDefault());
            return result;
        }

        public override GenericCollection<float> GetAvailableWidths()
        {
            var result = new GenericCollection<float>();
            result.Add(50.25f);
            result.Add(62.25f);
            result.Add(74.25f);
            result.Add(86.25f);
            result.Add(98.25f);
            return result;
        }

        /// <summary>
        /// Translates to (x, y), then up by BottomOffset, before drawing the beam kit and the
        /// accessory products in that frame. Restore undoes both translations.
        /// </summary>
        public override void DrawSide(IGraphics2D drawer, float x, float y, float width, float depth)
        {
            BeamKit beamKit = GetBeamKit();

            drawer.Save();

            drawer.Translate(x, y);
            drawer.Translate(0, BottomOffset);

            beamKit.DrawSide(new ExtensionDrawer(drawer, Shelf.GetSection().GetSystem()));
            DrawSideProducts(drawer);
            drawer.Restore();
        }

        protected void DrawSideProducts(IGraphics2D drawer)
        {
            drawer.Save();
            foreach (Product product in GetProducts())
            {
                product.DrawSide(new ExtensionDrawer(drawer, Shelf.GetSection().GetSystem()));
            }
            drawer.Restore();
        }

        /// <summary>
        /// The base front drawing and the products both get the BottomOffset lift; the products are
        /// also shifted by (x, y).
        /// </summary>
        protected override void DrawFrontStandard(IGraphics2D drawer, float x, float y, float depth)
        {
            drawer.Save();
            drawer.Translate(0, BottomOffset);
            base.DrawFrontStandard(drawer, x, y, depth);
            DrawFrontProducts(drawer, x, y);
            drawer.Restore();
        }

        private void DrawFrontProducts(IGraphics2D drawer, float x, float y)
        {
            drawer.Save();
            drawer.Translate(x, y);
            foreach (Product product in GetProducts())
            {
                product.DrawFront(new ExtensionDrawer(drawer, Shelf.GetSection().GetSystem()));
            }
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(0, 0, BottomOffset);
            GetBeamKit().Render(drawer);
            RenderProducts(drawer);
            RenderDropPanels(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Lays drop panels along the shelf width on top of the beam. A Left or Right closing side
        /// rotates the layout ±90° about Z from the matching corner; any other side uses the
        /// untransformed frame.
        /// </summary>
        private void RenderDropPanels(IDrawer3D drawer)
        {
            if (!HasDropPanel)
                return;

            BeamKit beamKit = GetBeamKit();
            drawer.Save();

            switch (Shelf.ClosingSide.Value)
            {
                case ClosingSide.Side.Left:
                    drawer.Translate(Shelf.Depth, 1, beamKit.BeamPosition + beamKit.BeamHeight);
                    drawer.Rotate(90, 0, 0, 1);
                    break;
                case ClosingSide.Side.Right:
                    drawer.Translate(0, Shelf.Width - 1, beamKit.BeamPosition + beamKit.BeamHeight);
                    drawer.Rotate(-90, 0, 0, 1);
                    break;
            }

            // For width 62.25, GetSubWidths(60, 8, 4) gives six 8s and one 12, grouped as (6, 8)
            // and (1, 12). That is 7 panels covering 60 in total.
            var subWidths = GetDropPanelSubWidths(Shelf.Width);
            
            var levels    = subWidths.Select(x     => x.Item1).Sum();
            var totalSize = subWidths.Select(x => x.Item1 * x.Item2).Sum();

            // The free space left after a 1 margin at each end is shared equally between the panel
            // gaps, one more gap than panels. For width 62.25: 62.25 - 2 - 60 = 0.25, split over 8
            // gaps gives 0.03125 each.
            var remainingDistance = Shelf.Width - 2 - totalSize;
            var gapDistance = remainingDistance / (levels + 1);

            foreach (var item in subWidths)
            {
                var count = item.Item1;
                var width = item.Item2;

                // Each panel is preceded by a gap. The translations accumulate, so panels are laid
                // end to end across all groups.
                foreach (var level in Enumerable.Range(1, count))
                {
                    drawer.Translate(gapDistance, 0, 0);
                    drawer.DrawCube(width, Shelf.Depth, 0.75);
                    drawer.Translate(width, 0, 0);
                }
            }
            drawer.Restore();
        }

        /// <summary>
        /// Uses a length 2.25 shorter than the width and groups equal pieces into (count, length)
        /// pairs in first-seen order, so all 8s come before the final 12.
        /// </summary>
        private IEnumerable<(int,float)> GetDropPanelSubWidths(float width)
        {
            var list = GetSubWidths(width - 2.25f, 8, 4);
            foreach(var group in list.GroupBy(x=>x))
            {
                yield return (group.Count(), group.Key);
            }
        }

        /// <summary>
        /// Splits length into stdLength pieces. If the remainder equals minLength, the last
        /// standard piece is widened to stdLength + minLength: 60 → 7 × 8 remainder 4 → six 8s and
        /// one 12. Any other non-zero remainder returns an empty list, so no panels are drawn.
        /// </summary>
        private static List<float> GetSubWidths(float length, float stdLength, float minLength)
        {
            var result = new List<float>();

            var stdCount = (int)(length / stdLength);
            var secLength = length % stdLength;

            if (secLength == 0)
            {
                result.AddRange(Enumerable.Repeat(stdLength, stdCount));
            }
            else if (secLength == minLength)
            {
                result.AddRange(Enumerable.Repeat(stdLength, stdCount - 1));
                result.Add(stdLength + minLength);
            }

            return result;
        }

        private void RenderProducts(IDrawer3D drawer)
        {
            foreach (Product product in GetProducts())
            {
                product.Render(drawer);
            }
        }

        /// <summary>
        /// Lazy and rebuilt on each enumeration. All products rest at the beam top, BeamPosition +
        /// BeamHeight.
        /// </summary>
        public virtual IEnumerable<Product> GetProducts()
        {
            var beamKit = GetBeamKit();
            double position = beamKit.BeamPosition + beamKit.BeamHeight;
            double orientation = beamKit.Orientation.Y;

            // Wire mesh needs both the decking flag and the default decking choice.
            if (HasWireMeshDecking && Shelf.WireMeshDeckingOption.Choice == WireMeshDeckingOptionDefault)
                yield return GetWireMesh(position, orientation);

            // Bottom shelves never get light supports.
            if (HasLighting && !Shelf.IsBottomShelf())
            {
                foreach (Product lightSupport in GetLightSupports())
                {
                    yield return lightSupport;
                }
            }

            if (HasPot)
            {
                bool showOnly = Shelf.PotOption.Choice == PotsShowOnly;
                Tray.TrayType type = Tray.TrayType.ABSTray;

                // Tray is 2.25 narrower than the shelf and offset 1.125 along Y, which centres it
                // across the width.
                yield return new Tray()
                {
                    Location = new global::MoDraw.Point(0, 1.125, position),
                    Orientation = new global::MoDraw.Orientation(0, 0, 0),
                    Type = type,
                    ShowOnly = showOnly,
                    Width = Shelf.Width - 2.25f,
                    Depth = Shelf.Depth
                };
            }

            if (HasPlant)
            {
                foreach (Product plant in GetPlants(position))
                {
                    yield return plant;
                }
            }
        }

        /// <summary>
        /// Centred on the shelf, turned 90° about Z plus WireMeshAngle, so a Right closing side
        /// flips it by a further 180°.
        /// </summary>
        protected virtual Product GetWireMesh(double position, double orientation)
        {
            return new WireMesh()
            {
                Location = new global::MoDraw.Point(Shelf.Depth / 2f, Shelf.Width / 2f, position),
                Orientation = new global::MoDraw.Orientation(0, orientation, 90 + WireMeshAngle()),
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                Color = Shelf.GetColor(),
            };
        }

        private IEnumerable<Product> GetLightSupports()
        {
            var beamKit = GetBeamKit();
            // Light supports hang 1.25 below the beam top, starting 1.5 in along Y.
            // LightSupport.GetPositions supplies each one's offset along the width.
            var origin = new global::MoDraw.Point(0, 1.5, beamKit.BeamPosition + beamKit.BeamHeight - 1.25);
            var positions = LightSupport.GetPositions(Shelf.Width);
            foreach (var pos in positions)
                yield return CreateLightSupport(origin, pos);
        }

        private Product CreateLightSupport(global::MoDraw.Point origin, double y)
        {
            var orientation = new Orientation(0, 0, -90);
            var depth = Shelf.Depth;
            var color = Shelf.GetColor();

            return new LightSupport()
            {
                Location = origin.Translated(0,y,0),
                Orientation = orientation, 
                Depth = depth,
                Color = color
            };
        }

        protected IEnumerable<Product> GetSlopedTraySupports()
        {
            var beamKit = GetBeamKit();
            // The Y origin is 1.125 + 1 + 0.125 = 2.25, and like light supports these hang 1.25
            // below the beam top.
            var origin = new global::MoDraw.Point(0, 1.125 + 1 + 1 / 8f, beamKit.BeamPosition + beamKit.BeamHeight - 1.25);
            var positions = SlopedTraySupport.GetPositions(Shelf.Width);

            foreach(var pos in positions)
                 yield return CreateSlopedTraySupport(origin, pos);
        }

       
        private Product CreateSlopedTraySupport(global::MoDraw.Point origin, double y)
        {
            var orientation = new Orientation(0, 0, -90);
            var depth = Shelf.Depth;
            var color = Shelf.GetColor();

            return new SlopedTraySupport()
            {
                Location = origin.Translated(0,y,0),
                Orientation = orientation, 
                Depth = depth, 
                Color = color
            };
        }

        /// <summary>
        /// Lays plants on a grid of cells at least 16 wide over the usable width (Width - 2.25) and
        /// depth, each plant centred in its cell and 3 above position. Width 50.25 and depth 24
        /// give floor(48/16) = 3 by floor(24/16) = 1, with centres at Y = 8, 24, 40 (+1.125) and X
        /// = 12. A depth under 16 gives no rows and so no plants.
        /// </summary>
        public IEnumerable<Product> GetPlants(double position)
        {
            var width = Shelf.Width - 2.25;
            var depth = Shelf.Depth;
            int countX = (int)Math.Floor(width / 16);
            int countY = (int)Math.Floor(depth / 16);
            double distX = width / countX;
            double distY = depth / countY;

            foreach (var index in Enumerable.Range(0, countX))
            {                
                foreach (var indexy in Enumerable.Range(0, countY))
                {
                    // Cell index along the width drives Y and index along the depth drives X,
                    // matching the shelf's axes elsewhere in this class.
                    var y = distX / 2 + distX * index;
                    var x = distY / 2 + distY * indexy;
                    yield return new Plant()
                    {
                        Location = new global::MoDraw.Point(x, y + 1.125, position + 3f),
                        Orientation = new global::MoDraw.Orientation(0, 0, 0)
                    };
                }
            }
        }

        /// <summary>
        /// Right closing side gives 180; Left and any other side give 0.
        /// </summary>
        protected double WireMeshAngle()
        {
            switch (Shelf.ClosingSide.Value)
            {
                case ClosingSide.Side.Left:
                    return 0;
                case ClosingSide.Side.Right:
                    return 180;
                default:
                    return 0;
            }
        }

        /// <summary>
        /// Adds two units of this shelf's product code in the system's shelving color, then each
        /// accessory from GetProducts, then drop panels.
        /// </summary>
        public override void Calculate(Tortatia.MoMoney.BOM quote, Section section)
        {
            quote.AddProduct(2, ProductCode(), "", section.GetSystem().GetShelvingColor(), Material.MaterialEnum.Normal);
            foreach (Product product in GetProducts())
                product.Calculate(quote);

            CalculateDropPanels(quote, section);
        }

        /// <summary>
        /// Usable length is section.Length - 2.25. A multiple of 8 gives that many 8 panels;
        /// otherwise, if removing 12 leaves a multiple of 8, one 12 is added. For 62.25 → 60: 60 %
        /// 8 = 4 and 48 % 8 = 0, giving six 8s and one 12. Other lengths add no panels.
        /// </summary>
        public void CalculateDropPanels(BOM quote, Section section)
        {
            if (!HasDropPanel)
                return;

            var length = section.Length - 2 - 1/4.0;

            if (length % 8 == 0)
            {
                var count = Convert.ToInt32(Math.Floor(length / 8));
                // The part code combines the panel depth (ShelfDepth - 2.125) and panel length
                // through BOM.Format.
                quote.AddProduct(count, BOM.Format("QS.260.605.{0:NNDDD}.{1:NNDDD}", section.ShelfDepth - 2.125, 8f), "", "", Material.MaterialEnum.Normal);
            }
            else if ((length - 12) % 8 == 0)
            {
                // The 12 piece is removed first so that only the 8 pieces are counted.
                length -= 12;
                var count = Convert.ToInt32(Math.Floor(length / 8));
                quote.AddProduct(count, BOM.Format("QS.260.605.{0:NNDDD}.{1:NNDDD}", section.ShelfDepth - 2.125, 8f), "", "", Material.MaterialEnum.Normal);
                quote.AddProduct(1, BOM.Format("QS.260.605.{0:NNDDD}.{1:NNDDD}", section.ShelfDepth - 2.125, 12f), "", "", Material.MaterialEnum.Normal);
            }
        }

        public override bool HasWireMeshDeckingOption()
        {
            return true;
        }

        public override bool HasDropPanelOption()
        {
            return true;
        }

        /// <summary>
        /// Keys are the stored choice values; values are the labels shown.
        /// </summary>
        public override Dictionary<string, string> GetPotOptions()
        {
            return new Dictionary<string, string>
            {
                { Pots, "ABS Tray" },
            };
        }

        public override Dictionary<string, string> GetLightingOptions()
        {
            return new Dictionary<string, string>
            {
                { LightSupportOptionDefault, LightSupportOptionDefault },
            };
        }

        public override Dictionary<string, string> GetWireMeshDeckingOptions()
        {
            return new Dictionary<string, string>
            {
                { WireMeshDeckingOptionDefault, "Wire Mesh Decking" },
            };
        }

        public override Dictionary<string, string> GetPlantOptions()
        {
            return new Dictionary<string, string>
            {
                { "", Globalization.SysString("3D Rendering") },
            };
        }

        /// <summary>
        /// Bottom of the beam: the BottomOffset lift plus the shelf's Position plus the kit's
        /// BeamPosition. GetTopPosition adds BeamHeight on top of this.
        /// </summary>
        public override float GetBottomPosition(Shelf shelf)
        {
            BeamKit beamKit = GetBeamKit();

            return BottomOffset + shelf.Position + (float)beamKit.BeamPosition;
        }

        public override float GetTopPosition(Shelf shelf)
        {
            BeamKit beamKit = GetBeamKit();

            return GetBottomPosition(shelf) + (float)beamKit.BeamHeight;
        }

        /// <summary>
        /// Usable area is Width × (Length - 2.25), converted from square inches: 24 × (50.25 -
        /// 2.25) = 1152 sq in = 8 sq ft. A null section gives 0.
        /// </summary>
        public override float GetSquareFeet(Section section)
        {
            if (section == null)
            {
                return 0;
            }
            return UnitSystem.SquareInchesToSquareFeet(section.Width * (section.Length - 2.25f));
        }

        public override string GetLightingOptionTitle()
        {
            return "Lighting Support";
        }

        /// <summary>
        /// Runs only when decking is checked. The error shows the usable width (Width - 2.25),
        /// matching how the tray and plants size the shelf.
        /// </summary>
        private void ValidateWireMesh()
        {
            if (!(Shelf.WireMeshDeckingOption.Checked))
                return;

            if (IsValidWireMesh())
                return;

            var width = UnitSystem.Measure.Format(Shelf.Width - 2.25);
            var depth = UnitSystem.Measure.Format(Shelf.Depth);
            var msg = "WireMesh does not exists in this dimension : {0}D x {1}W)";

            MessageManager.Instance.AddError(string.Format(msg, depth, width));
        }

        /// <summary>
        /// Wire mesh exists only for widths 50.25 or 98.25 combined with depths 24, 36, 42 or 48,
        /// so 74.25 × 36 fails on width. A null Shelf skips both checks and returns true.
        /// </summary>
        private bool IsValidWireMesh()
        {
            var validWidths = new List<float> { 50.25f,98.25f };
            var validDepths = new List<float> { 24, 36, 42, 48 };

            if (Shelf != null && !validWidths.Contains(Shelf.Width))
                return false;

            if (Shelf != null && !validDepths.Contains(Shelf.Depth))
                return false;

            return true;
        }

        /// <summary>
        /// Wire mesh is the only rule checked here; errors are reported through MessageManager
        /// rather than thrown.
        /// </summary>
        public override void Validate()
        {
            // Only WireMesh for now
            ValidateWireMesh();
        }
    }
}
