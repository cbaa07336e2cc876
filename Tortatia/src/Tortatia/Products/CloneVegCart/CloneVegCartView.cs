/*
 * Builds the cart's settings dialog: a tier combo (0–20), a shelf-type combo and a system-count
 * text box. The constructor creates the fields, loads the system's current values into them, then
 * fills the choice lists. Save writes tiers and shelf type back, reinitializes the system so
 * shelves are repositioned, and updates the count only if the text parses.
 */
using Foundation;
using Foundation.Windows;
using ComboBoxExtension = Foundation.Extension;
using LabelExtension = Foundation.Extension;
using Tortatia.Configurator;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.CloneVegCart
{
    public class CloneVegCartView : View
    {
        private CarriageLengthView CarriageLength { get; }

        private CloneVegCartSystem CloneVegCartSystem { get; }

        private DataView<string> ShelfType { get; }

        private DataView<int> Tiers { get; }

        private TextBox SystemCount { get; set; }
        public CloneVegCartView(CloneVegCartSystem system)
        {
            CloneVegCartSystem = system;

            CarriageLength = new CarriageLengthView();

            ShelfType = new DataView<string>
            {
                Title = "Shelf Type"
            };

            Tiers = new DataView<int>
            {
                Title = "Tiers"
            };

            SystemCount = new TextBox();

            // Values are loaded before the choice lists are set.
            Load();

            InitializeChoices();
        }

        public override Control CreateControl()
        {
            TableLayout table1 = new TableLayout();
            // This table has three columns and two rows: labels in column 0 and combos in column
            // 1, with tiers above shelf type.
            table1.SetColumnRow(3, 2);
            table1.Add(LabelExtension.CreateLabel(Tiers), 0, 0);
            table1.Add(ComboBoxExtension.CreateComboBox(Tiers), 1, 0);

            table1.Add(LabelExtension.CreateLabel(ShelfType), 0, 1);
            table1.Add(ComboBoxExtension.CreateComboBox(ShelfType), 1, 1);

            TableLayout table3 = new TableLayout();
            // Label column sizes to its text, the count box gets a fixed 80, and the third column
            // takes the remaining width.
            table3.SetColumnRow(3, 1);
            table3.SetRowPercent(0, 100);
            table3.SetColumnAutoSize(0);
            table3.SetColumnFixe(1, 80);
            table3.SetColumnPercent(2, 100);

            table3.Add(new Label("System Count : "), 0, 0);
            table3.Add(SystemCount, 1, 0);

            TableLayout result = new TableLayout()
            {
                Padding = 0
            };

            result.SetColumnRow(1, 2);
            result.SetRowPercent(0, 100);
            // The bottom row has a fixed height (label height plus option height plus border), and
            // the top row takes the rest.
            result.SetRowFixe(1, Label.DefaultHeight + BulkFeedOptionView.HeightOption + Tape.DefaultBorderWidth);

            result.Add(table1, 0, 0);
            result.Add(table3, 0, 1);

            return result;
        }

        public void Save()
        {
            CloneVegCartSystem.DefaultOption.Tiers = Tiers.Value;
            CloneVegCartSystem.DefaultOption.ShelfType = ShelfType.Value;
            // Shelving is forced back to CloneShelving, the same value the system constructor
            // sets, before Initialize rebuilds shelves from the new tiers and type.
            CloneVegCartSystem.GeneralOption.Shelving = "CloneShelving";
            CloneVegCartSystem.Initialize();

            // Non-numeric text leaves the count unchanged. Any parsed integer, including zero or a
            // negative, is passed on.
            if (int.TryParse(SystemCount.Text, out int count))
            {
                CloneVegCartSystem.SystemRef.SetCount(count);
            }
        }

        private void Load()
        {
            Tiers.Value = CloneVegCartSystem.DefaultOption.Tiers;
            ShelfType.Value = CloneVegCartSystem.DefaultOption.ShelfType;

            SystemCount.Text = $"{CloneVegCartSystem.SystemRef.GetCount()}";
        }

        /// <summary>
        /// Tier labels: 0 gives "No Tiers", 1 gives "1 Tier", and any other value gives "N Tiers".
        /// </summary>
        private static IChoice GetTierChoices(int value)
        {
            switch (value)
            {
                case 0:
                    return new Choice(0, "No Tiers");

                case 1:
                    return new Choice(1, "1 Tier");

                default:
                    return new Choice(value, $"{value} Tiers");
            }
        }

        private IList<IChoice> GetTiers() => GetTiers(20);
        /// <summary>
        /// The upper bound is inclusive, so max = 20 yields 21 choices, 0 through 20.
        /// </summary>
        private static IList<IChoice> GetTiers(int max)
        {
            List<IChoice> list = new List<IChoice>();

            for (int value = 0; value <= max; value++)
            {
                list.Add(GetTierChoices(value));
            }

            return list;
        }

        private IList<IChoice> GetShelfTypes()
        {
            // Offers only these two shelf types. Each choice stores the shelf's ShelfType, and the
            // system's Initialize switches on that stored string.
            List<Shelf> shelfs = new List<Shelf>
            {
                Shelf.NewShelf("Clone Shelf"),
                Shelf.NewShelf(DryingRodShelf.Id),
            };

            return Enumerable.ToList(Enumerable.Select(shelfs, CreateChoice));
        }

        private static IChoice CreateChoice(Shelf shelf)
        {
            return new Choice(shelf.ShelfType, shelf.Name);
        }

        private void InitializeChoices()
        {
            Tiers.SetChoices(GetTiers());
            ShelfType.SetChoices(GetShelfTypes());
        }
    }
}
