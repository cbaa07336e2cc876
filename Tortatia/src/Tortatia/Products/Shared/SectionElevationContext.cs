/*
 * Builds elevation drawings, display names and selection for one shelving section. The public ISO
 * entry point splits a back-to-back section with differing sides into a left and a right drawing.
 * Each side goes through a dispatcher keyed on the shelving's name, which picks a per-type
 * builder. Every builder fills an AlsaRo section with size, carriage, title, an info block and the
 * shelf entries from GetShelves. Most members return early or fall back when Section is null,
 * since the name-only constructor leaves it unset.
 */
using DrawingNET;
using Foundation;
using Foundation.Canvas;
using AlsaRo;
using Utils.Core;
using System;
using System.Linq;
using System.Collections.Generic;
using System.Drawing;

namespace Tortatia.Products.Shared
{
    public class SectionElevationContext : ElevationContext
    {
        public SectionElevationContext(string name)
        {
            Name = name;
        }

        public SectionElevationContext(Section section)
        {
            Section = section;
        }
        
        public SectionElevationContext(Section section, string name) : this(section)
        {
            Name = name;
        }

        public SectionElevationContext(Section section, bool hasLeft, bool sectionLeft, bool isZone):this(section)
        {
            HasLeft = hasLeft;
            SectionLeft = sectionLeft;
            IsZone = isZone;
        }
        
        /// <summary>
        /// An unset Section yields an empty drawing. Two drawings are made only when the section is
        /// back-to-back and its shelf group reports different sides; otherwise one drawing covers
        /// both sides.
        /// </summary>
        public override Drawing CreateISODrawing()
        {
            Drawing drawing = new Drawing();
            if (Section == null) return drawing;

            if (Section.IsBackToBack() && Section.GetGroupShelf().HasDifferentSide())
            {
                Drawing left = CreateISODrawing(Shelf.ShelfSide.Left);
                Drawing right = CreateISODrawing(Shelf.ShelfSide.Right);

                drawing.AddDrawing(left, 0f, 0f, 0f);
                // The right-side drawing is placed beside the left one through AddDrawingRight
                // rather than at the origin.
                drawing.AddDrawingRight(right, 20);
            }
            else
            {
                drawing.AddDrawing(CreateISODrawing(Shelf.ShelfSide.Both));
            }

            return drawing;
        }

        public override void DrawElevation(IGraphics2D drawer)
        {
            if (Section == null) return;
            // Rendering is left to the section's system, which receives this context so it can
            // read its section and flags.
            Section.GetSystem().DrawElevationContext(drawer, this);
        }

        /// <summary>
        /// Reads the colour of the section's shelf group. Section is not checked for null here;
        /// within this class it is only reached from the drawing builders, which run after
        /// CreateISODrawing's null check.
        /// </summary>
        public Color GetColor()
        {
            return Section.GetGroupShelf().GetColor();
        }
        
        /// <summary>
        /// An explicit Name always wins. Otherwise the section name gets a slat-panel suffix. With
        /// neither, Name is returned as it is, which may be null or empty.
        /// </summary>
        public override string GetName()
        {
            if (!string.IsNullOrEmpty(Name)) return Name;
            if (Section != null) return Section.GetName() + GetSlatPanelsName();
            return Name;
        }
        /// <summary>
        /// Adds " - FRONT" or " - REAR" for each elevation panel with a slat panel, in panel order.
        /// When the system has more than one carriage, it also adds the 1-based carriage number.
        /// Example: section "A1", a front and a rear slat panel, second of two carriages gives "A1
        /// - FRONT - REAR - CARRIAGE 2" (texts localized).
        /// </summary>
        private string GetSlatPanelsName()
        {
            var slatPanelCollection = BaseSystem.GetElevationPanels(Section).Where(panel => panel.HasSlatPanel()).ToList();
            
            if (slatPanelCollection.Count == 0) return "";
            
            var sideNames = string.Concat(slatPanelCollection.Select(panel => " - " + (panel.IsFront ? Globalization.GetDocumentText("FRONT") : Globalization.GetDocumentText("REAR"))));
            
            IEnumerable<Carriage> carriages = Section.Carriage.System.GetAllCarriages();
            
            if (carriages.Count() > 1)
                sideNames += " - " + Globalization.GetDocumentText("CARRIAGE") + " " + (carriages.ToList().IndexOf(Section.Carriage) + 1);
            
            return sideNames;
        }

        /// <summary>
        /// Answers from the section itself, while IsDoubleFace below reads the shelf group's flag;
        /// the two can differ.
        /// </summary>
        public override bool HasDoubleFace()
        {
            if (Section == null) return false;

            return Section.IsDoubleFace();
        }

        public override bool IsDoubleFace()
        {
            if (Section == null) return false;

            return Section.GetGroupShelf().IsDoubleFace;
        }

