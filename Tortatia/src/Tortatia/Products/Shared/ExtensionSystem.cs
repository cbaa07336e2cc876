/*
 * Hosts a Product inside the canvas system model. Before saving, the product is serialized into
 * the Data string, and after opening it is rebuilt from that string. Drawing, quoting, sizing,
 * selection and menu requests are passed to it. Optional abilities are found by type tests:
 * Tortatia.ISystem for elevation, isometric, section count and shelving weight; Tortatia.IMobile
 * for aisles, rail loads and row moves; and IExtensionProduct for a link back to this system. Plan
 * drawing uses the "Layout" annotation prefix, and BuildSubObjects later collects the dimensions
 * whose names carry that prefix.
 */
using System.Collections.Generic;
using System.Linq;
using Foundation.Canvas;
using Foundation.Drawing;
using Foundation.Drawing3D;
using Tortatia.LoadComputation;
using Tortatia.MoMoney;
using MoDraw;
using Utils.UI;

namespace Tortatia.Products.Shared
{
    public class ExtensionSystem : GenericSystem, IRows, ILoadComputation
    {
        /// <summary>
        /// DrawPlan writes dimension names with this prefix and BuildSubObjects filters on it, so
        /// the two must use the same value.
        /// </summary>
        public const string LayoutPrefix = "Layout";
        /// <summary>
        /// Serialized product: BeforeSave writes it and AfterOpen reads it back.
        /// </summary>
        public string Data;
        private Product Product;

        public ExtensionSystem()
        {
            // Every new system writes this flag on the shared MoDrawClient instance.
            MoDrawClient.Instance.IsISC = Tortatia.MoClient.MoClientAccess.IsTortatia();
            this.ElevationUtility = new ExtensionElevationUtility();
            Product = new Product();
        }

        public override Tortatia.LoadComputation.LoadComputation CreateLoadComputation()
        {
            Tortatia.LoadComputation.LoadComputation loadComputation = base.CreateLoadComputation();
            // Starts from the base computation, then switches the typical load to CustomSection
            // with a live load of 100.
            loadComputation.TypicalLoad = Tortatia.LoadComputation.LoadComputation.TypicalLoadEnum.CustomSection;
            loadComputation.LiveLoadValue = 100f;

            return loadComputation;
        }

        public override void AfterOpen()
        {
            // Replaces the current product with the deserialized one; products implementing
            // IExtensionProduct then receive this system as a back reference.
            Product = MoDrawApp.OpenData<Product>(Data);
            if (Product is IExtensionProduct newProduct)
            {
                newProduct.ExtensionSystem = this;
            }
        }

        public override void BeforeSave()
        {
            Data = MoDrawApp.SaveData(Product);
        }

        public override void BuildSubObjects()
        {
            // The list is rebuilt from scratch on each call; only the Layout view adds dimensions,
            // so every other view leaves it empty.
            SubObjects.Clear();

            RoomView.View view = RoomView.Current;
            switch (view)
            {
                case RoomView.View.Layout:
                    foreach (Dimension2D d in GetDimensions(LayoutPrefix))
                    {
                        SubObjects.Add(d);
                    }
                    break;
            }
        }

        public override void Calculate(BOM quote)
        {
            quote.SetSystemName(GetGlobalName());
            // The product writes into the current quote between BeginQuote and EndQuote, so that
            // bracket has to surround Product.Calculate.
            quote.BeginQuote();
            quote.GetCurrentQuote().SetSystem(GetGlobalName());

            Product.Calculate(quote.GetCurrentQuote());

            quote.EndQuote();
        }

        public override void DrawElevation(IGraphics2D G, ElevationContext context)
        {
            if (Product is Tortatia.ISystem extension)
            {
                // A new drawer with no annotation prefix is used for each elevation draw.
                extension.DrawElevation(new ExtensionDrawer(G, this));
            }
        }

        public override void DrawElevationFull(IGraphics2D drawer)
        {
            DrawFrontView(drawer);
        }

        public override void DrawFrontView(IGraphics2D drawer)
        {
            Product?.DrawFront(new ExtensionDrawer(drawer, this));
        }

        public void DrawIsometric(IDrawer drawer)
        {
            if (Product is Tortatia.ISystem extension)
            {
                extension.DrawIsometric(drawer);
            }
        }

        public override System.Drawing.RectangleF GetElevationFullSize(Section section)
        {
            // The size is measured by drawing into a BoundsGraphics2D and reading its bounds, so
            // it always follows the drawing code.
            var bounds = new BoundsGraphics2D(true, null);
            DrawFrontView(bounds);
            return bounds.GetBounds();
        }

        public override string GetCoreName()
        {
            // Returns "???" when there is no product.
            return Product?.GetType()?.FullName ?? "???";
        }

        public override System.Drawing.RectangleF GetElevationSize(ElevationContext context)
        {
            var bounds = new BoundsGraphics2D(true, null);
            DrawElevation(bounds, context);
            return bounds.GetBounds();
        }

