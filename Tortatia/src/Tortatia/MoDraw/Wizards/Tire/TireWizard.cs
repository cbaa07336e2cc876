/*
 * Builds a mobile tire storage system from the wizard's choices. Start fills in defaults and shows
 * TireWizardView, and only if the view returns true does it add the result of CreateSystem to the
 * drawing.
 */
using System;
using Tortatia.Products.RackNRoll;
using Tortatia.Products.Dalmeto;
using Tortatia.Objects;
using Tortatia.MoDraw.Main;
using Utils.Core;

namespace Tortatia.MoDraw.Wizards.Tire
{
	public static class TireWizard
	{
		public static RackNRoll16System CreateSystem(TireWizardChoice choice)
		{
			RackNRoll16System system = new RackNRoll16System();
			var tireType = StoredObjects.GetStoredObject(choice.TireType);
			system.SetShelving("Dalmeto");
			system.SetShelfDepth(16);
			system.SetBumperSize(1);
			system.DoubleFaceSpacer.Value = tireType.DoubleFaceSpacer;
			system.SpaceAroundCarriages.Value = tireType.SpaceAroundCarriage;
			system.StoredObject.Value = choice.TireType;
			system.SetShelvingHeight(TireWizardInfos.Instance.GetShelvingHeight(choice));
			system.DefaultOption.Tiers = choice.Levels;
			system.DefaultOption.ShelfType = "DalmetoChannelBeam";
			system.DefaultOption.ShelfSupportOption.Value = DalmetoShelving.DefaultShelfSupport;

			// One carriage column holds two 16-deep shelves with the tire's spacer between them
			// and its carriage clearance on each side. With a clearance of 4 and a spacer of 6,
			// that is 4+16+6+16+4 = 46.
			var columnSize = tireType.SpaceAroundCarriage + 16 + tireType.DoubleFaceSpacer + 16 + tireType.SpaceAroundCarriage;
			// The 48 taken off the width matches the aisle added below. For example, a width of
			// 240 gives floor(192 / 46) = 4 carriages, and a length of 300 gives floor(249.75 /
			// 98.25) = 2 sections.
			var carriageCount = (int) Math.Floor((choice.SpaceWidth - 48) / columnSize);
			var sectionCount = (int)Math.Floor((choice.SpaceLength - 50.25f) / 98.25f);
			system.SetSections(sectionCount, 98.25f, 1, 50.25f, 0, 0);
			system.AddCarriages(carriageCount, new Tortatia.Products.Shared.Carriage
			{
				IsMobile = true,
				IsDoubleFace = true,
			});
			system.AddAisle(48);
			// Initialize and Configure run last, once the sections, carriages and aisle are all
			// set.
			system.Initialize();
			system.Configure();

			return system;
		}

		public static void Start()
		{
			var choice = new TireWizardChoice
			{
				SpaceWidth = MathService.FloorInt(400, 12),
				SpaceLength = MathService.FloorInt(200, 12),
				SpaceHeight = 108,
				Levels = 0,
				TireType = StoredObjects.StandardTire.Name,
				TireCount = 0
			};

			var view = new TireWizardView(choice);

			if (!view.ShowDialog())
			{
				return;
			}

			MoDrawMain.Instance.AddSystem(CreateSystem(choice));
			MoDrawMain.Instance.Redraw();
		}
	}
}
