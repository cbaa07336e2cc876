/*
 * Choice selector that offers exactly the one Choice passed to its constructor, as a one-item
 * sequence.
 */
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    public class SingleChoiceSelector : IChoiceSelector
    {
        private Choice Choice { get; }

        public SingleChoiceSelector(Choice choice)
        {
            Choice = choice;
        }

        public IEnumerable<Choice> GetChoices()
        {
            yield return Choice;
        }
    }
}
