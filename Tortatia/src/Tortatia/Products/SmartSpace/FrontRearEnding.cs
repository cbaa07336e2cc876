/*
 * Builds one end (front or rear) of a SmartSpace carriage as an assembly of sub-products chosen
 * from the system options and the carriage geometry. Configure first creates every candidate part
 * from the properties below, clears the assembly, then runs the three mode methods. PanelMode,
 * ColumnMode and BareManualMode are mutually exclusive: the last two both need !PanelMode and test
 * opposite mechanism values. So at most one of the mode methods adds parts. Parts are placed at
 * negative Y, stacked outward from the carriage face, with handles at height 39.5. Carriage and
 * System must be set before Configure, since the derived properties read them.
 */
using System;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using MoDraw;
using Tortatia.MoMoney;
using Tortatia.MoSystems.ModulArt;
using Tortatia.Products.Shared;
using Tortatia.Utilities;

namespace Tortatia.Products.SmartSpace
{
    public class FrontRearEnding : AssemblyProduct
    {
        protected Column Column;
        protected ColumnSupport ColumnSupport;
        protected FullCarriageCover FullCover;
        protected HalfCarriageCover HalfCover;
        protected Product Handle;
        protected ManualHandleSupport HandleSupport;
        protected MechanicalMechanism Mechanism;
        protected Panel Panel;
        protected WoodPanel WoodPanel;

        /// <summary>
        /// Returns an empty Product instead of the handle when this end has no access, so callers
        /// always get an object but never the built handle on an inaccessible end.
        /// </summary>
        public Product CurrentHandle
        {
            get { return !HasAccess ? new Product() : Handle; }
        }

        public bool BareManualMode
        {
            get
            {
                return !PanelMode && IsManual;
            }
        }

        public Carriage Carriage { get; set; }
        public string Color { get; set; }
        public double CarriageWidth { get { return Carriage.GetCarriageWidth(); } }
        public bool ColumnMode
        {
            get
            {
                return !PanelMode && IsMechanical;
            }
        }

        /// <summary>
        /// A front end always has access; a rear end has access only when the system offers dual
        /// access.
        /// </summary>
        public bool HasAccess
        {
            get { return IsFront || (IsRear && System.DualAccess.Value); }
        }

        public bool HasCover
        {
            get { return System.Covers.Value; }
        }

        public bool HasFloorLatchSafety
        {
            get { return HasAccess && IsManual && IsMobile && System.FloorLatchSafety.Value; }
        }

        public bool HasWoodPanel { get; set; }
        public bool IsFixe { get { return Carriage.IsFixe; } }

        public bool IsFront { get; set; }

        public bool HasCardHolders { get; set; }

        public bool IsManual
        {
            get { return System.Mechanism.Value == SmartSpaceSystem.MechanismEnum.Manual; }
        }

        public bool IsMechanical
        {
            get { return System.Mechanism.Value == SmartSpaceSystem.MechanismEnum.Mechanical; }
        }

        public bool IsMobile { get { return Carriage.IsMobile; } }
        public bool IsRear { get { return !IsFront; } }

        /// <summary>
        /// Three units above the highest shelving on the carriage: shelving at 84 gives a panel 87
        /// tall.
        /// </summary>
        public double PanelHeight
        {
            get { return 3 + ShelvingHeight; }
        }

        public bool PanelMode
        {
            get { return (IsFront && System.FrontPanel.Value) || (IsRear && System.RearPanel.Value); }
        }

        /// <summary>
        /// Fixed whenever the end has no access or the carriage is not mobile. Otherwise the result
        /// is MobileMechanical for the mechanical mechanism and MobileManual for any other value.
        /// </summary>
        public Panel.PanelEnum PanelType
        {
            get
            {
                if (!HasAccess || !IsMobile)
                {
                    return Panel.PanelEnum.Fixed;
                }
                if (!IsMechanical)
                {
                    return Panel.PanelEnum.MobileManual;
                }
                return Panel.PanelEnum.MobileMechanical;
            }
        }

        /// <summary>
        /// The panel exceeds the carriage width by 0.5, or by 0.75 on single-face left or right
        /// carriages; a 36 carriage gives 36.5 or 36.75. GetOffsetPanelX decides where the extra
        /// width falls.
        /// </summary>
        public double PanelWidth
        {
            get { return IsLargerPanel ? CarriageWidth + (3.0 / 4.0) : CarriageWidth + 0.5; }
        }