        public Product GetProduct()
        {
            return Product;
        }

        public override System.Drawing.SizeF GetSize()
        {
            // Configure runs first so that Rectangle reflects the current settings.
            Product.Configure();
            return new System.Drawing.SizeF((float)Product.Rectangle.Width, (float)Product.Rectangle.Height);
        }

        public override void InitializeContextMenu(MenuCommand menuCommand)
        {
            menuCommand.Clear();
            foreach (global::MoDraw.Command command in Product.GetCommands())
            {
                menuCommand.Append(new ExtensionMenuCommand(command));
            }
        }

        public override void MouseSelect(System.Drawing.PointF point)
        {
            Product.Select(point.X, point.Y);
        }

        public override void Render(IDrawer3D drawer)
        {
            Product.Render(drawer);
        }

        public void SetProduct(Product product)
        {
            Product = product;
        }

        public override System.Windows.Forms.DialogResult ShowProperties()
        {
            // New systems open the wizard and existing ones open the editor; a true result maps to
            // OK and false to Cancel.
            if (IsNew)
            {
                if (Product.Wizard())
                {
                    return global::System.Windows.Forms.DialogResult.OK;
                }
                return global::System.Windows.Forms.DialogResult.Cancel;
            }
            else
            {
                if (Product.Edit())
                {
                    return global::System.Windows.Forms.DialogResult.OK;
                }
                return global::System.Windows.Forms.DialogResult.Cancel;
            }
        }

        public override void Validate()
        {
            Validation validation = new Validation(GetName());
            Product.Validate(validation);
        }

        protected override int GetTotalSections()
        {
            if (!(Product is Tortatia.ISystem extension))
            {
                return 0;
            }

            return extension.GetTotalSections();
        }

        protected override float GetWeight()
        {
            if (!(Product is Tortatia.ISystem extension))
            {
                return base.GetWeight();
            }

            // The shelving weight is added on top of the base weight; products without ISystem use
            // the base weight alone.
            return base.GetWeight() + (float)extension.GetShelvingWeight();
        }

        protected override void InitializeZone(bool DoConfigure)
        {
            // With no product, Zone keeps its previous value.
            if (Product == null)
            {
                return;
            }

            Product.Configure();
            Zone = Product.Rectangle.ToRectangleF();
        }

        protected override void DrawPlan(IGraphics2D drawer)
        {
            var extensionDrawer = new ExtensionDrawer(drawer, this);
            extensionDrawer.SetAnnotationPrefix(LayoutPrefix);
            Product.Draw(extensionDrawer);
            // Zone is read after Product.Draw, so it reflects whatever Draw left in Product.Zone.
            Zone = Product.Zone.ToRectangleF();

            DrawSystemName(drawer);
        }

        protected override void DrawSystemName(IGraphics2D drawer)
        {
            List<RailLoad> rails = GetRailLoads();
            if (rails.Count == 0)
            {
                DrawName(drawer, Zone.X + 5.5f, Zone.Y + Zone.Height - 8.5f);
            }
            else
            {
                // Without rails, the name sits at Zone (X + 5.5, Y + Height - 8.5). With rails,
                // the Y offset is the sum of the rail positions: positions 30 and 40 give 70,
                // which places the name at Rectangle.Y + 63.
                float totalHeight = rails.Sum(railLoad => railLoad.Position);
                DrawName(drawer, (float)Product.Rectangle.X + 5f, (float)Product.Rectangle.Y + totalHeight - 7f);
            }
        }

        protected override float GetAislesWidth()
        {
            if (!(Product is Tortatia.IMobile extension))
            {
                return 0;
            }

            return (float)extension.GetTotalAisleWidth();
        }

        protected override List<RailLoad> GetRailLoads()
        {
            if (!(Product is Tortatia.IMobile extension))
            {
                return new List<RailLoad>();
            }

            return extension.GetRailLoads();
        }
        void IRows.MoveLeft()
        {
            if (!(Product is Tortatia.IMobile extension))
            {
                return;
            }

            extension.MoveLeft();
            // Redraws right after the move so that the canvas shows the new row positions.
            CanvasEnvironment.Redraw(false);
        }

        void IRows.MoveRight()
        {
            if (!(Product is Tortatia.IMobile extension))
            {
                return;
            }

            extension.MoveRight();
            CanvasEnvironment.Redraw(false);
        }

        private IEnumerable<Dimension2D> GetDimensions(string prefix)
        {
            // Prefix "Layout" gives "Layout/"; a null or empty prefix gives "", which matches
            // every name. The iteration is lazy and reads the annotations while the caller loops.
            string starter = string.IsNullOrEmpty(prefix) ? "" : prefix + "/";

            Annotations annotations = GetAnnotationManager().Annotations();
            foreach (var namedAnnotation in annotations.NamedAnnotations)
            {
                if (namedAnnotation.Name.StartsWith(starter))
                {
                    yield return namedAnnotation.Dimension;
                }
            }
        }
    }
}
