/*
 * Lists tier choices from Minimum to Maximum in steps of Increment. Each Choice has the count as
 * its Value and a Description of "No Shelves", "1 Tier" or "N Tiers".
 */
using System.Collections.Generic;
using Tortatia.MoDesigner.Products;

namespace Tortatia.Products
{
    public class TiersChoices : IChoiceSelector
    {
        public int Minimum { get; set; }
        public int Maximum { get; set; }
        public int Increment { get; set; }

        public TiersChoices(int minimum, int maximum, int increment = 1)
        {
            Minimum = minimum;
            Maximum = maximum;
            Increment = increment;
        }

        /// <summary>
        /// Lazy through yield, so the properties are read while the caller enumerates. For example
        /// (0, 4, 2) gives No Shelves, 2 Tiers and 4 Tiers, and a Minimum above Maximum gives
        /// nothing. The loop ends only once count passes Maximum, so it depends on a positive
        /// Increment.
        /// </summary>
        public IEnumerable<Choice> GetChoices()
        {
            var count = Minimum;
            while( count <= Maximum)
            {
                var decription = $"{count} Tiers";

                switch (count)
                {
                    case 0:
                        decription = "No Shelves";
                        break;

                    case 1:
                        decription = $"{count} Tier";
                        break;

                    default:
                        decription = $"{count} Tiers";
                        break;
                }

                yield return new Choice { Value = $"{count}", Description = decription };
                count += Increment;
            }
        }


    }
}
