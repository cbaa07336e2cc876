/*
 * Defines a bolted shelving type that registers itself and its shelf types and lists the widths,
 * depths, heights and shelves it offers. It builds frame products for a carriage. CreateFrames is
 * the shared path: the quote, plan, front, side and 3D views build frames at the carriage's
 * section boundaries and then call Calculate, Draw, DrawFront, DrawSide or Render on them. Shelves
 * and top shelves are drawn lifted by the upright foot height returned by GetBaseOffset. Validate
 * and FilterTiers cap the number of levels through GetMaximumLevels.
 */
using Foundation.Canvas;
using MoDraw;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Tortatia.Products.Agriculture4D;
using Tortatia.Products.LoopAirs;
using Tortatia.Products.Shared;
using System;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Foundation;
using Tortatia.Products.GrowRak;
using Tortatia.Products.GrowNRoll;
using Tortatia.Products.GreenRak2;

namespace Tortatia.Products.GrowRakBolted
{
    public class GrowRakBoltedShelving : AbstractShelving
    {
        public const string Name = "BoltedGROWRAK";
        public const string Title = "Bolted GROWRAK";

        /// <summary>
        /// These option flags are set per instance, so the instance registered in Initialize
        /// carries them.
        /// </summary>
        public GrowRakBoltedShelving()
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
            return "Tortatia/Resources/Shelving/GreenRak.png";
        }

        public static void Initialize()
        {
            // Every key registered below is also returned by GetAvailableShelfs, so the two lists
            // must change together.
            RegisterShelving(Name, new GrowRakBoltedShelving());
            
            AbstractShelf.Register("GROWRAKBOLTED.SHELF.CHANNELBEAM", typeof(GrowRakBoltedChannelBeamShelf));
            AbstractShelf.Register("GROWRAKBOLTED.SHELF.BOTTOMCHANNELBEAM", typeof(GrowRakBoltedBottomChannelBeamShelf));
            AbstractShelf.Register("GROWRAKBOLTED.SHELF.DRYRAK", typeof(GrowRakBoltedDryRakShelf));
            AbstractShelf.Register("AGRICULTURE4D.SHELF.INFINITYTRAY", typeof(AgricultureInfinityTray));
            AbstractShelf.Register("GROWRAKBOLTED.SHELF.LOOPAIR", typeof(LoopAirShelf));
            AbstractShelf.Register("GROWRAKBOLTED.SHELF.CHANNELBEAM.1500", typeof(GrowRakBoltedChannelBeam1500Shelf));
            AbstractShelf.Register("GROWRAKBOLTED.SHELF.BOTTOMCHANNELBEAM.1500", typeof(GrowRakBoltedBottomChannelBeam1500Shelf));
        }

        public override IEnumerable<Shelf> GetAvailableShelfs()
        {
            yield return Shelf.NewShelf("GROWRAKBOLTED.SHELF.CHANNELBEAM");
            yield return Shelf.NewShelf("GROWRAKBOLTED.SHELF.BOTTOMCHANNELBEAM");
            yield return Shelf.NewShelf("GROWRAKBOLTED.SHELF.DRYRAK");
            yield return Shelf.NewShelf("AGRICULTURE4D.SHELF.INFINITYTRAY");
            // The loop-air shelf is offered only when the client has it, though Initialize
            // registers it in every case.
            if (MoClientAccess.HasLoopAir())
            {
                yield return Shelf.NewShelf("GROWRAKBOLTED.SHELF.LOOPAIR");
            }
            yield return Shelf.NewShelf("GROWRAKBOLTED.SHELF.CHANNELBEAM.1500");
            yield return Shelf.NewShelf("GROWRAKBOLTED.SHELF.BOTTOMCHANNELBEAM.1500");
        }

        /// <summary>
        /// Check order matters: GreenRak extended access wins over the non-Tortatia restriction, so
        /// an extended non-Tortatia client still gets all seven widths.
        /// </summary>
        public override GenericCollection<float> GetAvailableWidths()
        {
            // The collections are built on each call, so a caller that changes the returned one
            // does not affect later calls. The two longer lists step by 12 from 50.25.
            GenericCollection<float> widths_118_98 = new GenericCollection<float>()
            {
                50.25f,
                98.25f
            };

            GenericCollection<float> widths_15_to_98 = new GenericCollection<float>()
            {
                50.25f,
                62.25f,
                74.25f,
                86.25f,
                98.25f,
            };

            GenericCollection<float> widths_15_to_122 = new GenericCollection<float>()
            {
                50.25f,
                62.25f,
                74.25f,
                86.25f,
                98.25f,
                122.25f,
                146.25f
            };

            if (MoClientAccess.HasGreenRakExtended())
            {
                return widths_15_to_122;
            }
            // Example: a client without extended access for which IsTortatia is false gets only
            // 50.25 and 98.25; any other client without extended access gets the five widths up to
            // 98.25.
            if (!MoClientAccess.IsTortatia())
            {
                return widths_118_98;
            }
            return widths_15_to_98;
        }

