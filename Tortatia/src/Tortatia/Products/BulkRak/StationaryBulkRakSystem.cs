/*
 * A single-carriage stationary BulkRak system whose constructor fixes the defaults: bolted BulkRak
 * shelving, ten-foot racking, 36-inch depth, channel-beam shelves, and pots checked on both
 * default and top shelves. Editing goes through StationaryBulkRakViewModel, which ShowProperties
 * opens; after an OK the view model writes the values back and calls Build. Build runs Initialize,
 * then Configure, then a plan drawing pass into a FakeGraphics2D. The HasAnchors and HasShims
 * flags are set by the view model and read in Calculate, where each one adds a pack line to the
 * bill of materials. Row and carriage editing is turned off.
 */
using Foundation.Canvas;
using static Foundation.UnitSystem;
using Foundation.Windows;
using Tortatia.MoDesigner;
using Tortatia.MoMoney;
using Tortatia.MoSystems.Stationary;
using Tortatia.Products.Shared;
using System.Windows.Forms;

namespace Tortatia.Products.BulkRak
{
    public class StationaryBulkRakSystem : FixedUnitSystem
    {
        /// <summary>
        /// When true, Calculate adds PACK.BK.01 packs to the quote, one more than the carriage's
        /// section count.
        /// </summary>
        public bool HasAnchors;

        /// <summary>
        /// When true, Calculate adds PACK.BK.02 packs to the quote, one more than the carriage's
        /// section count.
        /// </summary>
        public bool HasShims;

        public StationaryBulkRakSystem()
        {
            // The delegate ignores the system it is given and offers only "BoltedBULKRAK", the
            // same value that GeneralOption.Shelving gets below.
            AvailableShelvings = (bs) => GetAvailableShelvings(bs);
            GeneralOption.CarriageLength.Value = new CarriageLength(3, 3 * 12, 0, 0);
            GeneralOption.Bumper.Value = 0;
            GeneralOption.Shelving = "BoltedBULKRAK";
            GeneralOption.WeldedFrames = true;
            // Heights are in inches, so 10 × 12 = 120 is ten feet.
            DefaultOption.Height.Value = 10f * 12f;
            DefaultOption.ShelfDepth.Value = 36;
            GeneralOption.Tops.Value = false;
            Levelers = true;
            DefaultOption.ShelfSupportOption.Value = ShelfSupportOption.GrowRakDefault();
            DefaultOption.Tiers = 0;
            DefaultOption.ShelfType = "AGRICULTURE4D.SHELF.CHANNELBEAM";
            DefaultOption.PotOption.Checked = true;
            TopShelfOptions.PotOption.Checked = true;
            GeneralOption.FrontPanels.Value = false;
            GeneralOption.EndPanels.Value = false;
            GeneralOption.CardHolders.Value = true;
            // The system holds exactly one carriage, of row type SFF.
            AddCarriages(1, Carriage.Create(RowTypeEnum.SFF));
        }

        /// <summary>
        /// Initialize has to run before Configure. The plan pass draws into a FakeGraphics2D, so
        /// nothing reaches a real canvas. The view model calls this after writing options in Save.
        /// </summary>
        public void Build()
        {
            Initialize();
            Configure();
            DrawPlan(new FakeGraphics2D());
        }

        /// <summary>
        /// These features are removed to match ShowRowProperties and ShowCarriageProperties
        /// returning false, which leaves no way to edit rows or carriages.
        /// </summary>
        public override void InitializeFeatures()
        {
            base.InitializeFeatures();
            RemoveFeature("SHOW_ROW");
            RemoveFeature("SHOW_ROW_ADDNEW");
            RemoveFeature("SHOW_CARRIAGE");
        }

        /// <summary>
        /// The system changes only through vm.Save, which runs only when the window closes with
        /// true. On cancel nothing that Load read is written back.
        /// </summary>
        public override DialogResult ShowProperties()
        {
            StationaryBulkRakViewModel vm = new StationaryBulkRakViewModel(this);
            vm.Load();
            if (UIService.OpenWindow(vm))
            {
                vm.Save();
                return DialogResult.OK;
            }
            return DialogResult.Cancel;
        }

