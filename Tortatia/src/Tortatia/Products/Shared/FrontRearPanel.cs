/*
 * Models one front or rear panel of a cabinet carriage. It adds the panel's parts to a bill of
 * materials, draws it in plan, front elevation and side elevation, and renders it in 3D. SetParent
 * must run first: it stores the owning Carriage and links the option objects to system-wide and
 * carriage-level defaults, and most other members dereference Carriage. Panel geometry is rebuilt
 * on every call: CreateMetalPanel returns a SlatPanel when the fixed system puts a slat wall on
 * this side, otherwise a plain LargePanel. Total depth stacks three layers: metal panel, optional
 * wood panel and optional up-front section. Each drawing method offsets these layers by their
 * depths.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using Tortatia.MoMoney;
using Tortatia.MoSystems.Stationary;
using Tortatia.MoSystems.UpFront;
using Tortatia.MoSystems.Electrical;
using Tortatia.MoDesigner;
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing3D;
using static Foundation.UnitSystem;
using Tortatia.Config;
using ProductsNET;
using Utils.AddIns;
using Utils.Core;
using Tortatia.MoSystems.Galrotor;

namespace Tortatia.Products.Shared
{
    ///<summary>Front/Rear panel of a regular system cabinet</summary>
    public class FrontRearPanel : BaseObject
    {
        /// <summary>
        /// Height given to the upper piece when CreatePanelMosaic splits a panel taller than
        /// MAX_PANEL_HEIGHT; the lower piece gets the remainder.
        /// </summary>
        public const float DEFAULT_PANEL_HEIGHT = 96;
        public const float MAX_PANEL_HEIGHT = 113;

        /// <summary>
        /// Owning carriage, assigned only by SetParent; it stays null until then, and Config,
        /// CalculateBOM, the Has* checks and all drawing go through it.
        /// </summary>
        protected Carriage Carriage;

        /// <summary>
        /// Linked by SetParent to Carriage.CardHolders; HasCardHolders also requires the side and
        /// dual-access rules to allow holders.
        /// </summary>
        public CustomOption<bool> CardHolders = new CustomOption<bool>();
        public CustomOption<bool> Exists = new CustomOption<bool>();
        /// <summary>
        /// Whether the handle exists drives handle drawing and rendering, GetHandleDepth and
        /// IsMobile; SetParent passes this panel to it as its parent.
        /// </summary>
        public Handle Handle = new Handle();
        public CustomOption<bool> RangeFinders = new CustomOption<bool>();
        public UpFrontSection UpFrontSection = new UpFrontSection();
        public WoodPanelOption WoodPanelOption = new WoodPanelOption();
        /// <summary>
        /// Slat wall accessory placements; CreateSlatPanel hands this same collection object to the
        /// SlatPanel it builds, and Copy deep-copies its entries.
        /// </summary>
        public GenericCollection<SlatWallAccessoryPlacement> SlatWallAccessories = new GenericCollection<SlatWallAccessoryPlacement>();

        /// <summary>
        /// Raw width as set by SetWidth; GetWidth reports 0 instead whenever the panel does not
        /// exist.
        /// </summary>
        public float Width;
        /// <summary>
        /// Depth of the metal panel alone; GetDepth adds the wood panel and up-front section depths
        /// on top of it.
        /// </summary>
        public float Depth;
        public float Height;
        public bool IsFront;
        /// <summary>
        /// Set by DrawFront to the (x, y) of the latest front elevation; excluded from
        /// serialization.
        /// </summary>
        [Utils.Serializer.ExcludeField]
        public PointF ElevationOrigin;

        /// <summary>
        /// Adds nothing when the panel does not exist. Otherwise it adds card holders, a range
        /// finder, up-front section items and slat wall accessories, in that order.
        /// </summary>
        public void CalculateBOM(BOM BOM)
        {
            // One CardHolder instance is reused, so its CalculateBOM runs once per face: twice on
            // a double-face carriage, once otherwise.
            CardHolder CardHolder = new CardHolder();
            RangeFinder RangeFinder = new RangeFinder();

            if (!HasPanel())
            {
                return;
            }

            for (int i = 1; i <= GetSideCount(); i++)
            {
                if (HasCardHolders())
                {
                    CardHolder.CalculateBOM(BOM);
                }
            } // i

            // Reads the carriage-level option directly, independently of HasCardHolders and of the
            // panel's side.
            if (Carriage.RangeFinders.Value)
            {
                RangeFinder.CalculateBOM(BOM);
            }

            if (UpFrontSection.Exists)
            {
                UpFrontCalculator.Calculate(BOM, this);
            }

            CalculateSlatWallAccessories(BOM);
        }

        /// <summary>
        /// Prices accessories only when this side has a slat panel. It skips null placements,
        /// placements with no accessory, and placements whose row and slot do not exist on the
        /// panel built from the current dimensions.
        /// </summary>
        private void CalculateSlatWallAccessories(BOM quote)
        {
            SlatPanel Panel = CreateSlatPanel();
            if (Panel == null)
            {
                return;
            }

            foreach (SlatWallAccessoryPlacement Placement in SlatWallAccessories)
            {
                var Accessory = Placement?.GetAccessory();
                if (Accessory == null || Panel.GetSlot(Placement.Row, Placement.Slot) == null)
                {
                    continue;
                }

                Accessory.CalculateBOM(quote, GetSlatWallAccessoryColor(Placement));
            }
        }

        /// <summary>
        /// Uses the placement's own color when set. Otherwise it falls back to the system panel
        /// color, and to an empty string when there is no carriage, no system or no color.
        /// </summary>
        private string GetSlatWallAccessoryColor(SlatWallAccessoryPlacement placement)
        {
            if (!string.IsNullOrEmpty(placement.Color))
            {
                return placement.Color;
            }

            var parentSystem = Carriage?.System;
            return parentSystem?.GetPanelColor() ?? "";
        }

        /// <summary>
        /// Both branches let the system configure the panel. For a missing panel, Height and Depth
        /// are zeroed afterwards so it adds no depth to later layout. The handle name is then
        /// copied from the carriage's handle option, which requires SetParent to have run.
        /// </summary>
        public void Config()
        {
            if (HasPanel())
            {
                Carriage.System.ConfigurePanel(this, Carriage);
            }
            else
            {
                Carriage.System.ConfigurePanel(this, Carriage);
                Height = 0;
                Depth = 0;
            }

            Handle.Name = this.Carriage.HandleOption.Value.Name;
        }

        /// <summary>
        /// Copies the existence flag, the wood panel and up-front options, and a new copy of each
        /// slat accessory placement. The list is cleared first, so the result replaces the existing
        /// placements rather than adding to them. Dimensions, handle, card holder and range finder
        /// options are left untouched.
        /// </summary>
        public void Copy(FrontRearPanel source)
        {
            Exists.Copy(source.Exists);
            WoodPanelOption.Copy(source.WoodPanelOption);
            UpFrontSection.Copy(source.UpFrontSection);
            SlatWallAccessories.Clear();
            foreach (SlatWallAccessoryPlacement Placement in source.SlatWallAccessories)
            {
                SlatWallAccessoryPlacement Copy = new SlatWallAccessoryPlacement();
                Copy.Copy(Placement);
                SlatWallAccessories.Add(Copy);
            }
        }

        /// <summary>
        /// Centers the handle horizontally on the panel and places it at the system's handle height
        /// above Y; it does nothing when the handle is absent.
        /// </summary>
        public void DrawHandle(IGraphics2D G, Carriage Carriage, float X, float Y, bool IsDoubleFace)
        {
            if (!Handle.Exists)
            {
                return;
            }

            Handle.DrawElevationA(G, Carriage, X + GetWidth() / 2, Y + GetHandleHeight(), IsDoubleFace);
        }

        /// <summary>
        /// Front layout stacks outward-to-inward from y: up-front section at y, wood panel after
        /// the up-front depth, metal panel after both. For example, with wood depth 0.6875 and
        /// up-front depth 2, the metal panel starts at y + 2.6875. The rear layout runs the other
        /// way: metal at y, then wood at y + extra + Depth, then up-front after the wood.
        /// </summary>
        public void DrawPlan(IGraphics2D drawer, float x, float y, bool isFront = true, float extra = 0)
        {
            if (!HasPanel()) return;

            if (isFront)
            {
                float PanelY = y + GetWoodPanelDepth() + UpFrontSection.GetUpFrontDepth();

                CreateMetalPanel().DrawLayout(drawer, x, PanelY);
                DrawLayoutAccessories(drawer, x, PanelY, true);

                if (HasWoodPanel())
                {
                    CreateWoodPanel().DrawLayout(drawer, x, y + UpFrontSection.GetUpFrontDepth());
                }

                if (UpFrontSection.Exists)
                {
                    UpFrontSection.DrawLayout(drawer, x, y);
                }
            }
            else
            {
                CreateMetalPanel().DrawLayout(drawer, x, y);
                DrawLayoutAccessories(drawer, x, y, false);

                if (HasWoodPanel())
                {
                    CreateWoodPanel().DrawLayout(drawer, x, y + extra + Depth);
                }

                if (UpFrontSection.Exists)
                {
                    UpFrontSection.DrawLayout(drawer, x, y + extra + Depth + GetWoodPanelDepth());
                }
            }

            if (Handle.Exists)
            {
                if (isFront)
                {
                    // Front handles sit on the outer edge at y. Rear handles sit past every rear
                    // layer, including the extra gap.
                    Handle.DrawPlan(drawer, x + GetWidth() / 2, y, true);
                }
                else
                {
                    Handle.DrawPlan(drawer, x + GetWidth() / 2, y + extra + Depth + GetWoodPanelDepth() + UpFrontSection.GetUpFrontDepth(), false);
                }
            }
        }

        /// <summary>
        /// Save/Restore confine the transform to the accessory drawing. For a rear panel the origin
        /// moves to the opposite corner and both axes are flipped, so the same top-view drawing
        /// faces the other way.
        /// </summary>
        private void DrawLayoutAccessories(IGraphics2D drawer, float x, float y, bool isFront)
        {
            SlatPanel Panel = CreateSlatPanel();
            if (Panel == null)
            {
                return;
            }

            drawer.Save();
            if (isFront)
            {
                drawer.Translate(x, y);
            }
            else
            {
                drawer.Translate(x + GetWidth(), y + Depth);
                drawer.Scale(-1, -1);
            }
            Panel.DrawTopAccessories(drawer);
            drawer.Restore();
        }

        public Carriage GetCarriage()
        {
            return Carriage;
        }

        public float GetMetalPanelDepth()
        {
            return Depth;
        }

        /// <summary>
        /// Sum of the three stacked layers; for example, metal 1 plus wood 0.6875 with no up-front
        /// section gives 1.6875.
        /// </summary>
        public float GetDepth()
        {
            return GetMetalPanelDepth() + GetWoodPanelDepth() + UpFrontSection.GetUpFrontDepth();
        }

        public float GetHandleDepth()
        {
            if (!Handle.Exists)
            {
                return 0;
            }
            return Handle.GetDepth();
        }

        public float GetHandleHeight()
        {
            return Carriage.System.GetHandleY();
        }

        public float GetShelvingHeight()
        {
            if (IsFront)
            {
                return GetCarriage().GetFrontShelvingHeight();
            }
            return GetCarriage().GetBackShelvingHeight();
        }

        public float GetWidth()
        {
            if (!HasPanel())
            {
                return 0;
            }
            return Width;
        }

        /// <summary>
        /// A present wood panel always adds a fixed 0.6875; an absent one adds 0.
        /// </summary>
        public float GetWoodPanelDepth()
        {
            if (!HasWoodPanel())
            {
                return 0;
            }
            return 0.6875f;
        }

        /// <summary>
        /// Rules in order: a front panel with an up-front section gets none, and a slat panel gets
        /// none. Otherwise the card holder option must be on, and then either the system has dual
        /// access (any side) or the panel is at the front. A rear panel without dual access never
        /// gets them.
        /// </summary>
        public bool HasCardHolders()
        {
            if (UpFrontSection.Exists && IsFront)
            {
                return false;
            }
            if (HasSlatPanel())
            {
                return false;
            }
            if (CardHolders.Value && Carriage.System.GeneralOption.DualAccess)
            {
                return true;
            }
            if (CardHolders.Value && IsFront)
            {
                return true;
            }
            return false;
        }

        public bool HasPanel()
        {
            return Exists.Value;
        }

        /// <summary>
        /// Only a FixedUnitSystem can report textured panels; any other system type gives false.
        /// </summary>
        public bool HasTexturedPanel()
        {
            var fixedSystem = Carriage.System as FixedUnitSystem;
            if (fixedSystem == null)
            {
                return false;
            }
            return fixedSystem.HasTexturedPanel(IsFront);
        }

        /// <summary>
        /// As with textured panels, only a FixedUnitSystem can put a slat wall on this side; this
        /// check decides whether slat accessories are drawn and priced.
        /// </summary>
        public bool HasSlatPanel()
        {
            var fixedSystem = Carriage.System as FixedUnitSystem;
            if (fixedSystem == null)
            {
                return false;
            }
            return fixedSystem.HasSlatPanel(IsFront);
        }

        public bool HasWoodPanel()
        {
            return WoodPanelOption.Exists.Value;
        }

        public bool IsDoubleFace()
        {
            return GetCarriage().IsDoubleFace;
        }

        /// <summary>
        /// True only for a master carriage that also counts as mobile, which in turn needs a mobile
        /// carriage and an existing handle.
        /// </summary>
        public bool IsMaster()
        {
            return GetCarriage().IsMaster && IsMobile();
        }

        public bool IsMobile()
        {
            return GetCarriage().IsMobile && Handle.Exists;
        }

        public void SetPanel(bool value)
        {
            Exists.Value = value;
        }

        /// <summary>
        /// Front panels take their existence from GeneralOption.FrontPanels and their wood default
        /// from WoodPanelFront. Rear panels use EndPanels and WoodPanelRear. Wood color and finish
        /// follow the system's wood panel command for both sides.
        /// </summary>
        public void SetParent(Carriage carriage, bool isFront)
        {
            this.Carriage = carriage;
            IsFront = isFront;

            if (IsFront)
            {
                Exists.SetParent(Carriage.System.GeneralOption.FrontPanels);
                WoodPanelOption.Exists.SetParent(Carriage.System.DefaultOption.WoodPanelFront);
            }
            else
            {
                Exists.SetParent(Carriage.System.GeneralOption.EndPanels);
                WoodPanelOption.Exists.SetParent(Carriage.System.DefaultOption.WoodPanelRear);
            }

            WoodPanelOption.Color.SetParent(WoodPanelCommand.GetFrom(Carriage.System).Color);
            WoodPanelOption.Finish.SetParent(WoodPanelCommand.GetFrom(Carriage.System).Finish);

            CardHolders.SetParent(Carriage.CardHolders);
            RangeFinders.SetParent(Carriage.RangeFinders);
            UpFrontSection.SetParent(Carriage, IsFront);
            Handle.SetParent(this);
        }

        public void SetWidth(float value)
        {
            Width = value;
        }

        /// <summary>
        /// One face for single-face carriages, two for double-face; used to count card holders in
        /// the BOM.
        /// </summary>
        private int GetSideCount()
        {
            if (!Carriage.IsDoubleFace)
            {
                return 1;
            }
            return 2;
        }

        /// <summary>
        /// Adds one quote per mosaic piece, then the shelving's panel extra for this panel's front
        /// or back shelving height. A null main panel yields an empty mosaic, and then nothing is
        /// added, including the extra.
        /// </summary>
        public static void Calculate(BOM quote, FrontRearPanel panel, ProductVariant mainPanel)
        {
            var PanelMosaic = CreatePanelMosaic(mainPanel);
            if (PanelMosaic.Count == 0)
            {
                return;
            }

            foreach (ProductVariant Panel in PanelMosaic)
            {
                quote.AddQuote(Panel.CreateQuote());
            }

            panel.GetCarriage().System.Shelving().CalculatePanelExtra(quote, panel.GetShelvingHeight());
        }

        /// <summary>
        /// Splits panels taller than MAX_PANEL_HEIGHT into two pieces and changes mainPanel in
        /// place. For example, Height 120 gives a clone of height 120 − 96 = 24 with Mobile off,
        /// and mainPanel is cut to 96. A height of 113 or less stays as a single piece.
        /// </summary>
        private static List<ProductVariant> CreatePanelMosaic(ProductVariant mainPanel)
        {
            List<ProductVariant> Mosaic = new List<ProductVariant>();
            if (mainPanel == null)
            {
                return Mosaic;
            }

            Mosaic.Add(mainPanel);

            float Height = ProductsNET.Filter.ToFloat(mainPanel.GetValue("Height"));
            if (Height <= MAX_PANEL_HEIGHT)
            {
                return Mosaic;
            }

            ProductVariant Lower = mainPanel.Clone();
            Lower.SetValue("Height", Height - DEFAULT_PANEL_HEIGHT);
            Lower.SetValue("Mobile", false);
            Mosaic.Add(Lower);

            mainPanel.SetValue("Height", DEFAULT_PANEL_HEIGHT);

            return Mosaic;
        }

        /// <summary>
        /// The panel extends toward negative y from the origin. The metal layer starts at −Depth
        /// and the wood layer beyond it. The handle sits on the outer face at −GetDepth and at the
        /// system's handle height, rotated 90° about the x axis.
        /// </summary>
        public void Render(IDrawer3D drawer, Carriage carriage)
        {
            if (HasPanel())
            {
                drawer.SetMaterial(carriage.System.GetPanelMaterial());
                RenderPanelMosaic(drawer, 0, -GetMetalPanelDepth(), 0);
                if (Handle.Exists)
                {
                    drawer.Save();
                    drawer.Translate(GetWidth() / 2, -GetDepth(), carriage.System.GetHandleY());
                    drawer.Rotate(90, 1, 0, 0);
                    Handle.Render(drawer, carriage.System.GetHandleMaterial(carriage));
                    drawer.Restore();
                }
                RenderCardHolder(drawer, carriage);
            }
            // The wood layer is rendered whenever the wood option is on, independently of the
            // HasPanel check above.
            if (HasWoodPanel())
            {
                drawer.Save();
                RenderWoodPanelMosaic(drawer, 0, -GetMetalPanelDepth() - GetWoodPanelDepth(), 0);
                drawer.Restore();
            }
            // Adds a small black cylinder 4 units in from the right edge and 2 up, on the outer
            // face. It appears only when the system has electrical options, the panel exists and
            // the carriage is mobile; DrawFrontMosaicPanel draws the matching 2D circle.
            if (ElectricalOptionsCommand.HasElectricalOptions(this.GetCarriage().System) && HasPanel() && GetCarriage().IsMobile)
            {
                drawer.Save();
                drawer.SetMaterial(MoDraw.MoDrawMaterials.MetalBlack);
                drawer.SetOrigin(GetWidth() - 4, -GetDepth(), 2, 90, 0, 0);
                drawer.DrawCylinder(-1, -1, 0, 2, 2, 0.10f);
                drawer.Restore();
            }

            if (UpFrontSection.Exists)
            {
                UpFrontDrawer3D.Render(drawer, this);
            }
        }

        private void RenderCardHolder(IDrawer3D drawer, Carriage carriage)
        {
            if (!HasCardHolders())
            {
                return;
            }

            // Holder height is the panel height above the carriage, capped at 72, minus 3. For
            // example, Height 96 with carriage height 6 gives min(90, 72) − 3 = 69; DrawFront uses
            // the same formula.
            float Z = System.Math.Min(Height - carriage.CarriageHeight(), 72) - 3;

            // Double-face carriages get two holders 5.5 either side of the center, 11 apart.
            if (carriage.IsDoubleFace)
            {
                CardHolderDrawer3D.RenderCardHolder(drawer, GetWidth() / 2 - 5.5f, -GetDepth(), Z);
                CardHolderDrawer3D.RenderCardHolder(drawer, GetWidth() / 2 + 5.5f, -GetDepth(), Z);
                return;
            }

            CardHolderDrawer3D.RenderCardHolder(drawer, GetWidth() / 2, -GetDepth(), Z);
        }

        private void RenderPanelMosaic(IDrawer3D drawer, float x, float y, float z)
        {
            drawer.Save();
            drawer.Translate(x, y, z);
            CreateMetalPanel().Render(drawer);
            drawer.Restore();
        }

        private void RenderWoodPanelMosaic(IDrawer3D drawer, float x, float y, float z)
        {
            drawer.Save();
            drawer.Translate(x, y, z);
            drawer.SetMaterial(GetCarriage().System.GetWoodPanelTexture().Material3D);
            CreateWoodPanel().Render(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Draws nothing for a missing panel. Otherwise it draws the panel body in translated
        /// coordinates, then the width dimension, card holder, up-front section, handle and a
        /// circled legend callout above the top edge. Dimensions and callouts appear only when the
        /// canvas options enable them.
        /// </summary>
        public void DrawFront(IGraphics2D drawer, Carriage carriage, float x, float y, bool IsDoubleFace, Section section)
        {
            if (!HasPanel())
            {
                return;
            }

            Dimension2D Dim = new Dimension2D();
            Comment2D Comment = new Comment2D();
            float H = section.Carriage.CarriageHeight();
            ElevationOrigin = new PointF(x, y);

            drawer.Save();
            drawer.TranslateRotate(x, y, 0);

            DrawFrontMosaicPanel(drawer);

            drawer.Restore();

            Dim.eDimension = Dimension2D.EnumDimension.Horizontal;
            Dim.PtA.Create(x, 2 + H / 2 - 1);
            Dim.PtB.Create(x + GetWidth(), 2 + H / 2 - 1);
            // When the formatted width text is wider than 75% of the panel, the label moves past
            // the right end. For example, a panel 12 wide with text 10 wide exceeds 9, so the
            // label is moved; otherwise it is centered.
            if (drawer.GetTextSize(Measure.Format(GetWidth())).Width > GetWidth() * 0.75)
            {
                Dim.PtText.Create(x + GetWidth() + drawer.GetTextSize(Measure.Format(GetWidth())).Width / 2, -3);
            }
            else
            {
                Dim.PtText.Create(x + GetWidth() / 2, -5);
            }

            if (CanvasOptions.Main.ShowDimensions)
            {
                Dim.Draw(drawer);
            }

            if (HasCardHolders())
            {
                CardHolder CardHolder = new CardHolder();
                CardHolder.IsDoubleFace = carriage.IsDoubleFace;
                CardHolder.Y = System.Math.Min(Height - carriage.CarriageHeight(), 72) - 3;
                CardHolder.DrawElevationA(drawer, x, GetWidth());
            }

            if (UpFrontSection.Exists)
            {
                UpFrontElevationContext UpFrontContext = new UpFrontElevationContext(carriage.System as GenericSystem, UpFrontSection);
                UpFrontSection.DrawFront(drawer, x, y, GetWidth(), Height, UpFrontContext);
            }

            DrawHandle(drawer, carriage, x, y, IsDoubleFace);

            Comment.Arrow.eDirection = Arrow.Direction.Down;
            Comment.IsCircled = true;
            // The arrow points down from 4 above the top edge to the top edge. Its text is
            // whatever the legend returns for the localized FRONT PANEL or REAR PANEL entry.
            Comment.PtA.Create(x + GetWidth() / 2, y + Height - 4);
            Comment.PtB.Create(x + GetWidth() / 2, y + Height);
            Comment.PtText.Create(x + GetWidth() / 2, y + Height + 4);
            Comment.Text = Legend.Instance.AddItem(IsFront ? Globalization.GetDocumentText("FRONT PANEL") : Globalization.GetDocumentText("REAR PANEL"), true);

            if (CanvasOptions.Main.ShowComments)
            {
                Comment.Draw(drawer);
            }
        }

        /// <summary>
        /// Returns the SlatPanel object to use with SlatWall panels, or null when the panel has none.
        /// </summary>
        public SlatPanel CreateSlatPanel()
        {
            if (!HasSlatPanel())
            {
                return null;
            }

            // PreviewAnchor comes from the slat wall editor's hovered anchor, so a hover preview
            // shows up in every view built from this panel. AccessoryMaterial is null when the
            // carriage or system is missing.
            return new SlatPanel()
            {
                Width = GetWidth(),
                Height = Height,
                Depth = Depth,
                IsDoubleFace = IsDoubleFace(),
                Accessories = SlatWallAccessories,
                PreviewAnchor = SlatWallEditor.Instance.GetHoveredAnchor(this),
                AccessoryMaterial = Carriage?.System?.GetPanelMaterial()
            };
        }

        /// <summary>
        /// A slat panel takes the place of the plain metal panel, so every drawing and render of
        /// the metal layer shows slat geometry when HasSlatPanel is true.
        /// </summary>
        private LargePanel CreateMetalPanel()
        {
            SlatPanel SlatPanel = CreateSlatPanel();
            if (SlatPanel != null)
            {
                return SlatPanel;
            }

            return new LargePanel()
            {
                Width = GetWidth(),
                Height = Height,
                Depth = Depth
            };
        }

        /// <summary>
        /// Same width and height as the metal panel, with depth from GetWoodPanelDepth, which is 0
        /// when there is no wood panel.
        /// </summary>
        private LargePanel CreateWoodPanel()
        {
            return new LargePanel()
            {
                Width = GetWidth(),
                Height = Height,
                Depth = GetWoodPanelDepth()
            };
        }

        /// <summary>
        /// Draws at the origin already translated by DrawFront. The electrical marker is a black
        /// circle of radius 1 centered 5 from the right edge, matching the 3D cylinder placed in
        /// Render.
        /// </summary>
        private void DrawFrontMosaicPanel(IGraphics2D drawer)
        {
            CreateMetalPanel().DrawFront(drawer);

            if (HasWoodPanel())
            {
                CreateWoodPanel().DrawFront(drawer);

            }
            if (ElectricalOptionsCommand.HasElectricalOptions(this.GetCarriage().System) && GetCarriage().IsMobile)
            {
                drawer.DrawCircle(GetWidth() - 4 - 1, 2, 1, Color.Black, Color.Black);
            }
        }

        /// <summary>
        /// Side A stacks layers rightward from x: metal, then wood at x + Depth, then accessories
        /// and handle beyond the wood and up-front. A front panel seen from the other side mirrors
        /// this leftward from x. A rear panel on that side keeps the same metal and wood positions
        /// but puts accessories and handle at x. The wood panel is always drawn, with zero depth
        /// when absent.
        /// </summary>
        public void DrawSide(IGraphics2D drawer, Carriage carriage, float x, float y, bool isFront, bool isDoubleFace, bool sideA)
        {
            if (!HasPanel())
            {
                return;
            }

            if (isFront)
            {
                if (sideA)
                {
                    CreateMetalPanel().DrawSide(drawer, x, y);
                    CreateWoodPanel().DrawSide(drawer, x + Depth, y);
                    DrawSideAccessories(drawer, x + Depth, y, true);

                    if (UpFrontSection.Exists)
                    {
                        UpFrontSection.DrawSide(drawer, this, x, y, true);
                    }

                    if (Handle.Exists)
                    {
                        Handle.DrawElevationC(drawer, x + Depth + GetWoodPanelDepth() + UpFrontSection.GetUpFrontDepth(), y + GetHandleHeight(), true);
                    }
                }
                else
                {
                    CreateMetalPanel().DrawSide(drawer, x - Depth, y);
                    CreateWoodPanel().DrawSide(drawer, x - Depth - GetWoodPanelDepth(), y);
                    DrawSideAccessories(drawer, x - Depth, y, false);

                    if (UpFrontSection.Exists)
                    {
                        UpFrontSection.DrawSide(drawer, this, x, y, false);
                    }

                    if (Handle.Exists)
                    {
                        Handle.DrawElevationC(drawer, x - Depth - GetWoodPanelDepth() - UpFrontSection.GetUpFrontDepth(), y + GetHandleHeight(), false);
                    }
                }
                // The system's panel-option overlay is anchored at x − Depth for front panels and
                // at x for rear panels, using the elevation's current section.
                carriage.System.DrawElevationC_Panel_Options(drawer, x - Depth, y, this, carriage.System.GetElevationUtility().GetCurrentSection());
            }
            else
            {
                if (sideA)
                {
                    CreateMetalPanel().DrawSide(drawer, x, y);
                    CreateWoodPanel().DrawSide(drawer, x + Depth, y);
                    DrawSideAccessories(drawer, x + Depth, y, true);

                    if (UpFrontSection.Exists)
                    {
                        UpFrontSection.DrawSide(drawer, this, x, y, true);
                    }

                    if (Handle.Exists)
                    {
                        Handle.DrawElevationC(drawer, x + Depth + GetWoodPanelDepth() + UpFrontSection.GetUpFrontDepth(), y + GetHandleHeight(), true);
                    }
                }
                else
                {
                    CreateMetalPanel().DrawSide(drawer, x, y);
                    CreateWoodPanel().DrawSide(drawer, x + Depth, y);
                    DrawSideAccessories(drawer, x, y, false);

                    if (UpFrontSection.Exists)
                    {
                        UpFrontSection.DrawSide(drawer, this, x, y, false);
                    }

                    if (Handle.Exists)
                    {
                        Handle.DrawElevationC(drawer, x, y + GetHandleHeight(), false);
                    }
                }
                GetCarriage().System.DrawElevationC_Panel_Options(drawer, x, y, this, carriage.System.GetElevationUtility().GetCurrentSection());
            }
        }

        /// <summary>
        /// faceX is the panel face where accessories attach. When outwardRight is set, Scale(-1, 1)
        /// mirrors the x axis so the same SlatPanel side drawing points the other way; Save/Restore
        /// keep the transform local.
        /// </summary>
        private void DrawSideAccessories(IGraphics2D drawer, float faceX, float y, bool outwardRight)
        {
            SlatPanel Panel = CreateSlatPanel();
            if (Panel == null)
            {
                return;
            }

            drawer.Save();
            drawer.Translate(faceX, y);
            if (outwardRight)
            {
                drawer.Scale(-1, 1);
            }
            Panel.DrawSideAccessories(drawer);
            drawer.Restore();
        }

        /// <summary>
        /// Resets the wood panel flag to its default value instead of forcing it to false.
        /// </summary>
        public void RemoveWoodPanels()
        {
            WoodPanelOption.Exists.SetDefaultValue();
        }
    }
}