        /// <summary>
        /// Makes this the active context in the system's elevation utility. It does nothing when
        /// there is no section or system.
        /// </summary>
        public override void Select()
        {
            if (Section == null) return;
            if (Section.GetSystem() == null) return;
            Section.GetSystem().GetElevationUtility().SetElevationContext(this);
        }

        /// <summary>
        /// Each shelf is configured for this section before its positions are read. The entry
        /// position is shifted by the group's BaseHeight, so it is absolute rather than
        /// group-relative. Tag keeps the source shelf and Selected mirrors its selection state.
        /// </summary>
        private void AddShelves(List<ShelfEntry> shelfEntries, GenericCollection<Shelf> shelfs)
        {
            GroupShelf handle = Section.GetGroupShelf();
            foreach (Shelf shelf in shelfs)
            {
                shelf.Configure(Section);
                ShelfEntry shelfEntry = new ShelfEntry(shelf.CreateProduct(), handle.BaseHeight +  shelf.GetPosition(), shelf.GetBottomPosition(), shelf.GetTopPosition());
                shelfEntry.Tag = shelf;
                shelfEntry.Selected = shelf.IsSelected;
                shelfEntries.Add(shelfEntry);
            }
        }

        /// <summary>
        /// The top shelf is positioned so its upper face sits at the shelving height. Example:
        /// height 84 and thickness 1 give position 83 before CorrectPosition adjusts it. Unlike
        /// AddShelves, no BaseHeight offset, Tag or selection is applied.
        /// </summary>
        private void AddTopShelf(List<ShelfEntry> shelfEntries)
        {
            if (!Section.HasTop(Section)) return;

            Shelf topShelf = Section.GetShelving(Section).GetTopShelf(Section);            
            topShelf.Position = Section.ShelvingHeight.Value - topShelf.Thickness;
            topShelf.CorrectPosition();
            shelfEntries.Add(new ShelfEntry(topShelf.CreateProduct(), topShelf.GetPosition(), topShelf.GetBottomPosition(), topShelf.GetTopPosition()));
        }

        /// <summary>
        /// The template is localized before formatting, so translations must keep the placeholders.
        /// Note the order: {0} is the system, {1} the configuration (group name plus side suffix),
        /// {2} the shelving label. Sizes come from the drawing section passed in, while names come
        /// from the Section property. An unlisted side leaves the configuration empty.
        /// </summary>
        private string CreateInfos(string shelving, AlsaRo.Section section, Shelf.ShelfSide side)
        {
            string name;
            switch (side)
            {
                case Shelf.ShelfSide.Both:
                    name = Section.GetGroupShelf().GetName();
                    break;
                case Shelf.ShelfSide.Left:
                    name = Section.GetGroupShelf().GetName() + Globalization.GetDocumentText(" (Left)");
                    break;
                case Shelf.ShelfSide.Right:
                    name = Section.GetGroupShelf().GetName() + Globalization.GetDocumentText(" (Right)");
                    break;
                default:
                    name = "";
                    break;
            }
            return string.Format(Globalization.GetDocumentText("System: {0}\r\n" +
              "Shelving: {2}\r\n" +
              "Configuration: {1}\r\n" +
              "Size: {3}H, {4}W, {5}D"), 
              Section.Carriage.System.GetName(), 
              name,
              shelving,
              UnitSystem.Current.MeasureSystem.Format(section.Size.Height),
              UnitSystem.Current.MeasureSystem.Format(section.Size.Width),
              UnitSystem.Current.MeasureSystem.Format(section.Size.Depth));
        }

        /// <summary>
        /// Shelving names not matched here fall through and produce an empty drawing.
        /// </summary>
        private Drawing CreateISODrawing(Shelf.ShelfSide side)
        {
            AbstractShelving shelving = Section.GetShelving(Section);
            Drawing drawing = new Drawing();
            switch (shelving.GetName())
            {
                case "Galrotor":
                    drawing.AddDrawing(CreateShelvingGalrotorDrawing(side));
                    break;
                case "SmartShelf":
                case "Hybria":
                    drawing.AddDrawing(CreateShelvingSmartShelfDrawing(side));
                    break;
                case "4DWideSpanOld":
                case "4DWideSpan":
                    drawing.AddDrawing(CreateShelving4DDrawing(side));
                    break;
                case "CabinetStyle":
                    drawing.AddDrawing(CreateShelvingCabinetStyleDrawing(side));
                    break;
            }
            return drawing;
        }

        /// <summary>
        /// Follows the same order as the other builders: size, carriage, title, info, shelves, then
        /// the default drawing. It uses the regular shelf depth.
        /// </summary>
        private Drawing CreateShelving4DDrawing(Shelf.ShelfSide side)
        {
            AlsaRo.WideSpan4D.Section section = new AlsaRo.WideSpan4D.Section();
            section.SetSize(Section.Height, Section.GetShelfDepth(), Section.ShelvingHeight.Value);
            section.SetCarriage(Section.Carriage.GetCarriageWidth(), Section.Carriage.CarriageHeight());
            section.SetTitle(Globalization.GetDocumentText("Elevation"));
            section.SetInfos(CreateInfos("4D WideSpan", section, side), GetColor());
            foreach (ShelfEntry  shelfEntry in GetShelves(side))
                section.AddShelf(shelfEntry);
            return section.CreateDefaultDrawing();
        }

