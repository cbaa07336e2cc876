/*
 * Builds the lists of options a base system offers, each a filtered subset of what the system's
 * shelving provides. GetChoices creates a fresh SystemChoices and runs ten initializers on it.
 * Each initializer reads only the system, writes only its own list and clears that list first. The
 * initializers can therefore also be called one at a time on an existing SystemChoices without
 * leaving duplicates. Most filters compare the shelving's values with what a Shelf of the default
 * shelf type accepts, keeping the shelving's order. Floors and ramps are fixed lists, and panel
 * spacings are capped by the bumper size.
 */
using System.Collections.Generic;
using System.Linq;
using Utils.Core;

namespace Tortatia.Products.Shared
{
    public class BaseSystemChoicesCommand
    {
        public static SystemChoices GetChoices(BaseSystem system)
        {
            SystemChoices systemChoices = new SystemChoices();
            InitializeAvailablePanelSpacings(system, systemChoices);
            InitializeAvailableRamps(system, systemChoices);
            InitializeAvailableFloors(system, systemChoices);
            InitializeAvailableBaseShelfDepths(system, systemChoices);
            InitializeAvailableTiers(system, systemChoices);
            InitializeAvailableHeights(system, systemChoices);
            InitializeAvailableShelfs(system, systemChoices);
            InitializeAvailableShelfDepths(system, systemChoices);
            InitializeAvailableSectionWidths(system, systemChoices);
            InitializeHandleChoices(system, systemChoices);
            return systemChoices;
        }

        /// <summary>
        /// Keeps each base depth the shelving offers for the current default shelf depth that the
        /// default shelf type also supports, in the shelving's order. For example, shelving base
        /// depths 12, 15, 18 checked against shelf depths 12, 18, 24 give 12 and 18.
        /// </summary>
        public static void InitializeAvailableBaseShelfDepths(BaseSystem system, SystemChoices choices)
        {
            AbstractShelving shelving = system.Shelving();
            float depth = system.DefaultOption.ShelfDepth.Value;
            Shelf shelf = Shelf.NewShelf(system.DefaultOption.ShelfType);
            GenericCollection<float> availableBaseDepths = shelving.GetAvailableBaseDepths(depth);
            choices.AvailableBaseShelfDepths.Clear();
            foreach (float width in availableBaseDepths)
            {
                if (shelf.GetAvailableDepths().Contains(width))
                {
                    choices.AvailableBaseShelfDepths.Add(width);
                }
            }
        }

        public static void InitializeAvailableFloors(BaseSystem system, SystemChoices choices)
        {
            // Clearing first means a repeated call rebuilds the list rather than appending a
            // second copy of the floors.
            choices.AvailableFloors.Clear();
            // Each entry takes a code, a description that begins with that code, and a third text
            // split into lines with \r\n.
            choices.AvailableFloors.Add(new ItemComment("ADJFL", "ADJFL Plywood 5/8\"", "WOOD\r\nFLOOR\r\n5/8\""));
            choices.AvailableFloors.Add(new ItemComment("ADJFLFR", "ADJFLFR Fire Retardant Plywood 5/8\"", "FIRE\r\nRETARDANT\r\nWOOD\r\nFLOOR\r\n5/8\""));
            choices.AvailableFloors.Add(new ItemComment("ADJFLT", "ADJFLT Plywood 3/4\"", "WOOD\r\nFLOOR\r\n3/4\""));
            choices.AvailableFloors.Add(new ItemComment("ADJFLTFR", "ADJFLTFR Fire Retardant Plywood 3/4\"", "FIRE\r\nRETARDANT\r\nWOOD\r\nFLOOR\r\n3/4\""));
            choices.AvailableFloors.Add(new ItemComment("ADJFLMT", "ADJFLMT Medite Floor 3/4\"", "MEDITE\r\nFLOOR\r\n3/4\""));
            choices.AvailableFloors.Add(new ItemComment("ADJFLN", "ADJFLN Plywood 5/8\", No Holes", "WOOD\r\nFLOOR\r\n5/8\""));
            choices.AvailableFloors.Add(new ItemComment("ADJFLTN", "ADJFLTN Plywood 3/4\", No Holes", "WOOD\r\nFLOOR\r\n3/4\""));

            // The painted floor is offered only when IsTortatia() is true; the other seven floors
            // are always listed.
            if (Tortatia.MoClient.MoClientAccess.IsTortatia())
            {
                choices.AvailableFloors.Add(new ItemComment("ADJFLTP", "ADJFLTP Painted Plywood 3/4\"", "WOOD\r\nFLOOR\r\n3/4\""));
            }
        }

        /// <summary>
        /// Keeps, in the shelving's order, each height the shelving offers that a Shelf of the
        /// default shelf type accepts through ValidateHeight.
        /// </summary>
        public static void InitializeAvailableHeights(BaseSystem system, SystemChoices choices)
        {
            Shelf shelf = Shelf.NewShelf(system.DefaultOption.ShelfType);
            choices.AvailableHeights.Clear();
            IEnumerable<float> heights = system.Shelving().GetAvailableHeights();
            foreach (float baseHeight in heights)
            {
                if (shelf.ValidateHeight(baseHeight))
                {
                    choices.AvailableHeights.Add(baseHeight);
                }
            }
        }

