/*
 * Returns the bumper sizes allowed for an electrical Telletra system. The system's own list is
 * narrowed first by the mechanical safety brake filter, then by the electrical filter.
 */
using System.Collections.Generic;

using Tortatia.Products.Shared;
using Tortatia.MoSystems.Electrical;

namespace Tortatia.MoSystems.Telletra
{
	public class TelletraElectricalSystemCommand
    {
		///////////////////////////////////////////////////////////////////////////////////
		// STATIC METHODS

		public static List<float> GetAvailableBumpers(BaseSystem system)
		{
			List<float> bumpers = system.GetAvailableBumpers();

			bumpers = TelletraSystem.MechanicalSafetyBrakeFilterBumpers(system, bumpers);
			bumpers = ElectricalSystemCommand.FilterBumpers(system, bumpers);

			return bumpers;
		}
	}
}
