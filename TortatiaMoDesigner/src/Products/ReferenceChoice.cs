/*
 * Choice selector that reads its choices from a named choice list in the library, looked up afresh
 * on each enumeration.
 */
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    public class ReferenceChoice : IChoiceSelector
    {
        public ReferenceChoice()
        {
        }

        public ReferenceChoice(string name) : this()
        {
            Name = name;
        }

        public string Name { get; set; }

        public string Description => Name;

        public IEnumerable<Choice> GetChoices()
        {
            var namedChoice = Library.Current.GetNamedChoice(Name);
            // An unknown name yields no choices rather than failing.
            if (namedChoice == null) yield break;
            foreach (var choice in namedChoice.Choices)
                yield return choice;
        }
    }
}
