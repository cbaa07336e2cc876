/*
 * Holds one DataViewModel for each of the four row counts, the aisle count and the aisle width,
 * matching the fields of AddingRowsView, each created empty in the constructor.
 */
namespace Tortatia.Products.Shared
{
    public class AddingRowsViewModel
    {
        public DataViewModel<int> CountSingleFaceFixed { get; }

        public DataViewModel<int> CountSingleFaceMobile { get; }

        public DataViewModel<int> CountDoubleFaceFixed { get; }

        public DataViewModel<int> CountDoubleFaceMobile { get; }

        public DataViewModel<int> AisleCount { get; }

        public DataViewModel<float> AisleWidth { get; }

        public AddingRowsViewModel()
        {
            CountSingleFaceFixed = new DataViewModel<int>();
            CountSingleFaceMobile = new DataViewModel<int>();
            CountDoubleFaceFixed = new DataViewModel<int>();
            CountDoubleFaceMobile = new DataViewModel<int>();
            AisleCount = new DataViewModel<int>();
            AisleWidth = new DataViewModel<float>();
        }
    }
}
