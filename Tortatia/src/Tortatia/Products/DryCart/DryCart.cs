/*
 * Represents a fixed-geometry dry cart whose drawings come from embedded resources. A static
 * constructor loads one STEP model and two DWG drawings once, then measures each drawing by
 * playing it into a BoundsGraphics2D. Those cached bounds size the plan zone, the elevation
 * rectangle and the dimension lines, and they place the 3D origin. Plan and elevation drawing
 * shift by the bound origin so the drawing starts at 0,0. DryCartViewModel carries only a count:
 * ShowProperties loads it, opens the window, and writes it back only when the window closes
 * through Save.
 */
using Foundation;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Foundation.Platform;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.Objects;
using Tortatia.Products.Shared;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using System.Windows.Input;

namespace Tortatia.Products.DryCart
{
    public class DryCartSystem : CoreSystem
    {
        private static IDrawable3D Object3D { get; }
        private static IDrawable2D Layout2D { get; }
        private static IDrawable2D Elevation2D { get; }

        // Cached bounds
        private static RectangleF LayoutBounds { get; }
        private static RectangleF ElevationBounds { get; }

        static DryCartSystem()
        {
            Object3D = Factory.LoadSTEP(new MemoryStream(TortatiaResources.AGC_100_001));
            Layout2D = Factory.LoadDWG(new MemoryStream(TortatiaResources.AGC_100_001_Layout));
            Elevation2D = Factory.LoadDWG(new MemoryStream(TortatiaResources.AGC_100_001_Elevation));

            // The bounds are measured only after all three drawables are assigned, because
            // GetBounds reads them through its argument.
            LayoutBounds = GetBounds(Layout2D);
            ElevationBounds = GetBounds(Elevation2D);
        }

        /// <summary>
        /// A null drawable draws nothing, so the result is whatever BoundsGraphics2D reports with
        /// nothing recorded.
        /// </summary>
        private static RectangleF GetBounds(IDrawable2D drawable)
        {
            BoundsGraphics2D boundsGraphics2D = new BoundsGraphics2D();

            // A new DryCartSystem is created only to give ExtensionDrawer a system. Dimensions are
            // off here, as in DrawPlan, so the measured bounds match the plan drawing.
            ExtensionDrawer drawer = new ExtensionDrawer(boundsGraphics2D, new DryCartSystem())
            {
                ShowDimensions = false
            };

            if (drawable != null)
                drawable.Draw(drawer);

            return boundsGraphics2D.GetBounds();
        }

        public DryCartSystem()
        {
            ElevationUtility = new DefaultElevationUtility(this);
        }

        protected override void InitializeZone(bool doConfigure)
        {
            // The zone always starts at 0,0 with the layout's size. DrawPlan's translation is what
            // moves the drawing into it.
            Zone = new RectangleF(new PointF(0, 0), LayoutBounds.Size);
        }

        public override RectangleF GetElevationSize(ElevationContext context)
        {
            return ElevationBounds;
        }

        #region REGION

        public override System.Drawing.Region GetRegion(Object2D system)
        {
            System.Drawing.Region region = new System.Drawing.Region();

            // The region starts empty, so it ends up holding just the system's path over the zone
            // size.
            region.MakeEmpty();
            region.Union(system.GetPath(0, 0, Zone.Width, Zone.Height));

            return region;
        }

        #endregion REGION

        public override void BuildSubObjects()
        {
            Annotations dimension = GetAnnotationManager().Annotations();

            // Clearing first keeps repeated calls from adding the two dimensions again.
            SubObjects.Clear();
            SubObjects.Add(dimension.DimFullWidth);
            SubObjects.Add(dimension.DimFullLength);
        }

        #region CALCULATE

        public override void Calculate(BOM quote)
        {
            quote.AddProduct(1, "AGC.100.001");
        }

        #endregion CALCULATE

        #region DRAW

