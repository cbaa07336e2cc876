/*
 * Pairs a name with a list of choices. The list starts empty rather than null.
 */
using System.Collections.Generic;

namespace Tortatia.MoDesigner.Products
{
    public class NamedChoice
    {
        public string Name { get; set; }

        public List<Choice> Choices { get; set; }

        public NamedChoice()
        {
            Choices = new List<Choice>();
        }        
    }
}
