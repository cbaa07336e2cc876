/*
 * Configures, draws, prices and renders a single double-faced mobile shelving unit that stands on
 * an open or closed base, with Galrotor or SmartShelf shelving. Configure lays each carriage's
 * sections end to end along Y, then widens the system zone to make room for metal and wood end
 * panels. The plan panels, the elevation views, the 3D render and the quote are all built from new
 * product objects, created from the current options by CreateProduct and its helpers on every
 * call. Panel geometry depends on the base type and the shelving name. Wood panels, wood tops and
 * card holders are placed relative to the metal panels they sit against. DrawElevation reruns
 * Configure before drawing, and GetElevationSize measures by drawing into a bounds recorder, so
 * measuring a size also reconfigures the system.
 */
#region

using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Foundation.Canvas;
using Foundation.Data;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Foundation.Windows;
using MoDraw;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Tortatia.MoSystems.Galrotor;
using Tortatia.MoSystems.Stationary;
using Tortatia.Products.Shared;
using Utils.Core;
using Rectangle = Foundation.Canvas.Rectangle;
using Point = MoDraw.Point;
using DialogResult = System.Windows.Forms.DialogResult;

#endregion

namespace Tortatia.Products.WheelBase
{
    /// <summary>
    /// Build gives this system one row holding one DFF carriage, and Configure always marks it
    /// double-faced and fixed on its carriage.
    /// </summary>
    public class WheelBaseSystem : FixedUnitSystem
    {
        #region Constants

        /// <summary>
        /// Used both as the caption of the properties dialog and as the ToString result.
        /// </summary>
        private const string Title = "Shelving on Casters";
        /// <summary>
        /// Thickness added to the zone, the wood top length and the full-length dimension for each
        /// metal front or end panel that is present.
        /// </summary>
        private const float PanelDepth = 2f;
        /// <summary>
        /// Thickness of a wood panel. It is applied on top of PanelDepth wherever a wood panel sits
        /// outside a metal one.
        /// </summary>
        private const float WoodPanelDepth = 0.6875f;

        #endregion Constants_______________________________________________________________________

        #region Enums

        /// <summary>
        /// Chooses the base part (OpenedBase or ClosedBase), the panel overhang below the shelving,
        /// the gusset type and the shelving start height.
        /// </summary>
        public enum BaseType
        {
            Opened = 0,
            Closed = 1
        }

        /// <summary>
        /// Passed only to OpenedBase. A closed base ignores the wheel choice.
        /// </summary>
        public enum WheelType
        {
            Default = 0,
            FourSwivels = 1,
            FourSwivelsTwoLocks = 2
        }

        #endregion

        #region Shelving_____________________________________________________________

        /// <summary>
        /// Z at which the shelving, the gussets and the top edge of the panels start. It takes one
        /// of two fixed values, chosen by the base type.
        /// </summary>
        private double ShelvingZPosition
        {
            get
            {
                return Base.Value == BaseType.Opened ? 7.086 : 3.407;
            }
        }

        #endregion Shelving_____________________________________________________________

        #region Attributes

        /// <summary>
        /// The user-editable options below are Data wrappers, read through .Value by Configure and
        /// by the product builders.
        /// </summary>
        public Data<BaseType> Base = new Data<BaseType>(BaseType.Opened);
        public Data<WheelType> Wheels = new Data<WheelType>(WheelType.Default);
        /// <summary>
        /// Copied into both WoodPanelOption.Color and WoodPanelOption.Finish by Configure, and used
        /// as the color of every wood panel and wood top built here.
        /// </summary>
        public Data<string> WoodPanelColor = new Data<string>(WoodPanelChart.Chestnut.Name);
        /// <summary>
        /// Copied into all four full-back options (SFF, SFM, DFF, DFM) on each Configure, so it
        /// overrides any separate value those options had.
        /// </summary>
        public Data<bool> FullBackPanel = new Data<bool>();

        #endregion Attributes_____________________________________________________________________

        #region Constructor

        /// <summary>
        /// Sets the defaults for a new unit: Galrotor shelving, a 16 shelf depth, a 66 height, and
        /// end panels and card holders switched on.
        /// </summary>
        public WheelBaseSystem()
        {
            GeneralOption.Shelving = "Galrotor";
            DefaultOption.ShelfDepth.Value = 16f;
            DefaultOption.Height.Value = 66f;
            GeneralOption.EndPanels.Value = true;
            GeneralOption.CardHolders.Value = true;
        }

        #endregion Constructor_____________________________________________________________________

        #region Initialize

        public override void InitializeFeatures()
        {
            // The base features are created first, so that the removal below has something to
            // remove.
            base.InitializeFeatures();
            // remove add new row
            RemoveFeature("SHOW_ROW_ADDNEW");
        }

        #endregion Initialize_____________________________________________________________________

        #region Configure

        /// <summary>
        /// Run before drawing and sizing. It pushes the system-level options down into the shared
        /// options, then rebuilds the zone of every carriage, row and section.
        /// </summary>
        public override void Configure()
        {
            // Wood panels are stripped before the wood color is copied, so the later HasWood
            // checks already see the reduced options.
            if (MoClientAccess.NoWoodPanelsAndTopsOption)
            {
                RemoveWoodPanels();
            }

            DoubleFace = true;
            DefaultOption.FullBackSFF.Value = FullBackPanel.Value;
            DefaultOption.FullBackSFM.Value = FullBackPanel.Value;
            DefaultOption.FullBackDFF.Value = FullBackPanel.Value;
            DefaultOption.FullBackDFM.Value = FullBackPanel.Value;
            WoodPanelOption.Color.Value = WoodPanelColor.Value;
            WoodPanelOption.Finish.Value = WoodPanelColor.Value;

            // Each row is configured, and then its zone feeds ConfigureZone. With more than one
            // row, the system zone would end up matching the last row.
            foreach (Row row in GetAllRows())
            {
                ConfigureRow(row);
                ConfigureZone(row.Zone);
            }

            // Set after the loop, so the row and carriage configuration runs before the flag
            // changes.
            FixedOnCarriage = true;
        }

        /// <summary>
        /// Builds the system zone from the row zone, then grows it for panels. Front panels extend
        /// it toward negative Y, and rear panels extend only the height. Example: zone Y 0, height
        /// 40, with front, wood front, end and wood rear panels, gives Y -2.6875 and height 45.375.
        /// </summary>
        private void ConfigureZone(Rectangle zone)
        {
            Zone = new RectangleF(zone.X, zone.Y, zone.Width, zone.Height);

            if (GeneralOption.FrontPanels.Value)
            {
                Zone.Y -= PanelDepth;
                Zone.Height += PanelDepth;
            }

            if (HasWoodFrontPanel())
            {
                Zone.Y -= WoodPanelDepth;
                Zone.Height += WoodPanelDepth;
            }

            if (GeneralOption.EndPanels.Value)
            {
                Zone.Height += PanelDepth;
            }

            if (HasWoodRearPanel())
            {
                Zone.Height += WoodPanelDepth;
            }

            // Widens the zone symmetrically when the panels are wider than the carriage. Example:
            // a zone width of 36 with 36.75 wide panels moves X by -0.375 and gives a width of
            // 36.75. A zone already wider than the panels keeps its width.
            var increasingWidth = (float) Math.Max(GetPanelWidth() - Zone.Width, 0);

            Zone.X -= increasingWidth / 2;
            Zone.Width += increasingWidth;
            // The system's own Width and Height mirror the final zone, including the panel
            // allowances.
            Width = Zone.Width;
            Height = Zone.Height;
        }

