using System.Collections.Generic;

namespace MoDraw
{
    /// <summary>
    /// Holds the list of products for calculation and drawing.
    /// </summary>
    public class Document
    {
        /// <summary>
        /// Fields are public so the document is filled in and read directly; Products and Quote
        /// start empty, not null.
        /// </summary>
        public string Name;
        public int SeismicZone;
        public List<Product> Products = new List<Product>();
        public Quote Quote = new Quote();
    }
}
