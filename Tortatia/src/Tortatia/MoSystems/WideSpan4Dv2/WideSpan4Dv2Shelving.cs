/*
 * Defines the new 4D Wide Span shelving system. It registers itself and its shelf types, and
 * offers widths, depths, heights and shelves that depend on MoClient.MoClientAccess role checks.
 * Quotes, 2D elevations and 3D renders are built from Frame parts plus each section's shelves.
 * Initialize must run before the shelf Ids used by GetAvailableShelfs and GetTopShelf are
 * registered to their types. Rendering stacks sections by their heights and draws a frame at the
 * bottom and top of each, then its shelves and any top shelf.
 */
using Foundation.Canvas;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using Utils.Core;
using Tortatia.MoSystems.WideSpan4Dv2.Parts;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.MoSystems.WideSpan4Dv2.Shelves;
using Tortatia.Products.LongSpan;
using Foundation;
using Frame = Tortatia.MoSystems.WideSpan4Dv2.Parts.Frame;

namespace Tortatia.MoSystems.WideSpan4Dv2
{
    public class WideSpan4Dv2Shelving : AbstractShelving
    {
        /// <summary>
        /// Hides the base Name; GetName returns it and Initialize registers the shelving under it.
        /// </summary>
        public new const string Name = "4DWideSpan";
        public new const string Title = "4D Widespan (New)";