        public bool IsLargerPanel
        {
            get { return Carriage.IsSingleFace && (Carriage.IsLeft() || Carriage.IsRight()); }
        }
        /// <summary>
        /// The front end attaches to the carriage's first section and the rear end to its last.
        /// </summary>
        public Section Section
        {
            get { return IsFront ? Carriage.Sections.First : Carriage.Sections.Last; }
        }

        public double ShelvingHeight
        {
            get { return Carriage.GetHighestShelvingHeight(); }
        }

        public SmartSpaceSystem System { get; set; }

        /// <summary>
        /// Every part is created up front, even those the active mode will not add.
        /// CreateHalfCarriageCover reads Column, so Column must exist before it. Clear runs after
        /// creation so the assembly is empty before the mode methods add parts.
        /// </summary>
        public override void Configure()
        {
            Panel = CreatePanel();
            WoodPanel = CreateWoodPanel();
            Mechanism = CreateMechanicalMechanism();
            Handle = CreateHandleProduct(Carriage);
            HandleSupport = CreateManualHandle();
            Column = CreateColumn();
            ColumnSupport = CreateColumnSupport();
            FullCover = CreateFullCarriageCover();
            HalfCover = CreateHalfCarriageCover(Column);

            Clear();
            Location.SetLocation(0, -0.625, 0);
            ConfigurePanelMode();
            ConfigureColumnMode();
            ConfigureBareManualMode();
        }
        #region Configure BareManual,Column and Panel mode
        private void ConfigureBareManualMode()
        {
            if (!BareManualMode)
            {
                return;
            }
            // With no column in the middle, bare manual mode always uses the full-width cover.
            if (HasCover) Add(FullCover);

            if (IsMobile && HasAccess)
            {
                // The handle support sits on the face at height 39.5, and the handle is centred
                // across the carriage just outside the support's depth.
                Add(HandleSupport, 0, 0, 39.5);
                Add(Handle, CarriageWidth / 2, -HandleSupport.Depth, 39.5);
            }

        }

        private void ConfigureColumnMode()
        {
            if (!ColumnMode)
                return;
            // A mobile end with access carries a column in the middle, so the cover is split into
            // two halves around it; otherwise one full cover is used.
            if (HasCover)
            {
                if (IsMobile && HasAccess)
                    Add(HalfCover);
                else
                    Add(FullCover);
            }
            // The column, its support and the handle go only on mobile ends with access.
            if (!IsMobile || !HasAccess)
                return;
            Add(ColumnSupport, 0, 0, 39.5);
            Add(Column, CarriageWidth / 2, -Column.Depth, 0);
            if (IsManual)
                Add(HandleSupport, 0, 0, 39.5);
            Add(Handle, CarriageWidth / 2, -Column.Depth, 39.5);
        }

        private void ConfigurePanelMode()
        {
            if (!PanelMode) return;
            // depth tracks how far out the stack reaches, so each later part is placed just in
            // front of the earlier ones.
            var depth = Panel.Depth;
            var panelOffsetX = GetOffsetPanelX();

            Add(Panel, panelOffsetX, -Panel.Depth, 0);
            // The wood panel is stacked only with the mechanical mechanism. If Panel.Depth were 1
            // and WoodPanel.Depth 0.75, the wood panel and the handle would sit at -1.75.
            if (HasWoodPanel && IsMechanical)
            {
                depth += WoodPanel.Depth;
                Add(WoodPanel, panelOffsetX, -depth, 0);
            }

            if (IsMobile && HasAccess && IsMechanical)
            {
                Add(Mechanism);
                Add(Handle, CarriageWidth / 2, -depth, 39.5);
            }

            // Manual panels get a handle support right on the panel face, at -Panel.Depth, because
            // no wood panel is stacked in manual. The handle sits in front of the support.
            if (IsMobile && HasAccess && IsManual)
            {
                Add(HandleSupport, 0, -Panel.Depth, 39.5);
                Add(Handle, CarriageWidth / 2, -(depth + HandleSupport.Depth), 39.5);
            }

            if (HasCardHolders)
            {
                // Card holders sit 3 below the shelving top, with the top capped at 72: shelving
                // 84 gives 69, and shelving 60 gives 57.
                var height = Math.Min(Carriage.GetHighestShelvingHeight(), 72) - 3;
                // Double-face carriages get two holders 11 apart, centred on the panel;
                // single-face carriages get one at the centre.
                if (Carriage.IsDoubleFace)
                {
                    var cardHolder1 = new CardHolder();
                    var cardHolder2 = new CardHolder();
                    Add(cardHolder1, PanelWidth / 2 - 5.5, -depth, height);
                    Add(cardHolder2, PanelWidth / 2 + 5.5, -depth, height);
                }
                else
                {
                    var cardHolder1 = new CardHolder();
                    Add(cardHolder1, PanelWidth / 2, -depth, height);
                }

            }
        }

