/*
 * Collects the quote lines produced by product calculation and can merge duplicates.
 */
using System.Collections.Generic;
using System.Linq;
using Newtonsoft.Json;

namespace Tortatia.MoDesigner.Products
{
    public class Quote
    {
        public Quote()
        {
            Lines = new List<QuoteLine>();
        }

        public List<QuoteLine> Lines { get; set; }

        public void Combine()
        {
            // Materialized before Clear because GroupBy is deferred. Lines with the same Product
            // and Color merge in first-seen order: A/Red 2, B/Red 1 and A/Red 3 become A/Red 5 and
            // B/Red 1. Price, weight and description are dropped.
            var groups = Lines.GroupBy(x=> new System.Tuple<string, string>(x.Product, x.Color)).ToList();
            Lines.Clear();
            foreach (var group in groups)
            {
                var product = group.Key.Item1;
                var color = group.Key.Item2;
                Lines.Add(new QuoteLine(){Quantity = group.Sum(x => x.Quantity), Product = product, Color = color});
            }
        }
    }
}
