/*
 * Holds enabled and visible flags for an option as view models, and both start out true.
 */
namespace Tortatia.Products.Shared
{
    public class OptionViewModel
    {
        public DataViewModel<bool> Enabled { get; }

        public DataViewModel<bool> Visible { get; }

        public OptionViewModel()
        {
            Enabled = new DataViewModel<bool>() { Value = true };
            Visible = new DataViewModel<bool>() { Value = true };
        }
    }
}
