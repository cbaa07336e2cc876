/*
 * Defines the bolted BULKRAK shelving product: its default options, the widths, depths and heights
 * it offers, and the shelf types it registers. CreateFrames builds frames on demand from a
 * carriage's sections, one per section boundary. That same sequence feeds costing (Calculate), 2D
 * drawing (DrawFrame, DrawFront, DrawSide) and 3D rendering. Shelves inside a section are lifted
 * by the upright foot height from GetBaseOffset, and the top shelf is added only when the section
 * has a top. Initialize registers the shelf keys that GetAvailableShelfs and GetTopShelf pass to
 * Shelf.NewShelf, and Validate and FilterTiers both cap levels through GetMaximumLevels.
 */
using MoDraw;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;
using static Tortatia.Products.Shared.Shelf;
using Tortatia.Products.Agriculture4D;
using Tortatia.MoClient;
using Tortatia.MoMoney;

namespace Tortatia.Products.BulkRak
{
    public class BulkRakBoltedShelving : AbstractShelving
    {
        public const string Name = "BoltedBULKRAK";
        public const string Title = "Bolted BULKRAK";

        /// <summary>
        /// Every new instance starts with these option defaults, including the one registered in
        /// Initialize. Top shelf, panels, kick strip, levelers and fixed-on-carriage start on; the
        /// other five start off.
        /// </summary>
        public BulkRakBoltedShelving()
        {
            SetOption("TopShelf", true);
            SetOption("WeldedFrames", false);
            SetOption("Panels", true);
            SetOption("ClosingPartitions", false);
            SetOption("Doors", false);
            SetOption("KickStrip", true);
            SetOption("Levelers", true);
            SetOption("TexturedPanels", false);
            SetOption("FixedOnCarriage", true);
        }

        public override string GetName()
        {
            return Name;
        }

        public override string Description()
        {
            return Title;
        }

        public override string GetImageLink()
        {
            return "Tortatia/Resources/Shelving/BulkRak.png";
        }

        public static void Initialize()
        {
            // Registers four shelf keys, but GetAvailableShelfs offers only the two without the
            // .1500 suffix.
            RegisterShelving(Name, new BulkRakBoltedShelving());
            AbstractShelf.Register("BULKRAKBOLTED.SHELF.CHANNELBEAM", typeof(BulkRakBoltedChannelBeamShelf));
            AbstractShelf.Register("BULKRAKBOLTED.SHELF.BOTTOMCHANNELBEAM", typeof(BulkRakBoltedBottomChannelBeamShelf));
            AbstractShelf.Register("BULKRAKBOLTED.SHELF.CHANNELBEAM.1500", typeof(BulkRakBoltedChannelBeam1500Shelf));
            AbstractShelf.Register("BULKRAKBOLTED.SHELF.BOTTOMCHANNELBEAM.1500", typeof(BulkRakBoltedBottomChannelBeam1500Shelf));
        }

        public override IEnumerable<Shelf> GetAvailableShelfs()
        {
            yield return Shelf.NewShelf("BULKRAKBOLTED.SHELF.CHANNELBEAM");
            yield return Shelf.NewShelf("BULKRAKBOLTED.SHELF.BOTTOMCHANNELBEAM");
        }

        public override GenericCollection<float> GetAvailableWidths()
        {
            return GetAvailableWidthsStatic();
        }

        public static GenericCollection<float> GetAvailableWidthsStatic()
        {
            // Five widths spaced 12 apart; BulkRakShelf.GetAvailableWidths lists the same values.
            var result = new GenericCollection<float> { 50.25f, 62.25f, 74.25f, 86.25f, 98.25f };
            return result;
        }

