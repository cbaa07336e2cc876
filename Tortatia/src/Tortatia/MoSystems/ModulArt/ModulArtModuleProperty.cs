/*
 * Wraps one module's fields as bindable properties, each with the list of values the dialog's
 * combo boxes offer.
 */
using Utils.Data;

namespace Tortatia.MoSystems.ModulArt {
	public class ModulArtModuleProperty {
		public Property<int> HooksCount;
		public Property<int> MeshCount;
		public ModulArtModule ModulArtModule;
		public Property<bool> Top;
		public Property<float> Width;

		public ModulArtModuleProperty(ModulArtModule modulArtModule) {
			this.ModulArtModule = modulArtModule;
			Width = Utils.Data.FieldProperty<float>.Create(modulArtModule, "Width");
			// Offers widths 36 through 108 in steps of 1, which is 73 choices.
			for (float width = 36; width <= 108; width++)
				Width.Add(width, Foundation.UnitSystem.Measure.Format(width));

			MeshCount = Utils.Data.FieldProperty<int>.Create(modulArtModule, "MeshCount");
			// The upper bound on mesh count depends on the client: 0 to 20 or 0 to 12.
			MeshCount.Add(MoClient.MoClientAccess.IsTortatia() ? Utils.Data.DataFactory.RangeInteger(0, 20) : Utils.Data.DataFactory.RangeInteger(0, 12));
			// Binds to the module field named "HookCount", which differs from this property's
			// name.
			HooksCount = Utils.Data.FieldProperty<int>.Create(modulArtModule, "HookCount");
			HooksCount.Add(DataFactory.RangeInteger(0, 100));
			Top = Utils.Data.FieldProperty<bool>.Create(modulArtModule, "Top");
		}
	}
}
