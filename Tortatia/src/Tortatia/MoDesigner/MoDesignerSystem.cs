/*
 * A placed system whose content is a designer ProductRef, held as a live object and persisted as a
 * serialized string in Data. BeforeSave writes the product into Data and AfterOpen rebuilds it
 * from Data. Clone uses both so the copy gets its own ProductRef. Layout is drawn through
 * MoDesignerDrawer2D: once into a bounds-measuring canvas to compute Zone, and again for the plan
 * with dimensions. Quotes and 3D rendering are delegated to the product.
 */
using System.Drawing;
using System.Windows.Forms;
using Foundation.Canvas;
using Tortatia.MoMoney;
using Tortatia.MoDesigner.Products;
using Tortatia.MoDraw.Main;
using Tortatia.Products.Shared;


namespace Tortatia.MoDesigner
{
    public class MoDesignerSystem : BaseSystem
    {
        #region Fields

        public string Data;
        private ProductRef _productRef;

        #endregion

        #region Properties

        /// <summary>
        /// Loads from Data on first access when no product is held. GetProductRef returns the field
        /// directly, so it can be null where this property would load.
        /// </summary>
        private ProductRef ProductRef => _productRef ?? (_productRef = MoDesignerLibrary.LoadProductRef(Data));

        #endregion

        #region Constructors

        public MoDesignerSystem()
        {
            // Every construction sets GeneralOption.Shelving.
            GeneralOption.Shelving = "Galrotor";
        }

        public MoDesignerSystem(string productName) : this()
        {
            _productRef = MoDesignerLibrary.CreateProduct(productName);
            _productRef.InitializeDefaultProperties();
        }

        #endregion

        #region Public methods

        public override void AfterOpen()
        {
            _productRef = MoDesignerLibrary.LoadProductRef(Data);
        }

        /// <summary>
        /// The serializer copy first takes this system's SystemRef and Zone and is rebound.
        /// BeforeSave then refreshes this instance's Data, and the clone deserializes that string
        /// in AfterOpen, so the two end up with separate ProductRef objects.
        /// </summary>
        public override CoreSystem Clone()
        {
            var clone = MoDrawSerializer.Instance.Clone(this);
            clone.SystemRef = SystemRef;
            clone.Zone = Zone;
            clone.Rebind();
            BeforeSave();
            clone.Data = Data;
            clone.AfterOpen();

            return clone;
        }

        public override void BeforeSave()
        {
            Data = MoDesignerLibrary.Save(_productRef);
        }

        /// <summary>
        /// BoundsGraphics2D records the extent of what is drawn. Dimensions are turned off, so Zone
        /// covers only the product drawing.
        /// </summary>
        public override void InitializeZone()
        {
            IGraphics2D drawer = new BoundsGraphics2D();
            DrawLayout(drawer, false);
            Zone = ((BoundsGraphics2D)drawer).GetBounds();
        }

        /// <summary>
        /// SubObjects is rebuilt on every call. Only the Layout view adds the named annotations'
        /// dimensions; other views leave it empty.
        /// </summary>
        public override void BuildSubObjects()
        {
            SubObjects.Clear();
            switch (RoomView.Current)
            {
                case RoomView.View.Layout:
                    AddNamedAnnotations();
                    break;
            }
        }

        public override DialogResult ShowProperties()
        {
            return CoreSystemForm.Show(new MoDesignerControl(this), true);
        }

        public ProductRef GetProductRef()
        {
            return _productRef;
        }

        /// <summary>
        /// Goes through the ProductRef property, so the product is loaded from Data if needed.
        /// </summary>
        public override void Calculate(BOM quote)
        {
            quote.SetSystemName(GetName());
            ProductRef.Calculate(quote);
        }

        /// <summary>
        /// Starts from an empty region and adds the system's path over the Zone rectangle.
        /// </summary>
        public override Region GetRegion(Object2D system)
        {
            var region = new Region();
            region.MakeEmpty();
            region.Union(system.GetPath(Zone.X, Zone.Y, Zone.Width, Zone.Height));
            return region;
        }

        public override void Render(Foundation.Drawing3D.IDrawer3D drawer)
        {
            ProductRef.DrawThreeD(new MoDesignerDrawer3D(drawer));
        }

        #endregion

        #region Protected methods

        protected override void DrawPlan(IGraphics2D drawer)
        {
            DrawLayout(drawer, true);
            // The name is placed 5.5 in from the left edge X and 5.5 up from the bottom of Zone.
            DrawName(drawer, X + 5.5f, Zone.Y + Zone.Height - 5.5f);
        }

        #endregion

        #region Private methods

        private void AddNamedAnnotations()
        {
            foreach (var annotation in AnnotationManager.Annotations().NamedAnnotations)
                SubObjects.Add(annotation.Dimension);
        }

        private void DrawLayout(IGraphics2D drawer, bool showDimensions)
        {
            // Save and Restore stop transforms applied during product drawing from staying on the
            // caller's canvas.
            drawer.Save();
            ProductRef.DrawTop(new MoDesignerDrawer2D(drawer, this, showDimensions));
            drawer.Restore();
        }

        #endregion
    }
}
