/*
 * Holds the floor options of a pullout dialog: an on/off flag, a floor type from a fixed item list
 * and a pre-grooved flag. The type and grooved fields show only while Enabled is true. Visibility
 * is set once in the constructor and again on each change of Enabled. PulloutViewModel copies
 * these values to and from the system's FloorOption.
 */
using System.Collections.Generic;
using Tortatia.MoClient;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Pullout
{
    public class FloorViewModel
    {
        public DataViewModel<bool> Enabled { get; }
        public DataViewModel<string> FloorType { get; }
        public DataViewModel<bool> PreGrooved { get; }

        public FloorViewModel()
        {
            Enabled = new DataViewModel<bool>();
            FloorType = new DataViewModel<string>();
            PreGrooved = new DataViewModel<bool>();
            FloorType.SetChoices(GetFloorTypeChoices());
            UpdateVisibility();
            // The handler is attached after the first UpdateVisibility call, so the initial
            // visibility does not wait for a change.
            Enabled.ValueChanged += UpdateVisibility;
        }

        private IEnumerable<Choice<string>> GetFloorTypeChoices()
        {
            // Each item's name becomes the choice value and its description the displayed text;
            // the third text of each item is not used here.
            foreach (ItemComment item in GetFloorTypeItems())
            {
                yield return new Choice<string>(item.Name, item.Description);
            }
        }

        private IEnumerable<ItemComment> GetFloorTypeItems()
        {
            yield return new ItemComment("ADJFL"   , "ADJFL Plywood 5/8\""        , "WOOD\r\nFLOOR\r\n5/8\"");
            yield return new ItemComment("ADJFLFR" , "ADJFLFR Fire Retardant Plywood 5/8\"", "FIRE\r\nRETARDANT\r\nWOOD\r\nFLOOR\r\n5/8\"");
            yield return new ItemComment("ADJFLT"  , "ADJFLT Plywood 3/4\""        , "WOOD\r\nFLOOR\r\n3/4\"");
            yield return new ItemComment("ADJFLTFR", "ADJFLTFR Fire Retardant Plywood 3/4\""      , "FIRE\r\nRETARDANT\r\nWOOD\r\nFLOOR\r\n3/4\"");
            yield return new ItemComment("ADJFLMT", "ADJFLMT Medite Floor 3/4\"", "MEDITE\r\nFLOOR\r\n3/4\"");
            yield return new ItemComment("ADJFLN"  , "ADJFLN Plywood 5/8\", No Holes"   , "WOOD\r\nFLOOR\r\n5/8\"");
            yield return new ItemComment("ADJFLTN" , "ADJFLTN Plywood 3/4\", No Holes"  , "WOOD\r\nFLOOR\r\n3/4\"");
            // The painted 3/4 item is offered only while MoClientAccess.IsTortatia() is true.
            if (MoClientAccess.IsTortatia())
            {
                yield return new ItemComment("ADJFLTP", "ADJFLTP Painted Plywood 3/4\"", "WOOD\r\nFLOOR\r\n3/4\"");
            }

        }

        private void UpdateVisibility()
        {
            // A disabled floor sets Visible to null rather than false; both fields follow the same
            // rule.
            FloorType.Visible = Enabled.Value ? true : (bool?) null;
            PreGrooved.Visible = Enabled.Value ? true : (bool?) null;
        }
    }
}
