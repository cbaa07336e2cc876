/*
 * Offers exactly one context, named Default, for any system, ignoring the selected flag.
 */
using System.Collections.Generic;

namespace Tortatia.Products.Shared
{
	public class DefaultElevationUtility:ElevationUtility
	{
		private readonly CoreSystem CurrentSystem;
		public DefaultElevationUtility(CoreSystem system) {
			CurrentSystem = system;
		}

		public override List<ElevationContext> GetAvailableContexts(CoreSystem system, bool selected)
		{
			return new List<ElevationContext>() { new DefaultElevationContext(system,"Default")};
		}

		public override void SetDefaultContext()
		{
			// Each call creates a fresh context; equality by name still matches the one Initialize
			// listed.
			foreach (var context in GetAvailableContexts(CurrentSystem, true))
			{
				CurrentContext = context;
				break;
			}
		}
	}
}
