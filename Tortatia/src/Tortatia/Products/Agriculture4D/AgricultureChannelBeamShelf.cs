/*
 * Defines two agriculture shelf variants on top of AgricultureShelf, each supplying its own
 * product code and beam kit geometry. The channel-beam shelf overrides only those two, so its
 * pricing, drawing and accessories all come from the base. The infinity-tray shelf takes its beam
 * height, tray handedness and priced codes from the index of its section within the carriage, so
 * alternating sections get left and right trays. It replaces the base pricing, 3D rendering and
 * side drawing so the tray is included. Its static ValidateSections checks section lengths across
 * a whole carriage and reports problems through the shared message manager.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using MoDraw;
using Foundation.Drawing3D;

using Tortatia.Products.Shared;
using Tortatia.Products.Agriculture4D.InfinityTrayComponents;

namespace Tortatia.Products.Agriculture4D {
    public class AgricultureChannelBeamShelf : AgricultureShelf
    {
        public const string Id = "AGRICULTURE4D.SHELF.CHANNELBEAM";

        public AgricultureChannelBeamShelf()
        {
            PrivateName = "Upper Channel Beams 3\"";
            PrivateShortName = "AGRICULTURE4D";
            PrivateDescription = "Upper Channel Beams 3\"";
            PrivateThickness = 5;
            PrivateHeight = 5;
            ImageLink = "Tortatia/Resources/Shelves/4D.310.png";
        }

        protected override string ProductCode() {
            // Width is reduced by 2 before formatting, so a 50.25 shelf is coded from 48.25.
            return MoMoney.BOM.Format("4D.310.{0:0000_8TH}", Shelf.Width - 2);
        }

        /// <summary>
        /// The beam top is at 2 + 3 = 5 above the offset base, and the base class uses that as the
        /// height for decking, tray and plants.
        /// </summary>
        protected override BeamKit GetBeamKit() {
            return new BeamKit
            {
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                HookHeight = 5,
                BeamPosition = 2.0,
                BeamHeight = 3.0,
            };
        }
    }
    public class AgricultureInfinityTray : AgricultureShelf
    {
        public const string Id = "AGRICULTURE4D.SHELF.INFINITYTRAY";
        public AgricultureInfinityTray()
        {
            PrivateName = "Channel Beams 3\" for Infinity Trays";
            PrivateShortName = "AGRICULTURE4D";
            PrivateDescription = "Channel Beams 3\" for Infinity Trays";
            PrivateThickness = 5;
            PrivateHeight = 5;
            ImageLink = "Tortatia/Resources/Shelves/InfinityTray.png";
        }

        /// <summary>
        /// Replaces the base line of two ProductCode items: even section indices add one each of
        /// the 327 and 328 codes, odd ones the 329 and 330 codes, all formatted from the section
        /// length less 2, before each accessory adds its own items.
        /// </summary>
        public override void Calculate(MoMoney.BOM quote, Tortatia.Products.Shared.Section section) {
            // IndexOf gives -1 when the section is not in its carriage, and -1 % 2 is -1 in C#,
            // which takes the odd branch.
            int index = section.Carriage.Sections.IndexOf(section);
            String code = ((index % 2) != 0) ? "4D.329.{0:0000_8TH}.EC" : "4D.327.{0:0000_8TH}.EC";
            String code2 = ((index % 2) != 0) ? "4D.330.{0:0000_8TH}.EC" : "4D.328.{0:0000_8TH}.EC";
            quote.AddProduct(1, MoMoney.BOM.Format(code, section.Length - 2));
            quote.AddProduct(1, MoMoney.BOM.Format(code2, section.Length - 2));
            foreach (var product in GetProducts()) { product.Calculate(quote); }
        }

        /// <summary>
        /// Appends the tray after the base accessories, so Calculate and DrawSideProducts include
        /// it; Render draws the tray separately instead.
        /// </summary>
        public override IEnumerable<Product> GetProducts() {
            foreach (var product in base.GetProducts()) {
                yield return product;
            }
            yield return GetInfinityTray();
        }

        /// <summary>
        /// Same placement and turn as the base wire mesh, only built as an InfinityTrayWireMesh.
        /// </summary>
        protected override Product GetWireMesh(double position, double orientation) {
            return new InfinityTrayWireMesh {
                Location = new Point(Shelf.Depth / 2.0, Shelf.Width / 2.0, position),
                Orientation = new Orientation(0, orientation, 90 + WireMeshAngle()),
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                Color = Shelf.GetColor(),
            };
        }

        protected override String ProductCode() {
            // Top shelves use the 120 code from width less 2 and depth; all others use the same
            // 327 code the even sections price in Calculate.
            if (Shelf.IsTop) {
                return MoMoney.BOM.Format("4D.120.{0:0000_8TH}.{1:8TH}", Shelf.Width - 2, Shelf.Depth);
            } else {
                return MoMoney.BOM.Format("4D.327.{0:0000_8TH}.EC", Shelf.Width - 2);
            }
        }

        protected override BeamKit GetBeamKit() {
            // BeamPosition drops by one per section index (index 0 gives 3.44, index 1 gives 2.44,
            // index 3 gives 0.44), and this also moves the height the base uses for accessories
            // and for GetBottomPosition. The base passes Orientation.Y to the wire mesh as its
            // orientation.
            Section section = Shelf.GetSection();
            int index = section.Carriage.Sections.IndexOf(section);
            return new BeamKit {
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                HookHeight = 5.44,
                BeamPosition = 3.4400000000000004 - index,
                BeamHeight = 3.0,
                Orientation = new Orientation(0, 0.595, 0)
            };
        }

        /// <summary>
        /// Even indices get a left-beam tray and odd ones a right-beam tray, and a new tray is
        /// built on every call; its BeamPosition is one below the beam kit's for the same index,
        /// 2.44 against 3.44 at index 0.
        /// </summary>
        private InfinityTray GetInfinityTray() {
            Section section = Shelf.GetSection();
            int index = section.Carriage.Sections.IndexOf(section);
            return new InfinityTray {
                Type = (index % 2 == 0) ? InfinityTray.Beam.Left : InfinityTray.Beam.Right,
                Section = index,
                IsFullLength = InfinityTray.GetIsFullLength(Shelf.Width),
                Width = Shelf.Width,
                Depth = Shelf.Depth,
                Color = Shelf.GetColor(),
                HookHeight = 5.44,
                BeamPosition = 2.4400000000000004 - index,
                BeamHeight = 3.0,
            };
        }

        /// <summary>
        /// Offers plain wire mesh only, so the sloped-support choice of the base is not available
        /// here.
        /// </summary>
        public override Dictionary<String, String> GetWireMeshDeckingOptions() {
            return new Dictionary<String, String> {
                { WireMeshDeckingOptionDefault, "Wire Mesh Decking" },
            };
        }

        /// <summary>
        /// Pots are not offered for this shelf.
        /// </summary>
        public override bool HasPotOption() { return false; }

        /// <summary>
        /// Empty, so the base SmartDrain check does not run for this shelf.
        /// </summary>
        public override void Validate() {}

        /// <summary>
        /// Unlike the base Render, no beam kit is drawn; everything is lifted by BottomOffset.
        /// </summary>
        public override void Render(Foundation.Drawing3D.IDrawer3D drawer) {
            drawer.Save();
            drawer.Translate(0, 0, BottomOffset);
            // Left draws the tray as built, Right draws it after setting a new origin from the
            // carriage width and section height turned by 180, and any other closing side draws no
            // tray.
            switch (Shelf.ClosingSide.Value) {
                case ClosingSide.Side.Left:
                    GetInfinityTray().Render(drawer);
                    break;
                case ClosingSide.Side.Right:
                    drawer.Save();
                    drawer.SetOrigin(Shelf.GetSection().Carriage.GetCarriageWidth(), Shelf.GetSection().Height, 0, 0, 0, 180);
                    GetInfinityTray().Render(drawer);
                    drawer.Restore();
                    break;
            }
            // Uses base.GetProducts rather than the override, so the tray drawn above is not drawn
            // a second time.
            foreach (var product in base.GetProducts()) { product.Render(drawer); }
            drawer.Restore();
        }

        /// <summary>
        /// Leaves out the beam outline that the base DrawSide draws; DrawSideProducts still
        /// enumerates the overridden GetProducts, so the tray does appear in the side view.
        /// </summary>
        public override void DrawSide(Foundation.Canvas.IGraphics2D drawer, float x, float y, float width, float depth) {
            drawer.Save();
            drawer.Translate(x, y);
            drawer.Translate(0, BottomOffset);
            DrawSideProducts(drawer);
            drawer.Restore();
        }

        public override float GetBottomPosition(Shelf shelf) {
            // Lowers the base bottom by 2, or by 1 for a 50.25 wide shelf; the base GetTopPosition
            // builds on this value.
            return base.GetBottomPosition(shelf) - ((shelf.Width != 50.25f) ? 2 : 1);
        }

        /// <summary>
        /// Allows either no 50.25 section or exactly one that is also the last. A second 50.25
        /// section sets invalid, as does a first one that is not last: [62.25, 50.25] passes,
        /// [50.25, 62.25] and [50.25, 50.25] fail. found is only true for a non-empty list, so
        /// LastOrDefault is not null when its Length is read.
        /// </summary>
        public static void ValidateSections(Carriage mobileCarriage) {
            bool found = false;
            bool invalid = false;
            foreach (var section in mobileCarriage.Sections) {
                if (!found && section.Length == 50.25f) {
                    found = true;
                } else if (found && section.Length == 50.25f) {
                    invalid = true;
                }
            }
            if (found && mobileCarriage.Sections.LastOrDefault().Length != 50.25f) {
                invalid = true;
            }
            if (invalid) {
                Utils.Core.MessageManager.Instance.AddError("For Infinity Trays, only the last section can be 50\" 1/4");
            }
        }
    }
}