        protected override void DrawPlan(IGraphics2D drawer)
        {
            drawer.Save();
            // This moves the layout's top-left to 0,0. For example, bounds at X = −10, Y = 5
            // translate by (10, −5).
            drawer.Translate(-LayoutBounds.X, -LayoutBounds.Y);

            ExtensionDrawer extensionDrawer = new ExtensionDrawer(drawer, this)
            {
                ShowDimensions = false
            };

            if (Layout2D != null)
                Layout2D.Draw(extensionDrawer);

            drawer.Restore();

            // These run after Restore, so the name and dimensions use the zone's coordinates
            // without the bounds shift.
            DrawName(drawer, X + 5.5f, Zone.Y + Zone.Height - 5.5f);
            DrawDimensionFullWidth(drawer, GetAnnotationManager().Annotations().DimFullWidth);
            DrawDimensionFullLength(drawer, GetAnnotationManager().Annotations().DimFullLength);
        }

        private static void DrawDimensionFullWidth(IGraphics2D drawer, Dimension2D dimension)
        {
            // This reuses the shared annotation object and overwrites its points on every draw.
            // The width line runs along y = LayoutBounds.Height from x = 0 to the layout width,
            // and its text moves +10 in Y.
            dimension.eDimension = Dimension2D.EnumDimension.Horizontal;
            dimension.PtA.Create(0, LayoutBounds.Height);
            dimension.PtB.Create(LayoutBounds.Width, LayoutBounds.Height);
            dimension.SetDefaultTextPosition();
            dimension.PtText.Y += 10f;

            dimension.Draw(drawer);
        }

        private static void DrawDimensionFullLength(IGraphics2D drawer, Dimension2D dimension)
        {
            // The length line runs along x = 0 from 0 to the layout height, and its text moves −20
            // in X.
            dimension.eDimension = Dimension2D.EnumDimension.Vertical;
            dimension.PtA.Create(0, 0);
            dimension.PtB.Create(0, LayoutBounds.Height);
            dimension.SetDefaultTextPosition();
            dimension.PtText.X -= 20f;

            dimension.Draw(drawer);
        }

        public override void DrawElevation(IGraphics2D drawer, ElevationContext context)
        {
            drawer.Save();
            // This is the same shift as the plan, using the elevation drawing's own bounds.
            drawer.Translate(-ElevationBounds.X, -ElevationBounds.Y);
            if (Elevation2D != null)
                Elevation2D.Draw(new ExtensionDrawer(drawer, this));
            drawer.Restore();
        }

        public override void Render(IDrawer3D drawer)
        {
            drawer.Save();
            // The model is centred on the layout, raised 6.625 and turned 90 on the first rotation
            // axis.
            drawer.SetOrigin(LayoutBounds.Width / 2.0, LayoutBounds.Height / 2.0, 6.625, 90, 0, 0);
            if (Object3D != null)
                Object3D.Render(drawer);
            drawer.Restore();
        }

        #endregion DRAW

        public override DialogResult ShowProperties()
        {
            DryCartViewModel viewModel = new DryCartViewModel();
            viewModel.Load(this);
            // The count is written back only when the window closes with true, which only the Save
            // command does.
            if (UIService.OpenWindow(viewModel))
            {
                viewModel.Save(this);

                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }
    }

    public class DryCartViewModel
    {
        public string Title { get; }
        public ICommand SaveCommand { get; }
        public ICommand CancelCommand { get; }

        public int Count { get; set; }

        public DryCartViewModel()
        {
            Title = "DRYCART";

            // Save can execute only when MoClientAccess.CanEditDocument allows it. Cancel is
            // always available.
            SaveCommand = new DelegateCommand(Save, MoClientAccess.CanEditDocument);
            CancelCommand = new DelegateCommand(Cancel);
        }

        private void Save()
        {
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            UIService.CloseWindow(this, false);
        }

        public void Load(DryCartSystem system)
        {
            // Count is the only setting edited, and it is read from and written to SystemRef.
            Count = system.SystemRef.GetCount();
        }

        public void Save(DryCartSystem system)
        {
            system.SystemRef.SetCount(Count);
        }
    }
}
