/*
 * Pairs any value with display text; ToString returns that text, which WinForms list controls such
 * as ComboBox show for each item.
 */
namespace Tortatia.MoDraw.Main
{
    public class ComboBoxItem
    {
        public object Value { get; set; }
        public string Display { get; set; }

        public ComboBoxItem(object value, string display)
        {
            Value = value;
            Display = display;
        }

        public override string ToString()
        {
            return Display;
        }
    }
}
