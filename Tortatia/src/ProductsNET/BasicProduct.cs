using Foundation;
using static Foundation.UnitSystem;
using DrawingNET;
using Utils.Core3D;
using System;

namespace ProductsNET
{
  /// <summary>
  /// Defines a base product.
  /// </summary>
  /// <remarks>
  /// <para>To define a new product you should:</para>
  /// <list type="bullet">
  /// <item>
  /// <description>Make a new class from <c>Product</c> </description>
  /// </item>
  /// <item>
  /// <description>Override method <c>CreateDefaultDrawing</c> in order to create the drawing of the product</description>
  /// </item>
  /// </list>
  /// </remarks>
  public class Product : IProduct2
  {
    /// <summary>
    /// Positon X, Y, Z of product.
    /// </summary>
    public Position3D Position = new Position3D();

    /// <summary>
    /// Size width, depth, height of product.
    /// </summary>
    public Size3D Size = new Size3D();

    /// <summary>
    /// Width of product.
    /// </summary>
    public float Width
    {
      get { return Size.Width; }
    }

    /// <summary>
    /// Depth of product.
    /// </summary>
    public float Depth
    {
      get { return Size.Depth; }
    }

    /// <summary>
    /// Height of product.
    /// </summary>
    public float Height
    {
      get { return Size.Height; }
    }

    /// <summary>
    /// Create default drawing.
    /// </summary>
    /// <returns>Drawing object</returns>
    public Drawing CreateDefaultDrawing()
    {
      // Each call builds a fresh drawing, so the overridable method always starts from an empty
      // one.
      var drawing = new Drawing();
      CreateDefaultDrawing(drawing);
      return drawing;
    }

    /// <summary>
    /// Utility method to create a product of type T with size.
    /// </summary>
    /// <param name="xsize">Width</param>
    /// <param name="ysize">Depth</param>
    /// <param name="zsize">Height</param>
    /// <returns>Product object</returns>
    public static Product Create<T>(float xsize, float ysize, float zsize = 0) where T : Product
    {
      // Activator needs a public parameterless constructor on T and throws at run time without
      // one. CustomProduct has none, so it cannot be created this way.
      Product product = (Product)Activator.CreateInstance(typeof(T));
      // SetSize is virtual, so a subclass override also runs here.
      product.SetSize(xsize, ysize, zsize);
      return product;
    }

    /// <summary>
    /// Change position of product.
    /// </summary>
    /// <param name="x">X postion</param>
    /// <param name="y">Y position</param>
    /// <param name="z">Z position</param>
    public void SetPosition(float x, float y, float z)
    {
      Position.X = x;
      Position.Y = y;
      Position.Z = z;
    }

    /// <summary>
    /// Change size of product.
    /// </summary>
    /// <param name="xsize">Width</param>
    /// <param name="ysize">Depth</param>
    /// <param name="zsize">Height</param>
    public virtual void SetSize(float xsize, float ysize, float zsize)
    {
      // Width maps to X, depth to Y and height to Z, matching the Width, Depth and Height getters.
      Size.Width = xsize;
      Size.Depth = ysize;
      Size.Height = zsize;
    }

    /// <summary>
    /// Change width and depth of product; the height is 0.
    /// </summary>
    public void SetSize(float xsize, float ysize)
    {
      SetSize(xsize, ysize, 0);
    }

    /// <summary>
    /// Create drawing of product. To override in subclass of product.
    /// </summary>
    /// <param name="drawing">Drawing without product</param>
    protected virtual void CreateDefaultDrawing(Drawing drawing)
    {
    }
  }
}