        public WideSpan4Dv2Shelving()
        {
            // The defaults every new instance starts with.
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

        public override void Calculate(BOM bom, Carriage carriage)
        {
            // A single Frame is reused, and Depth and Height are overwritten before each
            // Calculate, so every frame of every section is quoted with its own size.
            Frame frame = new Frame();
            foreach (var section in FrameService.Build(carriage))
            {
                foreach (var fr in section.Frames)
                {
                    frame.Depth = fr.Depth;
                    frame.Height = fr.Height;
                    // Passes true when the carriage's system is not fixed on the floor.
                    frame.Calculate(bom, !carriage.System.IsFixedOnFloor());
                }
            }
        }

        public static ShelfSupportOption DefaultShelfSupportOption()
        {
            // A new instance on each call; every shelf class in the Shelves namespace offers this
            // as its only support option.
            return new ShelfSupportOption("4D Wide Span", ShelfSupport.SupportType.HOOKED, true, false, 0, 2f,
                "Tortatia/Resources/ShelfSupport/4DWideSpan.png");
        }

        public override string Description()
        {
            // Returns Title, not Name.
            return Title;
        }

        public override void DrawFrame(IGraphics2D drawer, Carriage carriage, float x, float y)
        {
            DrawFrame(drawer, carriage, x, y, 2);
        }

        public override void DrawFront(IGraphics2D drawer, ElevationContext context)
        {
            DrawFront(drawer, context.Section);
        }

        public static void DrawFront(IGraphics2D drawer, Section section)
        {
            var groupShelf = section.GetGroupShelf();
            foreach (var shelf in groupShelf.GetShelfsSide(Shelf.ShelfSide.Both))
            {
                // Shelves from both sides are placed at the group's base height plus their own
                // position, and all are drawn with the Left side.
                shelf.DrawFront(drawer, 0, groupShelf.BaseHeight + shelf.Position, section, Shelf.ShelfSide.Left);
            }

            if (Section.HasTop(section))
            {
                var topShelf = Section.GetShelving(section).GetTopShelf(section);
                // The top shelf uses its Position alone, without BaseHeight.
                topShelf.DrawFront(drawer, 0, topShelf.Position, section, Shelf.ShelfSide.Left);
            }

            // The frame is drawn after the shelves.
            new Frame(section).GetI<IDrawable>().DrawFront(drawer);
        }

        public override void DrawSide(IGraphics2D drawer, ElevationContext context)
        {
            // The group draws its own shelves at origin 0,0 before the top shelf and frame.
            context.Section.GetGroupShelf().DrawSide(drawer, context, 0, 0);
            if (Section.HasTop(context.Section))
            {
                var shelf = Section.GetShelving(context.Section).GetTopShelf(context.Section);
                shelf.DrawSide(drawer, 0, shelf.Position, context, false);
            }

            new Frame(context.Section).GetI<IDrawable>().DrawSide(drawer);
        }

        /// <summary>
        /// Depth choices by role: inside sales managers and IsElreLor get 15 to 60 in steps of 1,
        /// IsTortatia gets 15 to 48, and everyone else gets five fixed depths from 24 to 48.
        /// </summary>
        public override GenericCollection<float> GetAvailableDepths()
        {
            GenericCollection<float> depths = new GenericCollection<float>();
            // These section depths start at 15, while the shelf classes' own depth lists start at
            // 18.
            if (MoClient.MoClientAccess.IsInsideSalesManager() || MoClient.MoClientAccess.IsElreLor)
            {
                foreach (float f in GenericService.GetFloats(15, 60, 1))
                {
                    depths.Add(f);
                }
            }
            else if (MoClient.MoClientAccess.IsTortatia())
            {
                foreach (float f in GenericService.GetFloats(15, 48, 1))
                {
                    depths.Add(f);
                }
            }
            else
            {
                // Five fixed depths in steps of 6.
                depths.Add(24);
                depths.Add(30);
                depths.Add(36);
                depths.Add(42);
                depths.Add(48);
            }

            return depths;
        }

        /// <summary>
        /// Height choices by role: IsGaltaLor gets 60 to 450 in steps of 1, IsTortatia gets 60 to
        /// 240, and everyone else gets fixed steps of 12 from 60 to 120. IsGaltaLor is checked
        /// first, so it wins over IsTortatia.
        /// </summary>
        public override GenericCollection<float> GetAvailableHeights()
        {
            GenericCollection<float> heights = new GenericCollection<float>();
            if (MoClient.MoClientAccess.IsGaltaLor)
            {
                // Inclusive loop, giving 391 heights.
                for (float f = 60; f <= 450; f++)
                {
                    heights.Add(f);
                }
            }
            else if (MoClient.MoClientAccess.IsTortatia())
            {
                // Inclusive, giving 181 heights.
                for (float f = 60; f <= 240; f++)
                {
                    heights.Add(f);
                }
            }
            else
            {
                // Six heights in steps of 12.
                heights.Add(60);
                heights.Add(72);
                heights.Add(84);
                heights.Add(96);
                heights.Add(108);
                heights.Add(120);
            }

            return heights;
        }

        /// <summary>
        /// Shelf500 is registered in Initialize but is not offered here. The beam-only shelf is
        /// offered only to IsElreLor.
        /// </summary>
        public override IEnumerable<Shelf> GetAvailableShelfs()
        {
            // Each Id here matches one registered in Initialize.
            yield return Shelf.NewShelf(Shelves.Shelf1000.Id);
            yield return Shelf.NewShelf(Shelves.Shelf1500.Id);
            yield return Shelf.NewShelf("GolfBaseShelf");
            yield return Shelf.NewShelf("GolfSupportShelf");
            // The beam-only shelf is enumerated last and only when this check passes at
            // enumeration time.
            if (MoClient.MoClientAccess.IsElreLor)
            {
                yield return Shelf.NewShelf(ShelfBeamOnly1000.Id);
            }
        }

        public override GenericCollection<ShelfSupportOption> GetAvailableShelfSupportOption()
        {
            GenericCollection<ShelfSupportOption> shelfSupportOptions = new GenericCollection<ShelfSupportOption>();
            shelfSupportOptions.Add(DefaultShelfSupportOption());
            return shelfSupportOptions;
        }

        /// <summary>
        /// Extra widths depend on nested role checks: 102 and 114 are added only when IsTortatia is
        /// also true.
        /// </summary>
        public override GenericCollection<float> GetAvailableWidths()
        {
            GenericCollection<float> widths = new GenericCollection<float>();
            // IsTortatia adds 36, 42 and 48 ahead of the common widths 50 to 98 in steps of 12.
            if (MoClient.MoClientAccess.IsTortatia())
            {
                widths.Add(36);
                widths.Add(42);
                widths.Add(48);
                widths.Add(50);
                widths.Add(62);
                widths.Add(74);
                widths.Add(86);
                widths.Add(98);
                // Reached only inside the IsTortatia branch, so these roles alone add nothing.
                if (MoClient.MoClientAccess.IsElreLor)
                {
                    widths.Add(102);
                }

                if (MoClient.MoClientAccess.IsGaltaLor)
                {
                    widths.Add(114);
                }
            }
            else
            {
                widths.Add(50);
                widths.Add(62);
                widths.Add(74);
                widths.Add(86);
                widths.Add(98);
            }

            return widths;
        }

        public override float GetExtraFrontBack()
        {
            return 1;
        }

        public override string GetImageLink()
        {
            return "Tortatia/Resources/Shelving/4DWideSpan.png";
        }

        public override float GetInteriorSectionWidth(float width)
        {
            // Example: a center-to-center width of 50 gives 48, the same 2 subtracted by the
            // shelves' ProductCode and Render.
            return GetCCSectionWidth(width) - 2;
        }

        public override string GetName()
        {
            return Name;
        }

        public override Shelf GetTopShelf(Section section)
        {
            // The system's default shelf type decides what the top shelf is.
            var type = section.GetSystem().DefaultOption.ShelfType;
            if (type == ShelfBeamOnly1000.Id)
            {
                // Beam-only is swapped for its top variant, which draws and quotes no cross
                // pieces.
                return GetTopShelf(section, ShelfBeamOnlyTop1000.Id);
            }

            return GetTopShelf(section, type);
        }

        public override float GetTopShelfThickness(Section section)
        {
            // Follows GetTopShelf, so a beam-only system reports the top variant's thickness.
            return GetTopShelf(section).Thickness;
        }

        public static void Initialize()
        {
            // Registers a single instance under Name.
            RegisterShelving(Name, new WideSpan4Dv2Shelving());

            AbstractShelf.Register(Shelves.Shelf500.Id, typeof(Tortatia.MoSystems.WideSpan4Dv2.Shelves.Shelf500));
            AbstractShelf.Register(Shelves.Shelf1000.Id, typeof(Tortatia.MoSystems.WideSpan4Dv2.Shelves.Shelf1000));
            AbstractShelf.Register(Shelves.Shelf1500.Id, typeof(Tortatia.MoSystems.WideSpan4Dv2.Shelves.Shelf1500));
            AbstractShelf.Register("GolfBaseShelf", typeof(GolfBaseShelf));
            AbstractShelf.Register("GolfSupportShelf", typeof(GolfSupportShelf));
            AbstractShelf.Register(Shelves.ShelfBeamOnly1000.Id, typeof(Tortatia.MoSystems.WideSpan4Dv2.Shelves.ShelfBeamOnly1000));
            // The top variant is registered so GetTopShelf can refer to it by Id, even though no
            // list offers it.
            AbstractShelf.Register(Shelves.ShelfBeamOnlyTop1000.Id, typeof(Tortatia.MoSystems.WideSpan4Dv2.Shelves.ShelfBeamOnlyTop1000));
        }

        public override void Render(IDrawer3D drawer, Carriage carriage)
        {
            // Running total of the heights of the sections already drawn.
            float start = 0;
            drawer.Save();
            foreach (var section in carriage.Sections)
            {
                drawer.Save();
                // Example: section heights 60 and 72 place the sections at offsets 0 and 60.
                drawer.Translate(0, start, 0);
                Render(drawer, section);
                // The inner Restore drops each section's offset, so only start positions the next
                // section.
                drawer.Restore();
                start += section.Height;
            }

            // Restores the state saved before the loop.
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer, Section section)
        {
            drawer.Save();
            // The system material is set before the frames are drawn.
            drawer.SetMaterial(section.Carriage.System.GetSystemMaterial());
            new Frame(section).GetI<IRenderer>().Render(drawer);
            // The second frame is drawn one section height up, at the top of the section.
            drawer.Translate(0, section.Height, 0);
            new Frame(section).GetI<IRenderer>().Render(drawer);
            // Restoring before the shelves makes them render from the section's origin, not from
            // the raised frame.
            drawer.Restore();
            var groupShelf = section.GetGroupShelf();
            foreach (var shelf in groupShelf.GetAllShelfs())
            {
                shelf.Render(drawer, section);
            }

            // Sections without a top stop after their regular shelves.
            if (!Section.HasTop(section))
            {
                return;
            }

            drawer.Save();
            // The top shelf is rendered inside its own Save/Restore, so any transform it applies
            // does not leak.
            Section.GetShelving(section).GetTopShelf(section).Render(drawer, section);
            drawer.Restore();
        }
    }
}