        /// <summary>
        /// X offset of the panel from the carriage. A standard panel starts 0.25 before the
        /// carriage, so its extra 0.5 overhangs 0.25 on each side. A larger panel starts 0.5 before
        /// on the front of a left carriage or the rear of a right one, and 0.25 before otherwise.
        /// Its extra 0.75 therefore overhangs 0.5 on one side and 0.25 on the other.
        /// </summary>
        private double GetOffsetPanelX()
        {
            if (!IsLargerPanel)
                return -0.25;
            if (Carriage.IsLeft())
                return IsFront ? -0.5 : -0.25;
            return IsFront ? -0.25 : -0.5;
        }
        #endregion

        #region Create Products
        private Column CreateColumn()
        {
            return new Column { CarriageWidth = CarriageWidth };
        }

        private ColumnSupport CreateColumnSupport()
        {
            return new ColumnSupport { Width = CarriageWidth, HasBackToBack = Section.IsBackToBack(), IsBulkRak = System.IsBulkRak, Show3D = System.Shelving.Value != "" };
        }

        private FullCarriageCover CreateFullCarriageCover()
        {
            // Floor latch safety on the cover applies only to the front end outside panel mode; in
            // panel mode the flag goes to the Panel instead.
            return new FullCarriageCover { Width = CarriageWidth, FloorLatchSafety = HasFloorLatchSafety && IsFront && !PanelMode };
        }

        private HalfCarriageCover CreateHalfCarriageCover(Column column)
        {
            return new HalfCarriageCover { ColumnWidth = column.ColumnWidth, Width = CarriageWidth };
        }

        /// <summary>
        /// Mechanical gets a MechanicalHandle built from the system's handle options, and manual
        /// gets a ManualHandle sized to the carriage. Any other mechanism value yields null.
        /// </summary>
        private Product CreateHandleProduct(Carriage carriage)
        {
            switch (System.Mechanism.Value)
            {
                case SmartSpaceSystem.MechanismEnum.Mechanical:
                    return new MechanicalHandle { Carriage = carriage, Handle = System.GetHandleEnum(), Color = System.HandleColor.Value };
                case SmartSpaceSystem.MechanismEnum.Manual:
                    return new ManualHandle { Width = carriage.GetCarriageWidth() };
                default:
                    return null;
            }
        }

        private ManualHandleSupport CreateManualHandle()
        {
            // The support spans the panel width in panel mode and the carriage width otherwise.
            return new ManualHandleSupport { Width = PanelMode ? PanelWidth : CarriageWidth };
        }

        private MechanicalMechanism CreateMechanicalMechanism()
        {
            // HasFullDepth is false for back-to-back sections, which selects the fixed
            // back-to-back part numbers in MechanicalMechanism.Calculate.
            return new MechanicalMechanism { Width = CarriageWidth, HasFullDepth = !Section.IsBackToBack(), HasWoodPanel = HasWoodPanel };
        }

        private Panel CreatePanel()
        {
            return new Panel { Width = PanelWidth, Height = PanelHeight, Type = PanelType, FloorLatchSafety = HasFloorLatchSafety, WithWood = HasWoodPanel, LockType = Carriage.LockType, Color = Color, FrontReadEnding = this };
        }

        private WoodPanel CreateWoodPanel()
        {
            return new WoodPanel { Width = PanelWidth, Height = PanelHeight, IsMobile = IsMobile && HasAccess, WoodColor = System.WoodPanelColor.Value };
        }
        #endregion
    }
}
