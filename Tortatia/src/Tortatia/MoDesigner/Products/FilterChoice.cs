/*
 * Wraps another choice selector and passes through, lazily and in their original order, only the
 * choices whose Value equals one of the values given to the constructor.
 */
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// Choice filtering
    /// </summary>
    public class FilterChoice : IChoiceSelector
    {
        public string Name { get; set; }
        public string Description { get { return Name; } }
        public IList<string> Includes { get; }
        public IChoiceSelector Choices { get; }

        public FilterChoice(IChoiceSelector choices, params string[] values)
        {
            Choices = choices;
            Includes = new List<string>();
            foreach (var v in values)
            {
                // Each value is stored wrapped in double quotes, so passing red keeps only choices
                // whose Value is the quoted text; a Value of plain red never matches.
                Includes.Add("\"" + v + "\"");
            }
        }

        /// <summary>
        /// Returns the choices as they are evaluated
        /// </summary>
        public IEnumerable<Choice> GetChoices()
        {
            foreach (var choice in Choices.GetChoices())
            {
                // Contains uses the default string equality of the list, which is case-sensitive;
                // with no values given, nothing is yielded.
                if (Includes.Contains(choice.Value))
                {
                    yield return choice;
                }
            }
        }
    }
}
