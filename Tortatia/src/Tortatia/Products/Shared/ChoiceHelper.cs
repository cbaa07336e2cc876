/*
 * Turns raw values, shelf and shelving types, colors and support options into Choice items for
 * option pickers. Each item pairs a stored value with a display label and sometimes an image.
 * ChoiceHelper offers stateless static builders, and they get their data in three ways: measures
 * are labeled by the current unit system's measure formatter, accessory lists come from a shelf
 * created fresh from its type, and shelving entries come from a shelving created by name. Choices
 * is a singleton whose constructor registers fixed integer ids against shelf support options in a
 * dictionary. An id stored by a non-generic Choice can then be mapped back to its option, and an
 * option back to its id.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;
using Foundation;
using Tortatia.MoMoney;
using Tortatia.MoSystems.WideSpan4Dv2;

namespace Tortatia.Products.Shared
{
    public static class ChoiceHelper
    {
        public static IEnumerable<Choice<float>> GetMeasures(IEnumerable<float> values)
        {
            // The measure system is read once, when the method is called. Select is deferred, so
            // labels are formatted only when the result is enumerated, and they use this captured
            // formatter even if the current unit system has changed since.
            var measureSystem = UnitSystem.Current.MeasureSystem;
            return values
                .Select(value => new Choice<float>(value, measureSystem.Format(value)));
        }

        /// <summary>
        /// Double counterpart of the float overload, with the same capture and deferred formatting.
        /// </summary>
        public static IEnumerable<Choice<double>> GetMeasures(IEnumerable<double> values)
        {
            var measureSystem = UnitSystem.Current.MeasureSystem;
            return values
                .Select(value => new Choice<double>(value, measureSystem.Format(value)));
        }

        /// <summary>
        /// The params form lets callers pass measures inline; the cast selects the
        /// IEnumerable&lt;float&gt; overload instead of calling this one again.
        /// </summary>
        public static IEnumerable<Choice<float>> GetMeasures(params float[] values)
        {
            return GetMeasures((IEnumerable<float>)values);
        }

        /// <summary>
        /// Each shelf becomes a choice whose value is its ShelfType and whose label is its Name;
        /// the image is loaded only when the sequence is enumerated, and again on every
        /// enumeration.
        /// </summary>
        public static IEnumerable<Choice<string>> GetShelfs(IEnumerable<Shelf> values)
        {
            return values
                .Select(value => new Choice<string>(value.ShelfType, value.Name, PackageManager.Instance.GetImage(value.GetImageLink())));
        }

        public static IEnumerable<Choice<string>> GetColors(IEnumerable<ColorDescription> values)
        {
            return values
                .Select(value => new Choice<string>(value.Name, value.GetDescription(), value.GetImage()));
        }

        /// <summary>
        /// The cast routes to the sequence overload rather than back into this one.
        /// </summary>
        public static IEnumerable<Choice<string>> GetColors(params ColorDescription[] values)
        {
            return GetColors((IEnumerable<ColorDescription>)values);
        }

        /// <summary>
        /// Inclusive range with step 1, built eagerly: a=2, b=4 gives 2, 3, 4 labeled "2", "3",
        /// "4"; a greater than b gives an empty list.
        /// </summary>
        public static IList<Choice<int>> GetIntegerChoices(int a, int b)
        {
            var choices = new List<Choice<int>>();
            for (int i = a; i <= b; i++)
            {
                choices.Add(new Choice<int>(i, i.ToString()));
            }
            return choices;
        }

        /// <summary>
        /// Steps by whole units from a without rounding it: a=0.5, b=2.5 yields 0.5, 1.5, 2.5.
        /// Labels come from double.ToString, so they follow the current culture.
        /// </summary>
        public static IList<Choice<double>> GetDoubleChoices(double a, double b)
        {
            var choices = new List<Choice<double>>();
            for (double i = a; i <= b; i++)
            {
                choices.Add(new Choice<double>(i, i.ToString()));
            }
            return choices;
        }

        /// <summary>
        /// Steps from a by inc while i stays at or below b, reading the current measure formatter
        /// on each pass: a=0, b=1, inc=0.5 gives 0, 0.5, 1. inc must be positive for the loop to
        /// end.
        /// </summary>
        public static IList<Choice<float>> GetMeasureChoices(float a, float b, float inc)
        {
            var choices = new List<Choice<float>>();
            for (float i = a; i <= b; i += inc)
            {
                choices.Add(new Choice<float>(i, UnitSystem.Current.MeasureSystem.Format(i)));
            }
            return choices;
        }

        /// <summary>
        /// Eager list of max+1 tiers starting at 0, so max 2 gives "No Tiers", "1 Tier", "2 Tiers";
        /// a negative max gives an empty list.
        /// </summary>
        public static IList<Choice<int>> GetTiers(int max)
        {
            var choices = new List<Choice<int>>();
            for (int i = 0; i <= max; i++)
            {
                choices.Add(GetTierChoice(i));
            }
            return choices;
        }

        /// <summary>
        /// Deferred mapping of arbitrary tier counts through the same labeling rule as the range
        /// overload.
        /// </summary>
        public static IEnumerable<Choice<int>> GetTiers(IEnumerable<int> values)
        {
            return values
                .Select(GetTierChoice);
        }

        /// <summary>
        /// Iterator: nothing runs until enumeration, and each enumeration creates one shelving per
        /// name, with a null first argument, to get its description and image. The stored value is
        /// the name passed in.
        /// </summary>
        public static IEnumerable<Choice<string>> GetShelvings(IEnumerable<string> shelvingNames)
        {
            foreach (var shelvingName in shelvingNames)
            {
                var v = AbstractShelving.CreateShelving(null, shelvingName);
                yield return new Choice<string>(shelvingName, v.Description(), PackageManager.Instance.GetImage(v.GetImageLink()));
            }
        }

        /// <summary>
        /// Only 0 and 1 get special wording; every other value, negatives included, reads
        /// "&lt;n&gt; Tiers", so 5 gives "5 Tiers".
        /// </summary>
        private static Choice<int> GetTierChoice(int value)
        {
            switch (value)
            {
                case 0:
                    return new Choice<int>(0, "No Tiers");
                case 1:
                    return new Choice<int>(1, "1 Tier");
                default:
                    return new Choice<int>(value, $"{value} Tiers");
            }
        }

        /// <summary>
        /// Built eagerly, so every shelving is created during this call; a null array makes Select
        /// throw ArgumentNullException.
        /// </summary>
        public static List<Choice<string>> GetRackingChoices(params string[] rackingIds)
        {
            return rackingIds
                .Select(GetRackingChoice)
                .ToList();
        }

        /// <summary>
        /// Unlike GetShelvings, the stored value is the created shelving's GetName(), not the id
        /// passed in, so the two can differ.
        /// </summary>
        private static Choice<string> GetRackingChoice(string id)
        {
            var shelving = AbstractShelving.CreateShelving(null, id);
            return new Choice<string>(shelving.GetName(), shelving.Description(), PackageManager.Instance.GetImage(shelving.GetImageLink()));
        }

        /// <summary>
        /// The shelf is created when the method is called, while its decking options are mapped
        /// lazily: each key becomes the stored value and each value the label. The pot, plant,
        /// lighting, book support, divider, front stop and wire book support lists below follow the
        /// same pattern.
        /// </summary>
        public static IEnumerable<Choice<string>> GetWireMeshChoices(string shelfType)
        {
            var shelf = AbstractShelf.NewShelf(shelfType);
            return shelf.GetWireMeshDeckingOptions()
                .Select(x => new Choice<string>(x.Key, x.Value));
        }

        /// <summary>
        /// shelfType is not used; the sequence holds one "Default" entry whose value and label are
        /// the same.
        /// </summary>
        public static IEnumerable<Choice<string>> GetDropPanelChoices(string shelfType)
        {
            yield return new Choice<string>("Default", "Default");
        }

        public static IEnumerable<Choice<string>> GetPotChoices(string shelfType)
        {
            var shelf = AbstractShelf.NewShelf(shelfType);
            return shelf.GetPotOptions()
                .Select(x => new Choice<string>(x.Key, x.Value));
        }

        public static IEnumerable<Choice<string>> GetPlantChoices(string shelfType)
        {
            var shelf = AbstractShelf.NewShelf(shelfType);
            return shelf.GetPlantOptions()
                .Select(x => new Choice<string>(x.Key, x.Value));
        }

        public static IEnumerable<Choice<string>> GetLightingChoices(string shelfType)
        {
            var shelf = AbstractShelf.NewShelf(shelfType);
            return shelf.GetLightingOptions()
                .Select(x => new Choice<string>(x.Key, x.Value));
        }

        public static IEnumerable<Choice<string>> GetBookSupportChoices(string shelfType)
        {
            var shelf = AbstractShelf.NewShelf(shelfType);
            return shelf.GetBookSupportChoices()
                .Select(x => new Choice<string>(x.Key, x.Value));
        }

        public static IEnumerable<Choice<string>> GetDividerChoices(string shelfType)
        {
            var shelf = AbstractShelf.NewShelf(shelfType);
            return shelf.GetDividerOptions()
                .Select(x => new Choice<string>(x.Key, x.Value));
        }

        public static IEnumerable<Choice<string>> GetFrontStopChoices(string shelfType)
        {
            var shelf = AbstractShelf.NewShelf(shelfType);
            return shelf.GetFrontStopOptions()
                .Select(x => new Choice<string>(x.Key, x.Value));
        }

        /// <summary>
        /// supportType is handed to the shelf, which returns the wire book support options for that
        /// support type.
        /// </summary>
        public static IEnumerable<Choice<string>> GetWireBookSupportChoices(string shelfType, ShelfSupport.SupportType supportType)
        {
            var shelf = AbstractShelf.NewShelf(shelfType);
            return shelf.GetWireBookSupportChoices(supportType)
                .Select(x => new Choice<string>(x.Key, x.Value));
        }

        /// <summary>
        /// The stored value is the option object itself, so a selection yields the option directly,
        /// with no id lookup through Choices.
        /// </summary>
        public static IEnumerable<Choice<ShelfSupportOption>> GetShelfSupportOptions(params ShelfSupportOption[] values)
        {
            return values
                .Select(x => new Choice<ShelfSupportOption>(x, x.Name, PackageManager.Instance.GetImage(x.GetImageLink())));
        }

        public static IEnumerable<Choice<float>> GetShelfPositions(ShelfSupportOption shelfSupportOption, bool isNew)
        {
            var values = new Dictionary<float, string>();
            var slotSize = shelfSupportOption.SlotSize;
            // nbSlot is how many slots fit in 200 units; a zero slot size skips the division and
            // gives a single position at 0. With slot size 25 and nbSlot 8, the keys are 0, 25,
            // ..., 175.
            var nbSlot = slotSize != 0 ? (int)GenericService.Fix(200 / slotSize) : 1;
            // For a new shelf, key -1 marks the "Above the Highest Shelf" entry and is added
            // before the slot heights. Its label goes through Globalization, while slot labels go
            // through UnitSystem.Measure.
            if (isNew)
            {
                values.Add(-1, Globalization.GetText("Above the Highest Shelf"));
            }
            for (var i = 0; i <= nbSlot - 1; i++)
            {
                values.Add(slotSize * i, UnitSystem.Measure.Format(slotSize * i));
            }
            return values
                .Select(x => new Choice<float>(x.Key, x.Value));
        }

        /// <summary>
        /// Fixed list of compartment counts. The zero entry stores an empty string rather than "0",
        /// so code that reads the value must treat empty as no compartments. Every enumeration
        /// loads each image again.
        /// </summary>
        public static IEnumerable<Choice<string>> GetIndustrialDividerChoices()
        {
            yield return new Choice<string>("", "0 Compartment", PackageManager.Instance.GetImage("Tortatia/Resources/Options/C-0.png"));
            yield return new Choice<string>("3", "3 Compartments", PackageManager.Instance.GetImage("Tortatia/Resources/Options/C-3.png"));
            yield return new Choice<string>("4", "4 Compartments", PackageManager.Instance.GetImage("Tortatia/Resources/Options/C-4.png"));
            yield return new Choice<string>("6", "6 Compartments", PackageManager.Instance.GetImage("Tortatia/Resources/Options/C-6.png"));
            yield return new Choice<string>("8", "8 Compartments", PackageManager.Instance.GetImage("Tortatia/Resources/Options/C-8.png"));
            yield return new Choice<string>("12", "12 Compartments", PackageManager.Instance.GetImage("Tortatia/Resources/Options/C-12.png"));
            yield return new Choice<string>("16", "16 Compartments", PackageManager.Instance.GetImage("Tortatia/Resources/Options/C-16.png"));
            yield return new Choice<string>("20", "20 Compartments", PackageManager.Instance.GetImage("Tortatia/Resources/Options/C-20.png"));
            yield return new Choice<string>("24", "24 Compartments", PackageManager.Instance.GetImage("Tortatia/Resources/Options/C-24.png"));
            yield return new Choice<string>("32", "32 Compartments", PackageManager.Instance.GetImage("Tortatia/Resources/Options/C-32.png"));
            yield return new Choice<string>("44", "44 Compartments", PackageManager.Instance.GetImage("Tortatia/Resources/Options/C-44.png"));
        }

        /// <summary>
        /// With no group, a single-faced group, or a full-depth support, only Both is offered; a
        /// double-faced group with a partial-depth support offers Left and Right instead. Because
        /// this is an iterator, shelf is dereferenced only in that double-face check, and only once
        /// enumeration starts.
        /// </summary>
        public static IEnumerable<Choice<Shelf.ShelfSide>> GetShelfSides(GroupShelf groupShelf, Shelf shelf)
        {
            if (groupShelf == null)
            {
                yield return new Choice<Shelf.ShelfSide>(Shelf.ShelfSide.Both, "Both");
            }
            else if (groupShelf.IsDoubleFace && !shelf.GetShelfSupportOption().FullDepth)
            {
                yield return new Choice<Shelf.ShelfSide>(Shelf.ShelfSide.Left, "Left");
                yield return new Choice<Shelf.ShelfSide>(Shelf.ShelfSide.Right, "Right");
            }
            else
            {
                yield return new Choice<Shelf.ShelfSide>(Shelf.ShelfSide.Both, "Both");
            }
        }

        /// <summary>
        /// Yields the shelf's support options that the system's shelving also offers, in the
        /// shelf's order, matched through the shelving collection's Contains. Both lists are
        /// fetched only when enumeration begins.
        /// </summary>
        public static IEnumerable<Choice<ShelfSupportOption>> GetShelfSupports(BaseSystem system, Shelf shelf)
        {
            var shelving = system.Shelving();
            var shelvingSupportOptions = shelving.GetAvailableShelfSupportOption();
            var shelfSupportOptions = shelf.GetAvailableShelfSupportOption();
            foreach (var x in shelfSupportOptions)
            {
                if (shelvingSupportOptions.Contains(x))
                {
                    yield return new Choice<ShelfSupportOption>(x, x.Name, PackageManager.Instance.GetImage(x.GetImageLink()));
                }
            }
        }

        /// <summary>
        /// Offers only Left and Right; Side.None is never a choice here.
        /// </summary>
        public static IEnumerable<Choice<ClosingSide.Side>> GetClosingSides()
        {
            yield return new Choice<ClosingSide.Side>(ClosingSide.Side.Left, "Left");
            yield return new Choice<ClosingSide.Side>(ClosingSide.Side.Right, "Right");
        }
    }

    class Choices
    {
        /// <summary>
        /// Maps each support choice id to its option. CreateChoice fills it in the constructor, and
        /// GetIndex and GetShelfSupportOption read it. Field initializers run before the
        /// constructor body, so the dictionary already exists when the constructor adds to it.
        /// </summary>
        protected readonly Dictionary<int, ShelfSupportOption> ShelfSupports = new Dictionary<int, ShelfSupportOption>();

        public Choice SupportNone;

        public Choice Back2BackHooked;
        public Choice Back2BackSupported18;
        public Choice Back2BackSupported22;

        public Choice FullDepthHooked;
        public Choice FullDepthSupported18;
        public Choice FullDepthSupported22;

        public Choice Shelving4DWideSpan;

        public Choice Shelving4DWideSpanOld;

        public Choice ShelvingDalmeto;

        public Choice ShelvingGreenRak2;

        public Choice ShelvingAgriculture4D;

        public Choice ShelvingBulkRAK;

        public Choice ShelvingNone;
        public Choice ShelvingSmartShelf;
        public Choice ShelvingGalrotor;

        public Choice SupportGalrotor;
        public Choice Support4DWideSpan;
        public Choice Support4DWideSpanOld;

        public Choice SupportDalmeto;

        public Choice SupportGreenRak;

        public Choice SupportGrowRak;
        public Choice SupportGrowRak2;

        /// <summary>
        /// Built during type initialization; the private constructor keeps it the only instance.
        /// </summary>
        public static readonly Choices Instance = new Choices();

        /// <summary>
        /// Support ids fall into ranges: 0 for no support, 100 to 105 for back-to-back and
        /// full-depth supports, then 200 and up for system defaults. Each id must be unique, since
        /// Dictionary.Add throws on a repeat. Shelving choices add nothing to the dictionary.
        /// </summary>
        private Choices()
        {
            ShelvingNone = CreateShelvingChoice("");
            ShelvingGalrotor = CreateShelvingChoice("Galrotor");
            ShelvingSmartShelf = CreateShelvingChoice("SmartShelf");
            Shelving4DWideSpan = CreateShelvingChoice("4DWideSpan");
            Shelving4DWideSpanOld = CreateShelvingChoice("4DWideSpanOld");

            SupportNone = CreateChoice(0, ShelfSupportOption.NoSupport());
            Back2BackHooked = CreateChoice(100, ShelfSupportOption.BackToBackHooked());
            Back2BackSupported18 = CreateChoice(101, ShelfSupportOption.BackToBackSupported(18));
            Back2BackSupported22 = CreateChoice(102, ShelfSupportOption.BackToBackSupported(22));
            FullDepthHooked = CreateChoice(103, ShelfSupportOption.FullDepthHooked());
            FullDepthSupported18 = CreateChoice(104, ShelfSupportOption.FullDepthSupported18());
            FullDepthSupported22 = CreateChoice(105, ShelfSupportOption.FullDepthSupported20());
            Support4DWideSpanOld = CreateChoice(200, MoSystems.WideSpan4D.WideSpan4Dv1Shelving.DefaultShelfSupportOption());
            Support4DWideSpan = CreateChoice(300, WideSpan4Dv2Shelving.DefaultShelfSupportOption());
            SupportGalrotor = CreateChoice(600, ShelfSupportOption.GalrotorDefault());
            ShelvingDalmeto = CreateShelvingChoice("Dalmeto");
            SupportDalmeto = CreateChoice(400, Dalmeto.DalmetoShelving.DefaultShelfSupport);
            SupportGreenRak = CreateChoice(500, ShelfSupportOption.GreenRakDefault());
            SupportGrowRak = CreateChoice(1100, ShelfSupportOption.GrowRakDefault());
            SupportGrowRak2 = CreateChoice(1200, ShelfSupportOption.GrowRak2Default());
            ShelvingGreenRak2 = CreateShelvingChoice("GreenRak2");
            ShelvingAgriculture4D = CreateShelvingChoice("Agriculture4D");
            ShelvingBulkRAK = CreateShelvingChoice("BoltedBULKRAK");
        }

        /// <summary>
        /// Linear scan that returns the first id whose option Equals value, in the dictionary's
        /// enumeration order, or -1 when none matches.
        /// </summary>
        public int GetIndex(ShelfSupportOption value)
        {
            foreach (var key in ShelfSupports.Keys.Where(key => ShelfSupports[key].Equals(value)))
            {
                return key;
            }

            return -1;
        }

        /// <summary>
        /// Non-generic counterpart of ChoiceHelper.GetMeasures; it reads the current measure system
        /// for each value and builds the list eagerly.
        /// </summary>
        public static IList<IChoice> GetMeasureChoices(IList<float> values)
        {
            var choices = new List<IChoice>();

            foreach (var v in values)
            {
                var choice = new Choice(v, UnitSystem.Current.MeasureSystem.Format(v));
                choices.Add(choice);
            }

            return choices;
        }

        /// <summary>
        /// Returns null for an unregistered id, such as the -1 that GetIndex gives for an unknown
        /// option.
        /// </summary>
        public ShelfSupportOption GetShelfSupportOption(int value)
        {
            if (ShelfSupports.ContainsKey(value))
            {
                return ShelfSupports[value];
            }
            return null;
        }

        /// <summary>
        /// Registers the option under id and returns a choice whose stored value is that id. The UI
        /// keeps the integer and maps it back with GetShelfSupportOption.
        /// </summary>
        private Choice CreateChoice(int id, ShelfSupportOption shelfSupportOption)
        {
            ShelfSupports.Add(id, shelfSupportOption);
            return new Choice(id, shelfSupportOption.Name, PackageManager.Instance.GetImage(shelfSupportOption.GetImageLink()));
        }

        /// <summary>
        /// The stored value is the name given, including "" for ShelvingNone; the shelving is
        /// created with a null first argument only to read its description and image.
        /// </summary>
        private Choice CreateShelvingChoice(string name)
        {
            var v = AbstractShelving.CreateShelving(null, name);
            return new Choice(name, v.Description(), PackageManager.Instance.GetImage(v.GetImageLink()));
        }

        public static IList<IChoice> GetColorChoices(params ColorDescription[] colorDescriptions)
        {
            return colorDescriptions
                .Select(CreateChoice)
                .ToList();
        }

        /// <summary>
        /// Uses the Description member, whereas ChoiceHelper.GetColors calls GetDescription().
        /// </summary>
        private static IChoice CreateChoice(ColorDescription colorDescription)
        {
            return new Choice(colorDescription.Name, colorDescription.Description, colorDescription.GetImage());
        }

        public static IList<IChoice> GetIntegerChoices(int a, int b)
        {
            var choices = new List<IChoice>();
            for (int i = a; i <= b; i++)
            {
                choices.Add(new Choice(i, i.ToString()));
            }
            return choices;
        }

        /// <summary>
        /// inc defaults to 1, so a=1, b=3 gives 1, 2, 3; inc must be positive for the loop to end.
        /// </summary>
        public static IList<IChoice> GetMeasureChoices(float a, float b, float inc = 1)
        {
            var choices = new List<IChoice>();
            for (float i = a; i <= b; i += inc)
            {
                choices.Add(new Choice(i, UnitSystem.Current.MeasureSystem.Format(i)));
            }
            return choices;
        }
    }
}