        public override GenericCollection<float> GetAvailableDepths()
        {
            // Depths follow HasGrowRakExtended: with it, five depths from 34 to 60; without it,
            // 36, 42 and 48.
            if (MoClientAccess.HasGrowRakExtended())
            {
                return new GenericCollection<float>
                {
                    34,
                    36,
                    42,
                    48,
                    60,
                };
            }
            return new GenericCollection<float>
            {
                36,
                42,
                48,
            };
        }

        public override GenericCollection<float> GetAvailableHeights()
        {
            var heights = new GenericCollection<float>();
            // Heights come from GenericService.GetFloats(24, 240, 2).
            heights.AddRange(GenericService.GetFloats(24, 240, 2));
            return heights;
        }

        public override float GetExtraFrontBack()
        {
            return 1;
        }

        public override void Calculate(BOM quote, Carriage carriage)
        {
            // Only frames are priced here; this method adds no shelves to the quote.
            var products = CreateFrames(carriage);
            foreach (Product product in products)
            {
                product.Calculate(quote);
            }
        }

        #region General

        public override void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y)
        {
            // Wraps the 2D drawer in an ExtensionDrawer bound to the current system before drawing
            // the frames.
            DrawFrames(new ExtensionDrawer(drawer, System), carriage);
        }

        private void DrawFrames(IDrawer drawer, Carriage carriage)
        {
            var products = CreateFrames(carriage);
            foreach (Product product in products)
            {
                product.Draw(drawer);
            }
        }

        /// <summary>
        /// Yields the start of every section and then the end of the last, so N sections give N + 1
        /// frame positions. Example: sections of length 50 and 98 give 0, 50 and 148; a carriage
        /// with no sections gives only 0.
        /// </summary>
        private IEnumerable<double> GetFramePositions(Carriage carriage)
        {
            var position = 0d;
            foreach(var section in carriage.Sections)
            {
                yield return position;
                position += section.Length;
            }
            yield return position;
        }

        /// <summary>
        /// Built lazily: each enumeration creates new frame objects, so changes to a frame, like
        /// the one DrawSide makes, do not carry over to the next enumeration.
        /// </summary>
        public IEnumerable<Product> CreateFrames(Carriage carriage, bool noTieBars = false)
        {
            var genericSystem = System as GenericSystem;
            foreach (var distance in GetFramePositions(carriage))
            {
                var height = carriage.ShelvingHeight.Value;
                // The frame at position 0 is at least 48 tall; a shelving height of 36 makes the
                // first frame 48 and the rest 36.
                if (distance == 0) height = Math.Max(48, height);

                // Each frame is placed one unit back along Y from its section boundary.
                yield return new GrowRakBoltedFrame
                {
                    Location = new global::MoDraw.Point(0, distance - 1, 0),
                    Width = carriage.GetCarriageWidth(),
                    Height = height,
                    Color = carriage.GetShelvingColor(),
                    NoTieBars = noTieBars,
                    SeismicZone = System.SeismicZone.Value,
                    IsPreassembled = genericSystem.IsPreassembledShelving
                };
            }
        }

        public override void Render(IDrawer3D drawer, Carriage carriage)
        {
            // When the system's loop-air option is on, frames are built without tie bars; sections
            // are rendered after the frames.
            var frames = this.CreateFrames(carriage, GetSystemAddLoopAir());
            foreach (var frame in frames)
            {
                frame.Render(drawer);
            }
            this.RenderSections(drawer, carriage);
        }

        /// <summary>
        /// Only these three system types carry a LoopAirOpt; any other system gives false.
        /// </summary>
        private bool GetSystemAddLoopAir()
        {
            var system = this.System;
            if (system is GreenRakSystem greenRakSystem)
            {
                return greenRakSystem.LoopAirOpt.Enabled;
            }
            else if (system is GrowRakSystem growRakSystem)
            {
                return growRakSystem.LoopAirOpt.Enabled;
            }
            else if (system is GrowNRoll16System growNRoll16System)
            {
                return growNRoll16System.LoopAirOpt.Enabled;
            }
            else
            {
                return false;
            }
        }

        private void RenderSections(IDrawer3D drawer, Carriage carriage)
        {
            var height = 0f;
            // Each section gets its own Save and Restore, so its translation applies to it alone
            // while height carries the running offset; sections of height 90 and 100 are drawn at
            // 0 and 90.
            drawer.Save();
            foreach (var section in carriage.Sections)
            {
                drawer.Save();
                drawer.Translate(0, height, 0);

                Render(drawer, section);

                drawer.Restore();

                height += section.Height;
            }
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer, Section section)
        {
            var sectionShelving = Section.GetShelving(section);

            drawer.Save();
            // Shelves are lifted by the upright foot height, the same amount
            // GetSectionShelvingHeight adds.
            drawer.Translate(0, 0, GetBaseOffset());
            foreach (var shelf in section.GetGroupShelf().GetAllShelfs())
            {
                shelf.Render(drawer, section);
            }
            drawer.Restore();

            // The top shelf is not in the group's shelf list, so it is rendered separately, and
            // only when the section has one.
            if (Section.HasTop(section))
            {
                drawer.Save();
                drawer.Translate(0, 0, GetBaseOffset());
                sectionShelving.GetTopShelf(section).Render(drawer, section);
                drawer.Restore();
            }
        }

        #endregion General

        #region Front

        public override void DrawFront(IGraphics2D drawer, ElevationContext context)
        {
            var section = context.Section;
            var groupShelf = section.GetGroupShelf();
            drawer.Save();
            // Shelves of both sides are drawn with the left-side argument at the group's base
            // height plus each shelf's position; the top shelf uses only its own position.
            drawer.Translate(0, GetBaseOffset());
            foreach (var shelf in groupShelf.GetShelfsSide(Shelf.ShelfSide.Both))
            {
                shelf.DrawFront(drawer, 0, groupShelf.BaseHeight + shelf.Position, section, Shelf.ShelfSide.Left);
            }
            if (Section.HasTop(section))
            {
                var topShelf = Section.GetShelving(section).GetTopShelf(section);
                topShelf.DrawFront(drawer, 0, topShelf.Position, section, Shelf.ShelfSide.Left);
            }
            // Restored before the frame is drawn, so the frame is not lifted by the foot height.
            drawer.Restore();

            var frames = CreateFrames(section.Carriage, GetSystemAddLoopAir());
            // Only the frame at position 0 is drawn in front view; it is never null because
            // GetFramePositions always yields at least one position.
            var frame = frames.FirstOrDefault();

            frame.DrawFront(new ExtensionDrawer(drawer, section.GetSystem()));
        }

        public override void DrawFrontExtra(IGraphics2D drawer, ElevationContext context)
        {
            var section = context.Section;

            // The note is centered over the section, 5 above its shelving height.
            drawer.DrawText(section.Width / 2, section.ShelvingHeight.Value + 5, "Frame braces spacing for illustrative purposes only. Subject to change.");
        }


        #endregion Front


        #region Side

        public override void DrawSide(IGraphics2D drawer, ElevationContext context)
        {
            var section = context.Section;
            var groupShelf = section.GetGroupShelf();
            var shelfs = groupShelf.GetRealShelfs();
            drawer.Save();
            drawer.Translate(0, GetBaseOffset());

            // These hooks change the side dimensions: the bottom-to-shelf dimension is dropped,
            // and the thickness dimension of the first real shelf starts at the given y.
            groupShelf.HookBottomToShelfDimension = (groupDimensions, dimension, shelf, x, y) =>
            {
                groupDimensions.Dimensions.Remove(dimension);
            };

            groupShelf.HookShelfTichnessDimension = (groupDimensions, dimension, shelf, x, y) =>
            {
                if (!shelfs.IsFirst(shelf)) return;
                dimension.PtA.Y = y;
            };

            groupShelf.DrawSide(drawer, context, 0, 0);

            // Hooks are cleared right after drawing so they do not apply to later drawings of the
            // same group shelf.
            groupShelf.ResetHooks();

            if (Section.HasTop(context.Section))
            {
                var topShelf = Section.GetShelving(section).GetTopShelf(section);
                topShelf.DrawSide(drawer, 0, topShelf.Position, context);

                // Draw the Top Description
                DrawSide_TopComment(drawer, 0, 0, context.Section, true);
            }
            drawer.Restore();

            var frames = this.CreateFrames(section.Carriage);
            var frame = frames.FirstOrDefault();
            var frame2 = frames.Skip(1).FirstOrDefault();
            // The second frame is moved one section length past the first, so the side view shows
            // the two frames bounding this section rather than the carriage's second boundary.
            frame2.Location.Y = frame.Location.Y + section.Length;

            drawer.Save();
            frame.DrawSide(new ExtensionDrawer(drawer, section.GetSystem()));
            frame2.DrawSide(new ExtensionDrawer(drawer, section.GetSystem()));
            drawer.Restore();
        }

        private void DrawSide_TopComment(IGraphics2D drawer, float x, float y, Section section, bool isLeft)
        {
            var topShelf = Section.GetShelving(section).GetTopShelf(section);
            var topDescription = topShelf.Description();
            if (isLeft)
            {
                Parts.Instance.DrawCircleCommentLegend(drawer, x + 5, y + section.ShelvingHeight.Value, topDescription);
            }
            else
            {
                // Right-side placement measures from section.Height; the only caller in this file
                // passes isLeft as true.
                Parts.Instance.DrawCircleCommentLegend(drawer, x + section.Height - 5, y + section.ShelvingHeight.Value, topDescription);
            }            
        }

        #endregion Side

        public override string DefaultTopShelf()
        {
            return "GROWRAKBOLTED.SHELF.CHANNELBEAM";
        }

        public override Shelf GetTopShelf(Section section)
        {
            Shelf shelf = Shelf.NewShelf(DefaultTopShelf(), true);
            if (section == null) return shelf;

            // Example: a shelving height of 96 places the top shelf at 90; with no section, the
            // shelf is returned unpositioned and unconfigured.
            shelf.Position = section.ShelvingHeight.Value - 6;
            shelf.Configure(section);
            shelf.SetSystemDefaultOptions();
            return shelf;
        }

        public override string GetCenterToCenter(float value)
        {
            return GetCenterToCenterText(value);
        }

        public override float GetSectionShelvingHeight(Section section)
        {
            // Adds the upright foot height, the same base offset that lifts shelves in every view.
            return UprightFoot.Height + section.ShelvingHeight.Value;
        }

        public override float GetBaseOffset()
        {
            return UprightFoot.Height;
        }

        public override void Validate(GenericSystem system)
        {
            // One zone for the whole system is checked against every section; errors are collected
            // by MessageManager rather than thrown, so every section is checked.
            var seismicZone = system.SeismicZone.Value;

            foreach (var section in system.GetAllSections())
            {
                var groupShelf = section.GetGroupShelf();
                var shelvingHeight = section.GetShelvingHeight();
                var shelfCount = groupShelf.GetLevels();

                var title = groupShelf.GetTitle(section);
                var maximumLevels = GetMaximumLevels(seismicZone, shelvingHeight);
                Validate(title, seismicZone, shelvingHeight, shelfCount, maximumLevels);
            }
        }

        private static void Validate(string title, int seismicZone, float shelvingHeight, int shelfCount, int maxShelfCount)
        {
            // Example: with a maximum of 4, a section with 5 levels adds an error ending "the
            // maximum number of levels is 4 (currently 5)", while 4 or fewer adds nothing.
            if (shelfCount <= maxShelfCount) return;

            var shelvingHeightString = UnitSystem.Current.MeasureSystem.Format(shelvingHeight);

            MessageManager.Instance.AddError(
                $"{title} In seismic zone #{seismicZone}, for GROWRAK racking height {shelvingHeightString}, the maximum number of levels is {maxShelfCount} (currently {shelfCount})"
            );
        }

        private int GetMaximumLevels(int seismicZone, float shelvingHeight)
        {
            // Returns 4 for any zone and height, so both Validate and FilterTiers cap levels at 4.
            return 4;
        }

        /**
         * Filters levels from combo box based on seismic zone and shelving height
         */
        public override bool FilterTiers(int tiers, float shelvingHeight)
        {
            // The zone comes from the current project, not from a system argument; tiers of 4 or
            // fewer are kept.
            var seismicZone = MoDrawMain.Instance.Project.SeismicZone.Value;
            var maxShelfCount = GetMaximumLevels(seismicZone, shelvingHeight);
            return tiers <= maxShelfCount;
        }

        public static bool IsGrowRakBoltedShelving(string shelvingName)
        {
            // An exact, case-sensitive comparison with Name.
            return shelvingName == Name;
        }

    }
}
