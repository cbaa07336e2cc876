using System.Collections.Generic;

namespace ProductsNET
{
  /// <summary>
  /// Defines a quote.
  /// </summary>
  public class Quote
  {
    /// <summary>
    /// Gets or sets the list of quote lines.
    /// </summary>
    public List<QuoteLine> Lines = new List<QuoteLine>();
  }
}