        public override GenericCollection<float> GetAvailableDepths()
        {
            var result = new GenericCollection<float> { 12, 14, 15, 16 };

            // Adds whatever GenericService.GetFloats yields for 18 to 48 with step 6 after the
            // four fixed shallow depths.
            result.AddRange(GenericService.GetFloats(18f, 48f, 6f));

            // The 60 depth is offered only when MoClientAccess.HasGrowRakExtended() is true;
            // BulkRakShelf.GetAvailableDepths applies the same rule.
            if (MoClientAccess.HasGrowRakExtended())
                result.Add(60);

            return result;
        }

        public override GenericCollection<float> GetAvailableHeights()
        {
            var result = new GenericCollection<float>();
            result.AddRange(GenericService.GetFloats(48f, 120f, 2f));
            return result;
        }

        public override float GetExtraFrontBack()
        {
            return 1; // Will always be one inch
        }

        public override void Calculate(Tortatia.MoMoney.BOM quote, Carriage carriage)
        {
            // Each frame from CreateFrames adds its own items to the quote; shelves are costed
            // separately by the shelf classes.
            foreach (Product product in CreateFrames(carriage))
                product.Calculate(quote);
        }

        public override void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y)
        {
            // Save/Translate/Restore keep the (x, y) offset from leaking into whatever the caller
            // draws next.
            drawer.Save();
            drawer.Translate(x, y);
            DrawFrames(new ExtensionDrawer(drawer, System), carriage);
            drawer.Restore();
        }

        private void DrawFrames(IDrawer drawer, Carriage carriage)
        {
            foreach (Product product in CreateFrames(carriage))
                product.Draw(drawer);
        }

        /// <summary>
        /// Yields the running start of each section plus the final end, so n sections give n + 1
        /// frame positions. Lengths 50.25 and 62.25 give 0, 50.25 and 112.5; a carriage with no
        /// sections still yields one position, 0.
        /// </summary>
        private IEnumerable<double> GetFramePositions(Carriage carriage)
        {
            double y = 0;
            foreach (Section section in carriage.Sections)
            {
                yield return y;
                y += section.Length;
            }
            yield return y;
        }

        /// <summary>
        /// The sequence is lazy, so every enumeration builds fresh frame objects. Changes to one
        /// enumeration's frames are not seen by another.
        /// </summary>
        public IEnumerable<Product> CreateFrames(Carriage carriage)
        {
            var system = System as GenericSystem;

            foreach (double y in GetFramePositions(carriage))
            {
                var height = carriage.ShelvingHeight.Value;

                // Each frame is placed 1 before its boundary, so the positions 0, 50.25 and 112.5
                // become Y = -1, 49.25 and 111.5. All frames share the carriage width, shelving
                // height, color and seismic zone.
                yield return new BulkRakBoltedFrame()
                {
                    Location = new global::MoDraw.Point(0, y - 1, 0),
                    Width = carriage.GetCarriageWidth(), //X
                    Height = height,
                    Color = carriage.GetShelvingColor(),
                    SeismicZone = System.SeismicZone.Value,
                    IsPreassembled = system.IsPreassembledShelving
                };
            }
        }

        public override void Render(IDrawer3D drawer, Carriage carriage)
        {
            foreach (Product product in CreateFrames(carriage))
                product.Render(drawer);

            // Frames are rendered in carriage coordinates first; section contents are then
            // rendered with their own per-section offsets.
            RenderSections(drawer, carriage);
        }

        /// <summary>
        /// Renders each section inside its own Save/Restore, so one section's translation never
        /// adds to the next. The outer pair restores the drawer once the loop ends.
        /// </summary>
        private void RenderSections(IDrawer3D drawer, Carriage carriage)
        {
            float y = 0;
            drawer.Save();
            foreach (Section section in carriage.Sections)
            {
                drawer.Save();
                drawer.Translate(0, y, 0);
                Render(drawer, section);
                drawer.Restore();

                // The running offset advances by section.Height, while frame positions in
                // GetFramePositions advance by section.Length.
                y += section.Height;
            }
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer, Section section)
        {
            var shelving = Section.GetShelving(section);

            drawer.Save();
            // Shelves are lifted by the upright foot height so their positions are measured from
            // the top of the foot.
            drawer.Translate(0, 0, GetBaseOffset());
            foreach (var shelf in section.GetGroupShelf().GetAllShelfs())
            {
                shelf.Render(drawer, section);
            }
            drawer.Restore();

            // Sections without a top stop here, after their regular shelves.
            if (!Section.HasTop(section))
                return;


            drawer.Save();
            drawer.Translate(0, 0, GetBaseOffset());
            // GetTopShelf returns a new shelf already placed 6 below the shelving height, and it
            // is rendered with the same foot offset.
            var topShelf = shelving.GetTopShelf(section);
            topShelf.Render(drawer, section);
            drawer.Restore();
        }

