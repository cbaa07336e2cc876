/*
 * Supplies a fixed pair of choices, false then true, whose values are lowercase and unquoted.
 */
using System.Collections.Generic;
using Tortatia.MoDesigner.Products;

namespace Tortatia.Products
{
    /// <summary>
    /// Boolean choices
    /// <para>{ false, true }</para>
    /// </summary>
    public class BooleanChoices : IChoiceSelector
    {
        public string Description { get; }

        public BooleanChoices()
        {
            Description = "Boolean Choices";
        }

        public IEnumerable<Choice> GetChoices()
        {
            // New Choice instances are created on each enumeration, so a caller changing one does
            // not affect later passes.
            yield return new Choice() {Value = "false", Description = "False"};
            yield return new Choice() {Value = "true", Description = "True"};
        }
    }
}
