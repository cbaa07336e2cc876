using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// A source of the choices offered for a property.
    /// </summary>
    public interface IChoiceSelector
    {
        IEnumerable<Choice> GetChoices();
    }
}
