/*
 * A color picker dialog's view model, whose choice values are color name strings. LoadColors can
 * add a "FOLLOW" entry first, then the selectable colors for the given list IDs. If the current
 * color is discontinued and not already listed, it is appended with a tag. The constructor then
 * preselects currentColorText. Descriptions use the French or English text depending on the
 * document culture.
 */
using Foundation;
using static Tortatia.MoMoney.Products.MoProductDB;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Linq;

namespace Tortatia.MoDraw.Views.Shared
{
    public class SelectColorViewModel : INotifyPropertyChanged
    {
        public string Title { get; set; } = "Select Color";
        public string Message { get; set; } = "Please select a color:";
        public DelegateCommand SaveCommand { get; }
        public DelegateCommand CancelCommand { get; }
        public ObservableCollection<Choice> Items { get; }

        private string _selectedValue;

        /// <summary>
        /// Setting the value raises change notifications for SelectedValue and SelectedChoice, so
        /// both bindings refresh together.
        /// </summary>
        public string SelectedValue
        {
            get => _selectedValue;
            set
            {
                _selectedValue = value;
                OnPropertyChanged(nameof(SelectedValue));
                OnPropertyChanged(nameof(SelectedChoice));
            }
        }

        public Choice SelectedChoice
        {
            // String equality here is ordinal and case-sensitive. A stored value that matches no
            // entry leaves SelectedChoice null, while SelectedValue still holds the text.
            get => Items.FirstOrDefault(choice => choice.Value == _selectedValue);
            set => SelectedValue = value?.Value;
        }

        public event PropertyChangedEventHandler PropertyChanged;

        /// <summary>
        /// allowNoSelection is passed on as includeFollow and only decides whether the "FOLLOW"
        /// entry is offered. Selection is set after LoadColors so that SelectedChoice can resolve
        /// against the filled Items.
        /// </summary>
        public SelectColorViewModel(IEnumerable<int> colorListIds, string currentColorText, bool allowNoSelection = true)
        {
            SaveCommand = new DelegateCommand(Save);
            CancelCommand = new DelegateCommand(Cancel);

            Items = new ObservableCollection<Choice>();
            LoadColors(colorListIds, currentColorText, allowNoSelection);

            SelectedValue = currentColorText;
        }

        /// <summary>
        /// True when the service returns no selectable colors. Neither the "FOLLOW" entry nor an
        /// appended discontinued color counts toward it.
        /// </summary>
        public bool HasNoColor { get; private set; }

        private void LoadColors(IEnumerable<int> colorListIds, string currentColor, bool includeFollow)
        {
            if (includeFollow)
            {
                Items.Add(new Choice { Value = "FOLLOW", Description = "FOLLOW (Use Project Color)" });
            }

            List<ColorDTO> selectableColors = MoMoney.Products.ColorListService.Instance.GetSelectableColors(colorListIds);
            HasNoColor = selectableColors.Count == 0;

            foreach (ColorDTO color in selectableColors)
            {
                Items.Add(new Choice { Value = color.Name, Description = GetDescription(color.Name, GetDescription(color)) });
            }

            // The current color is appended only when it is discontinued and no existing entry
            // already has that value. This keeps the current selection visible without listing it
            // twice. If GetAllColors has no color with that name, the description falls back to
            // the bare name, and the discontinued tag is added after it.
            if (MoMoney.Products.ColorListService.Instance.IsDiscontinued(currentColor) && Items.All(choice => choice.Value != currentColor))
            {
                ColorDTO selectedColor = MoMoney.Products.ColorListService.Instance.GetAllColors().FirstOrDefault(c => c.Name == currentColor);
                string colorDescription = GetDescription(currentColor, selectedColor == null ? null : GetDescription(selectedColor));

                Items.Add(new Choice { Value = currentColor, Description = colorDescription + " (" + Foundation.Globalization.GetText("Color.Discontinued") + ")" });
            }
        }

        /// <summary>
        /// Joins a name and a description with " - " when the description is non-empty. For
        /// example, name "N" with description "D" gives "N - D", and a null or empty description
        /// gives just "N".
        /// </summary>
        private static string GetDescription(string name, string description)
        {
            if (!string.IsNullOrEmpty(description))
            {
                return name + " - " + description;
            }
            return name;
        }

        /// <summary>
        /// The culture is compared as an exact string, so only "fr" gets the French text. "en" and
        /// any other value, such as "fr-CA", get the English description.
        /// </summary>
        private static string GetDescription(ColorDTO color)
        {
            string culture = Foundation.Globalization.GetDocumentCulture();
            switch (culture)
            {
                case "fr":
                    return color.DescriptionFR;

                case "en":
                    return color.DescriptionEN;

                default:
                    return color.DescriptionEN;
            }
        }

        private void Save()
        {
            Foundation.Windows.UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            Foundation.Windows.UIService.CloseWindow(this, false);
        }

        protected void OnPropertyChanged(string propertyName = null)
        {
            PropertyChanged?.Invoke(this, new PropertyChangedEventArgs(propertyName));
        }

        public class Choice
        {
            public string Value { get; set; }
            public string Description { get; set; }
        }
    }
}