        /// <summary>
        /// Widest panel across all carriages. It returns 0 when no carriage yields a panel, for
        /// example when the shelving name matches no panel style.
        /// </summary>
        private double GetPanelWidth()
        {
            return GetAllCarriages()
                .SelectMany(CreatePanels)
                .Select(x => x.Width)
                .DefaultIfEmpty(0)
                .Max();
        }

        /// <summary>
        /// The row zone is overwritten by each carriage in turn, so with several carriages it ends
        /// up matching the last one.
        /// </summary>
        private void ConfigureRow(Row row)
        {
            foreach (Shared.Carriage carriage in row.Carriages)
            {
                ConfigureCarriage(carriage);
                row.Zone = carriage.Zone;
            }
        }

        /// <summary>
        /// Left empty so the base class does not compute a zone. The zone is set by ConfigureZone
        /// during Configure instead.
        /// </summary>
        protected override void InitializeZone(bool doConfigure)
        {
        }

        /// <summary>
        /// Sizes a carriage from its sections and stacks those sections along Y. The carriage is
        /// always marked double-faced and mobile, and the handles on both of its panels are turned
        /// off.
        /// </summary>
        private void ConfigureCarriage(Shared.Carriage carriage)
        {
            carriage.Configure();
            carriage.InitCarriageLength();
            // The section heights must be updated before they are summed below, so that the
            // carriage height includes the open-base Galrotor increase.
            UpdateSectionsLength(carriage);

            var carriageHeight =
                carriage.Sections.Sum(
                    section => GetSectionHeight(section));

            // In this plan the carriage length runs along Y as the zone height, and the carriage
            // width runs along X.
            carriage.Zone.X = 0;
            carriage.Zone.Width = carriage.GetFullWidth();
            carriage.Zone.Height = carriageHeight;
            carriage.Width = carriage.Zone.Width;
            carriage.Height = carriage.Zone.Height;
            carriage.IsDoubleFace = true;
            carriage.IsMobile = true;
            carriage.FrontPanel.Handle.Exists = false;
            carriage.BackPanel.Handle.Exists = false;

            // Each section zone starts where the previous one ended. Example with SmartShelf and
            // two sections of height 24: each is drawn 25.25 tall, so the second starts at Y
            // 25.25.
            float nextSectionPosition = 0;
            foreach (Section section in carriage.Sections)
            {
                ConfigureSection(section);
                section.Zone = new RectangleF(
                    0,
                    nextSectionPosition,
                    carriage.Width,
                    GetSectionHeight(section));
                section.Width = carriage.Width;
                nextSectionPosition += GetSectionHeight(section);
            }
        }

        /// <summary>
        /// Positions the shelves, sets the sway brace for SmartShelf and turns on the height
        /// dimension for every section.
        /// </summary>
        private void ConfigureSection(Section section)
        {
            GroupShelf groupShelf = section.GetGroupShelf();
            foreach (Shelf shelf in groupShelf.Shelfs)
            {
                groupShelf.GetShelfPositionBottom(section, shelf);
            }

            // SmartShelf sections get a sway brace unless they have a full back. Galrotor sections
            // keep whatever HasSwayBrace value they already had.
            if (GeneralOption.Shelving == "SmartShelf")
            {
                section.HasSwayBrace = true;
                if (section.FullBack.Value)
                {
                    section.HasSwayBrace = false;
                }
            }

            section.HasHeightDim = true;
        }

        public override RectangleF GetElevationFullSize(Section section)
        {
            return GetElevationSize(new SectionElevationContext(section));
        }

        /// <summary>
        /// Measures by drawing the full elevation into a bounds-only drawer and returning its
        /// bounds. Because DrawElevation calls Configure, each size query also reconfigures the
        /// system.
        /// </summary>
        public override RectangleF GetElevationSize(ElevationContext context)
        {
            BoundsGraphics2D drawer = new BoundsGraphics2D(true, 3.25f);
            DrawElevation(drawer, context);
            return drawer.GetBounds();
        }

        protected override void ConfigureGroupShelf(GroupShelf groupShelf)
        {
            // The minimum bottom position is set before the base configuration, so that the base
            // logic can use it when placing the shelves.
            groupShelf.MinimumBottomPosition = GetMinimumBottomPosition();
            base.ConfigureGroupShelf(groupShelf);
        }

        /// <summary>
        /// A closed base keeps the lowest shelf at least 3 up. An open base, and any unlisted
        /// value, allow 0.
        /// </summary>
        private float GetMinimumBottomPosition()
        {
            switch (Base.Value)
            {
                case BaseType.Opened: return 0f;
                case BaseType.Closed: return 3f;
                default:
                    return 0f;
            }
        }

        #endregion Configure_____________________________________________________

        #region Build

        /// <summary>
        /// Creates the standard layout: one double-faced DFF carriage in a single row.
        /// </summary>
        public void Build()
        {
            AddCarriages(1, Shared.Carriage.Create(RowTypeEnum.DFF));

            Rows.SetSize(1);
        }

        #endregion Build_________________________________________________________

        #region ShowProperties

        /// <summary>
        /// Opens the 700 by 550 properties window. Cancel returns without calling Save.
        /// </summary>
        public override DialogResult ShowProperties()
        {
            WheelBaseView view = new WheelBaseView(this);
            if (!ConfirmationView.ShowWindow(Title, view, 700, 550))
            {
                return DialogResult.Cancel;
            }
            // Save writes the edited values back to this system only after the dialog is
            // confirmed.
            view.Save();
            return DialogResult.OK;
        }

        #endregion ShowProperties________________________________________________

        #region Render: 3D rendering

        /// <summary>
        /// Renders a new product list, built from the current options, on every call.
        /// </summary>
        public override void Render(IDrawer3D drawer)
        {
            foreach (Product product in CreateProduct())
            {
                product.Render(drawer);
            }
        }

        #endregion Render: 3D rendering__________________________________________

        #region Calculate

        /// <summary>
        /// Each product adds its lines both to the BOM and to a separate MoDraw quote. The MoDraw
        /// quote is appended to the BOM once all products have been added.
        /// </summary>
        public override void Calculate(BOM quote)
        {
            global::MoDraw.Quote moDrawQuote = new global::MoDraw.Quote();
            quote.SetSystemName(GetName());
            moDrawQuote.SetSystem(GetName());
            foreach (Product product in CreateProduct())
            {
                product.Calculate(quote);
                product.Calculate(moDrawQuote);
            }

            quote.Append(moDrawQuote);
        }

