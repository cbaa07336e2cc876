/*
 * Runs one-time start-up of the modules. It hooks app update events to a canvas redraw, then
 * initializes the shelving types, several systems, the crank handles and the speed deck. Finally
 * it registers the hook shelf and initializes rail data. A static flag makes later calls return at
 * once. The flag is set only after every step finishes, so a call that throws partway leaves it
 * false, and the next call repeats all steps from the start.
 */
using Foundation.Canvas;

using MoDraw;
using Tortatia.MoSystems;
using Tortatia.MoSystems.Galrotor;
using Tortatia.MoSystems.CabinetStyle;
using Tortatia.MoSystems.Hybria;
using Tortatia.MoSystems.Lockers;
using Tortatia.MoSystems.Main;
using Tortatia.MoSystems.Telletra;
using Tortatia.MoSystems.QuadraL;
using Tortatia.MoSystems.SmartGlide;
using Tortatia.MoSystems.SmartShelf;
using Tortatia.MoSystems.UpFront;
using Tortatia.MoSystems.WideSpan4D;
using Tortatia.MoSystems.WideSpan4Dv2;
using Tortatia.MoSystems.WideSpan4Dv3;
using Tortatia.Products.Agriculture4D;
using Tortatia.Products.BulkNRollGen2.Components;
using Tortatia.Products.BulkRak;
using Tortatia.Products.CloneVegCart;
using Tortatia.Products.Dalmeto;
using Tortatia.Products.GreenRak;
using Tortatia.Products.GreenRak2;
using Tortatia.Products.GrowRak;
using Tortatia.Products.GrowRakBolted;
using Tortatia.Products.HD16MA;
using Tortatia.Products.HiBay;
using Tortatia.Products.MetalTech;

namespace Tortatia.Products.Shared
{
	public class MoSystemsService
	{
		private static bool Initialized = false;

		public static void Initialize()
		{
			if (Initialized)
			{
				return;
			}

			// With the guard in place, this redraw handler is added once per completed
			// initialization.
			MoDrawApp.UpdateEvent += () => CanvasEnvironment.Redraw(false);

			// Steps run in a fixed order: shelving, then the three system modules, handles and
			// deck, then other registrations, then rails.
			InitializeShelving();

			QuadraLSystem.InitializeModule();

			SmartGlideSystem.InitializeModule();

			TelletraSystem.InitializeModule();

			HandleSafeCrank.Initialize();
			HandleShortSafeCrank.Initialize();
			SpeedDeck.Initialize();

			InitializeOthers();

			RailsInfo.Initialize();

			// Set last, so only a fully completed run turns on the early return.
			Initialized = true;
		}

		private static void InitializeShelving()
		{
			// The empty shelving type is initialized before the named shelving types.
			NoShelving.Initialize();

			SmartShelfShelving.Initialize();
			HybriaShelving.Initialize();
			CabinetStyleShelving.Initialize();
			GalrotorShelving.Initialize();
			LockersShelving.Initialize();
			UpFrontShelving.Initialize();
			HiBayShelving.Initialize();
			WideSpan4Dv1Shelving.Initialize();
			WideSpan4Dv2Shelving.Initialize();
			WideSpan4Dv3Shelving.Initialize();
			Agriculture4DShelving.Initialize();
			GrowRakBoltedShelving.Initialize();
			GolfBulkRakBoltedShelving.Initialize();
			BulkRakBoltedShelving.Initialize();
			MadixWideSpanShelving.Initialize();
			KonstantShelving.Initialize();
			OtherShelving.Initialize();
			DalmetoShelving.Initialize();
			GreenRakShelving.Initialize();
			GreenRak2Shelving.Initialize();
			GrowRakShelving.Initialize();
			CloneShelving.Initialize();
		}

		private static void InitializeOthers()
		{
			// Registers HookShelf in the shelf registry under the key HOOK.
			AbstractShelf.Register("HOOK", typeof(HookShelf));
		}
	}
}