        #region 2Drawer
        /// <summary>
        /// Draws the top shelf (if any) lifted by the foot height. The first frame is then drawn
        /// after Restore, so the frame is not lifted.
        /// </summary>
        public override void DrawFront(IGraphics2D drawer, ElevationContext context)
        {
            var section = context.Section;

            drawer.Save();

            drawer.Translate(0, GetBaseOffset());

            if (Section.HasTop(section))
            {
                var shelving = Section.GetShelving(section);
                var topShelf = shelving.GetTopShelf(section);
                topShelf.DrawFront(drawer, 0, topShelf.Position, section, ShelfSide.Left);
            }
            drawer.Restore();

            // FirstOrDefault builds only the first frame, the one at Y = -1.
            var product = CreateFrames(section.Carriage).FirstOrDefault();
            product.DrawFront(new ExtensionDrawer(drawer, section.GetSystem()));
        }

        public override void DrawSide(IGraphics2D drawer, ElevationContext context)
        {
            var section = context.Section;
            var groupShelf = section.GetGroupShelf();
            var shelfs = groupShelf.GetRealShelfs();

            drawer.Save();

            drawer.Translate(0, GetBaseOffset());
            // Hooks apply only during the groupShelf.DrawSide call below. The first removes the
            // bottom-to-shelf dimension; the second moves the thickness dimension's start point to
            // y, but only for the first real shelf.
            groupShelf.HookBottomToShelfDimension = (group, dim, shelf, x, y) =>
            {
                group.Dimensions.Remove(dim);
            };

            groupShelf.HookShelfTichnessDimension = (group, dim, shelf, x, y) =>
            {
                if (!shelfs.IsFirst(shelf))
                    return;

                dim.PtA.Y = y;
            };

            groupShelf.DrawSide(drawer, context, 0, 0);
            // Clears the hooks so later drawings of this group shelf get the default dimensions
            // again.
            groupShelf.ResetHooks();

            if (Section.HasTop(context.Section))
            {
                var shelving = Section.GetShelving(section);
                var topShelf = shelving.GetTopShelf(section);

                topShelf.DrawSide(drawer, 0, topShelf.Position, context, false);

                // isLeft is passed as true, so the legend goes 5 in from the left edge.
                DrawSide_TopComment(drawer, 0, 0, context.Section, true);
            }
            drawer.Restore();

            // The two enumerations create two separate first frames. The second one is moved one
            // section length after the first, so the side view shows a frame at each end of this
            // section wherever the section sits in the carriage.
            var frames = CreateFrames(section.Carriage);
            var product = frames.FirstOrDefault();
            var secondProduct = frames.Skip(1).FirstOrDefault();
            secondProduct.Location.Y = product.Location.Y + section.Length;

            drawer.Save();
            product.DrawSide(new ExtensionDrawer(drawer, section.GetSystem()));
            secondProduct.DrawSide(new ExtensionDrawer(drawer, section.GetSystem()));
            drawer.Restore();
        }

