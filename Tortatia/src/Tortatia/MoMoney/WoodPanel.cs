/*
 * Defines the five wood panel finishes on offer. Each pairs a code name, a display description, a
 * packaged image path and a 3D material. WoodPanelChart builds them once in its static
 * constructor. GetWoodPanels returns them in a fixed order, and GetWoodPanelDescription looks one
 * up by name.
 */
using Foundation;
using Tortatia.MoDraw;
using Utils.Core;
using System;
using System.Drawing;
using System.Linq;

namespace Tortatia.MoMoney {
	public class WoodPanelChart {
		public static WoodPanelDescription Chestnut;
		public static WoodPanelDescription Maple;
		public static WoodPanelDescription BlackMaple;
		public static WoodPanelDescription Mahogany;
		public static WoodPanelDescription Cherry;

		static WoodPanelChart() {
			try {
				Chestnut = new WoodPanelDescription("YA.ANNIG", "Chestnut", "Tortatia/Resources/Wood/YA.ANNIG.png", MoDrawMaterials.YAANNIG);
				Maple = new WoodPanelDescription("YM.MAPLE", "Maple", "Tortatia/Resources/Wood/YM.MAPLE.png", MoDrawMaterials.YMMAPLE);
				BlackMaple = new WoodPanelDescription("YB.BLMAP", "Black Maple", "Tortatia/Resources/Wood/YB.BLMAP.png", MoDrawMaterials.YBBLMAP);
				Mahogany = new WoodPanelDescription("GE.ACAJOU", "Mahogany", "Tortatia/Resources/Wood/GE.ACAJOU.png", MoDrawMaterials.GEACAJOU);
				Cherry = new WoodPanelDescription("YH.CHRRY", "Cherry", "Tortatia/Resources/Wood/YH.CHRRY.png", MoDrawMaterials.YHCHRRY);
			}
			catch (Exception) {
			}
		}

		public static WoodPanelDescription GetWoodPanelDescription(string name) {
			// An unknown name yields a placeholder with blank name and description and a null
			// image path and material, rather than null, so callers can read its fields directly.
			return GetWoodPanels().FirstOrDefault(x => x.Name == name) ?? new WoodPanelDescription("", "", null, null);
		}

		public static GenericCollection<WoodPanelDescription> GetWoodPanels() {
			// A new collection is built on each call, so changing it does not affect other
			// callers, but the description objects themselves are shared.
			var list = new GenericCollection<WoodPanelDescription>();
			list.Add(Chestnut);
			list.Add(Maple);
			list.Add(BlackMaple);
			list.Add(Mahogany);
			list.Add(Cherry);
			return list;
		}
	}

	public class WoodPanelDescription {
		public string Description;
		public string ImageLink;
		public string Name;
		public Foundation.Drawing3D.Material3D Material3D;

		public WoodPanelDescription(string name, string description, string imageLink, Foundation.Drawing3D.Material3D material3D) {
			Name = name;
			Description = description;
			ImageLink = imageLink;
			Material3D = material3D;
		}

		public string GetDescription() {
			// For example, Name "YM.MAPLE" with Description "Maple" gives "YM.MAPLE Maple".
			return Name + " " + Description;
		}

		public Image GetImage() {
			// Loads the image through PackageManager from the resource path given at construction.
			return PackageManager.Instance.GetImage(ImageLink);
		}
	}
}
