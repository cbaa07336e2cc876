/*
 * Builds the option lists offered for an electrical Telletra system. GetChoices starts from an
 * empty SystemChoices and fills it step by step. It uses the shared base initializers for most
 * lists, and this class's own methods for panel spacings and handle choices.
 */
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.Telletra
{
	public class TelletraElectricalSystemChoicesCommand
    {
		///////////////////////////////////////////////////////////////////////////////////
		// STATIC METHODS

		public static SystemChoices GetChoices(BaseSystem system)
		{
			var choices = new SystemChoices();

			InitializeAvailablePanelSpacings(system, choices);
			BaseSystemChoicesCommand.InitializeAvailableRamps(system, choices);
			BaseSystemChoicesCommand.InitializeAvailableFloors(system, choices);
			BaseSystemChoicesCommand.InitializeAvailableBaseShelfDepths(system, choices);
			BaseSystemChoicesCommand.InitializeAvailableTiers(system, choices);
			BaseSystemChoicesCommand.InitializeAvailableHeights(system, choices);
			BaseSystemChoicesCommand.InitializeAvailableShelfs(system, choices);
			BaseSystemChoicesCommand.InitializeAvailableShelfDepths(system, choices);
			BaseSystemChoicesCommand.InitializeAvailableSectionWidths(system, choices);
			InitializeHandleChoices(system, choices);

			return choices;
		}

		public static void InitializeAvailablePanelSpacings(CoreSystem system, SystemChoices choices)
		{
			// Clearing first means a SystemChoices that is already filled gets no duplicates. The
			// spacings offered are 1, 2 and 4, and the system argument is not read.
			choices.AvailablePanelSpacings.Clear();
			choices.AvailablePanelSpacings.Add(1);
			choices.AvailablePanelSpacings.Add(2);
			choices.AvailablePanelSpacings.Add(4);
		}

		public static void InitializeHandleChoices(BaseSystem system, SystemChoices choices)
		{
			// HSA is the single handle choice, and any earlier entries are removed.
			choices.HandleChoices.Clear();
			choices.HandleChoices.Add("HSA");
		}
	}
}
