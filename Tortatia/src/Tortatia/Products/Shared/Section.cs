/*
 * Represents one section of a carriage, a run of shelving whose options, depths, name, bill of
 * materials and plan drawing all derive from the owning Carriage and its BaseSystem. SetParent
 * links the section's CustomOption fields to the carriage's own options and must run before most
 * members, since they dereference Carriage. Calculate adds shelves, top, sway braces, doors and
 * kick strip to a BOM quote; Configure settles sway brace and shelf state; Draw paints the plan
 * view in layers and records Zone for later hit testing. Shelf data comes from a GroupShelf looked
 * up by GroupShelfID and reattached to this section on every access.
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
using Utils.AddIns;
using Utils.Core;
using Utils.Serializer;

namespace Tortatia.Products.Shared;

public class Section : BaseObject, ICustomObject, IRenderer
{
    /// <summary>
    /// Thickness of the strip drawn for a full back panel beside the section, on the closing side.
    /// </summary>
    private const float FullBackWidth = 0.5f;

    /// <summary>
    /// Set only through SetParent; members such as ShelfDepth, IsFront and Shelving dereference it
    /// without a null check.
    /// </summary>
    [ExcludeField]
    public Carriage Carriage;

    public CustomOption<bool> CabinetDoors = new();
    public CustomOption<bool> LeftCabinetDoors = new();
    public CustomOption<bool> RightCabinetDoors = new();
    public CustomOption<CanopyTop.TypeEnum> CanopyTopType = new();
    public CustomOption<bool> CloseBack = new();
    public CustomOption<ClosingSide.Side> ClosingSide = new();
    /// <summary>
    /// Zero means no custom depth; any other value makes GetDepth return it regardless of its
    /// arguments.
    /// </summary>
    private float _customDepth;
    [ExcludeField]
    public GroupShelf CustomGroupShelf;
    public float ExtraLeft;
    public float ExtraRight;
    public CustomOption<bool> FullBack = new();
    /// <summary>
    /// Zero combined with HasUpFront makes GetRealGroupShelf build a fresh GroupShelf; any other
    /// value is looked up on the system.
    /// </summary>
    public int GroupShelfID;

    public bool HasError;
    public bool HasHeightDim;
    public bool HasSwayBrace;
    public bool HasUpFront;
    public float Height;
    public CustomOption<KickStripOption> KickStrip = new();
    public bool IsSelected;
    public bool NoBase;
    public CustomOption<string> SectionShelvingLeft = new();
    public CustomOption<string> SectionShelvingRight = new();
    public CustomOption<ShelfSupportOption> ShelfSupportOption = new();
    public CustomOption<float> ShelvingHeight = new();
    public CustomOption<string> StoredObject = new();
    public CustomOption<bool> Tops = new();
    public string UUID;
    public float Width;
    /// <summary>
    /// Updated by ConfigZone when Draw runs with configure true, and read by Contains for hit
    /// testing, so it reflects the last drawn position.
    /// </summary>
    public RectangleF Zone;

    /// <summary>
    /// Lazily re-applies parent, width and depth to each shelf on every enumeration; each shelf's
    /// Width is set to the section Height and its Depth to the carriage shelf depth.
    /// </summary>
    public IEnumerable<Shelf> AllShelves => GetGroupShelf().GetAllShelfs().ToList()
        .Select(shelf =>
        {
            shelf.SetParent(this);
            shelf.Width = Height;
            shelf.Depth = ShelfDepth;
            return shelf;
        });

    public AbstractShelving CustomShelving { get; set; }

    public float DoubleFaceSpacer => Carriage.DoubleFaceSpacer!.Value;

    /// <summary>
    /// Full depth only when the section's own support option is full depth and every shelf of the
    /// group, except those of the excluded shelf type, also has full-depth support.
    /// </summary>
    public bool IsFullDepth
    {
        get
        {
            GroupShelf groupShelf = GetGroupShelf();
            if (groupShelf == null)
            {
                return IsSectionFullDepth;
            }

            return !groupShelf.GetAllShelfs()
                .Where(x => x.ShelfType != "QS.FRSTOPS")
                .Any(x => !x.GetShelfSupportOption().FullDepth) && IsSectionFullDepth;
        }
    }

    public bool IsSectionFullDepth => ShelfSupportOption.Value is { FullDepth: true };

    public float Length => Height;

    public float ShelfDepth => Carriage.ShelfDepth.Value;

    public AbstractShelving Shelving => Carriage.Shelving();

    /// <summary>
    /// With FullBack on, exactly one of these two is true: a double-faced section that is not full
    /// depth gets a center panel, while single-faced or full-depth sections get a full back panel.
    /// </summary>
    public bool HasCenterBackPanel => FullBack.Value && IsDoubleFace() && !IsFullDepth;

    public bool HasFullBackPanel => FullBack.Value && (!IsDoubleFace() || IsFullDepth);


    /// <summary>
    /// For a back-to-back section the left flag applies directly; otherwise a left door exists only
    /// when the closing side is Right, so the open side gets the door.
    /// </summary>
    public bool HasLeftCabinetDoor
    {
        get
        {
            if (IsBackToBack())
            {
                return LeftCabinetDoors.Value;
            }

            switch (ClosingSide.Value)
            {
                case Shared.ClosingSide.Side.Left:
                    return false;
                case Shared.ClosingSide.Side.Right:
                    return LeftCabinetDoors.Value;
                default:
                    return false;
            }
        }
    }

    /// <summary>
    /// Mirror of HasLeftCabinetDoor: outside back-to-back, a right door exists only when the
    /// closing side is Left.
    /// </summary>
    public bool HasRightCabinetDoor
    {
        get
        {
            if (IsBackToBack())
            {
                return RightCabinetDoors.Value;
            }

            switch (ClosingSide.Value)
            {
                case Shared.ClosingSide.Side.Left:
                    return RightCabinetDoors.Value;
                case Shared.ClosingSide.Side.Right:
                    return false;
                default:
                    return false;
            }
        }
    }

    public bool HasCabinetDoors => HasLeftCabinetDoor || HasRightCabinetDoor;

    /// <summary>
    /// Sections whose carriage shelving id is "Lockers" or empty skip shelves, top, sway braces and
    /// doors, but the kick strip is calculated in every case.
    /// </summary>
    public void Calculate(BOM quote)
    {
        switch (Carriage.ShelvingId)
        {
            case "Lockers":
                break;

            case "":
                break;

            default:
                CalculateShelves(quote);
                CalculateTopShelf(quote);
                CalculateSwaybraces(quote);
                CalculateDoors(quote);
                break;
        }

        KickStripCalculator.Calculate(quote, this);
    }

    public void CalculateDoors(BOM quote)
    {
        // Each door is priced with the system's shelving color, so GetSystem must be non-null
        // here.
        foreach (CabinetDoor item in CabinetDoor.GetCabinetDoors(this))
        {
            item.Calculate(quote, GetSystem().GetShelvingColor());
        }
    }

    public void ClearSelection()
    {
        IsSelected = false;
    }

    public Section Clone()
    {
        return MoDrawSerializer.Instance.Clone(this);
    }

    /// <summary>
    /// Sway brace state is settled before shelves are configured.
    /// </summary>
    public void Configure()
    {
        ConfigureSwaybrace();
        ConfigureShelves();
    }

    public bool Contains(float x, float y)
    {
        return GenericService.Get(Zone).Contains(x, y);
    }

    /// <summary>
    /// Copies only the option values; dimensions, selection, group shelf and parent carriage stay
    /// as they are.
    /// </summary>
    public void Copy(Section source)
    {
        SectionShelvingLeft.Copy(source.SectionShelvingLeft);
        SectionShelvingRight.Copy(source.SectionShelvingRight);
        ShelvingHeight.Copy(source.ShelvingHeight);
        ShelfSupportOption.Copy(source.ShelfSupportOption);
        Tops.Copy(source.Tops);
        CanopyTopType.Copy(source.CanopyTopType);
        FullBack.Copy(source.FullBack);
        CabinetDoors.Copy(source.CabinetDoors);
        LeftCabinetDoors.Copy(source.LeftCabinetDoors);
        RightCabinetDoors.Copy(source.RightCabinetDoors);
        KickStrip.Copy(source.KickStrip);
    }

    /// <summary>
    /// Layers are painted in order, so later ones cover earlier ones: box and colored background
    /// first, then dividers, shelf labels, doors, error and selection overlays, back panel, sway
    /// braces and dimension text. Passing configure false keeps the previous Zone for hit testing.
    /// </summary>
    public void Draw(IGraphics2D drawer, float x, float y, bool configure = true)
    {
        if (configure)
        {
            ConfigZone(x, y);
        }

        DrawBox(drawer, x, y);
        DrawGroupShelfBackGround(drawer, x, y);
        DrawOptions(drawer, x, y);
        DrawGroupShelf(drawer, x, y);
        DrawDoor(drawer, x, y);
        DrawError(drawer, x, y);
        DrawSelected(drawer, x, y);
        DrawFullBack(drawer, x, y);
        DrawSwayBraces(drawer, x, y);
        DrawDimension(drawer, x, y);
    }

    public void DrawDimension(IGraphics2D drawer, float x, float y)
    {
        if (!HasHeightDim)
        {
            return;
        }

        drawer.Save();
        drawer.SetBkTextColor(Color.DarkGray);
        drawer.TextHeight = 5f;
        string centerToCenter = Shelving.GetCenterToCenter(Height);
        SizeF textSize = drawer.GetTextSize(centerToCenter);
        // Both sides are set to the larger of width and height, so the text is offset by half a
        // square box; a 12 by 5 text gives an offset of 6 plus 0.25 on each axis.
        textSize.Width = Math.Max(textSize.Width, textSize.Height);
        textSize.Height = Math.Max(textSize.Width, textSize.Height);
        drawer.DrawText(x + textSize.Width / 2f + 0.25f, y + textSize.Height / 2f + 0.25f, centerToCenter);
        drawer.Restore();
    }

    public void DrawSelected(IGraphics2D drawer, float x, float y)
    {
        DrawSelected(drawer, x, y, Width, GetHeight());
    }

    public void DrawSelected(IGraphics2D drawer, float x, float y, float width, float height)
    {
        // The translucent green highlight (alpha 120) is screen only and never printed.
        if (drawer.IsPrinter || !IsSelected)
        {
            return;
        }

        drawer.SetBackGround(Color.FromArgb(120, 0, 255, 0));
        drawer.FillRectangle(x, y, width, height);
    }

    public float GetBaseShelfDepth()
    {
        return GetBaseShelfDepth(IsFullDepth);
    }

    /// <summary>
    /// A custom carriage depth is used as is; otherwise the system computes the base depth from the
    /// shelving and the carriage default. Double-faced full-depth sections double it, so a depth of
    /// 12 becomes 24. Missing system or carriage yields 0.
    /// </summary>
    public float GetBaseShelfDepth(bool isFullDepth)
    {
        BaseSystem baseSystem = GetSystem();
        Carriage carriage = Carriage;
        float depth;
        if (baseSystem == null)
        {
            return 0f;
        }

        if (carriage == null)
        {
            return 0f;
        }

        if (carriage.ShelfDepth!.Custom)
        {
            depth = carriage.GetShelfDepth();
        }
        else
        {
            AbstractShelving shelving = GetShelving(this);
            depth = baseSystem.GetBaseShelfDepth(shelving, carriage.GetDefaultShelfDepth());
        }

        if (IsDoubleFace() & isFullDepth)
        {
            return depth * 2f;
        }

        return depth;
    }

    public float GetDepth(bool baseShelf, bool fullDepth)
    {
        if (!_customDepth.Equals(0f))
        {
            return _customDepth;
        }

        if (!baseShelf)
        {
            return GetShelfDepth(fullDepth);
        }

        return GetBaseShelfDepth(fullDepth);
    }

    /// <summary>
    /// The group shelf is reattached to this section and given its HasUpFront flag each time, so
    /// callers always see current parent state.
    /// </summary>
    public GroupShelf GetGroupShelf()
    {
        GroupShelf realGroupShelf = GetRealGroupShelf();
        realGroupShelf.HasUpFront = HasUpFront;
        realGroupShelf.SetParent(this);
        return realGroupShelf;
    }

    /// <summary>
    /// Total length along the drawing's y axis, e.g. ExtraLeft 2, Height 36 and ExtraRight 3 give
    /// 41.
    /// </summary>
    public float GetHeight()
    {
        return ExtraLeft + Height + ExtraRight;
    }

    /// <summary>
    /// Takes the larger of the front panel height and the carriage height plus shelving height; a
    /// panel of 90 against 6 plus 84 gives 90.
    /// </summary>
    public float GetHeightFromCarriageBottom()
    {
        float height = Carriage.FrontPanel.Height;
        float shelvingTop = Carriage.CarriageHeight() + ShelvingHeight.Value;
        return height.Max(shelvingTop);
    }

    public T GetI<T>() where T : class
    {
        return this as T;
    }

    /// <summary>
    /// Builds names such as face ("DF"/"SF"), mobility ("M"/"F"), formatted height, group shelf
    /// names, shelving label and door label; the group shelf names are left out when the carriage
    /// has no shelving.
    /// </summary>
    public string GetName()
    {
        string nFaceName = GetNFaceName();
        string mobilityName = GetMobilityName();
        string shelvingName = GetShelvingName();
        string doorName = GetDoorName();
        string groupShelfName = GetGroupShelfName();
        string height = UnitSystem.Current.MeasureSystem.Format(Height);
        if (!Carriage.HasNoShelving())
        {
            return nFaceName + mobilityName + " - " + height + " - " + groupShelfName + shelvingName + doorName;
        }

        return nFaceName + mobilityName + " - " + height + " - " + shelvingName + doorName;
    }

    /// <summary>
    /// An explicit left shelving option overrides the group shelf's left name; the same rule holds
    /// for the right side below.
    /// </summary>
    public string GetNameLeft()
    {
        if (!string.IsNullOrEmpty(SectionShelvingLeft.Value))
        {
            return Carriage.Shelving().GetShelvingOptionLabel(SectionShelvingLeft.Value);
        }

        return GetGroupShelf().GetLeftName();
    }

    public string GetNameRight()
    {
        if (!string.IsNullOrEmpty(SectionShelvingRight.Value))
        {
            return Carriage.Shelving().GetShelvingOptionLabel(SectionShelvingRight.Value);
        }

        return GetGroupShelf().GetRightName();
    }

    /// <summary>
    /// A carriage with one section makes it both front and back; the front check runs first, so the
    /// front panel and front ramp win.
    /// </summary>
    public FrontRearPanel GetPanel()
    {
        if (IsFront())
        {
            return Carriage.FrontPanel;
        }

        if (IsBack())
        {
            return Carriage.BackPanel;
        }

        return null;
    }

    public Ramp GetRamp()
    {
        if (IsFront())
        {
            return GetSystem().GetFrontRamp();
        }

        if (IsBack())
        {
            return GetSystem().GetRearRamp();
        }

        return null;
    }

    public float GetShelfDepth(bool isFullDepth)
    {
        return Carriage.GetShelfDepth(isFullDepth);
    }

    public virtual float GetShelfDepth()
    {
        return GetShelfDepth(IsFullDepth);
    }

    public ShelfSupportOption GetShelfSupportOption()
    {
        return ShelfSupportOption.Value;
    }

    /// <summary>
    /// A null section yields a NoShelving instance, and a section's CustomShelving takes precedence
    /// over the carriage's shelving.
    /// </summary>
    public static AbstractShelving GetShelving(Section section)
    {
        if (section == null)
        {
            return new NoShelving();
        }

        return section.CustomShelving ?? section.Carriage.Shelving();
    }

    public float GetShelvingHeight()
    {
        return GetShelving(this).GetSectionShelvingHeight(this);
    }

    public static float GetShelvingHeightWithTop(Section section)
    {
        // A wood top adds 1.1875 to the stored shelving height, so 84 becomes 85.1875; other tops
        // add nothing.
        return section.ShelvingHeight.Value + (HasWoodTop(section) ? 1.1875f : 0f);
    }

    public List<SwayBrace> GetSwaybraces()
    {
        if (!HasSwayBrace)
        {
            return new List<SwayBrace>();
        }

        return SwayBrace.Create(this);
    }

    public virtual BaseSystem GetSystem()
    {
        return Carriage?.System;
    }

    /// <summary>
    /// System angles in the range above 0 up to 180 turn labels to 270 degrees, all others to 90,
    /// keeping the text readable as the layout rotates.
    /// </summary>
    public float GetTextAngle()
    {
        float angle = GetAngle();
        if (angle > 0f && angle <= 180f)
        {
            return 270;
        }

        return 90;
    }

    public Shelf GetTopShelf()
    {
        if (HasTop(this))
        {
            return GetShelving(this).GetTopShelf(this);
        }

        return null;
    }

    public string GetUpFrontName()
    {
        string nFaceName = GetNFaceName();
        string mobilityName = GetMobilityName();
        string leftName = GetGroupShelf().GetLeftName();
        string doorName = GetDoorName();
        return nFaceName + mobilityName + " " + leftName + doorName;
    }

    /// <summary>
    /// Created on first request and stored in the field, so later calls return the same value.
    /// </summary>
    public string GetUUID()
    {
        if (string.IsNullOrEmpty(UUID))
        {
            UUID = System.Guid.NewGuid().ToString();
        }

        return UUID;
    }

    public static bool HasBracketOnlyTop(Section section)
    {
        if (!HasTop(section))
        {
            return false;
        }

        return section.CanopyTopType.Value == CanopyTop.TypeEnum.BracketOnly;
    }

    public bool HasReferenceShelfLeft()
    {
        return GetGroupShelf().GetShelfsLeft().Any(ShelfCommand.GetReferenceShelf);
    }

    public bool HasReferenceShelfRight()
    {
        return GetGroupShelf().GetShelfsRight().Any(ShelfCommand.GetReferenceShelf);
    }

    /// <summary>
    /// Requires the shelving to offer the TopShelf option; then a top exists if the shelving
    /// demands one for this section or the canopy type is Steel, Wood or BracketOnly, and not for
    /// any other canopy value.
    /// </summary>
    public static bool HasTop(Section section)
    {
        AbstractShelving shelving = GetShelving(section);
        if (!shelving.HasOption("TopShelf"))
        {
            return false;
        }

        if (shelving.NeedTop(section))
        {
            return true;
        }

        if (section.CanopyTopType.Value != CanopyTop.TypeEnum.Steel)
        {
            if (section.CanopyTopType.Value != CanopyTop.TypeEnum.Wood)
            {
                return section.CanopyTopType.Value == CanopyTop.TypeEnum.BracketOnly;
            }

            return true;
        }

        return true;
    }

    /// <summary>
    /// True when the group shelf reports it, or when the section has a top and the system reports
    /// it.
    /// </summary>
    public bool HasWireBookWorV()
    {
        if (GetGroupShelf().HasWireBookWorV())
        {
            return true;
        }

        return HasTop(this) & GetSystem().HasWireBookWorV();
    }

    public static bool HasWoodTop(Section section)
    {
        if (!HasTop(section))
        {
            return false;
        }

        return section.CanopyTopType.Value == CanopyTop.TypeEnum.Wood;
    }

    public bool IsBack()
    {
        return Carriage.Sections.Last == this;
    }

    /// <summary>
    /// Double-faced but not full depth means two separate faces standing back to back.
    /// </summary>
    public bool IsBackToBack()
    {
        return IsDoubleFace() & !IsFullDepth;
    }

    public virtual bool IsDoubleFace()
    {
        if (Carriage == null)
        {
            return false;
        }

        return Carriage.IsDoubleFace;
    }

    /// <summary>
    /// Compares the CustomOption fields SectionShelvingLeft and SectionShelvingRight by their
    /// values.
    /// </summary>
    public bool IsEqual(object value)
    {
        // Checks run in order and return false at the first mismatch, covering face count,
        // mobility, group shelf, depth mode, shelving options, support type, doors, shelf depth
        // and whether the carriage has the no-shelving option.
        if (value is not Section section)
        {
            return false;
        }

        if (section.IsDoubleFace() != IsDoubleFace())
        {
            return false;
        }

        if (section.IsMobile() != IsMobile())
        {
            return false;
        }

        if (section.GetGroupShelf() != GetGroupShelf())
        {
            return false;
        }

        if (section.IsFullDepth != IsFullDepth)
        {
            return false;
        }

        if (section.SectionShelvingLeft.Value != SectionShelvingLeft.Value)
        {
            return false;
        }

        if (section.SectionShelvingRight.Value != SectionShelvingRight.Value)
        {
            return false;
        }

        if (section.GetShelfSupportOption().SupportType != GetShelfSupportOption().SupportType)
        {
            return false;
        }

        if (section.CabinetDoors.Value != CabinetDoors.Value)
        {
            return false;
        }

        if (section.LeftCabinetDoors.Value != LeftCabinetDoors.Value)
        {
            return false;
        }

        if (section.RightCabinetDoors.Value != RightCabinetDoors.Value)
        {
            return false;
        }
        
        // Float depths must match exactly.
        if (!section.GetShelfDepth().Equals(GetShelfDepth()))
        {
            return false;
        }

        return section.Carriage.NoShelvingOption.Value.Exists == Carriage.NoShelvingOption.Value.Exists;
    }

    public bool IsFixedOnFloor()
    {
        return Carriage.IsFixedOnFloor || GetSystem().IsFixedOnFloor();
    }

    public bool IsFront()
    {
        return Carriage.Sections.First == this;
    }

    public bool IsMobile()
    {
        if (Carriage == null)
        {
            return false;
        }

        return Carriage.IsMobile;
    }

    /// <summary>
    /// Compatible when the support option matches the system default, when the section uses a
    /// configured group shelf (nonzero ID), or when the carriage has no shelving.
    /// </summary>
    public bool IsSupportCompatible()
    {
        return Carriage.System.DefaultOption.ShelfSupportOption.Value.Equals(ShelfSupportOption.Value) ||
               GetGroupShelf().ID != 0 || Carriage.NoShelvingOption.Value.Exists;
    }

    public void SelectObject(float x, float y)
    {
        if (Contains(x, y))
        {
            IsSelected = true;
        }
    }

    public void SetCustomDepth(float depth)
    {
        _customDepth = depth;
    }

    public void SetGroupShelf(GroupShelf groupShelf)
    {
        CustomGroupShelf = groupShelf;
        GroupShelfID = groupShelf.ID;
    }

    /// <summary>
    /// Links each section option to its carriage-level counterpart; the left and right door options
    /// link to this section's CabinetDoors, giving them a second level above the carriage.
    /// CanopyTop.Initialize runs on the top options before CanopyTopType is linked.
    /// </summary>
    public void SetParent(Carriage carriage)
    {
        Carriage = carriage;
        if (carriage.Shelving() != null)
        {
            SectionShelvingLeft.SetParent(carriage.System.GeneralOption.ShelvingOption);
            SectionShelvingRight.SetParent(carriage.System.GeneralOption.ShelvingOption);
        }

        ShelfSupportOption.SetParent(Carriage.ShelfSupportOption);
        ShelvingHeight.SetParent(Carriage.ShelvingHeight);
        CanopyTop.Initialize(CanopyTopType, Tops);
        CanopyTopType.SetParent(Carriage.CanopyTopType);
        FullBack.SetParent(Carriage.FullBack);
        CloseBack.SetParent(Carriage.CloseBack);
        ClosingSide.SetParent(Carriage.SFClosedSide);
        CabinetDoors.SetParent(carriage.CabinetDoors);
        LeftCabinetDoors.SetParent(CabinetDoors);
        RightCabinetDoors.SetParent(CabinetDoors);
        KickStrip.SetParent(carriage.KickStrip);
        StoredObject.SetParent(carriage.StoredObject);
    }

    /// <summary>
    /// False only for a back section that is not also the front, i.e. the last of several sections.
    /// </summary>
    public bool ShowFront()
    {
        return !(IsBack() & !IsFront());
    }

    /// <summary>
    /// HasError combines group shelf validation with support compatibility, but a message is only
    /// queued when support is incompatible.
    /// </summary>
    public void Validate()
    {
        GroupShelf groupShelf = GetGroupShelf();
        HasError = !groupShelf.Validate(this) || !IsSupportCompatible();
        if (IsSupportCompatible())
        {
            return;
        }

        string title = groupShelf.GetTitle(this);
        string text = Globalization.GetText("You need to create a new Shelves Configuration for incompatible sections");
        MessageManager.Instance.AddError(title + text);
    }

    private void CalculateShelves(BOM quote)
    {
        GroupShelf groupShelf = GetGroupShelf();
        // Double-faced sections price the left and right shelf lists separately so each face is
        // counted on its own.
        if (IsDoubleFace())
        {
            List<(Shelf.ShelfSide Side, Shelf Shelf)> list = groupShelf.GetAllDoubleFaceShelfs();
            List<Shelf> leftShelfs = list.Where(x => x.Side == Shelf.ShelfSide.Left).Select(x => x.Shelf).ToList();
            List<Shelf> rightShelfs = list.Where(x => x.Side == Shelf.ShelfSide.Right).Select(x => x.Shelf).ToList();
            CalculateShelves(quote, leftShelfs);
            CalculateShelves(quote, rightShelfs);
        }
        else
        {
            CalculateShelves(quote, groupShelf.GetAllSingleFaceShelfs());
        }
    }

    private void CalculateShelves(BOM quote, List<Shelf> shelfs)
    {
        // The shelving-level calculation for the whole list runs before each shelf adds its own
        // items.
        Shelving.CalculateShelfs(quote, this, shelfs);
        foreach (Shelf shelf in shelfs)
        {
            shelf.Calculate(quote, this);
        }
    }

    private void CalculateSwaybraces(BOM quote)
    {
        foreach (SwayBrace swaybrace in GetSwaybraces())
        {
            swaybrace.Calculate(quote);
        }
    }

    /// <summary>
    /// Galrotor tops are counted once; for other double-faced systems a top that is not full depth
    /// is counted twice, once per face.
    /// </summary>
    private void CalculateTopShelf(BOM quote)
    {
        if (!HasTop(this))
        {
            return;
        }

        Shelf topShelf = GetSystem().GetTopShelf(this);
        if (GetSystem().Shelving().GetName() == "Galrotor")
        {
            topShelf.Calculate(quote, this);
        }
        else if (IsDoubleFace() && !topShelf.IsFullDepth())
        {
            topShelf.Calculate(quote, this);
            topShelf.Calculate(quote, this);
        }
        else
        {
            topShelf.Calculate(quote, this);
        }
    }

    private void ConfigureShelves()
    {
        // The list is materialized first so each shelf already has its parent, width and depth
        // applied by AllShelves before being configured with this section and then on its own.
        foreach (Shelf item in AllShelves.ToList())
        {
            item.Configure(this);
            item.Configure();
        }
    }

    /// <summary>
    /// Later rules override earlier ones: the system may request a brace, lack of qualification
    /// cancels it, a requirement forces it back on, and a full back always removes it last. So a
    /// required brace on a section with a full back ends up false.
    /// </summary>
    private void ConfigureSwaybrace()
    {
        BaseSystem system = Carriage.System;
        AbstractShelving shelving = GetShelving(this);
        HasSwayBrace = false;
        if (!shelving.HasOption("SwayBrace"))
        {
            return;
        }

        if (system.IsSwayBrace(this))
        {
            HasSwayBrace = true;
        }

        if (!shelving.SwayBraceQualified(this))
        {
            HasSwayBrace = false;
        }

        if (shelving.SwayBraceRequired(this))
        {
            HasSwayBrace = true;
        }

        if (FullBack.Value)
        {
            HasSwayBrace = false;
        }
    }

    private void ConfigZone(float x, float y)
    {
        Zone = new RectangleF(x, y, Width, GetHeight());
    }

    public void DrawBox(IGraphics2D drawer, float x, float y)
    {
        // Outlines the whole length, then the ExtraLeft strip at the start and the ExtraRight
        // strip after Height.
        drawer.DrawRectangle(x, y, Width, GetHeight(), Color.Black, Color.DarkGray);
        drawer.DrawRectangle(x, y, Width, ExtraLeft, Color.Black, Color.DarkGray);
        drawer.DrawRectangle(x, y + (ExtraLeft + Height), Width, ExtraRight, Color.Black, Color.DarkGray);
    }

    private void DrawDoor(IGraphics2D drawer, float x, float y)
    {
        if (HasLeftCabinetDoor)
        {
            // Doors are 1-unit strips drawn just outside the left edge or the right edge.
            drawer.DrawRectangle(x - 1f, y, 1f, GetHeight(), Color.Black, Color.SaddleBrown);
        }

        if (HasRightCabinetDoor)
        {
            drawer.DrawRectangle(x + Width, y, 1f, GetHeight(), Color.Black, Color.SaddleBrown);
        }
    }

    private void DrawError(IGraphics2D drawer, float x, float y)
    {
        if (drawer.IsPrinter || !HasError)
        {
            return;
        }

        // Errors are also hidden when the global ShowErrors flag is off.
        if (!Products.ShowErrors)
        {
            return;
        }

        drawer.SetBackGround(Color.FromArgb(120, Color.Red));
        drawer.FillRectangle(x, y, Width, GetHeight());
    }

    private void DrawFullBack(IGraphics2D drawer, float x, float y)
    {
        if (!HasFullBackPanel)
        {
            return;
        }
        
        // The front section's panel extends before it and the back section's after it by the
        // shelving's extra amount; a lone section of Height 36 with extra 2 gets length 40
        // starting 2 earlier.
        float length = Height;        
        if (IsFront())
        {
            length += Shelving.GetExtraFrontBack();
            y -= Shelving.GetExtraFrontBack();
        }
        
        if (IsBack())
        {
           length += Shelving.GetExtraFrontBack();     
        }
        
        // The panel is drawn on the closing side, just outside the section; other closing side
        // values draw nothing.
        switch (ClosingSide.Value)
        {
            case Shared.ClosingSide.Side.Left:
                DrawFullBack(drawer, x - FullBackWidth, y, FullBackWidth, length);
                break;                            
            case Shared.ClosingSide.Side.Right:
                DrawFullBack(drawer, x + Width, y, FullBackWidth, length);
                break;
        }


    }

    private static void DrawFullBack(IGraphics2D drawer, float x, float y, float width, float length)
    {
        drawer.DrawRectangle(x, y, width, length, Color.Black, Color.White);
    }

    /// <summary>
    /// No kick strip gives an empty list; single-faced sections use only the left side,
    /// double-faced ones both.
    /// </summary>
    public IReadOnlyList<Shelf.ShelfSide> GetKickStripSides()
    {
        if (!KickStrip.Value.Exists)
        {
            return [];
        }

        if (!IsDoubleFace())
        {
            return [Shelf.ShelfSide.Left];
        }

        return [Shelf.ShelfSide.Left, Shelf.ShelfSide.Right];
    }

    public Shelf GetKickStripShelf(Shelf.ShelfSide side)
    {
        GroupShelf groupShelf = GetGroupShelf();
        if (!IsDoubleFace())
        {
            // Single-faced sections use the first of all single-face shelves; double-faced ones
            // use the first shelf of the given side.
            return groupShelf.GetAllSingleFaceShelfs().First;
        }

        return groupShelf.GetShelfsSide(side).First;
    }

    public bool IsShelfAboveKickStrip(Shelf shelf)
    {
        if (!KickStrip.Value.Exists)
        {
            return false;
        }

        // Exact float comparison of the shelf position against the kick strip height.
        return shelf.Position == KickStrip.Value.Height;
    }

    /// <summary>
    /// Back-to-back sections label each half separately, full-depth double-faced sections get one
    /// centered label, single-faced sections a single left label.
    /// </summary>
    public void DrawGroupShelf(IGraphics2D drawer, float x, float y)
    {
        if (IsBackToBack())
        {
            DrawGroupShelfLeft(drawer, x, y);
            DrawGroupShelfRight(drawer, x, y);
        }
        else if (IsDoubleFace())
        {
            DrawGroupShelfFullDepth(drawer, x, y);
        }
        else
        {
            DrawGroupShelfLeft(drawer, x, y);
        }
    }

    private void DrawGroupShelfBackGround(IGraphics2D drawer, float x, float y)
    {
        GroupShelf groupShelf = GetGroupShelf();
        drawer.Save();
        // Double-faced sections are split at mid-width, the left half in the group shelf's color
        // and the right half in its right color.
        if (IsDoubleFace())
        {
            drawer.DrawRectangle(x, y, Width / 2f, GetHeight(), Color.Black, groupShelf.GetColor());
            drawer.DrawRectangle(x + (Width / 2f), y, Width / 2f, GetHeight(), Color.Black, groupShelf.GetRightColor());
        }
        else
        {
            drawer.DrawRectangle(x, y, Width, GetHeight(), Color.Black, groupShelf.GetColor());
        }

        drawer.Restore();
    }

    public IEnumerable<Shelf> GetIndividualShelfs()
    {
        var groupShelf = GetGroupShelf();

        var isDoubleFace = IsDoubleFace();

        return groupShelf.GetAllIndividualShelf(isDoubleFace);        
    }

    private void DrawGroupShelfFullDepth(IGraphics2D drawer, float x, float y)
    {
        DrawGroupShelfLeftReferenceShelf(drawer, x, y);
        DrawGroupShelfRightReferenceShelf(drawer, x, y);
        DrawGroupShelfFullDepthText(drawer, x, y);
    }

    private void DrawGroupShelfFullDepthText(IGraphics2D drawer, float x, float y)
    {
        string leftName = GetGroupShelf().GetLeftName();
        if (string.IsNullOrEmpty(leftName))
        {
            return;
        }

        DrawGroupShelfText(drawer, x + (Width / 2f), y + (GetHeight() / 2f), leftName);
    }

    private void DrawGroupShelfLeft(IGraphics2D drawer, float x, float y)
    {
        DrawGroupShelfLeftReferenceShelf(drawer, x, y);
        DrawGroupShelfLeftText(drawer, x, y);
    }

    private void DrawGroupShelfLeftReferenceShelf(IGraphics2D drawer, float x, float y)
    {
        if (HasReferenceShelfLeft())
        {
            DrawOptionsReferenceShelf(drawer, x, y);
        }
    }

    private void DrawGroupShelfLeftText(IGraphics2D drawer, float x, float y)
    {
        string nameLeft = GetNameLeft();
        if (string.IsNullOrEmpty(nameLeft))
        {
            return;
        }

        if (!IsDoubleFace())
        {
            DrawGroupShelfText(drawer, x + (Width / 2f), y + (GetHeight() / 2f), nameLeft);
        }
        else
        {
            // A quarter of the width centers the left label in the left half; the right label uses
            // three quarters.
            DrawGroupShelfText(drawer, x + (Width / 4f), y + (GetHeight() / 2f), nameLeft);
        }
    }

    private void DrawGroupShelfRight(IGraphics2D drawer, float x, float y)
    {
        DrawGroupShelfRightReferenceShelf(drawer, x, y);
        DrawGroupShelfRightText(drawer, x, y);
    }

    private void DrawGroupShelfRightReferenceShelf(IGraphics2D drawer, float x, float y)
    {
        if (HasReferenceShelfRight())
        {
            DrawOptionsReferenceShelf(drawer, x + (Width / 2f), y);
        }
    }

    private void DrawGroupShelfRightText(IGraphics2D drawer, float x, float y)
    {
        string nameRight = GetNameRight();
        if (string.IsNullOrEmpty(nameRight))
        {
            return;
        }

        DrawGroupShelfText(drawer, x + (Width * 3f / 4f), y + (GetHeight() / 2f), nameRight);
    }

    private void DrawGroupShelfText(IGraphics2D drawer, float x, float y, string text)
    {
        // Save and Restore bracket the translation and rotation so later drawing is not shifted,
        // and the rotated-text flag is reset before restoring.
        drawer.Save();
        drawer.Translate(x, y);
        drawer.Rotate(GetTextAngle());
        drawer.IsTextRotated = true;
        drawer.DrawText(0f, 0f, text);
        drawer.IsTextRotated = false;
        drawer.Restore();
    }

    private void DrawOptions(IGraphics2D drawer, float x, float y)
    {
        // The mid-width divider is dashed and inset by 5 for full depth, dashed and full length
        // with a full back, and solid and inset otherwise.
        if (IsDoubleFace())
        {
            if (IsFullDepth)
            {
                drawer.SetDashMode(true);
                drawer.DrawLine(x + (Width / 2f), y + 5f, x + (Width / 2f), (y + GetHeight()) - 5f);
                drawer.SetDashMode(false);
            }
            else if (FullBack.Value)
            {
                drawer.SetDashMode(true);
                drawer.DrawLine(x + (Width / 2f), y, x + (Width / 2f), y + GetHeight());
                drawer.SetDashMode(false);
            }
            else
            {
                drawer.DrawLine(x + (Width / 2f), y + 5f, x + (Width / 2f), (y + GetHeight()) - 5f);
            }
        }

        // A non-mobile section gets one diagonal and a floor-fixed one the other, so a fixed,
        // non-mobile section shows an X.
        if (!IsMobile())
        {
            drawer.DrawLine(x, y + GetHeight(), x + Width, y);
        }

        if (IsFixedOnFloor())
        {
            drawer.DrawLine(x, y, x + Width, y + GetHeight());
        }
    }

    private void DrawOptionsReferenceShelf(IGraphics2D drawer, float x, float y)
    {
        GetShelving(this).CreateReferenceShelf(this).DrawPlan(drawer, x, y);
    }

    private void DrawSwayBrace(IGraphics2D drawer, float x, float y)
    {
        GenericCollection<PointF> points = new();
        // Single-faced or full-depth sections get a triangle of size 3 on the closing side
        // pointing inward; back-to-back sections get a diamond at the center.
        if (!IsDoubleFace() || IsFullDepth)
        {
            switch (ClosingSide.Value)
            {
                case Shared.ClosingSide.Side.Left:
                    points.Add(new PointF(x, y - 3f));
                    points.Add(new PointF(x, y + 3f));
                    points.Add(new PointF(x + 3f, y));
                    break;
                case Shared.ClosingSide.Side.Right:
                    x += Width;
                    points.Add(new PointF(x, y - 3f));
                    points.Add(new PointF(x, y + 3f));
                    points.Add(new PointF(x - 3f, y));
                    break;
            }

            drawer.DrawPolygon(points, Color.Black, Color.Black);
        }
        else
        {
            if (IsFullDepth)
            {
                return;
            }

            points.Add(new PointF(x + 3f, y));
            points.Add(new PointF(x, y + 3f));
            points.Add(new PointF(x - 3f, y));
            points.Add(new PointF(x, y - 3f));
            drawer.DrawPolygon(points, Color.Black, Color.Black);
        }
    }

    private void DrawSwayBraces(IGraphics2D drawer, float x, float y)
    {
        if (!HasSwayBrace)
        {
            return;
        }

        if (IsDoubleFace() && !IsFullDepth)
        {
            DrawSwayBrace(drawer, x + (Width / 2f), y + (GetHeight() / 2f));
        }
        else
        {
            DrawSwayBrace(drawer, x, y + (GetHeight() / 2f));
        }
    }

    private float GetAngle()
    {
        // Any exception while reading the system angle, such as a missing system, falls back to 0.
        try
        {
            if (GetSystem().SystemRef is Object2D systemObject)
            {
                return MathService.FixAngle(systemObject.Angle);
            }

            return 0f;
        }
        catch (Exception)
        {
            return 0f;
        }
    }

    private string GetDoorName()
    {
        // Uses the CabinetDoors option itself rather than the per-side door rules.
        if (!CabinetDoors.Value)
        {
            return "";
        }

        return Globalization.GetDocumentText(" (WITH DOORS)");
    }

    private string GetGroupShelfName()
    {
        string rightName = "";
        // Empty names become "0"; a double-faced section with left "A" and no right name gives
        // "A-0", a single-faced one just "A".
        string leftName = !string.IsNullOrEmpty(GetNameLeft()) ? GetNameLeft() : "0";
        if (IsDoubleFace())
        {
            if ((GetNameRight() != "") & (GetNameRight() != "0"))
            {
                rightName = GetNameRight();
            }
            else
            {
                rightName = "0";
            }
        }

        if (!IsDoubleFace())
        {
            return leftName;
        }

        return leftName + "-" + rightName;
    }

    private string GetMobilityName()
    {
        if (!IsMobile())
        {
            return "F";
        }

        return "M";
    }

    private string GetNFaceName()
    {
        return IsDoubleFace() ? "DF" : "SF";
    }

    private GroupShelf GetRealGroupShelf()
    {
        // Without a system the stored CustomGroupShelf is returned unchanged.
        if (GetSystem() == null)
        {
            return CustomGroupShelf;
        }

        if (HasUpFront && GroupShelfID == 0)
        {
            GroupShelf groupShelf = new GroupShelf();
            groupShelf.SetParent(this);
            groupShelf.HasUpFront = HasUpFront;
            return groupShelf;
        }

        GroupShelf customGroupShelf = GetSystem().GetCustomGroupShelf(GroupShelfID);
        customGroupShelf.SetParent(this);
        return customGroupShelf;
    }

    private string GetShelvingName()
    {
        Carriage carriage = Carriage;
        if (carriage.HasNoShelving())
        {
            return Globalization.GetDocumentText(" (NO SHELVING)");
        }

        string shelvingId = carriage.ShelvingId;
        // Only these two shelving ids get a depth or support label in the name.
        if (shelvingId == "SmartShelf" || shelvingId == "Hybria")
        {
            return GetShelvingName4Posts();
        }

        return "";
    }

    private string GetShelvingName4Posts()
    {
        // Full depth takes precedence over any support type label.
        if (IsFullDepth)
        {
            return Globalization.GetDocumentText(" (FULL DEPTH)");
        }

        switch (GetShelfSupportOption().SupportType)
        {
            case ShelfSupport.SupportType.HOOKED:
                return Globalization.GetDocumentText(" (BACK TO BACK HOOKED)");
            case ShelfSupport.SupportType.NONE:
                return "";
            case ShelfSupport.SupportType.SUPPORTED:
                return Globalization.GetDocumentText(" (BACK TO BACK SUPPORTED)");
            default:
                return "";
        }
    }

    bool ICustomObject.IsEqual(object value)
    {
        return IsEqual(value);
    }

    void IRenderer.Render(IDrawer3D drawer)
    {
        GetShelving(this).Render(drawer, this);
    }

    public bool HasWoodSidePanel()
    {
        return GetSystem().DefaultOption.WoodPanelSide.Value;
    }
}
