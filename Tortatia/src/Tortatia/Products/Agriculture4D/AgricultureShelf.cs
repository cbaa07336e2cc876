/*
 * Provides the shared behaviour of agriculture shelves: a subclass supplies a BeamKit and a
 * product code, and this base turns that beam kit and the shelf's decking, lighting, pot and plant
 * options into a list of accessory products. The list is rebuilt on each call to GetProducts and
 * feeds the bill of materials in Calculate, the 3D Render and the 2D side and front drawings, so
 * an accessory added there appears in all of them. Each drawing path lifts everything by
 * BottomOffset, and GetBottomPosition adds the same offset, which keeps drawings and reported
 * positions in line. Validation checks only SmartDrain tray sizes.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using Foundation;

using MoDraw;

using Tortatia.Products.Shared;

namespace Tortatia.Products.Agriculture4D {
    public abstract class AgricultureShelf : AbstractShelf
    {

        /// <summary>
        /// Keys stored in Shelf.WireMeshDeckingOption.Choice and switched on in GetProducts.
        /// </summary>
        public const String WireMeshDeckingOptionDefault = "Default";
        public const String WireMeshDeckingOptionSlopedSupport = "SlopedSupport";

        /// <summary>
        /// Vertical lift applied in Render, DrawSide and DrawFrontStandard and also added in
        /// GetBottomPosition.
        /// </summary>
        protected const float BottomOffset = 0.4375f;

        /// <summary>
        /// Keys compared against Shelf.PotOption.Choice in GetProducts and HasSmartDrain.
        /// </summary>
        private const String PotsShowOnly = "Pots_ShowOnly";
        private const String Pots = "Pots";
        private const String PotsSmartDrainShowAndMaterial = "Pots_SmartDrainShowAndMaterial";
        private const String LightSupportOptionDefault = "Default";

        /// <summary>
        /// Called anew by every method that needs geometry, so a subclass can build it from current
        /// shelf state, as the infinity tray does from its section index.
        /// </summary>
        protected abstract BeamKit GetBeamKit();

        /// <summary>
        /// The extended list adds 34 and 60 to the standard 36, 42 and 48.
        /// </summary>
        public override IEnumerable<float> GetAvailableDepths() {
            if (MoClient.MoClientAccess.HasGrowRakExtended())
            {
                return new float[] { 34f, 36f, 42f, 48f, 60f };
            }
            else
            {
                return new float[] { 36f, 42f, 48f };
            }
        }

        public override Utils.Core.GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption() {
            var supports = new Utils.Core.GenericCollection<ShelfSupportOption>();
            supports.Add(ShelfSupportOption.Agriculture4DDefault());
            return supports;
        }

        /// <summary>
        /// Widths step by 12 from 50.25 to 98.25; other checks compare against 50.25 and 98.25
        /// exactly.
        /// </summary>
        public override Utils.Core.GenericCollection<float> GetAvailableWidths() {
            var widths = new Utils.Core.GenericCollection<float>();
            widths.Add(50.25f);
            widths.Add(62.25f);
            widths.Add(74.25f);
            widths.Add(86.25f);
            widths.Add(98.25f);
            return widths;
        }

        /// <summary>
        /// Side view draws the beam kit outline first and then the accessories, both lifted by
        /// BottomOffset inside a saved state so the caller's transform is restored afterwards.
        /// </summary>
        public override void DrawSide(Foundation.Canvas.IGraphics2D drawer, float x, float y, float width, float depth) {
            BeamKit beam = GetBeamKit();
            drawer.Save();
            drawer.Translate(x, y);
            drawer.Translate(0, BottomOffset);
            beam.DrawSide(new ExtensionDrawer(drawer, (CoreSystem)Shelf.GetSection().GetSystem()));
            DrawSideProducts(drawer);
            drawer.Restore();
        }
        /// <summary>
        /// Enumerates the virtual GetProducts, so accessories added by a subclass are drawn too.
        /// </summary>
        protected void DrawSideProducts(Foundation.Canvas.IGraphics2D drawer) {
            drawer.Save();
            foreach (var product in GetProducts()) {
                product.DrawSide(new ExtensionDrawer(drawer, (CoreSystem)Shelf.GetSection().GetSystem()));
            }
            drawer.Restore();
        }

        /// <summary>
        /// Front view draws the standard shelf from the base, then the accessories at x, y, all
        /// raised by BottomOffset.
        /// </summary>
        protected override void DrawFrontStandard(Foundation.Canvas.IGraphics2D drawer, float x, float y, float depth) {
            drawer.Save();
            drawer.Translate(0, BottomOffset);
            base.DrawFrontStandard(drawer, x, y, depth);
            DrawFrontProducts(drawer, x, y);
            drawer.Restore();
        }

        private void DrawFrontProducts(Foundation.Canvas.IGraphics2D drawer, float x, float y) {
            drawer.Save();
            drawer.Translate(x, y);
            foreach (var product in GetProducts()) {
                product.DrawFront(new ExtensionDrawer(drawer, (CoreSystem)Shelf.GetSection().GetSystem()));
            }
            drawer.Restore();
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer) {
            drawer.Save();
            drawer.Translate(0, 0, BottomOffset);
            GetBeamKit().Render(drawer);
            RenderProducts(drawer);
            drawer.Restore();
        }

        private void RenderProducts(Foundation.Drawing3D.IDrawer3D drawer) {
            foreach (var product in GetProducts()) {
                product.Render(drawer);
            }
        }

        /// <summary>
        /// Yields accessories in a fixed order: decking (mesh or sloped supports), light supports,
        /// tray, then plants. position is the beam top, BeamPosition + BeamHeight (5 for a 2 + 3
        /// kit), and orientation is the kit's Orientation.Y, which only the wire mesh uses. As an
        /// iterator it builds new products every time it is enumerated.
        /// </summary>
        public virtual IEnumerable<Product> GetProducts() {
            BeamKit beam = GetBeamKit();
            double position = beam.BeamPosition + beam.BeamHeight;
            double orientation = beam.Orientation.Y;
            if (HasWireMeshDecking) {
                // A choice that matches neither key yields no decking.
                switch (Shelf.WireMeshDeckingOption.Choice) {
                    case WireMeshDeckingOptionDefault:
                        yield return GetWireMesh(position, orientation);
                        break;
                    case WireMeshDeckingOptionSlopedSupport:
                        foreach (var product in GetSlopedTraySupports()) {
                            yield return product;
                        }
                        break;
                }
            }
            // The bottom shelf never gets light supports.
            if (HasLighting && !Shelf.IsBottomShelf()) {
                foreach (var product in GetLightSupports()) {
                    yield return product;
                }
            }
            if (HasPot) {
                // Any choice other than the SmartDrain key gives a standard tray.
                bool showOnly = Shelf.PotOption.Choice == PotsShowOnly;
                var type = (Shelf.PotOption.Choice == PotsSmartDrainShowAndMaterial)
                    ? Tray.TrayType.SmartDrain
                    : Tray.TrayType.Standard;
                // The tray is 2.25 narrower than the shelf and starts 1.125 in, which centres it
                // across the width, at the beam top.
                yield return new Tray
                {
                    Location = new Point(0, 1.125, position),
                    Orientation = new Orientation(0, 0, 0),
                    Type = type,
                    ShowOnly = showOnly,
                    Width = Shelf.Width - 2.25f,
                    Depth = Shelf.Depth,
                };
            }
            if (HasPlant) {
                foreach (var product in GetPlants(position)) {
                    yield return product;
                }
            }
        }

        /// <summary>
        /// Centred on the shelf, with X taken from depth and Y from width as elsewhere in this
        /// class; WireMeshAngle adds 180 to the Z turn for right-closing shelves.
        /// </summary>
        protected virtual Product GetWireMesh(double position, double orientation) {
            return new WireMesh()
            {
                Location = new Point(Shelf.Depth / 2.0, Shelf.Width / 2.0, position),
                Orientation = new Orientation(0, orientation, 90 + WireMeshAngle()),
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                Color = Shelf.GetColor(),
            };
        }

        /// <summary>
        /// Supports start 1.5 along Y and 1.25 below the beam top, and each is shifted along Y by a
        /// value from LightSupport.GetPositions for this width.
        /// </summary>
        private IEnumerable<Product> GetLightSupports() {
            BeamKit beam = GetBeamKit();
            Point origin = new Point(0, 1.5, beam.BeamPosition + beam.BeamHeight - 1.25);
            foreach (var value in LightSupport.GetPositions(Shelf.Width)) {
                yield return CreateLightSupport(origin, value);
            }
        }

        private Product CreateLightSupport(Point origin, double y) {
            var orientation = new Orientation(0, 0, -90);
            var depth = Shelf.Depth;
            var color = Shelf.GetColor();
            return new LightSupport(){
                Location = origin.Translated(0, y, 0),
                Orientation = orientation,
                Depth = depth,
                Color = color,
            };
        }

        /// <summary>
        /// Built like the light supports but starting 2.25 along Y, with positions from
        /// SlopedTraySupport.GetPositions.
        /// </summary>
        protected IEnumerable<Product> GetSlopedTraySupports() {
            BeamKit beam = GetBeamKit();
            Point origin = new Point(0, 2.25, beam.BeamPosition + beam.BeamHeight - 1.25);
            foreach (var value in SlopedTraySupport.GetPositions(Shelf.Width)) {
                yield return CreateSlopedTraySupport(origin, value);
            }
        }

        private Product CreateSlopedTraySupport(Point origin, double y) {
            var orientation = new Orientation(0, 0, -90);
            var depth = Shelf.Depth;
            var color = Shelf.GetColor();
            return new SlopedTraySupport(){
                Location = origin.Translated(0, y, 0),
                Orientation = orientation,
                Depth = depth,
                Color = color,
            };
        }

        /// <summary>
        /// Lays plants on a grid over the usable width (Shelf.Width - 2.25) and the depth, one per
        /// whole 16, each centred in its cell. For 50.25 by 36: width 48 gives 3 columns 16 apart
        /// at 8, 24 and 40 (plus the 1.125 inset), depth 36 gives 2 rows 18 apart at 9 and 27, so 6
        /// plants 3 above position. A count of 0 makes Enumerable.Range empty, so then no plants
        /// are yielded.
        /// </summary>
        public IEnumerable<Product> GetPlants(double position) {
            double width = Shelf.Width - 2.25;
            float depth = Shelf.Depth;
            int countX = (int)Math.Floor(width / 16);
            int countY = (int)Math.Floor(depth / 16);
            double distX = width / countX;
            float distY = depth / (float)countY;
            foreach (int x in Enumerable.Range(0, countX)) {
                foreach (int y in Enumerable.Range(0, countY)) {
                    double locationX = distX / 2.0 + (distX * x);
                    float locationY = distY / 2.0f + (distY * y);
                    yield return new Plant
                    {
                        Location = new Point(locationY, locationX + 1.125, position + 3),
                        Orientation = new Orientation(0, 0, 0),
                    };
                }
            }
        }

        /// <summary>
        /// A right closing side turns the decking by 180; Left and any other value give 0.
        /// </summary>
        protected double WireMeshAngle()
        {
            switch (Shelf.ClosingSide.Value) {
                case ClosingSide.Side.Left: return 0;
                case ClosingSide.Side.Right: return 180;
                default: return 0;
            }
        }

        /// <summary>
        /// Adds two of the subclass's ProductCode in the system's shelving colour, then each
        /// accessory's items; subclasses that override this replace that line.
        /// </summary>
        public override void Calculate(MoMoney.BOM quote, Section section)
        {
            quote.AddProduct(2, ProductCode(), "", section.GetSystem().GetShelvingColor(), MoMoney.Material.MaterialEnum.Normal);
            foreach (var product in GetProducts()) { product.Calculate(quote); }
        }

        public override bool HasWireMeshDeckingOption() { return true; }
        public override bool HasPotOption() { return true; }
        public override bool HasPlantOption() { return true; }
        public override bool HasLightingOption() { return true; }

        public override Dictionary<String, String> GetPotOptions() {
            return new Dictionary<String, String> {
                { PotsSmartDrainShowAndMaterial, "SmartDrain Plug&Grow Tray (drawings + materials)" },
                { Pots, "ABS Tray" },
            };
        }

        public override Dictionary<String, String> GetLightingOptions() {
            return new Dictionary<String, String> {
                { LightSupportOptionDefault, LightSupportOptionDefault },
            };
        }

        public override Dictionary<String, String> GetWireMeshDeckingOptions() {
            return new Dictionary<String, String> {
                { WireMeshDeckingOptionDefault, "Wire Mesh Decking" },
                { WireMeshDeckingOptionSlopedSupport, "Sloped Tray Support" },
            };
        }

        public override Dictionary<String, String> GetPlantOptions() {
            return new Dictionary<String, String> {
                { "", Globalization.SysString("3D Rendering") },
            };
        }

        /// <summary>
        /// Example: a beam at 2 on a shelf at position 40 reports 0.4375 + 40 + 2 = 42.4375.
        /// </summary>
        public override float GetBottomPosition(Shelf shelf) {
            BeamKit beam = GetBeamKit();
            return BottomOffset + shelf.Position + (float)beam.BeamPosition;
        }
        /// <summary>
        /// Calls GetBottomPosition virtually, so a subclass's adjustment carries into the top as
        /// well.
        /// </summary>
        public override float GetTopPosition(Shelf shelf) {
            BeamKit beam = GetBeamKit();
            return GetBottomPosition(shelf) + (float)beam.BeamHeight;
        }
        /// <summary>
        /// A null section gives 0. Area is the section width times its length less 2.25, e.g. 36 ×
        /// (50.25 − 2.25) = 1728 square inches, which is 12 square feet.
        /// </summary>
        public override float GetSquareFeet(Section section) {
            if (section == null) { return 0; }
            return UnitSystem.SquareInchesToSquareFeet(section.Width * (section.Length - 2.25f));
        }
        public override String GetLightingOptionTitle() {
            return "Lighting Support";
        }
        /// <summary>
        /// Only SmartDrain is checked, and errors are reported through the shared message manager,
        /// not thrown.
        /// </summary>
        public override void Validate() {
            ValidateSmartDrain();
        }

        /// <summary>
        /// Reports nothing unless SmartDrain is chosen and the size is unsupported; the message
        /// shows the width less 2.25, the same tray width GetProducts uses.
        /// </summary>
        private void ValidateSmartDrain() {
            if (!HasSmartDrain()) { return; }
            if (IsValidSmartDrain()) { return; }
            String width = UnitSystem.Measure.Format(Shelf.Width - 2.25);
            String depth = UnitSystem.Measure.Format(Shelf.Depth);
            String text = "SmartDrain does not exists in this dimension : {0}D x {1}W)";
            Utils.Core.MessageManager.Instance.AddError(String.Format(text, depth, width));
        }

        /// <summary>
        /// Requires the pot option to be both checked and set to the SmartDrain key.
        /// </summary>
        private bool HasSmartDrain() {
            if (!Shelf.PotOption.Checked) { return false; }
            return Shelf.PotOption.Choice == PotsSmartDrainShowAndMaterial;
        }

        /// <summary>
        /// Only a depth of 48 with width 50.25 or 98.25 passes; the exact comparisons depend on the
        /// preset widths.
        /// </summary>
        private bool IsValidSmartDrain() {
            if (Shelf.Depth == 48 && Shelf.Width == 50.25) { return true; }
            if (Shelf.Depth == 48 && Shelf.Width == 98.25) { return true; }
            return false;
        }
    }
}
