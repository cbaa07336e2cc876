/*
 * Defines a project's quote: a Quote is a list of QuoteLine rows, and each row carries line
 * numbers, product data and flags that decide whether the line is in error.
 */
using System.Collections.Generic;
using Foundation;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Newtonsoft.Json;

namespace Tortatia.MoMoney2
{
    public class Quote
    {
        public List<QuoteLine> Lines { get; }

        public Quote()
        {
            Lines = new List<QuoteLine>();
        }
    }

    public class QuoteLine
    {
        public int TopLineNum { get; set; }
        public int LineNum { get; set; }
        public int Quantity { get; set; }
        public string Product { get; set; }
        public string Description { get; set; }
        public string Color { get; set; }
        public bool Com { get; set; }
        public bool Req { get; set; }
        public bool Man { get; set; }
        public bool Liv { get; set; }
        public bool Pnt { get; set; }
        public bool Inc { get; set; }
        public bool Inv { get; set; }
        public bool HasMode { get; set; }
        public bool HasInvalidChild { get; set; }
        /// <summary>
        /// &amp;&amp; binds tighter than ||, so this reads (Man &amp;&amp; !HasMode) || Inv || Inc
        /// || HasInvalidChild.
        /// </summary>
        public bool HasError => Man && !HasMode || Inv || Inc || HasInvalidChild;

        /// <summary>
        /// Reports the first problem in the order Inv or Inc, Man without a mode, then child
        /// errors; it is non-null exactly when HasError is true.
        /// </summary>
        public string Error
        {
            get
            {
                if (Inv || Inc)
                    return "Invalid product";
                if (Man && !HasMode)
                    return "Don't know how to make this product";
                if (HasInvalidChild)
                    return "Error(s) with child items";
                return null;
            }
        }
    }
}