        /// <summary>
        /// Flattens the products of every carriage in every row.
        /// </summary>
        private IEnumerable<Product> CreateProduct()
        {
            return GetAllCarriages().
                SelectMany(CreateCarriageProduct);
        }

        /// <summary>
        /// Returns the parts in this order: section parts (base, shelving, top), panels, card
        /// holders, and junction hardware.
        /// </summary>
        private IEnumerable<Product> CreateCarriageProduct(Shared.Carriage carriage)
        {
            IEnumerable<Product> sections = carriage.Sections
                .SelectMany(CreateSectionProduct);

            // The panel sequence is lazy. It is enumerated both by Concat and by
            // CreateCardHolders, and each enumeration builds new panel objects.
            var panels = CreatePanels(carriage);

            IEnumerable<CardHolder> cardHolders = CreateCardHolders(panels);

            var junctionHW = CreateJunctionHWs(carriage);

            return sections
                .Concat(panels)
                .Concat(cardHolders)
                .Concat(junctionHW);
        }

        /// <summary>
        /// One hardware item per carriage, whose count is the number of joints between adjacent
        /// sections. Example: three sections give a count of 2, and one section gives 0.
        /// </summary>
        private IEnumerable<JunctionHW> CreateJunctionHWs(Shared.Carriage carriage)
        {
            yield return new JunctionHW
            {
                Count = carriage.Sections.Count - 1
            };
        }

        /// <summary>
        /// The metal panel of a side is yielded before its wood panel, so LastOrDefault picks the
        /// wood panel when one exists. When no panel exists on a side, it picks null, and the
        /// Create*CardHolders methods then yield nothing for that side.
        /// </summary>
        private IEnumerable<CardHolder> CreateCardHolders(IEnumerable<Panel> panels)
        {
            var frontPanel = panels
                .Where(x => x.Type == Panel.TypeEnum.Front)
                .LastOrDefault();
            var rearPanel = panels
                .Where(x => x.Type == Panel.TypeEnum.Rear)
                .LastOrDefault();

            // The card holder option is read when the sequence is enumerated, not when this method
            // is called.
            if (GeneralOption.CardHolders.Value)
            {
                foreach (CardHolder cardHolder in CreateFrontCardHolders(frontPanel))
                {
                    yield return cardHolder;
                }

                foreach (CardHolder cardHolder in CreateRearCardHolders(rearPanel))
                {
                    yield return cardHolder;
                }
            }
        }

        /// <summary>
        /// Selects the panel style by base type. Any other base value yields no panels.
        /// </summary>
        private IEnumerable<Panel> CreatePanels(Shared.Carriage carriage)
        {
            switch (Base.Value)
            {
                case BaseType.Opened:
                    return CreateOpenedBasePanels(carriage);
                case BaseType.Closed:
                    return CreateClosedBasePanels(carriage);
                default:
                    return new Panel[0];
            }
        }

        /// <summary>
        /// Closed base panels overhang the carriage by 0.375 on each side. Their top lines up with
        /// the shelving top, because they start 2.375 below ShelvingZPosition and are 2.375 taller
        /// than the shelving. Example: with the closed value 3.407, the panel Z is 1.032.
        /// </summary>
        private IEnumerable<Panel> CreateClosedBasePanels(Shared.Carriage carriage)
        {
            var frontPanel = new PanelGalrotor
            {
                Type = Panel.TypeEnum.Front,
                Location = new Point(
                    -0.375,
                    0,
                    ShelvingZPosition - 2.375),
                Orientation = new Orientation(0, 0, 0),
                Width = carriage.GetCarriageWidth() + 0.75f,
                Height = carriage.Sections.FirstOrDefault().GetShelvingHeight() + 2.375,
                Color = ColorOption.System
            };
            // When front panels are off, the metal panel is not yielded, but its depth is first
            // set to 0. The wood panel created next then sits where the metal panel would have
            // been.
            if (GeneralOption.FrontPanels.Value)
            {
                yield return frontPanel;
            }
            else
            {
                frontPanel.Depth = 0;
            }

            if (HasWoodFrontPanel())
            {
                yield return CreateFrontWoodPanel(frontPanel);
            }

            // The rear panel is rotated 180 and anchored at the far corner (carriage width plus
            // the overhang, carriage height), so it mirrors the front panel across the carriage.
            var rearPanel = new PanelGalrotor
            {
                Type = Panel.TypeEnum.Rear,
                Location = new Point(
                    carriage.GetCarriageWidth() + 0.375,
                    carriage.Height,
                    ShelvingZPosition - 2.375),
                Orientation = new Orientation(0, 0, 180),
                Width = carriage.GetCarriageWidth() + 0.75f,
                Height = carriage.Sections.FirstOrDefault().GetShelvingHeight() + 2.375,
                Color = ColorOption.System
            };
            if (GeneralOption.EndPanels.Value)
            {
                yield return rearPanel;
            }
            else
            {
                rearPanel.Depth = 0;
            }

            if (HasWoodRearPanel())
            {
                yield return CreateRearWoodPanel(rearPanel);
            }
        }

        /// <summary>
        /// Open base panel style depends on the shelving name. An unknown name yields no panels.
        /// </summary>
        private IEnumerable<Panel> CreateOpenedBasePanels(Shared.Carriage carriage)
        {
            switch (GeneralOption.Shelving)
            {
                case "Galrotor":
                    return CreateOpenedBaseGalrotorPanels(carriage);
                case "SmartShelf":
                    return CreateOpenedBaseSmartShelfPanels(carriage);
                default:
                    return new Panel[0];
            }
        }

        /// <summary>
        /// Despite the Galrotor name, this builds PanelSmartShelf parts. The overhang here is
        /// 1.375 below the shelving and 0.375 on each side.
        /// </summary>
        private IEnumerable<Panel> CreateOpenedBaseGalrotorPanels(Shared.Carriage carriage)
        {
            // Example: with the open-base value 7.086, the panel Z is 5.711, and a 36 wide
            // carriage gets 36.75 wide panels.
            var frontPanel = new PanelSmartShelf
            {
                Type = Panel.TypeEnum.Front,
                Location = new Point(
                    -0.375,
                    0,
                    ShelvingZPosition - 1.375),
                Orientation = new Orientation(0, 0, 0),
                Width = carriage.GetCarriageWidth() + 0.75f,
                Height = carriage.Sections.FirstOrDefault().GetShelvingHeight() + 1.375,
                Color = ColorOption.System
            };
            if (GeneralOption.FrontPanels.Value)
            {
                yield return frontPanel;
            }
            else
            {
                frontPanel.Depth = 0;
            }

            if (HasWoodFrontPanel())
            {
                yield return CreateFrontWoodPanel(frontPanel);
            }

            var rearPanel = new PanelSmartShelf
            {
                Type = Panel.TypeEnum.Rear,
                Location = new Point(
                    carriage.GetCarriageWidth() + 0.375,
                    carriage.Height,
                    ShelvingZPosition - 1.375),
                Orientation = new Orientation(0, 0, 180),
                Width = carriage.GetCarriageWidth() + 0.75f,
                Height = carriage.Sections.FirstOrDefault().GetShelvingHeight() + 1.375,
                Color = ColorOption.System
            };
            if (GeneralOption.EndPanels.Value)
            {
                yield return rearPanel;
            }
            else
            {
                rearPanel.Depth = 0;
            }

            if (HasWoodRearPanel())
            {
                yield return CreateRearWoodPanel(rearPanel);
            }
        }