        public static Utils.Core.GenericCollection<string> GetAvailableShelvings(BaseSystem system)
        {
            Utils.Core.GenericCollection<string> collection = new Utils.Core.GenericCollection<string>();
            collection.Add("BoltedBULKRAK");
            return collection;
        }

        /// <summary>
        /// A top shelf copies each of its options from TopShelfOptions and returns early. Every
        /// other shelf takes the base defaults.
        /// </summary>
        public override void SetDefaultShelfOption(Shelf shelf)
        {
            if (shelf.IsTop)
            {
                shelf.LabelHolderOption.Copy(TopShelfOptions.LabelHolderOption);
                shelf.ReferenceShelfOption.Copy(TopShelfOptions.ReferenceShelfOption);
                shelf.BookSupportOption.Copy(TopShelfOptions.BookSupportOption);
                shelf.WireBookSupportOption.Copy(TopShelfOptions.WireBookSupportOption);
                shelf.DividerOption.Copy(TopShelfOptions.DividerOption);
                shelf.FrontStopOption.Copy(TopShelfOptions.FrontStopOption);
                shelf.CenterBackStopOption.Copy(TopShelfOptions.CenterBackStopOption);
                shelf.LightingOption.Copy(TopShelfOptions.LightingOption);
                shelf.PotOption.Copy(TopShelfOptions.PotOption);
                shelf.PlantOption.Copy(TopShelfOptions.PlantOption);
                shelf.WireMeshDeckingOption.Copy(TopShelfOptions.WireMeshDeckingOption);
                shelf.DropPanelOption.Copy(TopShelfOptions.DropPanelOption);
                return;
            }
            base.SetDefaultShelfOption(shelf);
        }

        public override bool ShowCarriageProperties()
        {
            return false;
        }

        public override bool ShowRowProperties()
        {
            return false;
        }

        /// <summary>
        /// Base validation runs first, then the current shelving checks itself against this system.
        /// </summary>
        public override void Validate()
        {
            base.Validate();
            Shelving().Validate(this);
        }

        /// <summary>
        /// The extra elevation drawing is offset from the original x, not from the advanced x.
        /// Example: x = 0, left panel depth 2 and a sprinkler give 0 + 2 + 20 + 10 = 32. The method
        /// returns the base result, so the extra drawing does not move later drawing to the right.
        /// </summary>
        public override float DrawElevationC(IGraphics2D drawer, ElevationContext context, float x)
        {
            float noPanelX = x;
            x = base.DrawElevationC(drawer, context, x);
            var sprinklerInfo = context.Section.GetSystem().Sprinkler;
            noPanelX += BaseSystem.GetPanelDepthLeft(context.Section);
            noPanelX += 20f;
            if (sprinklerInfo.HasSprinkler.Value)
                noPanelX += 10;
            DrawElevationC_Extra(drawer, noPanelX, 0, context.Section);
            return x;
        }

        #region Product Methods

        /// <summary>
        /// The base bill of materials comes first, then the optional anchor and shim packs for this
        /// carriage.
        /// </summary>
        protected override void Calculate(BOM quote, Carriage carriage)
        {
            base.Calculate(quote, carriage);
            if (HasAnchors)
                CalculateAnchors(quote, carriage);
            if (HasShims)
                CalculateShims(quote, carriage);
        }

        /// <summary>
        /// Example: a carriage with 3 sections adds 4 × PACK.BK.01.
        /// </summary>
        private void CalculateAnchors(BOM quote, Carriage carriage)
        {
            var numberOfSections = carriage.Sections.Count;
            quote.AddProduct(
                numberOfSections + 1,
                "PACK.BK.01",
                "",
                "",
                Material.MaterialEnum.Normal
            );
        }

        private void CalculateShims(BOM quote, Carriage carriage)
        {
            var numberOfSections = carriage.Sections.Count;
            quote.AddProduct(
                numberOfSections + 1,
                "PACK.BK.02",
                "",
                "",
                Material.MaterialEnum.Normal
            );
        }

        #endregion Product Methods

        #region Product Drawing Methods

        /// <summary>
        /// The empty override removes the overall width dimension from the plan drawing.
        /// </summary>
        protected override void DrawPlan_DimensionFullWidth(IGraphics2D drawer, float x)
        {
            // We don't need any overall dimension
        }

        #endregion Product Drawing Methods

    }
}
