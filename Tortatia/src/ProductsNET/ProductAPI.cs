using Tortatia.MoDesigner.Helpers;

namespace ProductsNET
{
  /// <summary>
  /// Defines a basic API.
  /// </summary>
  public class ProductAPI
  {
    /// <summary>
    /// Returns a formatted string using dimensions syntax.
    /// </summary>
    /// <param name="format">Format</param>
    /// <param name="values">Values</param>
    public static string Format(string format, params object[] values)
    {
      // Arguments pass straight through. Formatting rules live in ProductHelper.Format.
      return ProductHelper.Format(format, values);
    }
  }
}
