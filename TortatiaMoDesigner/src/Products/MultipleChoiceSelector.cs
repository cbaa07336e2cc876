/*
 * Holds a fixed set of choices given to the constructor. GetChoices returns the internal list
 * itself, typed as IEnumerable, rather than a copy.
 */
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    public class MultipleChoiceSelector : IChoiceSelector
    {
        List<Choice> Choices { get; }

        public MultipleChoiceSelector(params Choice[] choices)
        {
            Choices = new List<Choice>();
            Choices.AddRange(choices);
        }

        public IEnumerable<Choice> GetChoices()
        {
            return Choices;
        }
    }
}
