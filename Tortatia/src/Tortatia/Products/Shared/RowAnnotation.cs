/*
 * Pairs a row's width dimension with its index; the Row reference isn't serialized.
 */
using Utils.Serializer;
using Foundation.Canvas;

namespace Tortatia.Products.Shared
{
    public class RowAnnotation
    {
        public Dimension2D DimWidth = new Dimension2D();

        [ExcludeField]
        public Row Row;

        public int RowIndex;
    }
}