        /// <summary>
        /// Copies the metal panel's size and pose, and keeps its type as Front.
        /// </summary>
        private Panel CreateFrontWoodPanel(Panel panel)
        {
            var wood = new PanelWood
            {
                Type = Panel.TypeEnum.Front,
                Location = panel.Location,
                Orientation = panel.Orientation,
                Width = panel.Width,
                Height = panel.Height,
                Color = WoodPanelColor.Value
            };

            // Moves the wood panel outward, in front of the metal panel, by the metal panel's
            // depth. That depth is 0 when the metal panel is not shown.
            wood.Location.Y -= panel.Depth;

            return wood;
        }

        /// <summary>
        /// Places two holders 5.5 either side of the panel's horizontal center and 3 below its top.
        /// They sit on the outer face, one panel depth toward negative Y.
        /// </summary>
        private IEnumerable<CardHolder> CreateFrontCardHolders(Panel panel)
        {
            if (panel == null)
            {
                yield break;
            }

            var addon = new CardHolder
            {
                Location = panel.Location,
                Orientation = panel.Orientation
            };
            // Example: a panel at X -0.375 that is 36.75 wide puts this holder at 12.5 and the
            // next at 23.5, which are 5.5 either side of the center of a 36 wide carriage.
            addon.Location.X += (panel.Width / 2) - 5.5;
            addon.Location.Y -= panel.Depth;
            addon.Location.Z += panel.Height - 3;
            yield return addon;

            var addon2 = new CardHolder
            {
                Location = panel.Location,
                Orientation = panel.Orientation
            };
            addon2.Location.X += (panel.Width / 2) + 5.5;
            addon2.Location.Y -= panel.Depth;
            addon2.Location.Z += panel.Height - 3;
            yield return addon2;
        }

        /// <summary>
        /// Works as for the front holders, but the rear panel is anchored at its far X edge and
        /// turned 180, so X is subtracted and the holders move outward along positive Y.
        /// </summary>
        private IEnumerable<CardHolder> CreateRearCardHolders(Panel panel)
        {
            if (panel == null)
            {
                yield break;
            }
            var addon = new CardHolder
            {
                Location = panel.Location,
                Orientation = panel.Orientation
            };
            // Example: a panel at X 36.375 that is 36.75 wide gives 36.375 - 12.875 = 23.5 here
            // and 12.5 for the next holder, the same X positions as at the front.
            addon.Location.X -= (panel.Width / 2) - 5.5;
            addon.Location.Y += panel.Depth;
            addon.Location.Z += panel.Height - 3;
            yield return addon;

            var addon2 = new CardHolder
            {
                Location = panel.Location,
                Orientation = panel.Orientation
            };
            addon2.Location.X -= (panel.Width / 2) + 5.5;
            addon2.Location.Y += panel.Depth;
            addon2.Location.Z += panel.Height - 3;
            yield return addon2;
        }

        /// <summary>
        /// Rear version of CreateFrontWoodPanel. It keeps the type as Rear and offsets the copy
        /// toward positive Y instead.
        /// </summary>
        private Panel CreateRearWoodPanel(Panel panel)
        {
            var wood = new PanelWood
            {
                Type = Panel.TypeEnum.Rear,
                Location = panel.Location,
                Orientation = panel.Orientation,
                Width = panel.Width,
                Height = panel.Height,
                Color = WoodPanelColor.Value
            };

            // Moves the wood panel past the far face of the metal rear panel, or onto its place
            // when that panel's depth was set to 0.
            wood.Location.Y += panel.Depth;

            return wood;
        }

        private IEnumerable<Panel> CreateOpenedBaseSmartShelfPanels(Shared.Carriage carriage)
        {
            // SmartShelf panels overhang less than Galrotor ones: 0.25 on each side and 0.875
            // below the shelving.
            var frontPanel = new PanelSmartShelf
            {
                Type = Panel.TypeEnum.Front,
                Location = new Point(
                    -0.25,
                    0,
                    ShelvingZPosition - 0.875),
                Orientation = new Orientation(0, 0, 0),
                Width = carriage.GetCarriageWidth() + 0.5f,
                Height = carriage.Sections.FirstOrDefault().GetShelvingHeight() + 0.875,
                Color = ColorOption.System
            };
            if (GeneralOption.FrontPanels.Value)
            {
                yield return frontPanel;
            }
            else
            {
                frontPanel.Depth = 0;
            }

            if (HasWoodFrontPanel())
            {
                yield return CreateFrontWoodPanel(frontPanel);
            }

            // Anchored at the far corner and rotated 180, so it mirrors the front panel with the
            // same 0.25 overhang.
            var rearPanel = new PanelSmartShelf
            {
                Type = Panel.TypeEnum.Rear,
                Location = new Point(
                    carriage.GetCarriageWidth() + 0.25,
                    carriage.Height,
                    ShelvingZPosition - 0.875),
                Orientation = new Orientation(0, 0, 180),
                Width = carriage.GetCarriageWidth() + 0.5f,
                Height = carriage.Sections.FirstOrDefault().GetShelvingHeight() + 0.875,
                Color = ColorOption.System
            };
            if (GeneralOption.EndPanels.Value)
            {
                yield return rearPanel;
            }
            else
            {
                rearPanel.Depth = 0;
            }

            if (HasWoodRearPanel())
            {
                yield return CreateRearWoodPanel(rearPanel);
            }
        }

        /// <summary>
        /// Builds the base under one section, starting at that section's Y along the carriage. Any
        /// base value other than Opened or Closed yields nothing.
        /// </summary>
        private IEnumerable<Product> CreateBaseProduct(Section section)
        {
            float firstSectionPosition = GetSectionY(section);
            switch (Base.Value)
            {
                case BaseType.Opened:
                    // The open base length depends on the shelving (see GetOpenedBaseLenth). The
                    // wheel type is passed only to this base.
                    yield return new OpenedBase
                    {
                        Location = new Point(
                            0,
                            firstSectionPosition,
                            0),
                        Wheels = Wheels.Value,
                        Width = section.Carriage.GetCarriageWidth(),
                        Length = GetOpenedBaseLenth(section),
                        Color = ColorOption.System
                    };
                    break;
                case BaseType.Closed:
                    // A closed base always spans the section plus the carriage's front and back
                    // extras.
                    yield return new ClosedBase
                    {
                        Location = new Point(
                            0,
                            firstSectionPosition,
                            0),
                        Width = section.Carriage.GetCarriageWidth(),
                        Length = section.Carriage.ExtraFront + section.Length + section.Carriage.ExtraBack,
                        Color = ColorOption.System
                    };
                    break;
            }
        }

