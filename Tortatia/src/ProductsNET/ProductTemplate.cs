using System.Collections.Generic;
using System.Linq;

namespace ProductsNET
{
  /// <summary>
  /// Defines a product model.
  /// </summary>
  /// <remarks>
  /// <para>A product model defines a list of variants that represents real products."</para>
  /// <para>The product model will be included in a database that is in text format. This text format is similar to CVS format.</para>
  /// <para>The first line represents the fields of the product model defined with a separator character (Tabulation or space).</para>
  /// <para>Each line after the first line represents the value of the fields of a product variant.</para>
  /// <para>Example 1: "Product Count Color"</para>
  /// <para>Example 2: "Product Count Color /n BA972A 1 Black"</para>
  /// <para>"BA972A" is the value of the field "Product".</para>
  /// <para>"1" is the value of the field "Count".</para>
  /// <para>"Black" is the value of the field "Color".</para>
  /// <para>The product model, named by the symbol "*", represents all the real product.</para>
  /// <para>You shold use also a comment character "#" in order to comment the product model.</para>
  /// <para>A comment line is a line with the character "#", for exemple "# This is a comment".</para>
  /// </remarks>
  public class ProductTemplate
  {
    /// <summary>
    /// Gets or sets the fields of the product model.
    /// </summary>
    public List<string> Fields = new List<string>();

    /// <summary>
    /// Gets or sets the product variant of the product model.
    /// </summary>
    public List<ProductVariant> ProductVariants = new List<ProductVariant>();

    /// <summary>
    /// Create new instance of variant product.
    /// </summary>
    /// <returns>Product variant</returns>
    public ProductVariant CreateProductVariant()
    {
      // Every field starts as *, which matches any value in Search, so an unset field never
      // restricts the match.
      List<string> values = (from field in Fields select "*").ToList();
      return new ProductVariant(this, values);
    }

    /// <summary>
    /// Load product model text. 
    /// </summary>
    /// <param name="text">Text</param>
    public void Load(string text)
    {
      // Filter model text
      text = Filter.RemoveEmptyLines(text);
      // Both filters must run before the header is read, or a blank or comment line would become
      // the field list.
      text = Filter.RemoveCommentLines(text);

      // Load fields fom first line
      string firstLine = Filter.GetFirstLine(text);
      // Variant lines are split with the same rules as the header. Values bind to fields by
      // position.
      List<string> lines = Filter.GetLines(Filter.RemoveFirstLine(text));
      // Fields must be set before variants are built, because ProductVariant maps its values
      // through Fields.
      Fields = Filter.GetFields(firstLine);

      // Load product variants
      ProductVariants.Clear();
      foreach (string line in lines)
      {
        // A line with more values than fields throws in ProductVariant. Fewer values leave the
        // later fields unset.
        ProductVariants.Add(new ProductVariant(this, Filter.GetFields(line)));
      }
    }

    /// <summary>
    /// Search product variant of product model.
    /// </summary>
    /// <remarks>
    /// <para>A product variant is a real product.</para>
    /// <para>A product model can contain 1 or more product real.</para>
    /// </remarks>
    /// <param name="searched">Variant searached</param>
    public List<ProductVariant> Search(ProductVariant searched)
    {
      var productVariants = new List<ProductVariant>();
      foreach (ProductVariant productVariantTemplate in ProductVariants)
      {
        // * on either side acts as a wildcard and # fields are ignored. Every match is returned,
        // in catalogue order.
        if (productVariantTemplate.Equals(searched))
        {
          productVariants.Add(productVariantTemplate);
        }
      }
      return productVariants;
    }
  }
}
