/*
 * Sets up a grow-rack fixed-unit system that uses LoopAir fans. The constructor fills in defaults,
 * and Initialize replaces the default group shelf with the one returned by LoopAir.Initialize.
 * LoopAirOpt is shared state read by the collision checks, the 3D rendering, the elevation drawing
 * and the quote. Tie-bar bands come from the default height and tier count; shelves are checked
 * against these bands and against each other, with the fan's height added to each shelf. Calculate
 * adds LoopAir items to the quote after the base items.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Tortatia.Products.Shared;
using Tortatia.Products.LoopAirs;
using Utils.Core;
using Foundation.Canvas;
using Tortatia.Products.Agriculture4D;
using Tortatia.MoSystems.Stationary;
using System.Drawing;
using Foundation.Windows;
using System.Windows.Forms;
using Foundation.Drawing3D;

namespace Tortatia.Products.GrowRak {
    public class GrowRakSystem : FixedUnitSystem {
        /// <summary>
        /// Controls whether LoopAir is used, plus the fan type, tube diameter and kit count used in
        /// every geometry calculation below.
        /// </summary>
        public LoopAirOptions LoopAirOpt = new LoopAirOptions();

        public GrowRakSystem() {
            // Stores a method group; GetAvailableShelvings ignores its argument.
            AvailableShelvings = GetAvailableShelvings;
            GeneralOption.CarriageLength.Value = new CarriageLength(3, 36, 0, 0);
            GeneralOption.Bumper.Value = 0;
            GeneralOption.Shelving = "BoltedGROWRAK";
            GeneralOption.WeldedFrames = true;
            DefaultOption.Height.Value = 120f;
            DefaultOption.ShelfDepth.Value = 36f;
            GeneralOption.Tops.Value = false;
            Levelers = true;
            // Shelf supports come from the GrowRak preset rather than the base default.
            DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.GrowRakDefault();
            DefaultOption.Tiers = 0;
            DefaultOption.ShelfType = "AGRICULTURE4D.SHELF.CHANNELBEAM";
            DefaultOption.PotOption.Checked = true;
            TopShelfOptions.PotOption.Checked = true;
            GeneralOption.FrontPanels.Value = false;
            GeneralOption.EndPanels.Value = false;
            GeneralOption.CardHolders.Value = true;
            // Starts with one carriage created as RowTypeEnum.SFF.
            AddCarriages(1, Carriage.Create(RowTypeEnum.SFF));
        }

        public override void Initialize() {
            base.Initialize();
            // base.Initialize runs first; after that, DefaultGroupShelf is whatever
            // LoopAir.Initialize returns.
            DefaultGroupShelf = LoopAir.Initialize(this, LoopAirOpt);
        }

        /// <summary>
        /// Only runs when LoopAir is enabled. Every shelf is first reset to 0, so collisions are
        /// judged from a clean state. Shelves are then settled in list order: each moves up in
        /// 2-inch steps until it is clear of the tie bars and of every other shelf. A later shelf
        /// is therefore checked against earlier shelves that have already moved.
        /// </summary>
        private void InitializeDefaultGroupShelfLoopAir() {
            if (LoopAirOpt.Enabled) {
                foreach (var shelf in DefaultGroupShelf.Shelfs) {
                    shelf.Position = 0f;
                }

                foreach (var shelf in DefaultGroupShelf.Shelfs) {
                    while (IsShelfCollisionTieBars(shelf) || IsShelfCollisionBetween(shelf)) {
                        shelf.Position += 2f;
                    }
                }
            }
        }

        /// <summary>
        /// The shelf area is made taller by the fan diameter plus 1.835, and each tie-bar band uses
        /// the shelf's X and width, so only vertical overlap matters. RectangleF.IntersectsWith
        /// uses strict comparisons, so a shelf that only touches a band does not count as a
        /// collision. For example, against the band 114 to 119, an extended shelf whose area ends
        /// exactly at 114 is clear.
        /// </summary>
        bool IsShelfCollisionTieBars(Shelf shelf) {
            var shelfArea = shelf.GetArea();
            shelfArea.Height += LoopAir.GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) + 1.835f;
            var tieBarArea = new RectangleF(shelfArea.X, 0, shelfArea.Width, 0);

            var tieBars = new List<(float, float)>();
            tieBars.AddRange(GetMissingTieBars());

            // Default heights above 120 add four more 5-high bands spaced 35 apart, on top of the
            // bands from GetMissingTieBars.
            if (DefaultOption.Height.Value > 120.0) {
                tieBars.AddRange(new List<(float, float)> {
                    (114, 119),
                    (149, 154),
                    (184, 189),
                    (219, 224)
                });
            }

            foreach ((var y1, var y2) in tieBars) {
                tieBarArea.Y = y1;
                tieBarArea.Height = y2 - y1;

                if (shelfArea.IntersectsWith(tieBarArea)) {
                    return true;
                }
            }

            return false;
        }

        /// <summary>
        /// Both areas get the same fan clearance, so two shelves must be at least a fan diameter
        /// plus 1.835 apart vertically. The reference check skips only the shelf itself.
        /// </summary>
        bool IsShelfCollisionBetween(Shelf shelf) {
            foreach (var otherShelf in DefaultGroupShelf.Shelfs) {
                if (otherShelf != shelf) {
                    var otherArea = otherShelf.GetArea();
                    var shelfArea = shelf.GetArea();

                    otherArea.Height += 1.835f + LoopAir.GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter); // Other after fan
                    shelfArea.Height += 1.835f + LoopAir.GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter);    // We after fan

                    if (otherArea.IntersectsWith(shelfArea)) {
                        return true;
                    }
                }
            }

            return false;
        }

        /// <summary>
        /// Returns "Agriculture4D" whatever system is passed in.
        /// </summary>
        public static GenericCollection<string> GetAvailableShelvings(BaseSystem system) {
            return new GenericCollection<string> { "Agriculture4D" };
        }

        /// <summary>
        /// Top shelves copy every option from TopShelfOptions and return without calling base. All
        /// other shelves use the base defaults.
        /// </summary>
        public override void SetDefaultShelfOption(Shelf shelf) {
            if (shelf.IsTop) {
                shelf.LabelHolderOption.Copy(TopShelfOptions.LabelHolderOption);
                shelf.ReferenceShelfOption.Copy(TopShelfOptions.ReferenceShelfOption);
                shelf.BookSupportOption.Copy(TopShelfOptions.BookSupportOption);
                shelf.WireBookSupportOption.Copy(TopShelfOptions.WireBookSupportOption);
                shelf.DividerOption.Copy(TopShelfOptions.DividerOption);
                shelf.FrontStopOption.Copy(TopShelfOptions.FrontStopOption);
                shelf.CenterBackStopOption.Copy(TopShelfOptions.CenterBackStopOption);
                shelf.LightingOption.Copy(TopShelfOptions.LightingOption);
                shelf.PotOption.Copy(TopShelfOptions.PotOption);
                shelf.PlantOption.Copy(TopShelfOptions.PlantOption);
                shelf.WireMeshDeckingOption.Copy(TopShelfOptions.WireMeshDeckingOption);
                shelf.DropPanelOption.Copy(TopShelfOptions.DropPanelOption);
                return;
            }

            base.SetDefaultShelfOption(shelf);
        }

        public override void Calculate(MoMoney.BOM quote) {
            // Base items go first; LoopAirShelf then adds to the same quote, using ManagerRows.
            base.Calculate(quote);
            LoopAirShelf.CalculateComplete(quote, ManagerRows);
        }

        /// <summary>
        /// Uses the same 48/84/120 height steps as GetMissingTieBars. For example, height 100 with
        /// 6 shelves gives 6 - 3 = 3.
        /// </summary>
        private int CalculateRequiredTiebars(float heightCarriage, int shelfsByCarriage){
            if (heightCarriage < 48.0){
                return shelfsByCarriage - 1;
            }
            else if(heightCarriage < 84.0){
                return shelfsByCarriage - 2;
            }
            else if(heightCarriage < 120.0){
                return shelfsByCarriage - 3;
            }
            return shelfsByCarriage - 4;
        }

        public override void CopyConfig(BaseSystem system) {
            base.CopyConfig(system);
        }

        public override bool ShowCarriageProperties() {
            return false;
        }

        public override bool ShowRowProperties() {
            return false;
        }

        /// <summary>
        /// The model is loaded before the window opens and saved only when OpenWindow returns true.
        /// Otherwise the result is Cancel and Save is not called.
        /// </summary>
        public override DialogResult ShowProperties() {
            var model = new GrowRakViewModel(this);
            model.Load();

            if(UIService.OpenWindow(model)) {
                model.Save();
                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }

        public override void Validate() {
            base.Validate();
            // Shelving-specific checks run after the base checks and receive this system.
            this.Shelving().Validate(this);
        }

        /// <summary>
        /// LoopAir geometry is drawn for each carriage, offset to the carriage zone (X shifted by
        /// -1) and raised by the false-floor height; then the base renders the carriages. ToList
        /// takes a snapshot of the carriages before the loop.
        /// </summary>
        protected override void RenderCarriages(IDrawer3D drawer) {
            drawer.SetMaterial(GetSystemMaterial());

            foreach(Carriage c in GetAllCarriages().ToList()) {
                drawer.Save();
                drawer.Translate(c.Zone.X - 1, c.Zone.Y, GetFalseFloorHeight());

                if (LoopAirOpt.Enabled) {
                    LoopAir.Render(drawer, c, this, LoopAirOpt);
                }
                drawer.Restore();
            }

            base.RenderCarriages(drawer);
        }

        /// <summary>
        /// The translate at the end of each section stacks the sections. Each shelf gets a bar at
        /// Position + 9.4, and the last section also gets a bar one section height further along,
        /// at its far edge.
        /// </summary>
        void RenderTieBars(IDrawer3D drawer, Carriage carriage) {
            drawer.Save();

            foreach (Section section in carriage.Sections) {
                var groupShelf = section.GetGroupShelf();

                RenderMissingTieBars(drawer, section, carriage.Sections.IsLast(section));

                foreach (Shelf shelf in groupShelf.Shelfs) {
                    drawer.DrawCube(Upright.Width * 1.75, -0.578, shelf.Position + 9.4f, shelf.Depth - Upright.Width * 2, 1.156, 5);

                    if (carriage.Sections.IsLast(section)) {
                        drawer.DrawCube(Upright.Width * 1.75, -0.578 + section.Height, shelf.Position + 9.4f, shelf.Depth - Upright.Width * 2, 1.156, 5);
                    }
                }

                drawer.Translate(0, section.Height, 0);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Bars are placed from each band's lower value, 0.15 below the shelf bar offset of 9.4. As
        /// in RenderTieBars, only the last section adds the extra bar at its far edge.
        /// </summary>
        void RenderMissingTieBars(IDrawer3D drawer, Section section, bool isLast = false) {
            foreach ((var position, _) in GetMissingTieBars()) {
                drawer.DrawCube(Upright.Width * 1.75, -0.578, position + 9.4f - 0.15, section.ShelfDepth - Upright.Width * 2, 1.156, 5);

                // Only do for the last shelf
                if (isLast) {
                    drawer.DrawCube(Upright.Width * 1.75, -0.578 + section.Height, position + 9.4f - 0.15, section.ShelfDepth - Upright.Width * 2, 1.156, 5);
                }
            }
        }

        /// <summary>
        /// Fans are drawn only for the first section, while tubes are drawn for every section. With
        /// one kit, the tube is centred on the shelf depth. With several kits, the fans are spaced
        /// evenly inside a 3-inch margin on each side.
        /// </summary>
        void RenderLoopAirPerLevel(IDrawer3D drawer, Section section, Shelf shelf) {
            var leftover = 3f;
            var totalDepth = shelf.Depth;
            var sections = section.Carriage.Sections;

            drawer.Save();

            if (LoopAirOpt.Kits == 1) {
                drawer.Translate(shelf.Depth / 2 - LoopAirOpt.TubeDiameter / 2, 0, 0);

                if (sections.IsFirst(section)) {
                    LoopAir.RenderFan(drawer, LoopAirOpt.FanType, LoopAirOpt.TubeDiameter);
                }

                RenderCylinderForLoopAir(drawer, section.Height);
                drawer.Restore();
                return;
            }

            // Example: depth 48, 3 kits and fan diameter 10 give (48 - 6 - 30) / 2 = 6 between
            // fans.
            var spaceBetweenFans = (totalDepth - leftover * 2 - LoopAirOpt.Kits * LoopAir.GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter)) / (LoopAirOpt.Kits - 1);
            // Adding half of (fan diameter - tube diameter) centres each tube inside its fan.
            drawer.Translate(leftover + (LoopAir.GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) - LoopAirOpt.TubeDiameter) / 2, 0, 0);

            for (var j = 0; j < LoopAirOpt.Kits; j++) {
                if (sections.IsFirst(section)) {
                    LoopAir.RenderFan(drawer, LoopAirOpt.FanType, LoopAirOpt.TubeDiameter);
                }

                RenderCylinderForLoopAir(drawer, section.Height, sections.IsLast(section));
                drawer.Translate(LoopAir.GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) + spaceBetweenFans, 0, 0);
            }

            drawer.Restore();
        }

        /// <summary>
        /// Shifting by the radius puts the cylinder's edge at the origin, and the -90 degree turn
        /// about X aims it along the section. In the last section the tube is shortened by 8.431.
        /// </summary>
        void RenderCylinderForLoopAir(IDrawer3D drawer, float length, bool isLast = false) {
            drawer.Save();
            var radius = LoopAirOpt.TubeDiameter / 2;
            drawer.Translate(radius, 0, radius);
            drawer.Rotate(-90f, 1, 0, 0);
            drawer.DrawCylinder(radius, radius, length - (isLast ? 8.431 : 0));
            drawer.Restore();
        }

        /// <summary>
        /// Candidate bands are (-7, -2), (28, 33), (63, 68) and (98, 103). The band count is the
        /// height step (1 below 48, 2 below 84, 3 below 120, otherwise 4) minus the default tier
        /// count. For example, height 100 with 1 tier gives 3 - 1 = 2 bands: (-7, -2) and (28, 33).
        /// When tiers are at least the step, the count is zero or less and the list is empty.
        /// </summary>
        IList<(float, float)> GetMissingTieBars() {
            var tiebars = new List<(float, float)> { (-7f, -5f + 3f), (28, 28 + 5), (28 + 35, 28 + 35 + 5), (28 + 35 + 35, 28 + 35 + 35 + 5) };

            float height = DefaultOption.Height.Value;
            int tiers = DefaultOption.Tiers;
            int howmany;
            var newTieBars = new List<(float, float)>();

            if (height < 48){
                howmany = 1 - tiers;
            }
            else if(height < 84){
                howmany = 2- tiers;
            }
            else if(height < 120){
                howmany = 3- tiers;
            }
            else {
                howmany = 4- tiers;
            }

            for(var i = 0; i < howmany; i++){
                newTieBars.Add(new ValueTuple<float, float>(tiebars[i].Item1, tiebars[i].Item2));
            }

            return newTieBars;
        }

        /// <summary>
        /// Uses each band's upper value plus 4 as the bar's y; for example, band (28, 33) is drawn
        /// at 37.
        /// </summary>
        void DrawFrontMissingTieBars(IGraphics2D drawer, Section section) {
            drawer.Save();
            foreach ((_, var position) in GetMissingTieBars()) {
                drawer.DrawRectangle((float) Upright.Width, position + 4 , section.ShelfDepth - (float) Upright.Width * 2, 5);
            }
            drawer.Restore();
        }

        /// <summary>
        /// The LoopAir front view is drawn only when LoopAir is enabled and the shelving name is
        /// "BoltedGROWRAK", the value the constructor sets.
        /// </summary>
        protected override void DrawElevationB_Extra(IGraphics2D drawer, float x, float y, Section section) {
            drawer.Save();
            drawer.Translate(x, y);

            if (LoopAirOpt.Enabled && Shelving().GetName() == "BoltedGROWRAK") {
                LoopAir.DrawFront(drawer, section, this, LoopAirOpt);
            }
            drawer.Restore();
        }

        /// <summary>
        /// xLight keeps the incoming x, because base.DrawElevationC returns a new x. The light sits
        /// at the start plus the left panel depth plus 20, plus 10 more when there is a sprinkler.
        /// The base x is returned, so the light does not change where the next element starts.
        /// </summary>
        public override float DrawElevationC(IGraphics2D drawer, ElevationContext context, float x) {
            // between upright and light
            var xLight = x;
            x = base.DrawElevationC(drawer, context, x);
            var sprinkler = context.Section.GetSystem().Sprinkler;
            xLight += BaseSystem.GetPanelDepthLeft(context.Section);
            xLight += 20f;

            if (sprinkler.HasSprinkler.Value) {
                xLight += 10f;
            }

            DrawElevationC_Extra(drawer, xLight, 0, context.Section);
            return x;
        }

        /// <summary>
        /// The LoopAir side view is shifted to x only when enabled; y is not used.
        /// </summary>
        protected override void DrawElevationC_Extra(IGraphics2D drawer, float x, float y, Section section) {
            drawer.Save();

            if (LoopAirOpt.Enabled) {
                drawer.Translate(x, 0);
                LoopAir.DrawSide(drawer, section, this, LoopAirOpt);
            }

            drawer.Restore();
        }

        /// <summary>
        /// collides is computed before Zone.Height is changed. Width and Zone.Height are then set
        /// to the bar's size and the fan clearance for DrawSideShelfCollision, and restored after
        /// each shelf.
        /// </summary>
        void DrawFrontTieBars(IGraphics2D drawer, Section section, float x) {
            var groupShelf = section.GetGroupShelf();

            var uprightWidth = (float) Upright.Width;

            drawer.Save();
            DrawFrontMissingTieBars(drawer, section);

            foreach (Shelf shelf in groupShelf.Shelfs) {
                var collides = IsShelfCollisionTieBars(shelf);
                var savedWidth = shelf.Width;
                var savedZoneHeight = shelf.Zone.Height;
                shelf.Width = shelf.Depth - uprightWidth * 2;
                shelf.Zone.Height += 1.835f + LoopAir.GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter);
                drawer.DrawRectangle(uprightWidth, shelf.Position + 9.4f, shelf.Depth - uprightWidth * 2, 5);

                if (collides) {
                    GroupShelf.DrawSideShelfCollision(drawer, shelf, uprightWidth, shelf.Position + 9.4f);
                }

                shelf.Width = savedWidth;
                shelf.Zone.Height = savedZoneHeight;
            }

            drawer.Restore();
        }

        /// <summary>
        /// Each fan row starts above the 5-high tie bar at Position + 9.4, plus the same 1.835
        /// clearance the collision checks use.
        /// </summary>
        void DrawFrontLoopAir(IGraphics2D drawer, Section section, float x) {
            foreach (var shelf in section.GetGroupShelf().Shelfs) {
                drawer.Save();
                drawer.Translate(0, shelf.Position + 9.4f + 5f + 1.835f);
                DrawFrontOneLoopAir(drawer, section.ShelfDepth);
                drawer.Restore();
            }
        }

        /// <summary>
        /// With one kit, the fan is centred by its fan diameter, whereas the 3D view centres by the
        /// tube. With several kits, the spacing rule matches RenderLoopAirPerLevel, starting at the
        /// 3-inch margin.
        /// </summary>
        void DrawFrontOneLoopAir(IGraphics2D drawer, float shelfDepth) {
            var leftover = 3f;
            drawer.Save();

            if (LoopAirOpt.Kits == 1) {
                drawer.Translate(shelfDepth / 2 - LoopAir.GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) / 2, 0);
                LoopAir.DrawFrontFan(this, drawer, LoopAirOpt.FanType, LoopAirOpt.TubeDiameter);
                drawer.Restore();
                return;
            }

            var spaceBetweenFans = (shelfDepth - leftover * 2 - LoopAirOpt.Kits * LoopAir.GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter)) / (LoopAirOpt.Kits - 1);
            drawer.Translate(leftover, 0);

            for (var j = 0; j < LoopAirOpt.Kits; j++) {
                LoopAir.DrawFrontFan(this, drawer, LoopAirOpt.FanType, LoopAirOpt.TubeDiameter);
                drawer.Translate(LoopAir.GetFanDiameter(LoopAirOpt.FanType, LoopAirOpt.TubeDiameter) + spaceBetweenFans, 0);
            }

            drawer.Restore();
        }

    }
}
