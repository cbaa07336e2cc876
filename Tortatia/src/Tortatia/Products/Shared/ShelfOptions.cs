/*
 * Holds the full set of option state for one shelf: three on/off options and ten options with a
 * choice. Every field is created with the object, so none of them is null on a new instance, and
 * each one can be read or copied without a check.
 */
namespace Tortatia.Products.Shared
{
    public class ShelfOptions
    {
        /// <summary>
        /// The first three fields are plain on/off options; the rest are ShelfChoiceOption
        /// instances.
        /// </summary>
        public ShelfOption LabelHolderOption = new ShelfOption();
        public ShelfOption ReferenceShelfOption = new ShelfOption();
        public ShelfOption CenterBackStopOption = new ShelfOption();
        public ShelfChoiceOption FrontStopOption = new ShelfChoiceOption();
        public ShelfChoiceOption DividerOption = new ShelfChoiceOption();
        public ShelfChoiceOption BookSupportOption = new ShelfChoiceOption();
        public ShelfChoiceOption WireBookSupportOption = new ShelfChoiceOption();
        public ShelfChoiceOption LightingOption = new ShelfChoiceOption();
        public ShelfChoiceOption PotOption = new ShelfChoiceOption();
        public ShelfChoiceOption PlantOption = new ShelfChoiceOption();
        public ShelfChoiceOption WireMeshDeckingOption = new ShelfChoiceOption();
        public ShelfChoiceOption DropPanelOption = new ShelfChoiceOption();
        public ShelfChoiceOption LoopAirOptions = new ShelfChoiceOption();
    }
}
