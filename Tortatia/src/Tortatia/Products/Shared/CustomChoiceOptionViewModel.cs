/*
 * Wraps a DataViewModel created on construction; SetChoices forwards the choice list to it.
 */
using System.Windows.Forms;

namespace Tortatia.Products.Shared
{
    public class CustomChoiceOptionViewModel<T>
    {
        public DataViewModel<T> Choice { get; }

        public CustomChoiceOptionViewModel()
        {
            Choice = new DataViewModel<T>();
        }

        public void SetChoices(System.Collections.Generic.IEnumerable<Choice<T>> choices)
        {
            Choice.SetChoices(choices);
        }
    }
}
