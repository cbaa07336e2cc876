/*
 * Lists the elevation views a system offers: one per section, plus one per up-front section on
 * each carriage's front and back panels, optionally limited to selected ones. Sections come from
 * the system given to the constructor; the method's own system argument is only passed into
 * up-front contexts.
 */
using System.Collections.Generic;
namespace Tortatia.Products.Shared
{
	public class BaseElevationUtility : ElevationUtility
	{
		private readonly BaseSystem System;

		public BaseElevationUtility(BaseSystem system)
		{
			System = system;
		}

		/// <inheritdoc />
		public override List<ElevationContext> GetAvailableContexts(CoreSystem system, bool selected)
		{
			List<ElevationContext> contexts = new List<ElevationContext>();

			foreach (Section selectedSection in System.GetAllSections())
			{
				if (!selectedSection.IsSelected && selected)
				{
					continue;
				}

				AddContext(contexts, new SectionElevationContext(selectedSection));
			}

			foreach (Carriage carriage in System.GetAllCarriages())
			{
				AddUpFrontContexts(contexts, system, carriage.FrontPanel,
					selected);
				AddUpFrontContexts(contexts, system, carriage.BackPanel,
					selected);
			}

			// When nothing qualifies, such as selected being true with nothing selected, the first
			// section of each carriage is offered regardless of selection.
			if (contexts.Count == 0)
			{
				foreach (Carriage carriage in System.GetAllCarriages())
				{
					Section firstSection = carriage.Sections.First;
					if (firstSection != null)
					{
						AddContext(contexts, new SectionElevationContext(firstSection));
					}
				}
			}

			return contexts;
		}

		/// <inheritdoc />
		public override void SetDefaultContext()
		{
			// Takes the first context of the selected list; if the list is empty, CurrentContext
			// is left unchanged.
			foreach (ElevationContext context in GetAvailableContexts(System, true))
			{
				CurrentContext = context;
				break;
			}
		}

		private void AddUpFrontContexts(
			List<ElevationContext> contexts,
			CoreSystem system,
			FrontRearPanel panel,
			bool selected)
		{
			// Skipped when the up-front section does not exist; selection is only required when
			// selected is true.
			if (panel.UpFrontSection.Exists &&
				(panel.UpFrontSection.IsSelected || !selected))
			{
				AddContext(contexts, new UpFrontElevationContext(system as GenericSystem, panel.UpFrontSection));
			}
		}
	}
}
