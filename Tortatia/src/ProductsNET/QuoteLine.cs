namespace ProductsNET
{
  /// <summary>
  /// Defines a quote line.
  /// </summary>
  public class QuoteLine
  {
    /// <summary>
    /// Gets or sets the color value.
    /// </summary>
    public string Color;

    /// <summary>
    /// Gets or sets the count value.
    /// </summary>
    public int Count;

    /// <summary>
    /// Gets or sets the description value.
    /// </summary>
    public string Description;

    /// <summary>
    /// Gets or sets the error value.
    /// </summary>
    public bool Error;

    /// <summary>
    /// Gets or sets the install value.
    /// </summary>
    public string Install;

    /// <summary>
    /// Gets or sets the line type value.
    /// </summary>
    public string LineType;

    /// <summary>
    /// Gets or sets the product value.
    /// </summary>
    public string Product;
  }
}
