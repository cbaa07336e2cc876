/*
 * A single shared table linking each tire type to its allowed shelving heights and level counts,
 * filled once when Instance is created. GetLevelCounts offers the level choices that fit a given
 * height, and GetShelvingHeight turns a chosen level count back into a height for CreateSystem.
 */
using System.Collections.Generic;
using System.Linq;
using Tortatia.Objects;
using Foundation;
using Utils.Core;

namespace Tortatia.MoDraw.Wizards.Tire
{
	public class TireWizardInfos
	{
		public static readonly TireWizardInfos Instance = new TireWizardInfos();
		protected readonly List<TireWizardInfo> Infos = new GenericCollection<TireWizardInfo>();

		private TireWizardInfos()
		{
			InitializeInfos();
		}

		/// <summary>
		/// Keeps the rows of this tire type whose height fits under spaceHeight and lists their
		/// level counts, highest first. For example, the standard tire with a height of 108 yields
		/// 3 and 2. An unknown type, or a height below every row, gives no choices.
		/// </summary>
		public IList<IChoice> GetLevelCounts(string tireType, float spaceHeight) =>
			Choice.CreateQuantities(Infos.Where(x => x.TireType == tireType && x.ShelvingHeight <= spaceHeight).OrderByDescending(x => x.ShelvingHeight).Select(x => x.Levels).OrderByDescending(x => x));

		/// <summary>
		/// Picks the tallest row of this tire type with at most the chosen number of levels. For
		/// example, a standard tire at 4 levels gives 120. With fewer than 2 levels or an unknown
		/// type, nothing matches and 0 is returned.
		/// </summary>
		public float GetShelvingHeight(TireWizardChoice choice) =>
			Infos.Where(x => x.TireType == choice.TireType && x.Levels <= choice.Levels).OrderByDescending(x => x.ShelvingHeight).FirstOrDefault()?.ShelvingHeight ?? 0;

		/// <summary>
		/// Within each tire type, levels rise by one per row as height rises, so sorting by height
		/// and sorting by levels give the same order.
		/// </summary>
		private void InitializeInfos()
		{
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.StandardTire.Name, ShelvingHeight = 60, Levels = 2 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.StandardTire.Name, ShelvingHeight = 96, Levels = 3 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.StandardTire.Name, ShelvingHeight = 120, Levels = 4 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.StandardTire.Name, ShelvingHeight = 156, Levels = 5 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.StandardTire.Name, ShelvingHeight = 192, Levels = 6 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.StandardTire.Name, ShelvingHeight = 228, Levels = 7 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.TruckTire.Name, ShelvingHeight = 72, Levels = 2 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.TruckTire.Name, ShelvingHeight = 108, Levels = 3 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.TruckTire.Name, ShelvingHeight = 144, Levels = 4 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.TruckTire.Name, ShelvingHeight = 180, Levels = 5 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.TruckTire.Name, ShelvingHeight = 216, Levels = 6 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.DefaultTire.Name, ShelvingHeight = 72, Levels = 2 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.DefaultTire.Name, ShelvingHeight = 108, Levels = 3 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.DefaultTire.Name, ShelvingHeight = 144, Levels = 4 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.DefaultTire.Name, ShelvingHeight = 180, Levels = 5 });
			Infos.Add(new TireWizardInfo { TireType = StoredObjects.DefaultTire.Name, ShelvingHeight = 216, Levels = 6 });
		}
	}
}
