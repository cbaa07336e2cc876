/*
 * Holds static helpers; the private constructor keeps the class from being instantiated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Tortatia.MoMoney.Products.Telletra
{
    class Utils
    {
        private Utils()
        {
        }

        /// <summary>
        /// Joins items with commas and no spaces using their default formatting, so [1, 2, 3] gives
        /// "1,2,3" and an empty list gives an empty string.
        /// </summary>
        public static string DescriptionFromCollection<T>(List<T> Collection)
        {
            var buffer = new StringBuilder();
            for (var i = 1; i <= Collection.Count; i++)
            {
                buffer.AppendFormat("{0}", Collection[i - 1]);
                if (i != Collection.Count)
                    buffer.Append(",");
            }
            return buffer.ToString();
        }
    }
}