        /// <summary>
        /// Accepts any CoreSystem, but reads the bumper size only when the system is a
        /// GenericSystem. Otherwise the bumper counts as 0, which leaves the list empty because
        /// even the smallest spacing, 0.5, is above 0.
        /// </summary>
        public static void InitializeAvailablePanelSpacings(CoreSystem system, SystemChoices choices)
        {
            float[] values = { 0.5f, 1f, 2f, 4f };
            float bumpers = ((system as GenericSystem)?.GeneralOption.Bumper.Value ?? 0.0f);
            choices.AvailablePanelSpacings.Clear();
            foreach (float spacing in values)
            {
                // A spacing is kept when it is at most twice the bumper size. A bumper of 1 sets
                // the limit at 2, giving 0.5, 1 and 2; a bumper of 0.25 sets it at 0.5, giving
                // only 0.5.
                if (spacing <= bumpers*2)
                {
                    choices.AvailablePanelSpacings.Add(spacing);
                }
            }
        }

        public static void InitializeAvailableRamps(BaseSystem system, SystemChoices choices)
        {
            choices.AvailableRamps.Clear();
            // The number passed third equals the inch figure in each ramp's description: 8 for the
            // first two ramps and 19 for the next two.
            choices.AvailableRamps.Add(new Ramp("RAMP", "RAMP Steel Ramp 8\"", 8, "RAMP 8\""));
            choices.AvailableRamps.Add(new Ramp("RAMPINOX", "RAMPINOX Stainless Steel Ramp", 8, "STAINLESS STEEL\r\nRAMP 8\""));
            choices.AvailableRamps.Add(new Ramp("RAMPADA", "RAMPADA Steel Ramp 19\"", 19, "Americans with Disabilities Act\r\n(ADA) Compliant\r\nRAMP 19\""));
            choices.AvailableRamps.Add(new Ramp("RAMPADAI", "RAMPADAI Stainless Steel Ramp", 19, "STAINLESS STEEL\r\nAmericans with Disabilities Act\r\n(ADA) Compliant\r\nRAMP 19\""));
            // The 24" ramp is listed only when IsTortatia() is true.
            if (Tortatia.MoClient.MoClientAccess.IsTortatia())
            {
                choices.AvailableRamps.Add(new Ramp("RAMPADA24", "RAMPADA24 TARGET ACCESS RAMP FOR WHEELCHAIR 24\"", 24, "Target Access Ramp for Wheelchair 24\""));
            }
        }

        /// <summary>
        /// LINQ Intersect yields the shelving widths that the default shelf type also lists, in the
        /// shelving's order and with duplicates removed. For example, 36, 42, 48, 36 against 36, 48
        /// gives 36, 48.
        /// </summary>
        public static void InitializeAvailableSectionWidths(BaseSystem system, SystemChoices choices)
        {
            AbstractShelf abstractShelf = Shelf.NewShelf(system.DefaultOption.ShelfType).GetAbstractShelf();
            GenericCollection<float> shelvingWidths = system.Shelving().GetAvailableWidths();
            choices.AvailableSectionWidths.Clear();
            choices.AvailableSectionWidths.AddRange(shelvingWidths.Intersect(abstractShelf.GetAvailableWidths()));
        }

        /// <summary>
        /// Uses the same filter as the base depth initializer, but starts from every depth the
        /// shelving offers rather than the base depths for one shelf depth.
        /// </summary>
        public static void InitializeAvailableShelfDepths(BaseSystem system, SystemChoices choices)
        {
            Shelf shelf = Shelf.NewShelf(system.DefaultOption.ShelfType);
            IEnumerable<float> availableShelfDepth = system.Shelving().GetAvailableDepths();
            choices.AvailableShelfDepths.Clear();
            foreach (float width in availableShelfDepth)
            {
                if (shelf.GetAvailableDepths().Contains(width))
                {
                    choices.AvailableShelfDepths.Add(width);
                }
            }
        }

        /// <summary>
        /// Keeps a shelving shelf when the support type it reports for the expected support type
        /// equals that expected type. A shelf that reports None also passes, whatever support is
        /// expected.
        /// </summary>
        public static void InitializeAvailableShelfs(BaseSystem system, SystemChoices choices)
        {
            choices.AvailableShelfs.Clear();
            IEnumerable<Shelf> shelfs = system.Shelving().GetAvailableShelfs();
            foreach (Shelf shelf in shelfs)
            {
                ShelfSupport.SupportType support = shelf.GetSupportType(system.DefaultOption.ShelfSupportOption.Value.SupportType);
                ShelfSupport.SupportType expectedSupport = system.DefaultOption.ShelfSupportOption.Value.SupportType;
                if(support == expectedSupport || support == ShelfSupport.SupportType.None)
                    choices.AvailableShelfs.Add(shelf);
            }
        }

        /// <summary>
        /// Tries every tier count from 0 to 20 inclusive, 21 candidates, and keeps those the
        /// default shelf type validates against the default height.
        /// </summary>
        public static void InitializeAvailableTiers(BaseSystem system, SystemChoices choices)
        {
            Shelf shelf = Shelf.NewShelf(system.DefaultOption.ShelfType);
            choices.AvailableTiers.Clear();
            for (int i = 0; i <= 20; i++)
            {
                if (shelf.ValidateTiers(system.DefaultOption.Height.Value, i))
                {
                    choices.AvailableTiers.Add(i);
                }
            }
        }

        /// <summary>
        /// Only empties the list, so a SystemChoices built by GetChoices has no handle choices.
        /// </summary>
        public static void InitializeHandleChoices(BaseSystem system, SystemChoices choices)
        {
            choices.HandleChoices.Clear();
        }
    }
}
