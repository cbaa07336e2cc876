/*
 * Wraps a string choice list for an option view: SetChoices fills the list, Load sets a stored
 * string as the selected value, and Save reads the selected value back.
 */
using System.Collections.Generic;

namespace Tortatia.Products.Shared
{
    public class ShelfStringChoiceOptionViewModel : OptionViewModel
    {
        public string Title { get; set; }

        public DataViewModel<string> Choice { get; }

        public ShelfStringChoiceOptionViewModel()
        {
            Choice = new DataViewModel<string>();
        }

        public void SetChoices(IEnumerable<Choice<string>> choices)
        {
            Choice.SetChoices(choices);
        }

        public void Load(string value)
        {
            Choice.Value = value;
        }

        public string Save()
        {
            return Choice.Value;
        }
    }
}
