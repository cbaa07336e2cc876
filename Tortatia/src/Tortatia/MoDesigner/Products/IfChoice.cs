/*
 * Yields every choice of a wrapped selector when a scripted condition evaluates to true, and
 * yields nothing otherwise.
 */
using System.Collections.Generic;
using Tortatia.MoDesigner.Scripting;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// Choice filtering
    /// </summary>
    public class IfChoice : IChoiceSelector
    {
        public string Name { get; set; }
        public string Description { get { return Name; } }
        public string Condition { get; }
        public IChoiceSelector Choices { get; }

        public IfChoice(string condition, IChoiceSelector choices)
        {
            Condition = condition;
            Choices = choices;
        }

        public IEnumerable<Choice> GetChoices()
        {
			// Because this is an iterator, the condition is evaluated against the current engine
			// context only when enumeration starts, and again on each new enumeration, so separate
			// passes can give different results.
			var eval = EngineContext.Current.Evaluate<bool>(Condition);
            if (eval)
            {
                foreach (var choice in Choices.GetChoices())
                {
                    yield return choice;
                }
            }
        }
    }
}