        /// <summary>
        /// Called from ConfigureCarriage before the carriage height is summed.
        /// </summary>
        private void UpdateSectionsLength(Shared.Carriage carriage)
        {
            foreach (Section section in carriage.Sections)
            {
                UpdateSectionLength(section);
            }
        }

        private void UpdateSectionLength(Section section)
        {
            // The extra 0.1875 section height applies only to an open base on Galrotor. It is
            // added every time a configure pass runs, and the shown code never takes it off.
            if (Base != BaseType.Opened)
            {
                return;
            }
            if (GeneralOption.Shelving != "Galrotor")
            {
                return;
            }

            section.Height += 0.1875f;
        }

        /// <summary>
        /// Galrotor open bases cover only the section length. Other shelving adds the carriage's
        /// front and back extras.
        /// </summary>
        private double GetOpenedBaseLenth(Section section)
        {
            if (GeneralOption.Shelving == "Galrotor")
            {
                return section.Length;
            }

            return section.Carriage.ExtraFront + section.Length + section.Carriage.ExtraBack;
        }

        /// <summary>
        /// Parts of one section, in this order: the base, the shelving, then the optional wood top.
        /// The elevation's front view draws this same list.
        /// </summary>
        private IEnumerable<Product> CreateSectionProduct(Section section)
        {
            return CreateBaseProduct(section)
                .Concat(CreateShelvingProduct(section))
                .Concat(CreateWoodTop(section));
        }

        /// <summary>
        /// Y at which a section starts, found by adding the full length (front extra + length +
        /// back extra) of every section before it. Example: extras of 1 and sections of length 24
        /// put the second section at 26. A section that is not in the carriage gets the total
        /// length of all sections.
        /// </summary>
        private float GetSectionY(Section section)
        {
            Shared.Carriage carriage = section.Carriage;
            float nextSectionY = 0;
            foreach (Section otherSection in carriage.Sections)
            {
                if (otherSection == section)
                {
                    break;
                }
                nextSectionY += carriage.ExtraFront + otherSection.Length + carriage.ExtraBack;
            }

            return nextSectionY;
        }

        private IEnumerable<Product> CreateWoodTop(Section section)
        {
            // On Galrotor the top is 0.75 wider than the carriage and starts 0.35 to the left of
            // it. Elsewhere it matches the carriage width exactly.
            double locationXCorrection = GeneralOption.Shelving == "Galrotor" ? 0.75 : 0;
            float sectionY = GetSectionY(section);
            float length = GeneralOption.Shelving == "Galrotor" ? section.Length : section.Carriage.ExtraFront + section.Length + section.Carriage.ExtraBack;
            // Nothing is produced unless the carriage has a wood top. The locals above are
            // computed but not used in that case.
            if (!section.Carriage.HasWoodTop())
            {
                yield break;
            }

            double locationX = GeneralOption.Shelving == "Galrotor" ? -0.35 : 0;
            // The top is placed on top of the shelving.
            double locationZ = ShelvingZPosition + section.ShelvingHeight.Value;

            // Only the first section's top reaches over the front panels, and only the last
            // section's top reaches over the rear panels. A wood panel sits outside a metal one,
            // so both depths are added, as in ConfigureZone.
            if (HasWoodFrontPanel() && section == section.Carriage.Sections.FirstOrDefault())
            {
                length += WoodPanelDepth;
                sectionY -= WoodPanelDepth;
            }
            if (GeneralOption.FrontPanels.Value && section == section.Carriage.Sections.FirstOrDefault())
            {
                length += PanelDepth;
                sectionY -= PanelDepth;
            }

            if (HasWoodRearPanel() && section == section.Carriage.Sections.LastOrDefault())
            {
                length += WoodPanelDepth;
            }
            if (GeneralOption.EndPanels.Value && section == section.Carriage.Sections.LastOrDefault())
            {
                length += PanelDepth;
            }

            // Example: on Galrotor with a 36 wide carriage, the top is 36.75 wide and spans X from
            // -0.35 to 36.4.
            yield return new GalrotorWoodTop
            {
                Location = new Point(
                    locationX,
                    sectionY,
                    locationZ),
                Width = section.Carriage.GetCarriageWidth() + locationXCorrection,
                Length = length,
                ShelvingHeight = section.ShelvingHeight.Value,
                Color = WoodPanelColor.Value
            };
        }

        /// <summary>
        /// Places the shelving at the section's Y and at ShelvingZPosition. Galrotor also gets a
        /// pair of gussets matching the base type, and any other shelving name yields nothing.
        /// </summary>
        private IEnumerable<Product> CreateShelvingProduct(Section section)
        {
            float y = GetSectionY(section);
            switch (GeneralOption.Shelving)
            {
                case "Galrotor":
                    yield return new GalrotorSection
                    {
                        Location = new Point(0, y, ShelvingZPosition),
                        Section = section,
                        Color = ColorOption.System
                    };
                    // One gusset sits at the near corner. The other is turned 180 and anchored at
                    // the far corner (carriage width, section end), so the pair covers both ends
                    // of the section.
                    switch (Base.Value)
                    {
                        case BaseType.Opened:
                            yield return new GussetOpened
                            {
                                Location = new Point(0, y, ShelvingZPosition),
                                Orientation = new Orientation(90, 0, 0),
                                Width = section.Carriage.GetCarriageWidth(),
                                Color = ColorOption.System
                            };
                            yield return new GussetOpened
                            {
                                Location = new Point(
                                    section.Carriage.GetCarriageWidth(),
                                    y + section.Length,
                                    ShelvingZPosition),
                                Orientation = new Orientation(90, 0, 180),
                                Width = section.Carriage.GetCarriageWidth(),
                                Color = ColorOption.System
                            };
                            break;
                        case BaseType.Closed:
                            yield return new GussetClosed
                            {
                                Location = new Point(0, y, ShelvingZPosition),
                                Orientation = new Orientation(90, 0, 0),
                                Width = section.Carriage.GetCarriageWidth(),
                                Color = ColorOption.System
                            };
                            yield return new GussetClosed
                            {
                                Location = new Point(
                                    section.Carriage.GetCarriageWidth(),
                                    y + section.Length,
                                    ShelvingZPosition),
                                Orientation = new Orientation(90, 0, 180),
                                Width = section.Carriage.GetCarriageWidth(),
                                Color = ColorOption.System
                            };
                            break;
                    }
                    break;
                case "SmartShelf":
                    // SmartShelf shelving starts after the carriage's front extra, while Galrotor
                    // shelving starts at the section's Y.
                    yield return new SmartShelfSection
                    {
                        Location = new Point(0, y + section.Carriage.ExtraFront, ShelvingZPosition),
                        Section = section,
                        Color = ColorOption.System
                    };
                    break;
            }
        }

