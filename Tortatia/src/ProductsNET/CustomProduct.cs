using DrawingNET;

namespace ProductsNET
{
  /// <summary>
  /// Defines a product.
  /// </summary>
  /// <remarks>
  /// The drawing of the product is created by the delegate given to the constructor.
  /// </remarks>
  public class CustomProduct : Product
  {
    /// <summary>
    /// Define delegate for "CreateDrawingDelegate".
    /// </summary>
    public delegate void CreateDrawingDelegate(Drawing drawing);

    /// <summary>
    /// Define instance for "CreateDrawingDelegate".
    /// </summary>
    private readonly CreateDrawingDelegate createDrawing;

    /// <summary>
    /// Create a new instance of <c>CustomProduct</c>.
    /// </summary>
    public CustomProduct(CreateDrawingDelegate createDrawing)
    {
      // Null is accepted here; the drawing is then left empty.
      this.createDrawing = createDrawing;
    }

    protected override void CreateDefaultDrawing(Drawing drawing)
    {
      // With a null delegate nothing is drawn, which gives the same result as the base class.
      createDrawing?.Invoke(drawing);
    }
  }
}
