/*
 * Models a fixed-size cart with one carriage and, through it, one shelving section that all
 * drawing, rendering and shelf code reaches through Rows, Carriages and Sections via
 * FirstOrDefault. The quote, plan, front/side elevations and 3D render each combine the CloneCart
 * product from CreateProduct with that section's shelving. Vertical offsets tie the parts
 * together: shelving sits 7.75 above the cart in the side view and 8.5 in the front view and the
 * 3D render. Initialize rebinds, configures rows, builds the default group shelf, repositions it
 * by shelf type, then calls Configure; the properties view calls it after every save.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using MoDraw;
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using ConfirmationView = Foundation.Windows.ConfirmationView;

namespace Tortatia.Products.CloneVegCart
{
    public class CloneVegCartSystem : GenericSystem
    {
        private const string Title = "Clone & Veg Cart";

        /// <summary>
        /// Cart size in drawing units. Width and depth form the plan zone, and height drives the
        /// elevation dimensions and title placement.
        /// </summary>
        public const float SystemWidth = 51.5f;
        public const float SystemDepth = 24f;
        public const float SystemHeight = 80f;

        public ShelfTypes ShelfTypeSelected = ShelfTypes.None;

        public enum ShelfTypes
        {
            None,
            BaseShelf,
            DryingRodShelf
        }

        public CloneVegCartSystem()
        {
            GeneralOption.CarriageLength.Value = new CarriageLength(1, 20.75f, 0, 0);
            GeneralOption.Shelving = "CloneShelving";

            // Default shelving height is 80 − 7.75 = 72.25. The 7.75 matches the offset at which
            // the side elevation draws the shelving.
            DefaultOption.Height.Value = SystemHeight - 7.75f;
            // Shelf depth is set to the cart width, 51.5.
            DefaultOption.ShelfDepth.Value = SystemWidth;
            DefaultOption.ShelfSupportOption.Value.SlotSize = 1.5f;

            // Only this one carriage is created; every FirstOrDefault chain below relies on it and
            // its first section.
            AddCarriages(1, Carriage.Create(RowTypeEnum.SFF));
        }

        /// <summary>
        /// Floor and carriage heights are zero, so elevations and the legend height are measured
        /// from the ground.
        /// </summary>
        public override float GetFloorHeight()
        {
            return 0f;
        }

        public override float GetCarriageHeight()
        {
            return 0f;
        }

        protected override void InitializeZone(bool doConfigure)
        {
            // The zone is always the fixed 51.5 × 24 rectangle at the origin, whatever doConfigure
            // says.
            Zone = new RectangleF(0, 0, SystemWidth, SystemDepth);
        }

        public override void SetGroupShelfForSelectedSections(GroupShelf groupShelf)
        {
            // Marks the only section as selected before delegating, so the base class applies the
            // group shelf to it even when the user selected nothing.
            Rows.FirstOrDefault().Carriages.FirstOrDefault().Sections.FirstOrDefault().IsSelected = true;

            base.SetGroupShelfForSelectedSections(groupShelf);
        }

        public override Region GetRegion(Foundation.Canvas.Object2D system)
        {
            Region region = new Region();
            // The region starts empty, so it covers only the zone-sized path added next.
            region.MakeEmpty();

            region.Union(system.GetPath(0, 0, Zone.Width, Zone.Height));

            return region;
        }

        public override void Calculate(BOM quote)
        {
            // The quote gets the system name, then the cart product, then each carrier carriage's
            // own quote.
            quote.SetSystemName(GetName());

            foreach (Product product in CreateProduct())
            {
                product.Calculate(quote);
            }

            foreach (Carriage carriage in ManagerRows.GetCarrierCarriages())
            {
                carriage.CalculateQuote(quote, true);
            }
        }

        protected override void DrawPlan(IGraphics2D drawer)
        {
            // The name is drawn 5.5 in from the left and 5.5 below the top of the zone.
            DrawName(drawer, X + 5.5f, Zone.Y + Zone.Height - 5.5f);
            DrawLayout(drawer);

            DrawDimensionFullWidth(drawer, GetAnnotationManager().Annotations().DimFullWidth);
            DrawDimensionFullLength(drawer, GetAnnotationManager().Annotations().DimFullLength);
        }

        private void DrawLayout(IGraphics2D drawer)
        {
            drawer.Save();

            foreach (Product product in CreateProduct())
            {
                product.Draw(new ExtensionDrawer(drawer, this));
            }

            DrawDryingRodShelfTop(drawer);

            DrawSelected(drawer);

            drawer.Restore();
        }

        private void DrawDryingRodShelfTop(IGraphics2D drawer)
        {
            // The top view of the drying rods is drawn only when the single section's group shelf
            // holds a shelf whose type is DryingRodShelf.Id. The null-conditional call skips
            // drawing when the static Layout2D is null.
            GroupShelf groupShelf = Rows.FirstOrDefault().Carriages.FirstOrDefault().Sections.FirstOrDefault().GetGroupShelf();
            if (groupShelf.Shelfs.Any())
            {
                if (groupShelf.Shelfs.Where(x => x.ShelfType == DryingRodShelf.Id).Any())
                {
                    DryingRodShelf.Layout2D?.Draw(new ExtensionDrawer(drawer, this));
                }
            }
        }

        private void DrawSelected(IGraphics2D drawer)
        {
            // Each carriage is stretched to the whole cart zone so its selection highlight covers
            // the full cart.
            foreach (Carriage selected in GetAllCarriages())
            {
                selected.Zone.Width = Zone.Width;
                selected.Zone.Height = Zone.Height;
                selected.Height = Zone.Height;
                selected.DrawSelected(drawer, 0, 0);

                foreach (Section section in selected.Sections)
                {
                    // The section's zone and size are saved, replaced with the cart zone to draw
                    // selection and group shelf at full size, then restored so the section's real
                    // geometry is unchanged for other code.
                    RectangleF zone = section.Zone;
                    float width = section.Width;
                    float height = section.Height;

                    section.Zone = Zone;
                    section.Width = Zone.Width;
                    section.Height = Zone.Height;
                    section.DrawSelected(drawer, 0, 0);
                    section.DrawGroupShelf(drawer, 0, 0);

                    section.Zone = zone;
                    section.Width = width;
                    section.Height = height;
                }
            }
        }

        private IEnumerable<Product> CreateProduct()
        {
            // A new CloneCart is yielded on every call; it is the only product the cart
            // contributes.
            yield return new CloneCart();
        }

        private static void DrawDimensionFullWidth(IGraphics2D drawer, Dimension2D dimension)
        {
            // The width dimension runs along the back edge (y = 24) from 0 to 51.5, with its text
            // moved 10 further out.
            dimension.eDimension = Dimension2D.EnumDimension.Horizontal;
            dimension.PtA.Create(0f, SystemDepth);
            dimension.PtB.Create(SystemWidth, SystemDepth);
            dimension.SetDefaultTextPosition();
            dimension.PtText.Y += 10f;
            dimension.Draw(drawer);
        }
        private static void DrawDimensionFullLength(IGraphics2D drawer, Dimension2D dimension)
        {
            // The depth dimension runs up the left edge from 0 to 24, with its text moved 10 to
            // the left.
            dimension.eDimension = Dimension2D.EnumDimension.Vertical;
            dimension.PtA.Create(0f, 0f);
            dimension.PtB.Create(0f, SystemDepth);
            dimension.SetDefaultTextPosition();
            dimension.PtText.X -= 10f;
            dimension.Draw(drawer);
        }
        /// <summary>
        /// Draws nothing; the cart's elevations come only from DrawElevationContext.
        /// </summary>
        public override void DrawElevationFull(IGraphics2D drawer)
        {
        }
        public override void DrawElevationContext(IGraphics2D drawer, ElevationContext context)
        {
            // Without a section there is no shelving to draw, so nothing is drawn.
            if (context.Section == null)
            {
                return;
            }

            // Views are laid out left to right from x = 10. Each drawing method returns the x
            // where the next view begins; the front view adds 51.5, and the side view adds a 35
            // gap plus 24.
            float x = 10;

            // The legend is cleared first so items from an earlier drawing do not pile up.
            // AddAdditionnalItems then refills it before it is drawn.
            Legend.Instance.Clear();
            x = DrawElevationA(drawer, context, x);

            x = DrawElevationFront(drawer, context, x);

            x = DrawElevationSide(drawer, context, x);

            DrawElevation_Floor(drawer, 0f, x + 9f);

            AddAdditionnalItems();

            // The legend goes 15 units past the last view, at floor height plus carriage height
            // plus shelving height.
            Legend.Instance.Draw(drawer, x + 15, GetFloorHeight() + context.Section.Carriage.CarriageHeight() + context.Section.ShelvingHeight.Value);
        }

        private float DrawElevationFront(IGraphics2D drawer, ElevationContext context, float x)
        {
            drawer.Save();
            drawer.Translate(x, 0);

            // Shelving is drawn 1.915 in from the left and 8.5 up, the same height it is lifted to
            // in Render. The inner Save/Restore keeps that offset away from the cart drawing.
            AbstractShelving shelving = Section.GetShelving(context.Section);
            drawer.Save();
            drawer.Translate(1.915f, 0);
            drawer.Translate(0, 8.5f);
            shelving.DrawFront(drawer, new SectionElevationContext(context.Section));
            drawer.Restore();

            foreach (Product product in CreateProduct())
            {
                product.DrawFront(new ExtensionDrawer(drawer, this));
            }

            DrawCartElevationFrontDimensions(drawer);
            DrawElevationFrontTitle(drawer);
            drawer.Restore();
            // Returns the left edge for the next view: the incoming x plus the cart width.
            return x + SystemWidth;
        }

        /// <summary>
        /// Draws four dimensions: full height 80 at the left, a 75 height raised by 5, full width
        /// 51.5 along the top, and a 48 width shifted 1.92 to the right. Text offsets keep the
        /// labels apart.
        /// </summary>
        private void DrawCartElevationFrontDimensions(IGraphics2D drawer)
        {
            drawer.Save();

            Dimension2D dim;
            dim = new Dimension2D
            {
                eDimension = Dimension2D.EnumDimension.Vertical
            };
            dim.PtA.Create(0f, 0f);
            dim.PtB.Create(0f, SystemHeight);
            dim.SetDefaultTextPosition();
            dim.PtText.X -= 8f;
            dim.X = dim.X + 0.3f;
            dim.Draw(drawer);

            dim = new Dimension2D
            {
                eDimension = Dimension2D.EnumDimension.Vertical
            };
            dim.PtA.Create(0f, 0f);
            dim.PtB.Create(0f, 75f);
            dim.SetDefaultTextPosition();
            dim.PtText.X -= 3f;
            dim.X = dim.X + 0.3f;
            dim.Y = dim.Y + 5f;
            dim.Draw(drawer);

            dim = new Dimension2D
            {
                eDimension = Dimension2D.EnumDimension.Horizontal
            };
            dim.PtA.Create(0f, -2f);
            dim.PtB.Create(SystemWidth, -2);
            dim.SetDefaultTextPosition();
            dim.Y = dim.Y + 79;
            dim.PtText.Y += 11f;
            dim.X = dim.X + 0.15f;
            dim.Draw(drawer);

            dim = new Dimension2D
            {
                eDimension = Dimension2D.EnumDimension.Horizontal
            };
            dim.PtA.Create(0f, 0f);
            dim.PtB.Create(48f, 0);
            dim.SetDefaultTextPosition();
            dim.Y = dim.Y + 79f;
            dim.PtText.Y += 4f;
            dim.X = dim.X + 1.92f;
            dim.Draw(drawer);
            drawer.Restore();
        }

        private float DrawElevationSide(IGraphics2D drawer, ElevationContext context, float x)
        {
            drawer.Save();

            // The side view starts 35 units past the front view and returns x + 24 for whatever
            // follows.
            x += 35;
            drawer.Translate(x, 0);
            DrawCartElevationSideDimensions(drawer);

            DrawElevationSideTitle(drawer);

            new CloneCart().DrawSide(new ExtensionDrawer(drawer, this));

            // Shelving is raised 7.75, matching the 80 − 7.75 default shelving height, and moved
            // 0.82 right. Its Origin is the side view's x so the shelving knows where the view
            // sits.
            drawer.Translate(0, 7.75f);
            drawer.Translate(0.82f, 0);
            AbstractShelving shelving = Section.GetShelving(context.Section);
            // Front shelf content is shown only when the elevation looks from SIDE_A.
            bool frontShelf = ElevationSide == SideEnum.SIDE_A;
            shelving.DrawSide(drawer, new SectionElevationContext(context.Section, frontShelf, false, true) { Origin = new PointF(x, 0) });
            drawer.Restore();

            return x + SystemDepth;
        }
        private void DrawCartElevationSideDimensions(IGraphics2D drawer)
        {
            drawer.Save();
            Dimension2D dim;
            dim = new Dimension2D();
            dim.eDimension = Dimension2D.EnumDimension.Horizontal;
            dim.PtA.Create(0f, 0f);
            dim.PtB.Create(SystemDepth, 0f);
            dim.SetDefaultTextPosition();
            dim.Y = dim.Y + 79;
            dim.PtText.Y += 9f;
            // The 24 depth dimension sits at y + 79 and is nudged 0.81 left, near the shelving's
            // 0.82 offset.
            dim.X = dim.X - 0.81f;
            dim.Draw(drawer);
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();

            // The cart renders at the origin. The section's shelving and each of its shelves then
            // render 8.5 higher, the same lift used in the front elevation.
            foreach (var product in CreateProduct())
            {
                product.Render(drawer);
            }

            drawer.Translate(0, 0, 8.5);
            {
                Section section = Rows.FirstOrDefault().Carriages.FirstOrDefault().Sections.FirstOrDefault();
                section.Shelving.Render(drawer, section.Carriage);

                foreach (var shelf in section.GetGroupShelf().Shelfs)
                {
                    shelf.RenderUnique(drawer);
                }
            }
            drawer.Restore();
        }

        public override DialogResult ShowProperties()
        {
            // Changes are saved only after the dialog is confirmed. Saving re-runs Initialize on
            // this system.
            CloneVegCartView view = new CloneVegCartView(this);

            if (!ConfirmationView.ShowWindow(Title, view, 300, 200))
            {
                return DialogResult.Cancel;
            }

            view.Save();

            return DialogResult.OK;
        }

        private void DrawElevationFrontTitle(IGraphics2D drawer)
        {
            // Both titles are centered over their view and placed 13 above the cart's top.
            float x = SystemWidth / 2;
            float z = SystemHeight + 13f;
            string text = "FRONT VIEW";

            drawer.DrawText(x, z, text, false);
        }

        private void DrawElevationSideTitle(IGraphics2D drawer)
        {
            float x = SystemDepth / 2;
            float z = SystemHeight + 13f;
            string text = "SIDE VIEW";

            drawer.DrawText(x, z, text, false);
        }

        public override void Initialize()
        {
            // Order matters: rows must be configured and the default group shelf built before it
            // is repositioned, and Configure runs last on the final layout.
            Rebind();
            SetAngleOffset(0);
            ManagerRows.Config();

            InitializeCarriageLength();
            InitializeDefaultGroupShelf();
            InitializeDefaultGroupShelfPositions();

            Configure();
        }

        /// <summary>
        /// Shelf types other than the two handled cases keep their positions, and nothing happens
        /// when there are no shelves.
        /// </summary>
        private void InitializeDefaultGroupShelfPositions()
        {
            if (DefaultGroupShelf.Shelfs.Any())
            {
                var lastShelf = DefaultGroupShelf.Shelfs.LastOrDefault();

                switch (DefaultOption.ShelfType)
                {
                    case "Clone Shelf":
                        foreach (Shelf shelf in DefaultGroupShelf.Shelfs)
                        {
                            // Shifts every shelf by the same amount so the last lands at 69 and
                            // the spacing is kept. For example, 10, 30, 50 becomes 29, 49, 69.
                            shelf.Position = shelf.Position + (69f - lastShelf.Position);

                        }
                        break;

                    case DryingRodShelf.Id:

                        // The count is taken before the group is re-initialized, so the
                        // single-shelf case depends on the previous shelf count.
                        int totalcount = DefaultGroupShelf.Shelfs.Count();
                        // Rebuilds the default shelves for the current tiers, with an available
                        // height of 80 − 14 = 66 above the base height.
                        GroupShelfDefault.InitializeDefault(this, DefaultGroupShelf, "", false, DefaultOption.ShelfSupportOption.Value.SlotSize, DefaultOption.Tiers,
                            SystemHeight - 14f,
                            GetBaseHeight());

                        foreach (Shelf shelf in DefaultGroupShelf.Shelfs)
                        {
                            if (totalcount == 1)
                            {
                                // With one shelf, it is placed at 29 and the method returns at
                                // once.
                                shelf.Position = 29f;
                                return;
                            }
                            // Shelves below 29 move up 1.5, and the rest move up 7.5. For example,
                            // 20 becomes 21.5 and 40 becomes 47.5.
                            if (shelf.Position < 29f)
                            {
                                shelf.Position = shelf.Position + 1.5f;
                            }
                            else
                            {
                                shelf.Position = shelf.Position + 7.5f;
                            }
                        }
                        break;
                }
            }
        }
    }
}
