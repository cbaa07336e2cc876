/*
 * One property value on a product instance, stored as script text, plus a list of nested product
 * instances.
 */
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    public class PropertyRef
    {
        public PropertyRef()
        {
            Products = new List<ProductRef>();
        }

        public int Index { get; set; }

        public string Name { get; set; }

        public string Value { get; set; }

        public List<ProductRef> Products { get; set; }
    }
}
