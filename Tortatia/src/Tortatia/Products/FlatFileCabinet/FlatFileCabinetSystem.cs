/*
 * Models a stackable flat file cabinet in one of two footprint formats and drives its parts list,
 * plan view, front and side elevations and 3D render. Format fixes Length and Depth, which feed
 * every other member. Initialize must run before any rendering or elevation drawing, because it
 * fills StackPositions and sets Height from StackCount and the optional static base. Render,
 * DrawFront and DrawSide share the same pattern: draw the base, shift up by its height, then draw
 * one unit per stack offset. Drawing assets are static lazies, so each STEP or DWG resource is
 * parsed once, on first use, and shared by all cabinets.
 */
using Tortatia.Products.Shared;
using System.Collections.Generic;

namespace Tortatia.Products.FlatFileCabinet
{
    using System;
    using System.Drawing;
    using System.Windows.Forms;
    using Utils.Core;
    using Config;
    using MoMoney;
    using Foundation.Canvas;
    using Foundation.Drawing;
    using Foundation.Drawing3D;
    using Foundation.Platform;
    using Foundation.Windows;
    using System.IO;
    using Tortatia.MoDraw;

    public class FlatFileCabinetSystem : BaseSystem
    {
        /// <summary>
        /// The STEP models are parsed only when Value is first read. The static field means the
        /// parsed result is reused by every instance.
        /// </summary>
        public static Lazy<IDrawable3D> L93_5xP61_5_4S_STEP = new Lazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.FF_000_020_934_614_190_04)));
        public static Lazy<IDrawable3D> L54xP41_4S_STEP = new Lazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.FF_000_001_540_410_190_04)));
        public static Lazy<IDrawable3D> L54xP41_5S_STEP = new Lazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.FF_000_001_540_410_190_05)));
        public static Lazy<IDrawable3D> L54xP41_6S_STEP = new Lazy<IDrawable3D>(() => Factory.LoadSTEP(new MemoryStream(MoDrawResources.FF_000_001_540_410_190_06)));

        /// <summary>
        /// The DWG views load lazily, in the same way as the STEP models above. Only the L54xP41
        /// format has per-tier front views.
        /// </summary>
        public static Lazy<IDrawable2D> L93_5xP61_5_Top = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(MoDrawResources.FF_000_020_934_614_190_04_Top)));
        public static Lazy<IDrawable2D> L93_5xP61_5_Side = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(MoDrawResources.FF_000_020_934_614_190_04_Side)));
        public static Lazy<IDrawable2D> L93_5xP61_5_4S_Front = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(MoDrawResources.FF_000_020_934_614_190_04_Front)));

        public static Lazy<IDrawable2D> L54xP41_Top = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(MoDrawResources.FF_000_001_540_410_190_Top)));
        public static Lazy<IDrawable2D> L54xP41_Side = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(MoDrawResources.FF_000_001_540_410_190_Side)));
        public static Lazy<IDrawable2D> L54xP41_4S_Front = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(MoDrawResources.FF_000_001_540_410_190_04_Front)));
        public static Lazy<IDrawable2D> L54xP41_5S_Front = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(MoDrawResources.FF_000_001_540_410_190_05_Front)));
        public static Lazy<IDrawable2D> L54xP41_6S_Front = new Lazy<IDrawable2D>(() => Factory.LoadDWG(new MemoryStream(MoDrawResources.FF_000_001_540_410_190_06_Front)));

        #region Constructors
        /// <summary>
        /// The defaults are one unit of the L54xP41 format with no static base. StaticBaseHeight is
        /// still set to 4, so enabling the base later gives it a height.
        /// </summary>
        public FlatFileCabinetSystem()
            : base()
        {
            // StackHeight is the nominal value that goes into the parts code. Geometry uses
            // RealStackHeight instead.
            this.StackHeight = 19;
            this.Height = 19;
            this.Format = FlatFileFormats.L54xP41;
            this.StackCount = 1;
            this.StaticBase = false;
            this.StaticBaseHeight = 4;
            this.ElevationUtility = new DefaultElevationUtility(this);
        }


        #endregion

        #region Public Properties
        /// <summary>
        /// Length is derived from Format. An unknown format returns 0, and InitializeZone then
        /// replaces that with a fallback size.
        /// </summary>
        public float Length
        {
            get
            {
                switch (Format)
                {
                    case FlatFileFormats.L54xP41: return 54;
                    case FlatFileFormats.L93_5xP61_5: return 93.5f;
                    default: return 0;
                }
            }
        }

        public float Depth
        {
            get
            {
                switch (Format)
                {
                    case FlatFileFormats.L54xP41: return 41;
                    case FlatFileFormats.L93_5xP61_5: return 61.5f;
                    default: return 0;
                }
            }
        }

        public FlatFileFormats Format;
        public float StackHeight;
        public int StackCount;
        public bool StaticBase;
        public float StaticBaseHeight;
        public string Color;
        #endregion

        #region Public Methods


        /// <summary>
        /// One cabinet line is added per stack. The L54xP41 code also carries the tier count, while
        /// the other format uses a fixed suffix.
        /// </summary>
        public override void Calculate(MoMoney.BOM quote)
        {
            quote.SetSystemName(GetName());
            switch (Format)
            {
                case FlatFileFormats.L54xP41: quote.AddProduct(StackCount, BOM.Format("FF.000.001.{0:8TH}.{1:8TH}.{2:8TH}.0{3}", Length, Depth, StackHeight, this.DefaultOption.Tiers), "", Color); break;
                case FlatFileFormats.L93_5xP61_5: quote.AddProduct(StackCount, BOM.Format("FF.000.020.{0:8TH}.{1:8TH}.{2:8TH}.04", Length, Depth, StackHeight), "", Color); break;
            }

            // Stacked units need one pack item per joint. For example, StackCount 3 adds 3
            // cabinets and 2 packs, and a single unit adds none.
            if (StackCount > 1)
            {
                quote.AddProduct(StackCount - 1, "FF.PACK.01", "", "");
            }

            // The base is quoted 3 shorter in depth than the cabinet, so 41 becomes 38. This
            // matches the offset cube drawn in Render and the rectangle drawn in DrawSide.
            if (StaticBase)
            {
                quote.AddProduct(1, BOM.Format("FF.210.330.{0:8TH}.{1:8TH}.{2:8TH}.01", Length, Depth - 3, StaticBaseHeight), "", Color);
            }
        }

        /// <summary>
        /// Edits go through a view model. Save runs only when the window reports confirmation, so
        /// cancelling leaves the cabinet unchanged.
        /// </summary>
        public override DialogResult ShowProperties()
        {
            var viewModel = new FlatFileCabinetViewModel(this);
            viewModel.Load();
            if (UIService.OpenWindow(viewModel))
            {
                viewModel.Save();
                return DialogResult.OK;
            }

            return DialogResult.Cancel;
        }

        /// <summary>
        /// RealStackHeight is the actual unit height used for all stacking geometry, as distinct
        /// from the nominal StackHeight.
        /// </summary>
        const float RealStackHeight = 19.063f;
        List<float> StackPositions = new List<float>();
        /// <summary>
        /// Each stack's vertical offset is rebuilt from scratch, then Height is recomputed. For
        /// example, 3 stacks give offsets 0, 19.063 and 38.126, and with a base of height 4 the
        /// Height is 57.189 + 4 = 61.189. A StackCount of 0 leaves the list empty, so only the base
        /// would be drawn.
        /// </summary>
        public override void Initialize()
        {
            var currentStackZ = 0f;
            StackPositions.Clear();
            for (int i = 0; i < StackCount; i++)
            {
                StackPositions.Add(currentStackZ);
                currentStackZ += RealStackHeight;
            }

            Height = (StackCount * RealStackHeight) + (StaticBase ? StaticBaseHeight : 0);
        }
        #endregion

        #region Private Methods
        #region Configure
        /// <summary>
        /// The plan footprint is Length by Depth at the system position. A zero size, such as from
        /// an unknown format, falls back to 100 by 50 so the zone stays selectable. Width mirrors
        /// the zone width for the drawing code.
        /// </summary>
        protected override void InitializeZone(bool doConfigure)
        {
            Zone = new RectangleF(X, Y, this.Length, this.Depth);
            if (MathService.Equals(Zone.Width, 0))
                Zone.Width = 100;
            if (MathService.Equals(Zone.Height, 0))
                Zone.Height = 50;

            Width = Zone.Width;
        }
        #endregion

        #region Plan
        /// <summary>
        /// The name and dimensions are drawn before any translation. The Save/Restore pair keeps
        /// the format-specific offset from leaking to later drawing.
        /// </summary>
        protected override void DrawPlan(IGraphics2D drawer)
        {
            var extensionDrawer = new ExtensionDrawer(drawer);
           
            drawer.Save();

            DrawName(drawer,X + 5.5f, Zone.Y + Zone.Height - 5.5f);

            DrawDimensionFullWidth(drawer, this.GetAnnotationManager().Annotations().DimFullWidth);
            DrawDimensionFullLength(drawer, this.GetAnnotationManager().Annotations().DimFullLength);

            switch (Format)
            {
                case FlatFileFormats.L54xP41:
                    // The L54xP41 top view is shifted by 0.25 inward and moved to the far Depth
                    // edge before drawing. The other format is drawn at the origin.
                    drawer.Translate(-0.25f, this.Depth - 0.25f);
                    L54xP41_Top.Value?.Draw(extensionDrawer);
                    break;

                case FlatFileFormats.L93_5xP61_5:
                    L93_5xP61_5_Top.Value?.Draw(extensionDrawer);
                    break;

                default:
                    break;
            }
            drawer.Restore();
        }

        /// <summary>
        /// This places a horizontal dimension along the y = Depth edge spanning the full Width,
        /// with its text pushed 10 units beyond that edge.
        /// </summary>
        private void DrawDimensionFullWidth(IGraphics2D drawer, Dimension2D dimension)
        {
            dimension.eDimension = Dimension2D.EnumDimension.Horizontal;
            dimension.PtA.Create(0, this.Depth);
            dimension.PtB.Create(this.Width, this.Depth);
            dimension.SetDefaultTextPosition();
            dimension.PtText.Y += 10;
            dimension.Draw(drawer);
        }

        /// <summary>
        /// This places a vertical dimension from 0 to Depth on the left edge, with its text pushed
        /// 10 units to the left.
        /// </summary>
        private void DrawDimensionFullLength(IGraphics2D drawer, Dimension2D dimension)
        {
            dimension.eDimension = Dimension2D.EnumDimension.Vertical;
            dimension.PtA.Create(0, 0);
            dimension.PtB.Create(0, this.Depth);
            dimension.SetDefaultTextPosition();
            dimension.PtText.X -= 10;
            dimension.Draw(drawer);
        }
        #endregion Plan  
        #region Render
        /// <summary>
        /// The base cube starts at y = 3 and is Depth - 3 deep. The translation then lifts every
        /// stack so that offset 0 sits on top of the base. Each stack is drawn inside its own
        /// Save/Restore, so the offsets do not accumulate.
        /// </summary>
        public override void Render(IDrawer3D drawer)
        {

            if (StaticBase)
            {
                drawer.DrawCube(0, 3, 0, this.Length, this.Depth - 3, this.StaticBaseHeight);
                drawer.Translate(0, 0, this.StaticBaseHeight);
            }

            foreach (var stackZ in StackPositions)
            {
                drawer.Save();
                drawer.Translate(0,0, stackZ);
                RenderUnit(drawer);
                drawer.Restore();
            }
        }

        private void RenderUnit(IDrawer3D drawer)
        {
            drawer.Save();
            // The unit model is centred on the footprint, raised 5/3, and rotated into place
            // before rendering.
            drawer.SetOrigin(this.Length / 2, this.Depth / 2, 5f / 3, 90, 0, -90);

            switch (Format)
            {
                case FlatFileFormats.L54xP41:
                    // Only tier counts 4, 5 and 6 have models. Any other tier value renders
                    // nothing for the unit.
                    if (DefaultOption.Tiers == 4)
                        L54xP41_4S_STEP.Value?.Render(drawer);
                    else if (DefaultOption.Tiers == 5)
                        L54xP41_5S_STEP.Value?.Render(drawer);
                    else if (DefaultOption.Tiers == 6)
                        L54xP41_6S_STEP.Value?.Render(drawer);
                    break;

                case FlatFileFormats.L93_5xP61_5:
                    L93_5xP61_5_4S_STEP.Value?.Render(drawer);
                    break;
            }
            drawer.Restore();
        }
        #endregion
        #region Elevation
        public override void DrawElevation(IGraphics2D drawer, ElevationContext context)
        {
            // Configure runs first so that Width, Height and the zone are current before any
            // layout. Clearing the legend keeps entries from a previous drawing out.
            Configure();

            drawer.SetOriginMatrix();
            Legend.Instance.Clear();

            //Front View
            float currentX = 10f;
            drawer.Save();
            drawer.Translate(currentX,0);
            DrawFront(drawer);
            drawer.Restore();
            // The side view starts after the front width plus a 15 gap. With Width 54, it begins
            // at x = 79, and the running x then becomes 79 + 10 + 41 = 130.
            currentX += 15f + Width;

            //Side View
            drawer.Save();
            drawer.Translate(currentX, 0);
            DrawSide(drawer);
            drawer.Restore();
            currentX += 10f + Depth;

            float currentY = currentX;
            DrawElevation_Floor(drawer, 0, currentY);

        }

        /// <summary>
        /// The size is measured by running the full elevation drawing against a bounds-collecting
        /// drawer and returning the bounds it accumulated.
        /// </summary>
        public override RectangleF GetElevationSize(Section section)
        {
            var drawer = new BoundsGraphics2D(true, 3.25f);
            DrawElevation(drawer, new SectionElevationContext(section));
            return drawer.GetBounds();
        }

        public override RectangleF GetElevationFullSize(Section section)
        {
            return base.GetElevationSize(new SectionElevationContext(section));
        }

        /// <summary>
        /// The title is centred over the front view and placed 13 above the overall Height, so it
        /// clears the width dimension.
        /// </summary>
        private void DrawElevationFrontTitle(IGraphics2D drawer)
        {
            float x = Width / 2;
            float y = Height + 13;
            var text = "FRONT VIEW";
            drawer.DrawText(x, y, text);
        }

        private void DrawElevationSideTitle(IGraphics2D drawer)
        {
            float x = Depth / 2;
            float y = Height + 13;
            var text = "SIDE VIEW";
            drawer.DrawText(x, y, text);
        }

        /// <summary>
        /// The hit region is the system's outline sized to the zone, built from an empty region so
        /// that only that path is included.
        /// </summary>
        public override Region GetRegion(Object2D system)
        {
            Region region = new Region();
            region.MakeEmpty();
            region.Union(system.GetPath(0, 0, Zone.Width, Zone.Height));
            return region;
        }
        #region Front
        /// <summary>
        /// Dimensions and the title are drawn before the base translation, so they measure from the
        /// floor rather than from the top of the base.
        /// </summary>
        public override void DrawFront(IGraphics2D drawer)
        {
            DrawElevationFrontDimensions(drawer);
            DrawElevationFrontTitle(drawer);

            if (StaticBase)
            {
                drawer.DrawRectangle(0, 0, this.Length, this.StaticBaseHeight);
                drawer.Translate(0, this.StaticBaseHeight);
            }

            // Each stack is drawn at its Initialize offset inside Save/Restore, in the same way as
            // Render.
            foreach (var stackZ in StackPositions)
            {
                drawer.Save();
                drawer.Translate(0, stackZ);
                DrawFrontUnit(drawer);
                drawer.Restore();
            }
        }

        private void DrawFrontUnit(IGraphics2D drawer)
        {
            var extensionDrawer = new ExtensionDrawer(drawer);

            switch (Format)
            {
                case FlatFileFormats.L54xP41: 
                    // As in RenderUnit, tier counts other than 4, 5 or 6 draw no front unit.
                    if(DefaultOption.Tiers == 4)
                        L54xP41_4S_Front.Value?.Draw(extensionDrawer);
                    else if (DefaultOption.Tiers == 5)
                        L54xP41_5S_Front.Value?.Draw(extensionDrawer);
                    else if (DefaultOption.Tiers == 6)
                        L54xP41_6S_Front.Value?.Draw(extensionDrawer);
                    break;

                case FlatFileFormats.L93_5xP61_5:
                    L93_5xP61_5_4S_Front.Value?.Draw(extensionDrawer);
                    break;
            }
        }

        private void DrawElevationFrontDimensions(IGraphics2D drawer)
        {
            drawer.Save();

            // The overall height dimension spans 0 to Height on the left edge.
            var verticalDimension = new Dimension2D { eDimension = Dimension2D.EnumDimension.Vertical };
            verticalDimension.PtA.Create(0, 0);
            verticalDimension.PtB.Create(0, this.Height);
            verticalDimension.SetDefaultTextPosition();
            verticalDimension.PtText.X -= 5;
            verticalDimension.X += 0.3f;
            verticalDimension.Draw(drawer);

            // A single-stack dimension is only worth showing when the overall height is not one
            // unit. It is raised by the base height so that it measures the first stack.
            if (StaticBase || StackCount > 1)
            {

                var stackDimension = new Dimension2D { eDimension = Dimension2D.EnumDimension.Vertical };
                stackDimension.PtA.Create(0, 0);
                stackDimension.PtB.Create(0, RealStackHeight);
                stackDimension.SetDefaultTextPosition();
                stackDimension.PtText.X -= 16f;
                stackDimension.Y += StaticBase ? StaticBaseHeight : 0f;
                stackDimension.Draw(drawer);
            }

            if (StaticBase)
            {
                // The base dimension goes on the right side, offset by Width, so it does not
                // overlap the left-hand dimensions.
                var baseDimension = new Dimension2D { eDimension = Dimension2D.EnumDimension.Vertical };
                baseDimension.PtA.Create(0, 0);
                baseDimension.PtB.Create(0, StaticBaseHeight);
                baseDimension.SetDefaultTextPosition();
                baseDimension.PtText.X += 5;
                baseDimension.X += Width;
                baseDimension.Draw(drawer);
            }

            // The width dimension is moved to just under the top of the cabinet, with its text
            // lifted 11 above that.
            var horizontalDimension = new Dimension2D { eDimension = Dimension2D.EnumDimension.Horizontal };
            horizontalDimension.PtA.Create(0, -2);
            horizontalDimension.PtB.Create(Width, -2);
            horizontalDimension.SetDefaultTextPosition();
            horizontalDimension.Y += Height - 1;
            horizontalDimension.PtText.Y += 11;
            horizontalDimension.Draw(drawer);

            drawer.Restore();
        }

        #endregion Front
        #region Side
        /// <summary>
        /// The side base rectangle uses Depth - 3, matching the quoted and rendered base.
        /// </summary>
        public override void DrawSide(IGraphics2D drawer)
        {
            DrawCartElevationSideDimensions(drawer);
            DrawElevationSideTitle(drawer);

            if (StaticBase)
            {
                drawer.DrawRectangle(0, 0, this.Depth - 3, this.StaticBaseHeight);
                drawer.Translate(0, this.StaticBaseHeight);
            }

            foreach (var stackZ in StackPositions)
            {
                drawer.Save();
                drawer.Translate(0, stackZ);
                DrawSideUnit(drawer);
                drawer.Restore();
            }
        }

        private void DrawSideUnit(IGraphics2D drawer)
        {
            var extensionDrawer = new ExtensionDrawer(drawer);

            switch (Format)
            {
                case FlatFileFormats.L54xP41:
                    L54xP41_Side.Value?.Draw(extensionDrawer);
                    break;

                case FlatFileFormats.L93_5xP61_5:
                    L93_5xP61_5_Side.Value?.Draw(extensionDrawer);
                    break;
            }
        }

        /// <summary>
        /// A single depth dimension is drawn near the top of the side view, with its text lifted 9
        /// above it.
        /// </summary>
        private void DrawCartElevationSideDimensions(IGraphics2D drawer)
        {
            drawer.Save();

            var horizontalDimension = new Dimension2D { eDimension = Dimension2D.EnumDimension.Horizontal };
            horizontalDimension.PtA.Create(0, 0);
            horizontalDimension.PtB.Create(Depth, 0);
            horizontalDimension.SetDefaultTextPosition();
            horizontalDimension.Y += Height - 1;
            horizontalDimension.PtText.Y += 9;
            horizontalDimension.Draw(drawer);

            drawer.Restore();
        }
        #endregion Side
        #endregion
        #endregion

        /// <summary>
        /// The integer values of the formats are explicit, so that stored values keep their meaning
        /// if members are reordered.
        /// </summary>
        public enum FlatFileFormats
        {
            L54xP41 = 0,
            L93_5xP61_5 = 1,
        }
    }
}
