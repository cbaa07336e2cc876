/*
 * Holds the editable settings of an air option on a shelf: fan type, plug type, tube diameter and
 * kit count. Each setting is a DataViewModel whose allowed values come from the static choice
 * builders. Load copies values from a LoopAirOptions object into the view models, and Save writes
 * them back. Each builder returns a new list on every call.
 */
using System.Collections.Generic;
using Foundation;
using Tortatia.Products.LoopAirs;

namespace Tortatia.Products.Shared
{
    public class ShelfLoopAirViewModel : ShelfOptionViewModel
    {
        public DataViewModel<LoopAirShelf.FanType> FanType { get; }
        public DataViewModel<LoopAirShelf.PlugType> PlugType { get; }
        public DataViewModel<float> TubeDiameter { get; }
        public DataViewModel<int> Kits { get; }

        public ShelfLoopAirViewModel()
        {
            FanType = new DataViewModel<LoopAirShelf.FanType>();
            PlugType = new DataViewModel<LoopAirShelf.PlugType>();
            TubeDiameter = new DataViewModel<float>();
            Kits = new DataViewModel<int>();

            FanType.SetChoices(GetLoopAirFanTypeChoices());
            PlugType.SetChoices(GetLoopAirPlugTypeChoices());
            TubeDiameter.SetChoices(GetLoopAirDiameterChoices());
            // The kit choices are built once, here, from whatever value the tube diameter holds at
            // construction. They are not rebuilt when the diameter is changed later.
            Kits.SetChoices(GetLoopAirKitsChoices(TubeDiameter.Value));
        }

        /// <summary>
        /// Load copies the option's values into the view models, and Save copies them back field
        /// for field, so one object round-trips unchanged if nothing is edited.
        /// </summary>
        public void Load(LoopAirOptions option)
        {
            FanType.Value = option.FanType;
            PlugType.Value = option.PlugType;
            TubeDiameter.Value = option.TubeDiameter;
            Kits.Value = option.Kits;
        }

        public void Save(LoopAirOptions option)
        {
            option.FanType = FanType.Value;
            option.PlugType = PlugType.Value;
            option.TubeDiameter = TubeDiameter.Value;
            option.Kits = Kits.Value;
        }

        public static IEnumerable<Choice<LoopAirShelf.FanType>> GetLoopAirFanTypeChoices()
        {
            return new List<Choice<LoopAirShelf.FanType>>()
            {
                new Choice<LoopAirShelf.FanType>(LoopAirShelf.FanType.S_LINE, Globalization.SysString("S-Line")),
                new Choice<LoopAirShelf.FanType>(LoopAirShelf.FanType.VTX, Globalization.SysString("VTX"))
            };
        }
        public static IEnumerable<Choice<LoopAirShelf.PlugType>> GetLoopAirPlugTypeChoices()
        {
            return new List<Choice<LoopAirShelf.PlugType>>()
            {
                new Choice<LoopAirShelf.PlugType>(LoopAirShelf.PlugType.US, Globalization.SysString("US Plug")),
                new Choice<LoopAirShelf.PlugType>(LoopAirShelf.PlugType.EU, Globalization.SysString("EU Plug"))
            };
        }
        /// <summary>
        /// The only diameter offered is 6, shown with an inch mark.
        /// </summary>
        public static IEnumerable<Choice<float>> GetLoopAirDiameterChoices()
        {
            return new List<Choice<float>>()
            {
                new Choice<float>(6, "6\"")
            };
        }

        /// <summary>
        /// The list always offers 1 to 3 kits. A fourth entry is added only when the diameter
        /// equals exactly 4, so a diameter of 6 gives three choices and a diameter of 4 gives four.
        /// </summary>
        public static IEnumerable<Choice<int>> GetLoopAirKitsChoices(float diameter)
        {
            List<Choice<int>> choices = new List<Choice<int>>()
            {
                new Choice<int>(1, "1"),
                new Choice<int>(2, "2"),
                new Choice<int>(3, "3")
            };
            if (diameter == 4)
                choices.Add(new Choice<int>(4, "4"));

            return choices;
        }
    }
}