        /// <summary>
        /// The legend sits at the shelving height, either 5 in from x or 5 short of x +
        /// section.Height, labelled with the top shelf's description.
        /// </summary>
        private void DrawSide_TopComment(IGraphics2D drawer, float x, float y, Section section, bool isLeft)
        {
            string label = Section.GetShelving(section).GetTopShelf(section).Description();

            if (isLeft)
                Parts.Instance.DrawCircleCommentLegend(drawer, x + 5, y + section.ShelvingHeight.Value, label);
            else
                Parts.Instance.DrawCircleCommentLegend(drawer, x + section.Height - 5, y + section.ShelvingHeight.Value, label);
        }
        #endregion

        public override string DefaultTopShelf()
        {
            return "BULKRAKBOLTED.SHELF.CHANNELBEAM";
        }

        /// <summary>
        /// A null section gets an unpositioned, unconfigured shelf built from the default key.
        /// </summary>
        public override Shelf GetTopShelf(Section section)
        {
            var result = Shelf.NewShelf(DefaultTopShelf(), true);
            if (section == null)
                return result;

            // With a shelving height of 96, the top shelf sits at 90. Configure must follow so
            // that it sees this position.
            result.Position = section.ShelvingHeight.Value - 6;
            result.Configure(section); // After position to set CL position
            result.SetSystemDefaultOptions();
            return result;
        }

        public override string GetCenterToCenter(float value)
        {
            return GetCenterToCenterText(value);
        }

        public override float GetSectionShelvingHeight(Section section)
        {
            // With a foot height h and shelving height 96, the result is h + 96, or h + 99.75 when
            // the carriage IsFixe.
            float result = UprightFoot.Height + section.ShelvingHeight.Value;
            if (section.Carriage.IsFixe)
                result += 3.75f;
            return result;
        }

        public override float GetBaseOffset()
        {
            return UprightFoot.Height;
        }

        /// <summary>
        /// Checks every section of the system against the level cap for the system's seismic zone
        /// and that section's shelving height, and reports each excess as an error.
        /// </summary>
        public override void Validate(GenericSystem system)
        {
            var seismicZone = system.SeismicZone.Value;

            foreach (var section in system.GetAllSections())
            {
                var groupShelf = section.GetGroupShelf();

                var height = section.GetShelvingHeight();
                var shelfCount = groupShelf.GetLevels();
                var title = groupShelf.GetTitle(section);

                var maxShelfCount = GetMaximumLevels(seismicZone, height);
                Validate(title, seismicZone, height, shelfCount, maxShelfCount);
            }
        }

        private static void Validate(string title, int seismicZone, float shelvingHeight, int shelfCount, int maxShelfCount)
        {
            // Equal counts pass; only a count above the cap produces an error.
            if (shelfCount <= maxShelfCount)
                return;

            // The height is formatted in the current unit system before it goes into the message.
            var height = UnitSystem.Current.MeasureSystem.Format(shelvingHeight);

            MessageManager.Instance.AddError(string.Format("{0} In seismic zone #{1}, for GROWRAK racking height {2}, the maximum number of levels is {3} (currently {4})",
                                        title,
                                        seismicZone,
                                        height,
                                        maxShelfCount,
                                        shelfCount));
        }

        /// <summary>
        /// Returns 20 whatever the zone or height, so Validate reports 21 or more levels and
        /// FilterTiers rejects them.
        /// </summary>
        private int GetMaximumLevels(int seismicZone, float shelvingHeight)
        {
            return 20; 
        }


        /// <summary>
        /// Uses the seismic zone of the project open in MoDrawMain, not a system passed in.
        /// </summary>
        public override bool FilterTiers(int tiers, float shelvingHeight)
        {
            var zone = MoDraw.Main.MoDrawMain.Instance.Project.SeismicZone.Value;
            var maxLevels = GetMaximumLevels(zone, shelvingHeight);
            return tiers <= maxLevels;
        }

        /// <summary>
        /// Exact, case-sensitive comparison with Name.
        /// </summary>
        public static bool IsBulkRakBoltedShelving(string shelvingName)
        {
            return shelvingName == Name;
        }


    }
}