        #endregion

        #region Layout: 2D plan generation

        /// <summary>
        /// The layout is drawn first. The name is then placed 5.5 in from the system's X and 5.5
        /// above the bottom edge of the zone.
        /// </summary>
        protected override void DrawPlan(IGraphics2D drawer)
        {
            DrawLayout(drawer);
            DrawName(drawer, X + 5.5f, Zone.Y + Zone.Height - 5.5f);
        }

        /// <summary>
        /// The no-wood warning is drawn after all rows, so it appears over them.
        /// </summary>
        private void DrawLayout(IGraphics2D drawer)
        {
            foreach (Row row in GetRows())
            {
                DrawLayoutRow(drawer, row);
            }
            DrawPlan_NoWoodWarning(drawer);
        }

        /// <summary>
        /// Returns true at the first wood front panel, wood rear panel or carriage with a wood top
        /// it finds, checked in that order.
        /// </summary>
        protected override bool HasAnyWoodPanels()
        {
            if (HasWoodFrontPanel())
            {
                return true;
            }

            if (HasWoodRearPanel())
            {
                return true;
            }

            foreach ( Section section in GetAllSections() )
            {
                if (section.Carriage.HasWoodTop())
                {
                    return true;
                }
            }
            return false;
        }

        private void DrawLayoutRow(IGraphics2D drawer, Row row)
        {
            row.DrawSelected(drawer, 0, 0);
            foreach (Shared.Carriage carriage in row.Carriages)
            {
                DrawLayoutCarriage(drawer, carriage);
            }
        }

        /// <summary>
        /// Draws the sections, then the panels, then the selection, then the three dimensions. The
        /// dimensions come last so that they draw over the parts.
        /// </summary>
        private void DrawLayoutCarriage(
            IGraphics2D drawer,
            Shared.Carriage carriage)
        {
            foreach ( Section section in carriage.Sections )
            {
                DrawLayoutSection(
                    drawer,
                    section);
            }

            DrawLayoutCarriagePanels(
                drawer,
                carriage);
            carriage.DrawSelected(
                drawer,
                0,
                0);
            DrawLayoutDimensionCarriage(
                drawer,
                carriage);
            DrawLayoutDimensionFullLength(
                drawer,
                carriage);
            DrawLayoutDimensionFullWidth(
                drawer,
                carriage);
        }

        /// <summary>
        /// The panels are rebuilt from the current options and drawn through an ExtensionDrawer
        /// tied to this system.
        /// </summary>
        private void DrawLayoutCarriagePanels(
            IGraphics2D drawer,
            Shared.Carriage carriage)
        {
            foreach (Panel panel in CreatePanels(carriage))
            {
                panel.Draw(
                    new ExtensionDrawer(
                        drawer,
                        this));
            }
        }

        /// <summary>
        /// Draws one section at its zone origin, then its frame and its selection outline over the
        /// same zone.
        /// </summary>
        private void DrawLayoutSection(
            IGraphics2D drawer,
            Section section)
        {
            RectangleF zoneDrawer = section.Zone;

            // Splits the extra drawn height evenly between both ends. Example: SmartShelf adds
            // 1.25, so each end gets 0.625. Galrotor gives 0.
            float extra = (GetSectionHeight(section) - section.Height) / 2;
            section.ExtraLeft = extra;
            section.ExtraRight = extra;
            section.Draw(
                drawer,
                zoneDrawer.X,
                zoneDrawer.Y,
                true);
            // The extras are reset right after drawing, so the frame, the selection and any later
            // use of the section see 0.
            section.ExtraLeft = 0;
            section.ExtraRight = 0;
            DrawSectionFrame(
                drawer,
                section);
            section.DrawSelected(
                drawer,
                zoneDrawer.X,
                zoneDrawer.Y,
                zoneDrawer.Width,
                zoneDrawer.Height);
        }

        /// <summary>
        /// Unknown shelving names draw no frame.
        /// </summary>
        private void DrawSectionFrame(IGraphics2D drawer, Section section)
        {
            switch (GeneralOption.Shelving)
            {
                case "SmartShelf":
                    DrawSectionFrameSmartShelf(drawer, section);
                    break;
                case "Galrotor":
                    DrawSectionFrameGalrotor(drawer, section);
                    break;
                default:
                    break;
            }
        }

        /// <summary>
        /// Builds frames for this one section and draws each one with a 1.25 frame size, starting
        /// after the carriage's front extra.
        /// </summary>
        private void DrawSectionFrameSmartShelf(IGraphics2D drawer, Section section)
        {
            RectangleF zoneDrawer = section.Zone;
            AbstractShelving shelving = section.Shelving;

            var sections = new GenericCollection<Section> {section};
            FrameCollection frames = FrameService.Build(sections);

            var y = zoneDrawer.Y + section.Carriage.ExtraFront;
            foreach (FrameSection frame in frames)
            {
                shelving.DrawFrames(
                    drawer,
                    0,
                    y,
                    frame,
                    1.25f);
                // For SmartShelf, GetSectionHeight minus 1.25 is the section's own height.
                // Example: a section of height 24 puts the frames 24 apart.
                y += GetSectionHeight(section) - 1.25f;
            }
        }

        /// <summary>
        /// Draws the Galrotor frame at X 0 and at the section zone's Y.
        /// </summary>
        private static void DrawSectionFrameGalrotor(IGraphics2D drawer, Section section)
        {
            RectangleF zoneDrawer = section.Zone;
            // This assumes Galrotor shelving. A different shelving type here would make the cast
            // return null and throw.
            GalrotorShelving shelving = section.Shelving as GalrotorShelving;
            shelving.DrawFrame(
                drawer,
                section,
                0,
                zoneDrawer.Y);
        }

        #endregion

        #region Annotations

        /// <summary>
        /// Rebuilds the list from scratch each time, then applies the show and hide state. Only the
        /// three carriage dimensions and the named comments are kept.
        /// </summary>
        public override void BuildSubObjects()
        {
            Annotations annotations = Annotations();
            SubObjects.Clear();
            SubObjects.Add(annotations.DimCarriageLength);
            SubObjects.Add(annotations.DimFullWidth);
            SubObjects.Add(annotations.DimFullLength);
            SubObjects.AddRange(annotations.NamedCommentAnnotations.Select(x => x.Comment));
            ShowHideSubObjects();
        }

        #endregion

        #region Drawing: Various details drawing methods

        /// <summary>
        /// Drawn and stacked section height. SmartShelf adds 1.25 to the section's height, and
        /// other shelving uses the height as is.
        /// </summary>
        private float GetSectionHeight(Section section)
        {
            if (GeneralOption.Shelving == "SmartShelf")
            {
                return section.Height + 1.25f;
            }

            return section.Height;
        }

