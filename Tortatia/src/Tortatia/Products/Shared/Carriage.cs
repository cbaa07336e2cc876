/*
 * Models one carriage of a shelving layout: a base carrying a run of sections, with front and rear
 * panels, bumpers and many options, and provides its quote lines, 2D plan drawing, 3D rendering,
 * hit-testing and validation. Most options are CustomOption values that SetParent links to
 * system-wide defaults, and filter delegates that recompute an effective value from the carriage's
 * geometry and its place in the rows. SetParent therefore has to run before filtered options are
 * read, since the filters dereference System and Row. Widths chain from shelf depth to needed
 * carriage width, then the shelving's carriage width, then left/right space, then full width,
 * which Configure, Draw and Render all reuse.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;

using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;

using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Tortatia.MoSystems.Telletra;

using Utils.AddIns;
using Utils.Core;
using Utils.RegistryOptions;
using Utils.Serializer;

using MessageManager = Utils.Core.MessageManager;

namespace Tortatia.Products.Shared
{
    public class Carriage : BaseObject, ICustomObject
    {
        public FrontRearPanel BackPanel = new FrontRearPanel();
        public GenericCollection<Section> Sections = new GenericCollection<Section>();
        public CustomOption<float> BumperLeft = new CustomOption<float>();
        public CustomOption<float> BumperRight = new CustomOption<float>();
        public CustomOption<float> DoubleFaceSpacer = new CustomOption<float>();
        public CustomOption<float> ShelfDepth = new CustomOption<float>();
        public CustomOption<float> ShelvingHeight = new CustomOption<float>();
        public CustomOption<float> SpaceAroundCarriage = new CustomOption<float>();
        /// <summary>
        /// Starts at 6 until SetParent links it to the system's FlueSpacer.
        /// </summary>
        public CustomOption<float> FlueSpacer = new CustomOption<float>(6f);
        public bool HasLockKey;
        [ExcludeField]
        public CustomOption<AbstractShelving> CustomShelving = new CustomOption<AbstractShelving>(null);
        public FrontRearPanel FrontPanel = new FrontRearPanel();
        /// <summary>
        /// Refreshed from GetHeight() only by DrawCarriage and DrawUnknownShelving; DrawSelected,
        /// ConfigZone and rear panel placement read it, so before the first draw it holds whatever
        /// was stored.
        /// </summary>
        public float Height;
        public CustomOption<bool> HasTandem = new CustomOption<bool>(false);
        public bool IsDoubleFace;
        public bool IsFixedOnFloor;
        public bool IsMaster;
        public bool IsMobile;
        public bool IsSelected;
        public bool IsTandem;
        public string LockType;
        [ExcludeField]
        public float OffsetX;
        public CustomOption<bool> MechanicalSafetyBrake = new CustomOption<bool>(false);
        public CustomOption<NoShelvingOption> NoShelvingOption = new CustomOption<NoShelvingOption>();
        public CustomOption<CarriageLength> CarriageLength = new CustomOption<CarriageLength>();
        public CustomOption<ClosingSide.Side> SFClosedSide = new CustomOption<ClosingSide.Side>(ClosingSide.Side.Left);
        public CustomOption<bool> FullBack = new CustomOption<bool>();
        public CustomOption<bool> CloseBack = new CustomOption<bool>();
        /// <summary>
        /// Gap inserted between consecutive sections; GetHeight adds it Count-1 times and the
        /// section drawing loops add it after each section.
        /// </summary>
        public float SectionOffset;
        public bool SeperateLockKey;
        public CustomOption<ShelfSupportOption> ShelfSupportOption = new CustomOption<ShelfSupportOption>();
        public bool Swap;
        [ExcludeField]
        public BaseSystem System;
        public CustomOption<bool> Tops = new CustomOption<bool>();
        public CustomOption<CanopyTop.TypeEnum> CanopyTopType = new CustomOption<CanopyTop.TypeEnum>();
        public CustomOption<HandleOption> HandleOption = new CustomOption<HandleOption>();
        public CustomOption<bool> CardHolders = new CustomOption<bool>();
        public CustomOption<bool> RangeFinders = new CustomOption<bool>();
        public CustomOption<bool> CabinetDoors = new CustomOption<bool>();
        public CustomOption<KickStripOption> KickStrip = new CustomOption<KickStripOption>();
        public CustomOption<string> StoredObject = new CustomOption<string>();
        /// <summary>
        /// ExtraFront and ExtraBack lengthen the carriage beyond its sections: they are added to
        /// the total lengths and push the front panel forward and the rear panel back in the plan.
        /// </summary>
        public float ExtraBack;
        public float ExtraFront;
        /// <summary>
        /// Set by Configure to GetFullWidth(); used to place the lock-key leader and to centre
        /// rotated labels.
        /// </summary>
        public float Width;
        /// <summary>
        /// Hit-test rectangle for SelectObject; X, Width and Height are written while drawing, and
        /// Draw offsets y by Zone.Y.
        /// </summary>
        public Foundation.Canvas.Rectangle Zone = new Foundation.Canvas.Rectangle();
        /// <summary>
        /// Null when no shelving can be resolved, which makes Validate4DWideSpan return early.
        /// </summary>
        public string ShelvingId => Shelving()?.GetName();
        /// <summary>
        /// Recomputed on each read by scanning the system's rows; null when System is null or no
        /// row holds this carriage.
        /// </summary>
        public Row Row => GetRow();
        /// <summary>
        /// Searches System.GetAllRows() for the row holding this instance by reference, then
        /// reports whether it is that row's first carriage; false when no row holds it.
        /// </summary>
        public bool IsFirstInRow
        {
            get
            {
                var rows = System.GetAllRows();
                foreach (Row row in rows)
                {
                    foreach (Carriage carriage in row.Carriages)
                    {
                        if (carriage == this)
                        {
                            return row.Carriages.FirstOrDefault() == carriage;
                        }
                    }
                }

                return false;
            }
        }

        public bool IsFixe => !IsMobile;

        public bool IsSingleFace => !IsDoubleFace;

        /// <summary>
        /// Single face needs only FullBack; double face also needs at least one full-depth section.
        /// </summary>
        public bool HasFullBackPanel => FullBack.Value && (!IsDoubleFace || IsFullDepth());

        /// <summary>
        /// Builds one template section of the given height and appends count clones of it, each
        /// parented to this carriage.
        /// </summary>
        public void AddSections(int count, float height)
        {
            AddSections(count, NewSection(height));
        }

        /// <summary>
        /// With a NoShelvingOption that exists, nothing is quoted unless the system's "Stationary"
        /// registry option is set. Carriage-level shelving lines are added only when withShelving
        /// is true; each section always adds its own lines.
        /// </summary>
        public void CalculateQuote(BOM quote, bool withShelving)
        {
            if (NoShelvingOption.Value.Exists &&
                !RegistryOptionsCommand.GetBoolean(System.Options, @"Stationary"))
            {
                return;
            }
            if (withShelving)
            {
                Shelving().Calculate(quote, this);
            }
            foreach (Section section in Sections)
            {
                section.Calculate(quote);
            }
        }

        /// <summary>
        /// Zero for a carriage fixed on the floor, which makes HasCarriage false and skips the base
        /// in RenderCarriage.
        /// </summary>
        public float CarriageHeight()
        {
            return !IsFixedOnFloor ? System.GetCarriageHeight() : 0f;
        }

        /// <summary>
        /// Clears this carriage, its sections and the front panel's up-front section.
        /// </summary>
        public void ClearSelection()
        {
            IsSelected = false;
            foreach (Section section in Sections)
            {
                section.ClearSelection();
            }
            FrontPanel.UpFrontSection.IsSelected = false;
        }

        public Carriage Clone()
        {
            return MoDrawSerializer.Instance.Clone(this);
        }

        /// <summary>
        /// Width is computed first, from the panel widths and section sizes as they stand, before
        /// the panels are configured and the shelving corrects section sizes.
        /// </summary>
        public void Configure()
        {
            Width = GetFullWidth();
            FrontPanel.Config();
            BackPanel.Config();
            Shelving().CorrectSectionSize(this);
            foreach (Section section in Sections)
            {
                section.Configure();
            }
        }

        /// <summary>
        /// Copies face, mobility and tandem flags, option values and both panels from source;
        /// Sections, System, dimensions and selection state are left as they are.
        /// </summary>
        public void Copy(Carriage source)
        {
            IsDoubleFace = source.IsDoubleFace;
            IsMobile = source.IsMobile;
            IsTandem = source.IsTandem;
            HasTandem.Copy(source.HasTandem);
            FlueSpacer.Copy(source.FlueSpacer);
            MechanicalSafetyBrake.Copy(source.MechanicalSafetyBrake);
            FullBack.Copy(source.FullBack);
            SFClosedSide.Copy(source.SFClosedSide);
            IsFixedOnFloor = source.IsFixedOnFloor;
            BumperLeft.Copy(source.BumperLeft);
            BumperRight.Copy(source.BumperRight);
            ShelfSupportOption.Copy(source.ShelfSupportOption);
            CarriageLength.Copy(source.CarriageLength);
            ShelvingHeight.Copy(source.ShelvingHeight);
            ShelfDepth.Copy(source.ShelfDepth);
            Tops.Copy(source.Tops);
            CanopyTopType.Copy(source.CanopyTopType);
            CardHolders.Copy(source.CardHolders);
            FrontPanel.Copy(source.FrontPanel);
            BackPanel.Copy(source.BackPanel);
            NoShelvingOption.Copy(source.NoShelvingOption);
            HandleOption.Copy(source.HandleOption);
            HasLockKey = source.HasLockKey;
            SeperateLockKey = source.SeperateLockKey;
            FrontPanel.UpFrontSection.Copy(source.FrontPanel.UpFrontSection);
            CabinetDoors.Copy(source.CabinetDoors);
            KickStrip.Copy(source.KickStrip);
        }

        /// <summary>
        /// DFF and DFM give double face, SFM and DFM give mobile; any other value, such as SFF,
        /// leaves both false, a single-face fixed carriage.
        /// </summary>
        public static Carriage Create(RowTypeEnum carriageType)
        {
            return new Carriage
            {
                IsDoubleFace = carriageType == RowTypeEnum.DFF || carriageType == RowTypeEnum.DFM,
                IsMobile = carriageType == RowTypeEnum.SFM || carriageType == RowTypeEnum.DFM,
            };
        }

        /// <summary>
        /// The front bumper sits on the carriage's front edge. With dual access a second one is
        /// drawn after translating to the far corner (width, Zone.Height) and rotating 180 degrees,
        /// so the same shape lands on the rear edge facing out.
        /// </summary>
        public void Draw(IGraphics2D drawer, float x, float y)
        {
            DrawFrontBumper(drawer, x + OffsetX, y + Zone.Y);
            if (DualAccess())
            {
                drawer.Save();
                drawer.Translate(x + OffsetX + GetCarriageWidth(), y + Zone.Y + Zone.Height);
                drawer.Rotate(180f);
                DrawFrontBumper(drawer, 0, 0);
                drawer.Restore();
            }
            DrawLayout(drawer, x + OffsetX, y + Zone.Y);
        }

        /// <summary>
        /// Drawn only for a GenericSystem with FrontBumpers set. The shape is a trapezoid 5 units
        /// in front of y, inset 2 at each end: width 36 at (0,0) gives (0,0), (2,-5), (34,-5),
        /// (36,0).
        /// </summary>
        private void DrawFrontBumper(IGraphics2D drawer, float x, float y)
        {
            GenericSystem system = System as GenericSystem;
            if (system == null)
            {
                return;
            }
            if (!system.FrontBumpers)
            {
                return;
            }
            var polygon = new GenericCollection<PointF>
            {
                new PointF(x, y), new PointF(x + 2, y - 5), new PointF(x + GetCarriageWidth() - 2, y - 5),
                new PointF(x + GetCarriageWidth(), y),
            };
            drawer.DrawPolygon(polygon, Color.Black, Color.White);
        }

        /// <summary>
        /// Rail and dimensions are always drawn; the carrier and carriage options only when the
        /// carriage is not fixed on the floor.
        /// </summary>
        public void DrawElevationC(IGraphics2D drawer, float x, Section section)
        {
            System.DrawSideSectionRail(drawer, x, section);
            if (!IsFixedOnFloor)
            {
                System.DrawElevationC_Carrier(drawer, x, section);
            }
            System.DrawElevationC_Dimensions(drawer, this, x);
            if (!IsFixedOnFloor)
            {
                System.DrawElevationC_Carriage_Options(drawer, x);
            }
        }

        /// <summary>
        /// Nothing is drawn on a printer or when unselected; otherwise a translucent blue overlay
        /// (alpha 60) covers the system-filtered width and the Height from the last draw.
        /// </summary>
        public void DrawSelected(IGraphics2D drawer, float x, float y)
        {
            if (drawer.IsPrinter || !IsSelected)
            {
                return;
            }
            drawer.SetBackGround(Color.FromArgb(60, 0, 0, 255));
            drawer.FillRectangle(x, y, System.FilterCarriageWidth(this), Height);
        }

        /// <summary>
        /// Reads the last section, as GetFrontShelvingHeight reads the first.
        /// </summary>
        public float GetBackShelvingHeight()
        {
            return Sections.Last.ShelvingHeight.Value;
        }

        /// <summary>
        /// A custom shelf depth goes straight to the shelving; otherwise the system first maps it
        /// to a base depth. Any exception, such as a missing shelving or system, yields 0.
        /// </summary>
        public float GetBaseShelfDepth(bool isFullDepth)
        {
            var system = System;
            var shelving = Shelving();
            try
            {
                if (ShelfDepth.Custom)
                {
                    return shelving.GetShelfDepth(GetShelfDepth(isFullDepth));
                }
                return shelving.GetShelfDepth(system.GetBaseShelfDepth(shelving, GetShelfDepth(isFullDepth)));
            }
            catch (Exception)
            {
                return 0;
            }
        }

        /// <summary>
        /// -1 when the carriage belongs to no row.
        /// </summary>
        public int GetCarriageIndex()
        {
            Row row = GetRow();
            return row?.Carriages.IndexOfEx(this) ?? -1;
        }

        public float GetCarriageLength2()
        {
            return CarriageLength.Value.Length;
        }

        /// <summary>
        /// Returns the summed section length from GetHeight, not the CarriageLength option;
        /// GetCarriageLength2 reads the option.
        /// </summary>
        public float GetCarriageLengthInches()
        {
            return GetHeight();
        }

        /// <summary>
        /// Based on the CarriageLength option; GetTotalLength below uses the summed sections
        /// instead. Example: ExtraFront 2, length 180, ExtraBack 3 gives 185.
        /// </summary>
        public float GetCarriageTotalLength()
        {
            return ExtraFront + CarriageLength.Value.Length + ExtraBack;
        }

        public float GetTotalLength()
        {
            return ExtraFront + GetCarriageLengthInches() + ExtraBack;
        }

        /// <summary>
        /// The shelving receives the width the shelf depths need and returns the carriage width it
        /// actually uses.
        /// </summary>
        public float GetCarriageWidth()
        {
            return Shelving().GetCarriageWidth(this, GetNeededCarriageWidth());
        }

        public float GetDefaultShelfDepth()
        {
            return GetShelfDepth(false);
        }

        /// <summary>
        /// Double face adds the overhang of left-side and right-side shelves; single face takes the
        /// overhang of shelves on both sides.
        /// </summary>
        public float GetExtraPanelWidth()
        {
            return IsDoubleFace ? GetExtraPanelWidthLeft() + GetExtraPanelWidthRight() : GetExtraPanelWidthBoth();
        }

        public float GetExtraPanelWidthBoth()
        {
            return GetExtraPanelWidthLeft(Shelf.ShelfSide.Both);
        }

        public float GetExtraPanelWidthLeft()
        {
            return GetExtraPanelWidthLeft(Shelf.ShelfSide.Left);
        }

        public float GetExtraPanelWidthRight()
        {
            return GetExtraPanelWidthLeft(Shelf.ShelfSide.Right);
        }

        public float GetFrontShelvingHeight()
        {
            return Sections.First.ShelvingHeight.Value;
        }

        /// <summary>
        /// Sums section lengths plus the gaps between them: sections 30, 36 and 30 with
        /// SectionOffset 2 give 96 + 2*2 = 100. With no sections the result is -SectionOffset.
        /// </summary>
        public float GetHeight()
        {
            return Sections.Aggregate(0f, (current, section) => current + section.GetHeight()) +
                   (Sections.Count - 1) * SectionOffset;
        }

        public float GetHighestShelvingHeight()
        {
            // The appended 0 keeps Max from throwing on an empty collection and floors the result
            // at 0.
            return Sections.Select(section => section.GetShelvingHeight()).Concat(new float[] { 0 }).Max();
        }

        /// <summary>
        /// Takes the largest clearance needed on the left: the space around carriages, the left
        /// bumper, 0.5 for a single-face full back closed on the left, and how far the front panel
        /// overhangs left. Example: space 1, bumper 2, panel offset -3 gives 3.
        /// </summary>
        public float GetLeftSpace()
        {
            float spaceAroundCarriage = Math.Max(SpaceAroundCarriage.Value, BumperLeft.Value);
            if (SFClosedSide.Value == ClosingSide.Side.Left)

            {
                spaceAroundCarriage = Math.Max(spaceAroundCarriage, GetFullBackWidth());
            }
            float panelOffset = Math.Abs(Math.Min(0, GetPanelOffset(FrontPanel)));
            spaceAroundCarriage = Math.Max(spaceAroundCarriage, panelOffset);
            return spaceAroundCarriage;
        }

        /// <summary>
        /// rightOffset is how far the wider panel extends past the carriage's right edge once its
        /// left overhang is removed: panel 40, offset -3, carriage 36 gives 40 - 3 - 36 = 1.
        /// </summary>
        public float GetRightSpace()
        {
            float spaceAroundCarriage = Math.Max(SpaceAroundCarriage.Value, BumperRight.Value);
            if (SFClosedSide.Value == ClosingSide.Side.Right)
            {
                spaceAroundCarriage = Math.Max(spaceAroundCarriage, GetFullBackWidth());

            }
            float panelOffset = Math.Abs(Math.Min(0, GetPanelOffset(FrontPanel)));
            float rightOffset = GetPanelWidth() - panelOffset - GetCarriageWidth();
            spaceAroundCarriage = Math.Max(spaceAroundCarriage, rightOffset);
            return spaceAroundCarriage;
        }

        public int GetRowIndex()
        {
            Row row = GetRow();
            return row?.GetRowIndex() ?? -1;
        }

        public float GetShelfDepth()
        {
            return ShelfDepth.Value;
        }

        /// <summary>
        /// The doubled depth is used only when the carriage is double face and isFullDepth is asked
        /// for; 0 when no shelving is found.
        /// </summary>
        public float GetShelfDepth(bool isFullDepth)
        {
            var shelving = Shelving();
            if (shelving == null)
            {
                return 0;
            }
            return IsDoubleFace & isFullDepth
                ? shelving.GetShelfDepth(GenericService.Fix(ShelfDepth.Value)) * 2
                : shelving.GetShelfDepth(GenericService.Fix(ShelfDepth.Value));
        }

        /// <summary>
        /// The wider of the front panel and the carriage with both bumpers.
        /// </summary>
        public float GetWidthWithoutFullDepth()
        {
            return Math.Max(FrontPanel.GetWidth(), BumperLeft.Value + GetCarriageWidth() + BumperRight.Value);
        }

        /// <summary>
        /// A carriage fixed on the floor, or a system carriage height of 0, counts as having no
        /// carriage base.
        /// </summary>
        public bool HasCarriage()
        {
            return !CarriageHeight().Equals(0f);
        }

        public bool HasColumn()
        {
            return HasColumnInstead() || NoShelvingOption.Value.HasColumn();
        }

        public bool HasNoShelving()
        {
            return NoShelvingOption.Value.HasNoShelving();
        }

        public bool HasWoodTop()
        {
            return CanopyTopType.Value == CanopyTop.TypeEnum.Wood;
        }

        /// <summary>
        /// Grows Sections with zero-height clones until there is one per width of the
        /// CarriageLength, sizes the collection to that count, then writes each width into a
        /// section's Height. Example: widths 36, 36, 24 and one existing section give two added
        /// sections and heights 36, 36, 24.
        /// </summary>
        public void InitCarriageLength()

        {
            int sectionIndex = 0;
            var sectionWidths = GetCarriageLength().GetSectionWidths();
            AddSections(Math.Max(0, sectionWidths.Count - Sections.Count), 0);
            Sections.SetSize(sectionWidths.Count);
            foreach (Section section in Sections)
            {
                section.Height = sectionWidths[sectionIndex];
                sectionIndex++;
            }
        }

        /// <summary>
        /// Left means held by the first non-aisle row; IsRight uses the last. With a single
        /// non-aisle row its carriages are both left and right.
        /// </summary>
        public bool IsLeft()
        {
            Row row = System.GetAllRows().Where(candidate => !candidate.IsAisle).FirstOrDefault();
            return row != null && row.Carriages.Contains(this);
        }

        /// <summary>
        /// Metric when any section height is a metric value.
        /// </summary>
        public bool IsMetric()
        {
            return Sections.Any(section => section.Height.IsMeter());
        }

        /// <summary>
        /// Tandem carriages are excluded even when mobile.
        /// </summary>
        public bool IsMobileWithHandle()
        {
            return IsMobile && !IsTandem;
        }

        public bool IsRight()
        {
            Row row = System.GetAllRows().Where(candidate => !candidate.IsAisle).LastOrDefault();
            return row != null && row.Carriages.Contains(this);
        }

        /// <summary>
        /// The 3D origin moves right by the left space so panels overhanging left stay inside the
        /// carriage's footprint. Shelving is raised by the carriage height and skipped when a
        /// no-shelving option exists; each Save has its matching Restore.
        /// </summary>
        public void Render(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.Translate(GetLeftSpace(), 0, 0);
            RenderCarriage(drawer);
            if (!NoShelvingOption.Value.Exists)
            {
                drawer.Save();
                drawer.Translate(0, 0, CarriageHeight());
                RenderShelving(drawer);
                drawer.Restore();
            }
            RenderPanel(drawer);
            drawer.Restore();
        }

        public void RenderShelving(IDrawer3D drawer)
        {
            drawer.Save();
            drawer.SetMaterial(System.GetSystemMaterial());
            Shelving().Render(drawer, this);
            drawer.Restore();
        }

        /// <summary>
        /// Sections are tested only when the point falls inside Zone, while both panels' up-front
        /// sections are tested regardless; selection is only set here, so ClearSelection runs first
        /// to deselect.
        /// </summary>
        public void SelectObject(float x, float y)
        {
            if (Zone.Contains(x, y))
            {
                IsSelected = true;
                foreach (Section section in Sections)
                {
                    section.SelectObject(x, y);
                }
            }
            FrontPanel.UpFrontSection.SelectObject(x, y);
            BackPanel.UpFrontSection.SelectObject(x, y);
        }

        /// <summary>
        /// Links every option to its system default and installs the filters that derive effective
        /// values from this carriage. CanopyTop.Initialize runs before CanopyTopType is parented.
        /// Sections and both panels are re-parented last so they see the updated system and
        /// options.
        /// </summary>
        public void SetParent(GenericSystem system)
        {
            System = system;

            ShelfDepth.SetParent(System.DefaultOption.ShelfDepth);
            ShelfDepth.SetDelegate(ShelfDepthFilter, true);

            HasTandem.SetParent(system.HasTandem);
            FlueSpacer.SetParent(system.FlueSpacer);

            CarriageLength.SetParent(System.GeneralOption.CarriageLength);

            ShelfSupportOption.SetParent(System.DefaultOption.ShelfSupportOption);

            ShelvingHeight.SetParent(System.DefaultOption.Height);
            ShelvingHeight.SetDelegate(ShelvingHeightFilter, true);

            SpaceAroundCarriage.SetParent(System.SpaceAroundCarriages);
            DoubleFaceSpacer.SetParent(System.DoubleFaceSpacer);
            StoredObject.SetParent(System.StoredObject);

            CanopyTop.Initialize(CanopyTopType, Tops);
            CanopyTopType.SetParent(System.GeneralOption.CanopyTopType);
            CardHolders.SetParent(System.GeneralOption.CardHolders);
            RangeFinders.SetParent(System.GeneralOption.RangeFinders);

            BumperLeft.SetParent(System.GeneralOption.Bumper);
            BumperLeft.SetDelegate(BumperLeftFilter);

            BumperRight.SetParent(System.GeneralOption.Bumper);
            BumperRight.SetDelegate(BumperRightFilter);

            SFClosedSide.SetDelegate(ClosingSideFilter);

            CloseBack.SetParent(System.DefaultOption.CloseBack);

            MechanicalSafetyBrake.SetDelegate(SafetyBreakFilter);

            FullBack.SetDelegate(FullBackFilter);

            HandleOption.SetParent(HandleCommand.GetFrom(System));
            HandleOption.SetDelegate(HandleOptionFilter);
            CabinetDoors.SetParent(System.GeneralOption.CabinetDoors);
            KickStrip.SetParent(System.GeneralOption.KickStrip);

            foreach (Section section in Sections)
            {
                section.SetParent(this);
            }

            FrontPanel.SetParent(this, true);
            BackPanel.SetParent(this, false);
            NoShelvingOption.SetParent(System.GeneralOption.NoShelvingOption);
        }

        public AbstractShelving Shelving()
        {
            // A custom shelving wins; otherwise the system's, or null when System is null.
            return !CustomShelving.Custom ? System?.Shelving() : CustomShelving.Value;
        }

        public void ShowSectionDimensions(bool hasHeightDim)
        {
            foreach (Section section in Sections)
            {

                section.HasHeightDim = hasHeightDim;
            }
        }

        /// <summary>
        /// Handle and up-front section checks always run; a carriage with no shelving stops before
        /// the shelving and section checks.
        /// </summary>
        public void Validate()
        {
            ValidateHandle();
            FrontPanel.UpFrontSection.Validate();
            if (HasNoShelving())
            {
                return;
            }
            Validate4DWideSpan();
            ValidateSections();
        }

        /// <summary>
        /// Reports an error only for a double-face carriage using one of the two shelving ids
        /// listed.
        /// </summary>
        public void Validate4DWideSpan()
        {
            if (ShelvingId != @"4DWideSpanOld" && ShelvingId != @"4DWideSpan")
            {
                return;
            }
            if (!IsDoubleFace)
            {
                return;
            }
            MessageManager.Instance.AddError(@"You cannot use double face with 4D WideSpan shelving".GetText());
        }

        public void ValidateSections()
        {
            foreach (Section section in Sections)
            {
                section.Validate();
            }
        }

        /// <summary>
        /// True only when the closing side matches and at least one section has a full back.
        /// </summary>
        public bool HasFullBackLeft()
        {
            return SFClosedSide.Value == ClosingSide.Side.Left && HasFullBack();
        }

        public bool HasFullBackRight()
        {
            return SFClosedSide.Value == ClosingSide.Side.Right && HasFullBack();
        }

        /// <summary>
        /// Full footprint: left clearance, carriage width and right clearance; Configure and
        /// ConfigZone store it.
        /// </summary>
        public float GetFullWidth()
        {
            return GetLeftSpace() + GetCarriageWidth() + GetRightSpace();
        }

        public string GetShelvingColor()
        {
            return System.GetShelvingColor();
        }

        public string GetCarriageColor()
        {
            return System.GetCarriageColor();
        }

#region private
        /// <summary>
        /// In a tandem row a non-tandem carriage takes half the tandem spacing on its left, so
        /// spacing 6 gives 3. A fixed single-face carriage in the leftmost row gets no left bumper;
        /// otherwise the system filters the value. Row must not be null here.
        /// </summary>
        private float BumperLeftFilter(float value)
        {
            if (Row.IsTandem() && !IsTandem)
            {
                return Row.GetTandemSpacing() / 2;
            }
            return IsFixe && IsSingleFace && IsLeft() ? 0 : System.FilterBumperLeft(value);
        }

        /// <summary>
        /// Mirrors BumperLeftFilter for the tandem carriage and the rightmost row.
        /// </summary>
        private float BumperRightFilter(float value)
        {
            if (Row.IsTandem() && IsTandem)
            {
                return Row.GetTandemSpacing() / 2;
            }
            return IsFixe && IsSingleFace && IsRight() ? 0 : System.FilterBumperRight(value);
        }

        /// <summary>
        /// The stored value is ignored; the system decides the closing side from this carriage.
        /// </summary>
        private ClosingSide.Side ClosingSideFilter(ClosingSide.Side value)
        {
            return System.ClosingSideFilter(this);
        }

        /// <summary>
        /// Zone.Y is not written here, only X and the size.
        /// </summary>
        private void ConfigZone(float x, float y)
        {
            Zone.X = x;
            Zone.Width = GetFullWidth();
            Zone.Height = Height;
        }

        /// <summary>
        /// A custom value wins; otherwise the system default for this carriage's type. Example:
        /// double face and mobile, not custom, returns FullBackDFM.
        /// </summary>
        private bool FullBackFilter(bool aValue)
        {
            if (FullBack.Custom)
            {
                return FullBack.UnfilteredValue;
            }
            if (!IsDoubleFace & !IsMobile)
            {
                return System.DefaultOption.FullBackSFF.Value;
            }
            if (!IsDoubleFace & IsMobile)
            {
                return System.DefaultOption.FullBackSFM.Value;
            }
            if (IsDoubleFace & !IsMobile)
            {
                return System.DefaultOption.FullBackDFF.Value;
            }
            return IsDoubleFace & IsMobile && System.DefaultOption.FullBackDFM.Value;
        }

        /// <summary>
        /// Widens the shelf depth so the carriage reaches the system minimum width. Double face not
        /// full depth spreads the shortfall over both faces: minimum 40, unadjusted 36 gives +2 per
        /// face, so 18 becomes 20; single face gives +4. It reads only UnfilteredValue and the
        /// unadjusted width helpers, not ShelfDepth.Value, which this method supplies as the
        /// filter.
        /// </summary>
        private float GetAdjustedShelfDepth()
        {
            float minimumWidth = Math.Max(System.GetMinimumCarriageWidth(this), GetUnadjustedCarriageWidth());
            float sizeForDiff;
            float shelfAdjustedSize = ShelfDepth.UnfilteredValue;
            if (IsDoubleFace & !IsFullDepth())
            {
                sizeForDiff = (minimumWidth - GetUnadjustedCarriageWidth()) / 2;
            }
            else
            {
                sizeForDiff = minimumWidth - GetUnadjustedCarriageWidth();
            }
            if (sizeForDiff.Equals(0))
            {
                return shelfAdjustedSize;
            }
            shelfAdjustedSize = ShelfDepth.UnfilteredValue + sizeForDiff;
            return shelfAdjustedSize;
        }

        /// <summary>
        /// Overhang of the deepest shelf plus its panel extra past the base shelf depth, floored at
        /// 0. Full-depth supports count half the shelf depth. Example: depth 12, extra 1, base 12
        /// gives 1. With neither panel present the result is 0. Configure(section) is called on
        /// each shelf before reading it.
        /// </summary>
        private static float GetExtraPanelWidth(Section section, IEnumerable<Shelf> shelfs)
        {
            float width = 0;
            if (!section.Carriage.FrontPanel.HasPanel() && !section.Carriage.BackPanel.HasPanel())
            {
                return Math.Max(0, width - GenericService.Fix(section.Carriage.GetBaseShelfDepth(false)));
            }
            foreach (Shelf shelf in shelfs)
            {
                shelf.Configure(section);
                float depth = shelf.GetShelfSupportOption().FullDepth ? shelf.Depth / 2 : shelf.Depth;
                width = Math.Max(width, GenericService.Fix(depth + shelf.GetExtraPanelWidth()));
            }
            return Math.Max(0, width - GenericService.Fix(section.Carriage.GetBaseShelfDepth(false)));
        }

        /// <summary>
        /// Largest overhang across sections; 0 when there are none.
        /// </summary>
        private float GetExtraPanelWidthLeft(Shelf.ShelfSide side)
        {
            return (Sections.Select(section => new { section, shelfs = section.GetGroupShelf().GetShelfsSide(side) })
                .Select(x => GetExtraPanelWidth(x.section, x.shelfs)).DefaultIfEmpty(0)).Max();
        }

        /// <summary>
        /// Clamps to 0 or less, so only a leftward overhang moves a panel.
        /// </summary>
        private static float FixPanelOffset(float offset)
        {
            return Math.Min(0, offset);
        }

        /// <summary>
        /// Half a unit of clearance for a single-face full back; GetLeftSpace and GetRightSpace use
        /// it on the closed side.
        /// </summary>
        private float GetFullBackWidth()
        {
            if (HasFullBack() & !IsDoubleFace)
            {
                return 0.5f;
            }
            return 0;
        }

        /// <summary>
        /// Cases are checked in order. A column centres the panel, unclamped. A tandem row defers
        /// to GetPanelOffsetTandem. A single-face carriage at the left edge overhangs 0.5 left. At
        /// the right edge carriage 36 and panel 37 give -0.5, while panel 36 gives 0.5, clamped to
        /// 0. Otherwise the panel is centred and clamped: carriage 36, panel 40 gives -2.
        /// </summary>
        private float GetPanelOffset(FrontRearPanel panel)
        {
            if (HasColumn())
            {
                return (GetCarriageWidth() - GetPanelWidth()) / 2;
            }
            if (Row.IsTandem())
            {
                return GetPanelOffsetTandem(panel);
            }
            if (IsLeft() && IsRight() && IsSingleFace)
            {
                switch (SFClosedSide.Value)
                {
                    case ClosingSide.Side.Left:
                        return FixPanelOffset(-0.5f);
                    case ClosingSide.Side.Right:
                        return FixPanelOffset(GetCarriageWidth() - GetPanelWidth() + 0.5f);
                    default:
                        return 0;
                }

            }
            if (IsLeft() && IsSingleFace)
            {
                return FixPanelOffset(-0.5f);
            }
            if (IsRight() && IsSingleFace)
            {
                return FixPanelOffset(GetCarriageWidth() - GetPanelWidth() + 0.5f);
            }
            return FixPanelOffset((GetCarriageWidth() - panel.GetWidth()) / 2);
        }

        /// <summary>
        /// The tandem carriage aligns its panel with its right edge plus the row offset; its
        /// partner is shifted left by the same offset.
        /// </summary>
        private float GetPanelOffsetTandem(FrontRearPanel panel)
        {
            float tandemPanelOffset = Row.GetTandemPanelOffset();
            if (IsTandem)
            {
                return FixPanelOffset(GetCarriageWidth() - panel.GetWidth()) + tandemPanelOffset;
            }
            return -tandemPanelOffset;
        }

        /// <summary>
        /// Keeps the stored handle when custom or when the carriage is wider than 18; narrower
        /// carriages get a copy of the system handle switched to the small handle. The
        /// non-short-circuit | always evaluates GetCarriageWidth.
        /// </summary>
        private HandleOption HandleOptionFilter(HandleOption value)
        {
            if (HandleOption.Custom | GetCarriageWidth() > 18)
            {
                return HandleOption.UnfilteredValue;
            }
            var result = new HandleOption();
            result.Copy(HandleCommand.GetFrom(System).Value);
            result.UseSmallHandle();
            return result;
        }

        private bool HasColumnInstead()
        {
            GenericSystem system = System as GenericSystem;
            return system != null && system.HasColumnInstead();
        }

        /// <summary>
        /// True when any section has a full back, unlike the FullBack option on the carriage
        /// itself.
        /// </summary>
        private bool HasFullBack()
        {
            return Sections.Any(section => section.FullBack.Value);
        }

        private bool IsEqual(Carriage anObject)
        {
            return IsDoubleFace == anObject.IsDoubleFace &&
                   IsMobile == anObject.IsMobile;
        }

        private bool IsFullDepth()
        {
            return Sections.Any(section => section.IsFullDepth);
        }

        /// <summary>
        /// Template for AddSections; it is cloned and never added itself.
        /// </summary>
        private Section NewSection(float height)
        {
            var section = new Section { Height = height };
            section.SetParent(this);
            return section;
        }

        /// <summary>
        /// Unless customised, the system decides whether the mechanical safety brake applies.
        /// </summary>
        private bool SafetyBreakFilter(bool value)
        {
            return !MechanicalSafetyBrake.Custom ? TelletraSystem.HasMechanicalSafetyBrake(System) : MechanicalSafetyBrake.UnfilteredValue;
        }

        private float ShelfDepthFilter(float aValue)
        {
            return GetAdjustedShelfDepth();
        }

        /// <summary>
        /// For a carriage fixed on the floor with a non-custom height, the system carriage height
        /// is added, so 84 with a carriage height of 3 gives 87; otherwise the stored value is
        /// used.
        /// </summary>
        private float ShelvingHeightFilter(float aValue)
        {
            return !ShelvingHeight.Custom && IsFixedOnFloor
                ? ShelvingHeight.UnfilteredValue + System.GetCarriageHeight()
                : ShelvingHeight.UnfilteredValue;
        }

        /// <summary>
        /// A count of 0 or less adds nothing; each clone is re-parented because Clone comes from
        /// the template.
        /// </summary>
        private void AddSections(int count, Section section)
        {
            for (int index = 1; index <= count; index++)
            {
                var newSection = section.Clone();
                newSection.SetParent(this);
                Sections.Add(newSection);
            }
        }

        /// <summary>
        /// The wider of the two panels drives the offset and right-clearance math.
        /// </summary>
        private float GetPanelWidth()
        {
            return Math.Max(FrontPanel.GetWidth(), BackPanel.GetWidth());
        }

        private float GetUnadjustedBaseShelfDepth(bool isFullDepth)
        {
            return Shelving().GetShelfDepth(System.GetBaseShelfDepth(Shelving(), GetUnadjustedShelfDepth(isFullDepth)));
        }

        private float GetUnadjustedCarriageWidth()
        {
            return Shelving().GetCarriageWidth(this, GetUnadjustedNeededCarriageWidth());
        }

        /// <summary>
        /// The left bumper ends at the carriage's left edge and the right one starts at its right
        /// edge.
        /// </summary>
        private void DrawBumper(IGraphics2D drawer, float x, float y)
        {
            DrawBumperLeft(drawer, x, y, BumperLeft.Value);
            DrawBumperRight(drawer, x + GetCarriageWidth(), y, BumperRight.Value);
        }

        /// <summary>
        /// Zero width draws nothing. Otherwise a 0.5-deep bar spans the full bumper width, plus a
        /// 1-deep base over the half nearest the carriage. Width 4 at x=10 gives a bar from 6 to 10
        /// and a base from 8 to 10.
        /// </summary>
        private static void DrawBumperLeft(IGraphics2D drawer, float x, float y, float bumperWidth)
        {
            if (bumperWidth.Equals(0))
            {
                return;
            }
            const float BumperDepth = 0.5f;
            const float BumperBaseDepth = 1f;
            float bumperDepthHalf = bumperWidth / 2;
            drawer.DrawRectangle(x - bumperWidth, y - BumperDepth / 2, bumperWidth, BumperDepth, Color.Black, Color.Black);
            drawer.DrawRectangle(
                x - bumperDepthHalf,
                y - BumperBaseDepth / 2,
                bumperDepthHalf,
                BumperBaseDepth,
                Color.Black,
                Color.Black);
        }

        /// <summary>
        /// Mirror of DrawBumperLeft extending right from x.
        /// </summary>
        private static void DrawBumperRight(IGraphics2D drawer, float x, float y, float bumperWidth)
        {
            if (bumperWidth.Equals(0))
            {
                return;
            }
            const float BumperDepth = 0.5f;
            const float BumperBaseDepth = 1f;
            float bumperDepthHalf = bumperWidth / 2;
            drawer.DrawRectangle(x, y - BumperDepth / 2, bumperWidth, BumperDepth, Color.Black, Color.Black);
            drawer.DrawRectangle(
                x,
                y - BumperBaseDepth / 2,
                bumperDepthHalf,
                BumperBaseDepth,
                Color.Black,
                Color.Black);
        }

        /// <summary>
        /// Draws one bumper pair at the start of each section and a last pair 3 units before the
        /// end: sections 30 and 30 give pairs at y, y+30 and y+57.
        /// </summary>
        private void DrawBumpers(IGraphics2D drawer, float x, float y)
        {
            float offset = 0;
            foreach (Section section in Sections)
            {
                DrawBumper(drawer, x, y + offset);
                offset += section.Height;
            }
            DrawBumper(drawer, x, y + offset - 3);
        }

        /// <summary>
        /// Height is refreshed first because the base, the rear panel and the Zone use it; the
        /// calls run in paint order, so later items draw over earlier ones.
        /// </summary>
        private void DrawCarriage(IGraphics2D drawer, float x, float y)
        {
            Height = GetHeight();
            DrawCarriageBase(drawer, x, y);
            DrawBumpers(drawer, x, y);
            DrawShelving(drawer, x, y);
            DrawFrame(drawer, x, y);
            DrawSectionsDimensions(drawer, x, y);
            DrawFrontPanel(drawer, x, y);
            DrawRearPanel(drawer, x, y);
            DrawCarriageLockKey(drawer, x, y);
        }

        /// <summary>
        /// The base reaches ExtraFront ahead of y and ExtraBack beyond the sections.
        /// </summary>
        private void DrawCarriageBase(IGraphics2D drawer, float x, float y)
        {
            float carriageWidth = GetCarriageWidth();
            drawer.DrawRectangle(x, y - ExtraFront, carriageWidth, Height + ExtraFront + ExtraBack, Color.Black,
                Color.White);
        }

        /// <summary>
        /// The annotation is shown only when the carriage has a lock key and the system provides
        /// one; otherwise it is made inactive so it stays hidden. When closed on the left the
        /// leader sits at the right edge with text 20 units to the right, else at the left edge
        /// with text 20 to the left, both 20 units ahead of the front panel.
        /// </summary>
        private void DrawCarriageLockKey(IGraphics2D drawer, float x, float y)
        {
            Comment2D commentLock = AnnotationsCommand.GetCarriageAnnotation(this).CmtLockKey;
            ItemComment itemComment = System.GetLockKey();
            if (HasLockKey && itemComment != null)
            {
                if (SFClosedSide.Value == ClosingSide.Side.Left)
                {
                    commentLock.Arrow.eDirection = Arrow.Direction.eRight;
                    commentLock.PtA.Create(x + Width - 1, y - FrontPanel.GetDepth() - ExtraFront);
                    commentLock.PtB.Create(x + Width - 1,
                        y - FrontPanel.GetDepth() - ExtraFront - 20f);
                    commentLock.PtText.Create(x + 20 + Width,
                        y - FrontPanel.GetDepth() - ExtraFront - 20f);
                    commentLock.Text = itemComment.Comment;
                    commentLock.IsActive = true;
                    commentLock.Draw(drawer);
                }
                else
                {
                    commentLock.Arrow.eDirection = Arrow.Direction.eRight;
                    commentLock.PtA.Create(x + 1, y - FrontPanel.GetDepth() - ExtraFront);
                    commentLock.PtB.Create(x + 1,
                        y - FrontPanel.GetDepth() - ExtraFront - 20f);
                    commentLock.PtText.Create(x - 20, y - FrontPanel.GetDepth() - ExtraFront - 20f);
                    commentLock.Text = itemComment.Comment;
                    commentLock.IsActive = true;
                    commentLock.Draw(drawer);
                }
            }
            else
            {
                commentLock.IsActive = false;
            }
        }

        private void DrawCarriageNoShelving(IGraphics2D drawer, float x, float y)
        {
            // The label is drawn only when the option shows existing shelving, rotated 90 degrees
            // about the carriage's centre.
            var matrix = new Matrix3x3();
            if (!NoShelvingOption.Value.ShowExistingShelving)
            {
                return;
            }
            matrix.Translate(x + Width / 2, y + GetHeight() / 2);
            matrix.Rotate(90);
            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.TextHeight = 4;
            drawer.IsTextRotated = true;
            drawer.DrawText(0, 0, @"EXISTING SHELVING".GetText(), false);
            drawer.IsTextRotated = false;
            drawer.Restore();
        }

        /// <summary>
        /// Each section is given the carriage width before drawing and placed with the same step as
        /// GetHeight, its length plus SectionOffset.
        /// </summary>
        private void DrawCarriageSections(IGraphics2D drawer, float x, float y)
        {
            float height = 0;
            foreach (Section section in Sections)
            {
                section.Width = GetCarriageWidth();
                section.Draw(drawer, x, y + height, true);
                height += section.GetHeight() + SectionOffset;
            }
        }

        private void DrawSectionsDimensions(IGraphics2D drawer, float x, float y)
        {
            float height = 0;
            foreach (Section section in Sections)
            {
                section.Width = GetCarriageWidth();
                section.DrawDimension(drawer, x, y + height);
                height += section.GetHeight() + SectionOffset;
            }
        }

        /// <summary>
        /// With a no-shelving option present the shelving frame is skipped.
        /// </summary>
        private void DrawFrame(IGraphics2D drawer, float x, float y)
        {
            if (NoShelvingOption.Value.Exists)
            {
                return;
            }
            Shelving().DrawFrame(drawer, this, x, y);
        }

        /// <summary>
        /// The panel sits ahead of ExtraFront by its own depth, shifted by its offset. For a
        /// TelletraSystem with front covers, a mobile carriage gets covers filling the space on
        /// either side of the panel (carriage 36, panel 30 gives 3 each), while a fixed one gets
        /// one cover across the full width 2 units ahead.
        /// </summary>
        private void DrawFrontPanel(IGraphics2D drawer, float x, float y)
        {
            FrontPanel.DrawPlan(drawer, x + GetPanelOffset(FrontPanel), y - FrontPanel.GetDepth() - ExtraFront);
            TelletraSystem telletraSystem = System as TelletraSystem;
            if (telletraSystem == null)
            {
                return;
            }
            drawer.Save();
            if (telletraSystem.FrontCarriageCover && IsMobile)
            {
                var covers = new TelletraCovers
                {
                    Width = (GetCarriageWidth() - FrontPanel.Width) / 2,
                    PanelWidth = FrontPanel.Width,
                    Front = true,
                };
                drawer.Translate(x, y - FrontPanel.GetMetalPanelDepth());
                covers.Draw(new ExtensionDrawer(drawer));
            }
            else if (telletraSystem.FrontCarriageCover && !IsMobile)
            {
                var covers = new TelletraCovers
                {
                    Width = GetCarriageWidth(),
                    PanelWidth = FrontPanel.Width,
                    Front = false,
                };
                drawer.Translate(x, y - 2);
                covers.Draw(new ExtensionDrawer(drawer));
            }
            drawer.Restore();
        }

        /// <summary>
        /// Parts are drawn shifted right by the left clearance; the Zone and selection overlay use
        /// the unshifted x, so they cover the full footprint including clearances.
        /// </summary>
        private void DrawLayout(IGraphics2D drawer, float x, float y)
        {
            if (Shelving() is UnkownShelving)
            {
                DrawUnknownShelving(drawer, x + GetLeftSpace(), y);
            }
            else
            {
                DrawCarriage(drawer, x + GetLeftSpace(), y);
            }
            ConfigZone(x, y);
            DrawSelected(drawer, x, y);
        }

        /// <summary>
        /// The rear panel sits beyond Height and ExtraBack. Cover choice depends on mobility, which
        /// cover flag is set and dual access; one of the four combinations, or none, applies.
        /// </summary>
        private void DrawRearPanel(IGraphics2D drawer, float x, float y)
        {
            BackPanel.DrawPlan(drawer, x + GetPanelOffset(BackPanel), y + Height + ExtraBack, false);

            TelletraSystem telletraSystem = System as TelletraSystem;

            if (telletraSystem == null)
            {
                return;
            }
            drawer.Save();
            if (IsMobile && telletraSystem.FrontCarriageCover && telletraSystem.GeneralOption.DualAccess)
            {
                var covers = new TelletraCovers
                {
                    Width = (GetCarriageWidth() - FrontPanel.Width) / 2,
                    PanelWidth = FrontPanel.Width,
                    Front = true,
                };
                drawer.Translate(x, y + Height);
                covers.Draw(new ExtensionDrawer(drawer));
            }
            else if (IsMobile && telletraSystem.RearCarriageCover && !telletraSystem.GeneralOption.DualAccess)
            {
                var covers = new TelletraCovers
                {
                    Width = GetCarriageWidth(),
                    Front = false,
                };
                drawer.Translate(x, y + Height);
                covers.Draw(new ExtensionDrawer(drawer));
            }
            else if (!IsMobile && telletraSystem.FrontCarriageCover && telletraSystem.GeneralOption.DualAccess)
            {
                var covers = new TelletraCovers
                {
                    Width = GetCarriageWidth(),
                    Front = false,
                };
                drawer.Translate(x, y + Height);
                covers.Draw(new ExtensionDrawer(drawer));
            }
            else if (!IsMobile && telletraSystem.RearCarriageCover && !telletraSystem.GeneralOption.DualAccess)
            {
                var covers = new TelletraCovers
                {
                    Width = GetCarriageWidth(),
                    Front = false,
                };
                drawer.Translate(x, y + Height);
                covers.Draw(new ExtensionDrawer(drawer));
            }
            drawer.Restore();
        }

        /// <summary>
        /// Either the sections or the no-shelving label is drawn, never both.
        /// </summary>
        private void DrawShelving(IGraphics2D drawer, float x, float y)
        {
            if (!NoShelvingOption.Value.Exists)
            {
                DrawCarriageSections(drawer, x, y);
                return;
            }
            DrawCarriageNoShelving(drawer, x, y);
        }

        /// <summary>
        /// Draws a grey box the size of the carriage with a rotated label. Panels are placed at x
        /// with no panel offset, and the Zone is set inline instead of by ConfigZone.
        /// </summary>
        private void DrawUnknownShelving(IGraphics2D drawer, float x, float y)
        {
            drawer.Save();
            drawer.Translate(x, y);
            drawer.DrawRectangle(0, 0, GetCarriageWidth(), GetHeight(), Color.Black, Color.LightGray);
            drawer.Restore();
            var matrix = new Matrix3x3();
            matrix.Translate(x + Width / 2, y + GetHeight() / 2);
            matrix.Rotate(90);
            drawer.Save();
            drawer.MultipleMatrix(matrix);
            drawer.TextHeight = 4;
            drawer.IsTextRotated = true;
            drawer.DrawText(0, 0, @"UNKNOWN SHELVING".GetText(), false);
            drawer.IsTextRotated = false;
            drawer.Restore();
            Height = GetHeight();
            FrontPanel.DrawPlan(drawer, x, y - FrontPanel.GetDepth() - ExtraFront);
            BackPanel.DrawPlan(drawer, x, y + Height, false);
            DrawCarriageLockKey(drawer, x, y);
            Zone.X = x;
            Zone.Width = Width;
            Zone.Height = Height;
        }

        private bool DualAccess()
        {
            // False when there is no system.
            return System != null && System.GeneralOption.DualAccess;
        }

        private CarriageLength GetCarriageLength()
        {
            return CarriageLength.Value;
        }

        /// <summary>
        /// The shelving offset is added on both sides: single face depth 18 with offset 1 gives 20;
        /// double face with spacer 3 gives 36 + 3 + 2 = 41.
        /// </summary>
        private float GetNeededCarriageWidth()
        {
            float carriageOffset = Shelving().GetShelvingCarriageOffset() * 2;
            return GetNeededCarriageWidthBase() + carriageOffset;
        }

        /// <summary>
        /// Double face doubles the widest depth and adds the spacer between the faces.
        /// </summary>
        private float GetNeededCarriageWidthBase()
        {
            return IsDoubleFace
                ? GenericService.Fix(GetWidestShelfDepth() * 2) + DoubleFaceSpacer.Value
                : GenericService.Fix(GetWidestShelfDepth());
        }

        private Row GetRow()
        {
            // Returns null when System is null or no row holds this instance.
            return GetRowCollection().FirstOrDefault(row => row.Carriages.Any(carriage => carriage == this));
        }

        private GenericCollection<Row> GetRowCollection()
        {
            return System != null ? System.ManagerRows.Rows : new GenericCollection<Row>();
        }

        /// <summary>
        /// Built from unfiltered depths, with no spacer and no shelving offset, as the baseline
        /// GetAdjustedShelfDepth compares against the system minimum.
        /// </summary>
        private float GetUnadjustedNeededCarriageWidth()
        {
            return IsDoubleFace
                ? GenericService.Fix(GetUnadjustedWidestShelfDepth() * 2)
                : GenericService.Fix(GetUnadjustedWidestShelfDepth());
        }

        private float GetUnadjustedShelfDepth(bool isFullDepth)
        {
            return IsDoubleFace & isFullDepth
                ? Shelving().GetShelfDepth(GenericService.Fix(ShelfDepth.UnfilteredValue)) * 2
                : Shelving().GetShelfDepth(GenericService.Fix(ShelfDepth.UnfilteredValue));
        }

        private float GetUnadjustedWidestShelfDepth()
        {
            return Math.Max(GetUnadjustedShelfDepth(false), GetUnadjustedBaseShelfDepth(false));
        }

        private float GetWidestShelfDepth()
        {
            return Math.Max(GetShelfDepth(false), GetBaseShelfDepth(false));
        }

        /// <summary>
        /// Carriages compare equal when face and mobility match; a value that is not a Carriage
        /// throws on the cast.
        /// </summary>
        bool ICustomObject.IsEqual(object value)
        {
            return IsEqual((Carriage)value);
        }

        /// <summary>
        /// Draws the base as a cube of carriage width by summed length by carriage height at the
        /// local origin.
        /// </summary>
        private void RenderCarriage(IDrawer3D drawer)
        {
            if (!HasCarriage())
            {
                return;
            }
            drawer.SetMaterial(System.GetCarriageMaterial());
            drawer.DrawCube(0, 0, 0, GetCarriageWidth(), GetHeight(), CarriageHeight());
        }

        /// <summary>
        /// The front panel and its covers are drawn in a frame shifted by the panel offset and
        /// moved ExtraFront forward.
        /// </summary>
        private void RenderFrontPanel(IDrawer3D drawer)
        {
            float panelOffset = GetPanelOffset(FrontPanel);
            drawer.Save();
            drawer.Translate(panelOffset, -ExtraFront, 0);
            FrontPanel.Render(drawer, this);
            RenderFrontTelletraCovers(drawer);
            drawer.Restore();
        }

        private void RenderFrontTelletraCovers(IDrawer3D drawer)
        {
            TelletraSystem telletraSystem = System as TelletraSystem;
            if (telletraSystem == null)
            {
                return;
            }
            drawer.Save();
            if (telletraSystem.FrontCarriageCover && IsMobile)
            {
                var covers = new TelletraCovers
                {
                    Width = (GetCarriageWidth() - FrontPanel.Width) / 2,
                    PanelWidth = FrontPanel.Width,
                    Front = true,
                };
                drawer.Translate(0, -FrontPanel.GetMetalPanelDepth(), 0);
                covers.Render(drawer);
            }
            else if (telletraSystem.FrontCarriageCover && !IsMobile)
            {
                var covers = new TelletraCovers
                {
                    Width = GetCarriageWidth(),
                    PanelWidth = FrontPanel.Width,
                    Front = false,
                };
                drawer.Translate(GetPanelOffset(BackPanel) - GetCarriageWidth(), -2, 0);
                covers.Render(drawer);
            }
            drawer.Restore();
        }

        private void RenderPanel(IDrawer3D drawer)
        {
            RenderFrontPanel(drawer);
            RenderRearPanel(drawer);
        }

        /// <summary>
        /// Moves to the far end and past the panel's width, then rotates 180 degrees about z, so
        /// the rear panel faces outward and still spans from its offset.
        /// </summary>
        private void RenderRearPanel(IDrawer3D drawer)
        {
            float panelOffset = GetPanelOffset(BackPanel);
            drawer.Save();
            drawer.Translate(panelOffset + BackPanel.GetWidth(), GetHeight() + ExtraBack, 0);
            drawer.Rotate(180, 0, 0, 1);
            BackPanel.Render(drawer, this);
            RenderRearTelletraCovers(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Uses the same four mobility, cover and dual-access combinations as DrawRearPanel, in the
        /// rear panel's rotated frame.
        /// </summary>
        private void RenderRearTelletraCovers(IDrawer3D drawer)
        {
            TelletraSystem telletraSystem = System as TelletraSystem;
            if (telletraSystem == null)
            {
                return;
            }
            drawer.Save();
            if (IsMobile && telletraSystem.FrontCarriageCover && telletraSystem.GeneralOption.DualAccess)
            {
                var covers = new TelletraCovers
                {
                    Width = (GetCarriageWidth() - FrontPanel.Width) / 2,
                    PanelWidth = FrontPanel.Width,
                    Front = true,
                };
                drawer.Translate(0, -FrontPanel.GetMetalPanelDepth(), 0);
                covers.Render(drawer);
            }
            else if (IsMobile && telletraSystem.RearCarriageCover && !telletraSystem.GeneralOption.DualAccess)
            {
                var covers = new TelletraCovers
                {
                    Width = GetCarriageWidth(),
                    Front = false,
                };
                drawer.Translate(GetPanelOffset(BackPanel) - GetCarriageWidth(), -FrontPanel.GetMetalPanelDepth(), 0);
                covers.Render(drawer);
            }
            else if (!IsMobile && telletraSystem.RearCarriageCover && !telletraSystem.GeneralOption.DualAccess)
            {
                var covers = new TelletraCovers
                {
                    Width = GetCarriageWidth(),
                    Front = false,
                };
                drawer.Translate(GetPanelOffset(BackPanel) - GetCarriageWidth(), -2, 0);
                covers.Render(drawer);
            }
            else if (!IsMobile && telletraSystem.FrontCarriageCover && telletraSystem.GeneralOption.DualAccess)
            {
                var covers = new TelletraCovers
                {
                    Width = GetCarriageWidth(),
                    Front = false,
                };
                drawer.Translate(GetPanelOffset(BackPanel) - GetCarriageWidth(), -2, 0);
                covers.Render(drawer);
            }
            drawer.Restore();
        }

        /// <summary>
        /// Only mobile carriages have their handle validated.
        /// </summary>
        private void ValidateHandle()
        {
            if (!IsMobile)
            {
                return;
            }
            HandleOption.Value.Validate(this);
        }

        public void RemoveWoodPanels()
        {
            FrontPanel.RemoveWoodPanels();
            BackPanel.RemoveWoodPanels();
        }

        #endregion
    }
}
