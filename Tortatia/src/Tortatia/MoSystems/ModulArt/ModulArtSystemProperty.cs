/*
 * Exposes the system-level fields as bindable properties with their choice lists, and ties the
 * guidance-system option to the selected depth.
 */
using Utils.Data;
using static Tortatia.MoSystems.ModulArt.ModulArtSystem;

namespace Tortatia.MoSystems.ModulArt {
	public class ModulArtSystemProperty : Tortatia.Products.Shared.CoreSystemProperty {
		public ModulArtSystem CurrentSystem;
		public Property<float> Depth;
		public Property<bool> GuidanceSystem;
		public Property<float> Height;
		public Property<PanelType> LeftSidePanel;
		public Property<PanelType> RightSidePanel;

		public ModulArtSystemProperty(ModulArtSystem system) : base(system) {
			CurrentSystem = system;
			Height = Utils.Data.FieldProperty<float>.Create(CurrentSystem, "SystemHeight");
			// Heights 72 through 120, and depths below run 36 through 120, both in steps of 1.
			for (float height = 72; height <= 120; height++)
				Height.Add(height, Foundation.UnitSystem.Measure.Format(height));

			Depth = Utils.Data.FieldProperty<float>.Create(CurrentSystem, "SystemDepth");
			// Any depth change re-runs Update so that the guidance checkbox follows the new depth.
			Depth.Changed += Dimension => Update();
			for (float depth = 36; depth <= 120; depth++)
				Depth.Add(depth, Foundation.UnitSystem.Measure.Format(depth));

			LeftSidePanel = Utils.Data.FieldProperty<PanelType>.Create(CurrentSystem, "LeftPanel");
			LeftSidePanel.Add(PanelType.None, "None");
			LeftSidePanel.Add(PanelType.Mesh, "Mesh");
			LeftSidePanel.Add(PanelType.Plain, "Plain");

			RightSidePanel = Utils.Data.FieldProperty<PanelType>.Create(CurrentSystem, "RightPanel");
			RightSidePanel.Add(PanelType.None, "None");
			RightSidePanel.Add(PanelType.Mesh, "Mesh");
			RightSidePanel.Add(PanelType.Plain, "Plain");

			GuidanceSystem = Utils.Data.FieldProperty<bool>.Create(CurrentSystem, "GuidanceSystem");

			// Applies the depth rule to the loaded values before the dialog is shown.
			Update();
		}

		/// <summary>
		/// A depth over 108 forces guidance on and disables the checkbox. At 108 or less the
		/// checkbox is enabled again, but the value is not cleared: depth 110 sets it true, and
		/// returning to 100 leaves it true.
		/// </summary>
		private void Update() {
			GuidanceSystem.Enable = Depth.Value <= 108;
			GuidanceSystem.Value = GuidanceSystem.Value || Depth.Value > 108;
			GuidanceSystem.InvokeChanged();
		}
	}
}