        /// <summary>
        /// Galrotor uses the base shelf depth instead of the shelf depth. A wood top adds a fixed
        /// extra top height; it is zero otherwise. The TA frame flag is set before shelves are
        /// added.
        /// </summary>
        private Drawing CreateShelvingGalrotorDrawing(Shelf.ShelfSide side)
        {
            AlsaRo.Galrotor.Section section = new AlsaRo.Galrotor.Section();
            section.SetSize(Section.Height, Section.GetBaseShelfDepth(), Section.ShelvingHeight.Value);
            section.SetExtraTop(Section.HasWoodTop(Section) ? 1.1875f: 0f);
            section.SetCarriage(Section.Carriage.GetCarriageWidth(), Section.Carriage.CarriageHeight());
            section.SetTitle(Globalization.GetDocumentText("Elevation"));

            section.SetInfos(CreateInfos("Galrotor", section, side), GetColor());
            section.Frame.SetFrameTA(Tortatia.MoSystems.Galrotor.Frame.IsFrameTA(Section));
            foreach (ShelfEntry shelfEntry in GetShelves(side))
                section.AddShelf(shelfEntry);
            return section.CreateDefaultDrawing();
        }

        private Drawing CreateShelvingCabinetStyleDrawing(Shelf.ShelfSide side)
        {
            AlsaRo.CabinetStyle.Section section = new AlsaRo.CabinetStyle.Section();
            section.SetSize(Section.Height, Section.GetShelfDepth(), Section.ShelvingHeight.Value);
            section.SetCarriage(Section.Carriage.GetCarriageWidth(), Section.Carriage.CarriageHeight());
            section.SetTitle(Globalization.GetDocumentText("Elevation"));
            section.SetInfos(CreateInfos("CabinetStyle", section, side), GetColor());
            foreach (ShelfEntry shelfEntry in GetShelves(side))
                section.AddShelf(shelfEntry);
            return section.CreateDefaultDrawing();
        }

        /// <summary>
        /// The tie-bar count comes from the first frame of the first group that FrameService builds
        /// for the carriage. KickStrip.Value is read without a null check, so the section's kick
        /// strip must be set.
        /// </summary>
        private Drawing CreateShelvingSmartShelfDrawing(Shelf.ShelfSide side)
        {
            Frame coreFrame = FrameService.Build(Section.Carriage)[0].Frames[0];
            AlsaRo.SmartShelf.Section section = new AlsaRo.SmartShelf.Section();
            section.SetSize(Section.Height, Section.GetShelfDepth(), Section.ShelvingHeight.Value);
            section.SetExtraTieBars(Tortatia.MoSystems.SmartShelf.Parts.TieBar.GetCount(coreFrame.Depth, coreFrame.Height, coreFrame.Welded, coreFrame.SeismicZone));
            section.SetCarriage(Section.Carriage.GetCarriageWidth(), Section.Carriage.CarriageHeight());
            section.SetKickStrip(Section.KickStrip.Value.Exists, Section.KickStrip.Value.Height);
            section.SetTitle(Globalization.GetDocumentText("Elevation"));
            section.SetInfos(CreateInfos("SmartShelf", section, side), GetColor());

            foreach (ShelfEntry shelfEntry in GetShelves(side))
                section.AddShelf(shelfEntry);

            return section.CreateDefaultDrawing();
        }

        /// <summary>
        /// Keeps only the shelves on the given side whose abstract shelf matches the requested
        /// adjustable-back state. Calling it with true and then false covers every shelf on that
        /// side exactly once.
        /// </summary>
        private GenericCollection<Shelf> GetShelves(Shelf.ShelfSide side, bool isAdjustableBack)
        {
            GenericCollection<Shelf> shelfs = new GenericCollection<Shelf>();

            foreach (Shelf shelf in Section.GetGroupShelf().GetShelfsSide(Section, side))
            {
                if (shelf.GetAbstractShelf().IsAdjustableBack() != isAdjustableBack)
                    continue;

                shelfs.Add(shelf);
            }

            return shelfs;
        }

        /// <summary>
        /// ConfigureShelfs runs first so the shelf data is current before filtering. The resulting
        /// order is adjustable-back shelves, then the others, then the top shelf when the section
        /// has one.
        /// </summary>
        private List<ShelfEntry> GetShelves(Shelf.ShelfSide side)
        {
            List<ShelfEntry> shelfEntries = new List<ShelfEntry>();
            Section.GetGroupShelf().ConfigureShelfs(Section);

            AddShelves(shelfEntries, GetShelves(side, true));
            AddShelves(shelfEntries, GetShelves(side, false));
            AddTopShelf(shelfEntries);

            return shelfEntries;
        }
    }
}
