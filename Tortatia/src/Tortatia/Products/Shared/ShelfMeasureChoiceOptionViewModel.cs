/*
 * Wraps a single float choice with a title. SetChoices fills the allowed values, Load sets the
 * selected value, and Save returns the current selection rather than writing it into any object.
 */
using System.Collections.Generic;

namespace Tortatia.Products.Shared
{
    public class ShelfMeasureChoiceOptionViewModel : OptionViewModel
    {
        public string Title { get; set; }
        public DataViewModel<float> Choice { get; }

        public ShelfMeasureChoiceOptionViewModel()
        {
            Choice = new DataViewModel<float>();
        }

        public void SetChoices(IEnumerable<Choice<float>> choices)
        {
            Choice.SetChoices(choices);
        }

        public float Save()
        {
            return Choice.Value;
        }

        public void Load(float value)
        {
            Choice.Value = value;
        }
    }
}