        /// <summary>
        /// Overall length including panels. The height variable collects what is added in front and
        /// depth what is added at the rear. Example: front panels plus a wood rear panel give a
        /// dimension from -2 to carriage height + 0.6875.
        /// </summary>
        private void DrawLayoutDimensionFullLength(
            IGraphics2D drawer,
            Shared.Carriage carriage)
        {
            Dimension2D dimension = GetAnnotationManager().Annotations().DimFullLength;
            float height = 0;
            float depth = 0;

            if (GeneralOption.FrontPanels.Value)
            {
                height += PanelDepth;
            }
            if (GeneralOption.EndPanels.Value)
            {
                depth += PanelDepth;
            }
            if (HasWoodFrontPanel())
            {
                height += WoodPanelDepth;
            }
            if (HasWoodRearPanel())
            {
                depth += WoodPanelDepth;
            }

            // With no panels on either side the overall length equals the carriage length, so this
            // dimension is hidden rather than drawn again.
            if (height + depth > 0)
            {
                dimension.eDimension = Dimension2D.EnumDimension.Vertical;
                dimension.PtA.Create(
                    0,
                    0 - height);
                dimension.PtB.Create(
                    0,
                    carriage.Height + depth);
                dimension.SetDefaultTextPosition(
                    -35,
                    0);
                dimension.Draw(drawer);
                dimension.IsVisible = true;
            }
            else
            {
                dimension.IsVisible = false;
            }
        }

        /// <summary>
        /// Always drawn, spanning the bare carriage from 0 to its height, and placed 15 out so that
        /// it sits inside the full-length dimension at 35.
        /// </summary>
        private void DrawLayoutDimensionCarriage(
            IGraphics2D drawer,
            Shared.Carriage carriage)
        {
            Dimension2D dimension = GetAnnotationManager().Annotations().DimCarriageLength;
            dimension.eDimension = Dimension2D.EnumDimension.Vertical;
            dimension.PtA.Create(
                0,
                0);
            dimension.PtB.Create(
                0,
                carriage.Height);
            dimension.SetDefaultTextPosition(
                -15,
                0);
            dimension.Draw(drawer);
        }

        /// <summary>
        /// Spans the carriage width at the far Y edge, with the text placed 15 off the line.
        /// </summary>
        private void DrawLayoutDimensionFullWidth(
            IGraphics2D drawer,
            Shared.Carriage carriage)
        {
            Dimension2D dimension = GetAnnotationManager().Annotations().DimFullWidth;
            dimension.eDimension = Dimension2D.EnumDimension.Horizontal;
            dimension.PtA.Create(
                0,
                carriage.Height);
            dimension.PtB.Create(
                carriage.GetCarriageWidth(),
                carriage.Height);
            dimension.SetDefaultTextPosition(
                0,
                15);
            dimension.Draw(drawer);
        }

        #endregion

        #region Elevation

        /// <summary>
        /// The C elevation is drawn as a side view.
        /// </summary>
        public override float DrawElevationC(
            IGraphics2D drawer,
            ElevationContext context,
            float x)
        {
            return DrawElevationSide(
                       drawer,
                       context,
                       x);
        }

        /// <summary>
        /// Draws the views from left to right: an optional front view with panels, a left side view
        /// for double-faced groups, a front view without panels, a right side view, then the floor
        /// and the legend. Each step starts 15 past the x returned by the previous one.
        /// </summary>
        public override void DrawElevation(
            IGraphics2D drawer,
            ElevationContext context)
        {
            GroupShelf groupShelf = context.Section.GetGroupShelf();
            // Configure runs again here so that the drawing reflects the current options. It also
            // reapplies the open-base Galrotor height increase each time it runs.
            context.IsZone = true; // use zone spacing
            Configure();
            drawer.SetOriginMatrix();
            Legend.Instance.Clear();
            AddNoWoodLegend();
            float offset = 0;
            // The view with panels is drawn only when front panels are on, starting at 5. Without
            // it, the next view starts at 15.
            if (GeneralOption.FrontPanels.Value)
            {
                offset = DrawElevationFront(
                    drawer,
                    context,
                    offset + 5,
                    true);
            }

            // SectionLeft is set only while the left side view is drawn, because the side title
            // reads it to choose between LEFT and RIGHT.
            if (groupShelf.IsDoubleFace)
            {
                context.SectionLeft = true;
                offset = DrawElevationSide(
                    drawer,
                    context,
                    offset + 15);
                context.SectionLeft = false;
                offset += 15;
            }

            offset = DrawElevationFront(
                drawer,
                context,
                offset + 15,
                false);

            // Galrotor views get extra spacing before the right side view.
            if (GeneralOption.Shelving == "Galrotor")
            {
                offset += 15;
            }
            offset = DrawElevationSide(
                drawer,
                context,
                offset + 15);
            // The floor starts at -5 and runs to 15 past the last view. The legend begins 15
            // further along, level with the top of the shelving.
            var floorOffset = offset + 15;
            DrawElevation_Floor(
                drawer,
                -5,
                floorOffset);
            Legend.Instance.Draw(
                drawer,
                floorOffset + 15,
                GetFloorHeight() + context.Section.Carriage.CarriageHeight() + context.Section.ShelvingHeight.Value);
        }

        /// <summary>
        /// Wraps the 2D drawer in an ExtensionDrawer so that products can draw through the IDrawer
        /// interface.
        /// </summary>
        protected float DrawElevationFront(
            IGraphics2D drawer,
            ElevationContext context,
            float x,
            bool withPanel)
        {
            return DrawElevationFront(
                (IDrawer)new ExtensionDrawer(
                    drawer,
                    this),
                context,
                x,
                withPanel);
        }

        /// <summary>
        /// Draws the section's parts in front view at x. With withPanel it also draws the front
        /// panels and card holders. Either way it returns x plus the carriage width.
        /// </summary>
        private float DrawElevationFront(IDrawer drawer, ElevationContext context, float x, bool withPanel)
        {
            float width = context.Section.Carriage.GetCarriageWidth();
            drawer.Save();
            drawer.Translate(x, 0);
            if (withPanel)
            {
                // Dimension and comment drawing are switched off globally while the parts draw in
                // the view with panels. They are switched back on before the view's own dimension
                // is drawn.
                Dimension2D.DoDraw = false;
                Comment2D.DoDraw = false;
            }
            foreach (Product product in CreateSectionProduct(context.Section))
            {
                product.DrawFront(drawer);
            }

            // depthRatio is the panel overhang on each side. Example: a 36.75 wide panel on a 36
            // wide carriage gives 0.375, so the dimension starts at -0.375.
            var panelWidth = GetPanelWidth();
            var depthRatio = (panelWidth - width) / 2;
            if (withPanel)
            {
                // Only front panels are drawn here. The card holders follow the last of them,
                // which is the wood panel when one exists.
                var frontPanels = CreatePanels(context.Section.Carriage).Where(j => j.Type == Panel.TypeEnum.Front).ToList();
                var parts = frontPanels.OfType<Product>().ToList();
                if (GeneralOption.CardHolders.Value)
                {
                    var cardHolders = CreateFrontCardHolders(frontPanels.LastOrDefault());

                    parts.AddRange(cardHolders);
                }

                foreach (Product panel in parts)
                {
                    panel.DrawFront(drawer);
                }
            }
            // Reset to true on both paths, so the flags are on after this call whatever they were
            // before it.
            Dimension2D.DoDraw = true;
            Comment2D.DoDraw = true;

            if (withPanel)
            {
                drawer.DrawDimensionHorizontal(
                    "H1",
                    -depthRatio,
                    10,
                    panelWidth,
                    -15,
                    "");
                drawer.DrawString(
                    "FRONT VIEW\nWITH PANEL",
                    panelWidth / 2,
                    context.Section.ShelvingHeight.Value + 22);
            }
            else
            {
                drawer.DrawDimensionHorizontal(
                    "H1",
                    0,
                    10,
                    width,
                    -15,
                    "");
                drawer.DrawString(
                    "FRONT VIEW\nWITHOUT PANEL",
                    panelWidth / 2,
                    context.Section.ShelvingHeight.Value + 22);
            }

            drawer.Restore();
            // The return adds only the carriage width, not the panel width, so wider panels reach
            // slightly into the gap before the next view.
            return x + width;
        }

