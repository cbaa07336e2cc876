/*
 * Describes one product property: its name, default script text, type, editability, and the choice
 * selectors that supply its allowed values. A new definition is of type String, editable, and has
 * index 0.
 */
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    public class PropertyDef
    {
        public PropertyDef()
        {
            ChoiceSelector = new List<IChoiceSelector>();
            PropertyType = PropertyType.String;
            Editable = true;
            Index = 0;
        }

        public string Title { get; set; }

        public string Name { get; set; }

        public string DefaultValue { get; set; }

        public PropertyType PropertyType { get; set; }

        public bool Editable { get; set; }

        public int Index { get; }

        public IList<IChoiceSelector> ChoiceSelector { get; }

        public IEnumerable<Choice> GetChoices()
        {
            // Yields lazily, selector by selector, so each enumeration queries the selectors
            // again.
            foreach (var namedChoice in ChoiceSelector)
            {
                foreach (var x in namedChoice.GetChoices())
                    yield return x;
            }
        }

        public PropertyDef AddChoice(IChoiceSelector choices)
        {
            // Returns this so several AddChoice calls can be chained.
            ChoiceSelector.Add(choices);
            return this;
        }

        public override string ToString()
        {
            return Name + " (Default = " + DefaultValue + ")";
        }
    }
}
