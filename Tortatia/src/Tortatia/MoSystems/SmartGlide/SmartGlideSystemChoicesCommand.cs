/*
 * Assembles the option lists offered for a SmartGlide system. Most lists come from the shared base
 * command. Heights, shelf depths and section widths use the SmartGlide rules here, and each of
 * these clears its list before filling it.
 */
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.SmartGlide
{
    public class SmartGlideSystemChoicesCommand
    {
        /// <summary>
        /// Heights are filled after tiers, and shelf depths after shelfs. Each SmartGlide list
        /// replaces only its own list.
        /// </summary>
        public static SystemChoices GetChoices(SmartGlideSystem system)
        {
            var choices = new SystemChoices();

            BaseSystemChoicesCommand.InitializeAvailablePanelSpacings(system, choices);
            BaseSystemChoicesCommand.InitializeAvailableRamps(system, choices);
            BaseSystemChoicesCommand.InitializeAvailableFloors(system, choices);
            BaseSystemChoicesCommand.InitializeAvailableBaseShelfDepths(system, choices);
            BaseSystemChoicesCommand.InitializeAvailableTiers(system, choices);
            InitializeAvailableHeights(system, choices);
            BaseSystemChoicesCommand.InitializeAvailableShelfs(system, choices);
            InitializeAvailableShelfDepths(system, choices);
            InitializeAvailableSectionWidths(system, choices);
            BaseSystemChoicesCommand.InitializeHandleChoices(system, choices);
            return choices;
        }

        /// <summary>
        /// CabinetStyle offers fixed heights from 67 to 88 in steps of 3. SmartShelf takes its
        /// heights from the system's shelving. Any other shelving value leaves the list empty.
        /// </summary>
        public static void InitializeAvailableHeights(SmartGlideSystem system, SystemChoices choices)
        {
            choices.AvailableHeights.Clear();
            switch (system.SmartGlideShelving())
            {
                case SmartGlideSystem.SmartGlideShelvingEnum.CabinetStyle:
                    choices.AvailableHeights.Add(67);
                    choices.AvailableHeights.Add(70);
                    choices.AvailableHeights.Add(73);
                    choices.AvailableHeights.Add(76);
                    choices.AvailableHeights.Add(79);
                    choices.AvailableHeights.Add(82);
                    choices.AvailableHeights.Add(85);
                    choices.AvailableHeights.Add(88);
                    break;
                case SmartGlideSystem.SmartGlideShelvingEnum.SmartShelf:
                    choices.AvailableHeights.AddRange(system.Shelving().GetAvailableHeights());
                    break;
            }
        }

        /// <summary>
        /// Section widths are a fixed set of six values and do not depend on the system.
        /// </summary>
        public static void InitializeAvailableSectionWidths(SmartGlideSystem system, SystemChoices choices)
        {
            choices.AvailableSectionWidths.Clear();
            choices.AvailableSectionWidths.Add(24);
            choices.AvailableSectionWidths.Add(30);
            choices.AvailableSectionWidths.Add(36);
            choices.AvailableSectionWidths.Add(39.375f);
            choices.AvailableSectionWidths.Add(42);
            choices.AvailableSectionWidths.Add(48);
        }

        /// <summary>
        /// Shelf depths are a fixed set of six values and do not depend on the system.
        /// </summary>
        public static void InitializeAvailableShelfDepths(SmartGlideSystem system, SystemChoices choices)
        {
            choices.AvailableShelfDepths.Clear();
            choices.AvailableShelfDepths.Add(10);
            choices.AvailableShelfDepths.Add(12);
            choices.AvailableShelfDepths.Add(13);
            choices.AvailableShelfDepths.Add(15);
            choices.AvailableShelfDepths.Add(16);
            choices.AvailableShelfDepths.Add(18);
        }
    }
}