        protected float DrawElevationSide(IGraphics2D drawer, ElevationContext context, float x)
        {
            return DrawElevationSide(
                context,
                x,
                new ExtensionDrawer(
                    drawer,
                    this));
        }

        /// <summary>
        /// Draws the shelving and then the base from the side, 10 past x. It returns x plus 10 plus
        /// the section length, and that result positions the next view.
        /// </summary>
        private float DrawElevationSide(ElevationContext context, float x, IDrawer drawer)
        {
            drawer.Save();
            drawer.Translate(x + 10f, 0);
            // HasLeft is set to true on the shared context and is not reset afterward.
            context.HasLeft = true;
            foreach (Product product in CreateShelvingProduct(context.Section))
            {
                product.DrawSide(drawer);
            }

            foreach (Product product in CreateBaseProduct(context.Section))
            {
                product.DrawSide(drawer);
            }

            DrawElevationSideDimensionTop(drawer, context);
            DrawElevationSideDimensionShelvingHeight(drawer, context);
            DrawElevationSideDimensionOverall(drawer, context);
            DrawElevationSideTitle(drawer, context);

            drawer.Restore();
            return x + 10f + context.Section.Length;
        }

        /// <summary>
        /// Centers the title over the side view at half the section height and 25 above the
        /// shelving. The group's colored title is drawn 5 below it.
        /// </summary>
        private void DrawElevationSideTitle(IDrawer drawer, ElevationContext context)
        {
            float x = context.Section.Height / 2;
            float y = context.Section.ShelvingHeight.Value + 25;
            GroupShelf groupShelf = context.Section.GetGroupShelf();
            if (context.SectionLeft)
            {
                string title = $"LEFT SIDE VIEW ({groupShelf.GetLeftName()})";
                drawer.DrawString(title, x, y);
            }
            else
            {
                string title = $"RIGHT SIDE VIEW ({groupShelf.GetRightName()})";
                drawer.DrawString(title, x, y);
            }
            drawer.Save();
            drawer.Translate(x, y - 5);

            groupShelf.DrawTitleWithColor(drawer as IGraphics2D, context.GetSide());
            drawer.Restore();
        }

        /// <summary>
        /// The overall dimension runs from the floor to the highest shelving start plus the
        /// shelving height. It is placed 20 out so that it clears the shelving height dimension at
        /// 10.
        /// </summary>
        private void DrawElevationSideDimensionOverall(IDrawer drawer, ElevationContext context)
        {
            // Every shelving product built here uses ShelvingZPosition as its Z, so this maximum
            // is that start height. It is 0 if no shelving product is built.
            var max = CreateShelvingProduct(context.Section).Select(x => x.Location.Z).DefaultIfEmpty(0).Max();
            drawer.DrawDimensionVertical("V1", context.Section.Height, 0, max + context.Section.ShelvingHeight.Value, 20, "");
        }

        /// <summary>
        /// Measures only the shelving itself, from where it starts up by its height.
        /// </summary>
        private void DrawElevationSideDimensionShelvingHeight(IDrawer drawer, ElevationContext context)
        {
            var max = CreateShelvingProduct(context.Section).Select(x => x.Location.Z).DefaultIfEmpty(0).Max();
            drawer.DrawDimensionVertical(
                "V1",
                context.Section.Height,
                max,
                context.Section.ShelvingHeight.Value,
                10,
                "");
        }

        /// <summary>
        /// Horizontal dimension across the top of the shelving, spanning the section height used
        /// for the side view's width.
        /// </summary>
        private void DrawElevationSideDimensionTop(IDrawer drawer, ElevationContext context)
        {
            var max = CreateShelvingProduct(context.Section).Select(x => x.Location.Z).DefaultIfEmpty(0).Max();
            max += context.Section.ShelvingHeight.Value;
            drawer.DrawDimensionHorizontal("H1", 0, max, context.Section.Height, 5, "");
        }
        #endregion _____________________________________________________________

        #region XXXCarriageProperties_______________________

        /// <summary>
        /// Always returns false for this system.
        /// </summary>
        public override bool ShowCarriageProperties()
        {
            return false;
        }

        #endregion

        #region XXXSectionProperties________________________

        /// <summary>
        /// Always returns false for this system.
        /// </summary>
        public override bool ShowSectionProperties()
        {
            return false;
        }

        #endregion

        #region Validation_______________________________________________________

        /// <summary>
        /// Runs the wood panel check once, then each section's own validation.
        /// </summary>
        public override void Validate()
        {
            ValidateAnyWoodPanels();
            foreach (Section section in GetAllSections())
            {
                section.Validate();
            }
        }

        #endregion Validation_____________________________________________________

        #region Text_____________________________________________________________

        public override string ToString()
        {
            return Title;
        }

        /// <summary>
        /// Builds a summary from the base, the shelving, the single or double face and the carriage
        /// length. Example: an open double-faced unit gives "Opened &lt;shelving&gt; DF &lt;length
        /// text&gt; &lt;sub length text&gt;".
        /// </summary>
        public override string Description()
        {
            CarriageLength length = GeneralOption.CarriageLength.Value;
            string baseType = Base.Value == BaseType.Opened ? "Opened" : "Closed";
            string doubleFace = DoubleFace ? "DF" : "SF";
            return $"{baseType} {Shelving()} {doubleFace}" +
                $" {length.LengthText} {length.SubLengthText}";
        }
        /// <summary>
        /// Beyond the base removal, a wood canopy top is cleared to None. Other canopy types are
        /// left unchanged.
        /// </summary>
        protected override void RemoveWoodPanels()
        {
            base.RemoveWoodPanels();
            if (GeneralOption.CanopyTopType.Value == CanopyTop.TypeEnum.Wood)
            {
                GeneralOption.CanopyTopType.Value = CanopyTop.TypeEnum.None;
            }
        }
        #endregion
    }
}
