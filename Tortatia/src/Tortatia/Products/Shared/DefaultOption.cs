/*
 * Collects the default settings for a shelving product as public fields. Options wrapped in
 * CustomOption carry a value together with a custom flag and a parent value, which
 * CustomDataViewModel loads and saves. ShelfOption and ShelfChoiceOption fields are created up
 * front, while plain strings, numbers and counts have no such flag and start at null or zero.
 */
using Utils.Core;

namespace Tortatia.Products.Shared
{
	public class DefaultOption
	{
		/// <summary>
		/// Every option object is created here, so only the string fields can be null on a new
		/// instance.
		/// </summary>
		public CustomOption<float> BaseShelfDepth = new CustomOption<float>();
		public ShelfOption LabelHolderOption = new ShelfOption();
		public ShelfOption ReferenceShelfOption = new ShelfOption();
		public ShelfOption CenterBackStopOption = new ShelfOption();
		public string IndustrialDividers;
		public int TextileHookCount;
		public ShelfChoiceOption FrontStopOption = new ShelfChoiceOption();
		public ShelfChoiceOption DividerOption = new ShelfChoiceOption();
		public ShelfChoiceOption BookSupportOption = new ShelfChoiceOption();
		public ShelfChoiceOption WireBookSupportOption = new ShelfChoiceOption();
		public ShelfChoiceOption LightingOption = new ShelfChoiceOption();
		public ShelfChoiceOption PotOption = new ShelfChoiceOption();
		public ShelfChoiceOption PlantOption = new ShelfChoiceOption();
		public ShelfChoiceOption WireMeshDeckingOption = new ShelfChoiceOption();
		public ShelfChoiceOption DropPanelOption = new ShelfChoiceOption();
		public CustomOption<bool> CloseBack = new CustomOption<bool>();
		public CustomOption<bool> FullBackDFF = new CustomOption<bool>();
		public CustomOption<bool> FullBackDFM = new CustomOption<bool>();
		public CustomOption<bool> FullBackSFF = new CustomOption<bool>();
		public CustomOption<bool> FullBackSFM = new CustomOption<bool>();
		public CustomOption<float> Height = new CustomOption<float>();
		/// <summary>
		/// Plain measurements with no custom flag; they stay zero until assigned.
		/// </summary>
		public float DrawerHeight;
		public float FrontStopHeight;
		public float FolderSize;
		public string ShelfType;
		public CustomOption<float> ShelfDepth = new CustomOption<float>();
		public CustomOption<ShelfSupportOption> ShelfSupportOption = new CustomOption<ShelfSupportOption>();
		public CustomOption<bool> WoodPanelFront = new CustomOption<bool>();
		public CustomOption<bool> WoodPanelRear = new CustomOption<bool>();
		public CustomOption<bool> WoodPanelSide = new CustomOption<bool>();
		public CustomOption<bool> WoodPanelTop = new CustomOption<bool>();
		public CustomOption<XRayDividerOption> XRayDividerOption = new CustomOption<XRayDividerOption>();
		public CustomOption<LoopAirOptions> LoopAirOptions = new CustomOption<LoopAirOptions>();
		public int Tiers;
	}
}
