using System.Collections.Generic;
using System.Linq;
using Foundation;
using Tortatia.MoMoney;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Finds a line of the BOM by its product code or its description (in the project's culture):
    /// Lines holds the lines that contain the search text, and SelectedMaterial the one chosen.
    /// </summary>
    public class FindQuoteLineViewModel : NotifyObject
    {
        /// <summary>
        /// One line of the BOM as the window lists it.
        /// </summary>
        public class Line
        {
            public Material Material { get; set; }
            public string Product { get; set; }
            public string Description { get; set; }
            public int Count { get; set; }
        }

        private List<Line> allLines = new List<Line>();
        private string searchText = "";

        public List<Line> Lines { get; private set; } = new List<Line>();

        public Line SelectedLine { get; set; }

        /// <summary>
        /// The window's OK and Cancel: each closes it, with true for OK, which the caller reads.
        /// </summary>
        public DelegateCommand AcceptCommand { get; }
        public DelegateCommand CancelCommand { get; }

        public FindQuoteLineViewModel()
        {
            AcceptCommand = new DelegateCommand(() => Foundation.Windows.UIService.CloseWindow(this, true));
            CancelCommand = new DelegateCommand(() => Foundation.Windows.UIService.CloseWindow(this, false));
        }

        public string SearchText
        {
            get => searchText;
            set
            {
                searchText = value ?? "";
                Filter();
            }
        }

        public void Initialize(IEnumerable<Material> materials, string culture)
        {
            allLines = materials.Select(m => new Line { Material = m, Product = m.Product, Description = m.GetDescription(culture), Count = m.Count }).ToList();
            Filter();
        }

        public Material SelectedMaterial()
        {
            return SelectedLine?.Material;
        }

        private void Filter()
        {
            Lines = allLines.Where(line => Matches(line.Product) || Matches(line.Description)).ToList();
            if (!Lines.Contains(SelectedLine))
            {
                SelectedLine = Lines.FirstOrDefault();
            }
            NotifyProperties(nameof(Lines), nameof(SelectedLine));
        }

        private bool Matches(string text)
        {
            return (text ?? "").IndexOf(searchText, System.StringComparison.OrdinalIgnoreCase) >= 0;
        }
    }
}
