/*
 * Models a ModulArt system: one starter module, a list of adders, optional left and right side
 * panels, and a height and depth shared by all modules. Calculate writes the bill of materials
 * inside a pushed default color: the starter and then each adder with their mesh panels, top and
 * hooks, then card holders sized from the total mesh count, then the side panels. Overall width is
 * the sum of the module widths plus the side-panel allowances, and InitializeZone derives the plan
 * zone from that width and the depth. Drawing is delegated to the layout and 3D drawer classes,
 * and ShowProperties opens ModulArtControl.
 */
namespace Tortatia.MoSystems.ModulArt {
	public class ModulArtSystem : Tortatia.Products.Shared.BaseSystem {
		public enum PanelType {
			None,
			Plain,
			Mesh
		}

		/// <summary>
		/// Width that the left panel adds to GetWidth: 0.5 for Plain, 1.5 for Mesh, 0 for None.
		/// </summary>
		public float LeftPanelExtra {
			get {
				switch (LeftPanel) {
					case PanelType.Plain: return 0.5f;
					case PanelType.Mesh: return 1.5f;
					default: return 0;
				}
			}
		}

		public float RightPanelExtra {
			get {
				switch (RightPanel) {
					case PanelType.Plain: return 0.5f;
					case PanelType.Mesh: return 1.5f;
					default: return 0;
				}
			}
		}

		/// <summary>
		/// Subtracted from the doubled depth in InitializeZone and from the zone's top offset.
		/// </summary>
		public readonly float OpenPanelExtraLength = 5.625f;

		public Utils.Core.GenericCollection<ModulArtModule> Adders = new Utils.Core.GenericCollection<ModulArtModule>();
		public bool GuidanceSystem;
		public PanelType LeftPanel;
		public PanelType RightPanel;
		public ModulArtModule Starter = new ModulArtModule();
		public float SystemDepth = 72;
		public float SystemHeight = 96;

		public ModulArtSystem() {
			ElevationUtility = new ModulArtElevationUtility();
		}

		/// <summary>
		/// Adds the starter's dimension first, then each adder's dimension in list order, after the
		/// base sub-objects.
		/// </summary>
		public override void BuildSubObjects() {
			base.BuildSubObjects();
			SubObjects.Add(Starter.Dimension);
			foreach (ModulArtModule ModulArtModule in Adders)
				SubObjects.Add(ModulArtModule.Dimension);
		}

		/// <summary>
		/// The pop at the end pairs with the push here, so every product added in between gets the
		/// shelving color as its default.
		/// </summary>
		public override void Calculate(Tortatia.MoMoney.BOM quote) {
			quote.SetSystemName(GetGlobalName());
			quote.PushDefaultColor(GetShelvingColor());
			Calculate(quote, Starter, true);
			foreach (ModulArtModule ModulArtModule in Adders)
				Calculate(quote, ModulArtModule, false);
			CalculateCardHolder(quote);
			CalculateSidePanel(quote, LeftPanel);
			CalculateSidePanel(quote, RightPanel);
			quote.PopDefaultColor();
		}

		/// <summary>
		/// The starter and adder codes differ, but both then add the same mesh panel, top and hook
		/// parts.
		/// </summary>
		public void Calculate(Tortatia.MoMoney.BOM quote, ModulArtModule ModulArtModule, bool IsStarter) {
			if (IsStarter)
				CalculateStarter(quote, ModulArtModule);
			else
				CalculateAdder(quote, ModulArtModule);

			CalculateMeshPanel(quote, ModulArtModule);
			CalculateTop(quote, ModulArtModule);
			CalculateHook(quote, ModulArtModule);
		}

		public override System.Drawing.RectangleF GetElevationSize(Tortatia.Products.Shared.Section section) {
			// For example, depth 72 and height 96 give an elevation of 164 by 98.
			return new System.Drawing.RectangleF(0, 0, SystemDepth * 2 + 20, SystemHeight + 2);
		}

		public override System.Drawing.Region GetRegion(Foundation.Canvas.Object2D System) {
			global::System.Drawing.Region region = new global::System.Drawing.Region();
			region.MakeEmpty();
			region.Union(System.GetPath(0, 0, Zone.Width, Zone.Height));
			return region;
		}

		/// <summary>
		/// Example: a Plain left panel (0.5), a 48 starter, one 36 adder and a Mesh right panel
		/// (1.5) give 86.
		/// </summary>
		public float GetWidth() {
			float width = LeftPanelExtra;
			width += Starter.Width;
			foreach (ModulArtModule ModulArtModule in Adders)
				width += ModulArtModule.Width;
			width += RightPanelExtra;
			return width;
		}

		public override void InitializeFeatures() {
			base.InitializeFeatures();
			RemoveFeature("SHOW_ROW");
			RemoveFeature("SHOW_CARRIAGE");
			RemoveFeature("SHOW_SECTION");
		}

		public override void Render(Foundation.Drawing3D.IDrawer3D drawer) {
			ModulArtDrawer3D Drawer3D = new ModulArtDrawer3D(this);
			Drawer3D.Render(drawer);
		}

		public override System.Windows.Forms.DialogResult ShowProperties() {
			return Tortatia.Products.Shared.CoreSystemForm.Show(new ModulArtControl(this));
		}

		public override string ToString() {
			return "ModulArt";
		}

		/// <summary>
		/// Trace with depth 72: Height goes 72, 73, 146, 140.375, 142.639, and the zone starts at y
		/// = -(72 - 5.625 + 2.264) = -68.639. The zone therefore spans from -68.639 to 74, which is
		/// depth + 2. Width is GetWidth() + 2.
		/// </summary>
		protected override void InitializeZone(bool DoConfigure) {
			Height = SystemDepth;
			Width = GetWidth();
			Width += 2;
			Height++;
			Height *= 2;
			Height -= OpenPanelExtraLength;
			Height += 2.264f;
			Zone = new System.Drawing.RectangleF(0, -(SystemDepth - OpenPanelExtraLength + 2.264f), Width, Height);
		}

		protected override void DrawPlan(Foundation.Canvas.IGraphics2D drawer) {
			ModulArtLayoutDrawer.Create(this).Draw(drawer);
		}

		private void CalculateAdder(Tortatia.MoMoney.BOM BOM, ModulArtModule ModulArtModule) {
			// Height, depth and width are floored and padded to three digits, for example height
			// 96, depth 72 and width 48 give MODKA.096.072.048.
			BOM.AddProduct(1, string.Format("MODKA.{0:000}.{1:000}.{2:000}", global::System.Math.Floor(SystemHeight), global::System.Math.Floor(SystemDepth), global::System.Math.Floor(ModulArtModule.Width)), "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}

		private void CalculateCardHolder(Tortatia.MoMoney.BOM BOM) {
			CalculateCardHolder(BOM, GetMeshCount());
		}

		/// <summary>
		/// count is the total mesh count over all modules, and the packets are sized from it.
		/// </summary>
		private void CalculateCardHolder(Tortatia.MoMoney.BOM BOM, int count) {
			BOM.AddProduct(count, "56.401.606.01", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
			CalculateCardPacket(BOM, count);
		}

		private void CalculateCardPacket(Tortatia.MoMoney.BOM BOM, int countCardHolder) {
			// One packet per 10 card holders, rounded up: 23 holders give 3 packets, and 0 holders
			// give 0.
			int countCardPacket = (int)(global::System.Math.Ceiling(countCardHolder / 10.0));
			BOM.AddProduct(countCardPacket, "C38.686.002", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}

		/// <summary>
		/// Adds nothing unless GuidanceSystem is set. Otherwise a module with 4 meshes adds 8, 4
		/// and 4 of the three parts.
		/// </summary>
		private void CalculateGuidanceSystem(Tortatia.MoMoney.BOM BOM, ModulArtModule module) {
			if (!GuidanceSystem)
				return;

			int count = module.MeshCount;
			BOM.AddProduct(2 * count, "56.232.200.01", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
			BOM.AddProduct(count, "56.232.201.01", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
			BOM.AddProduct(count, "56.232.201.02", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}

		private void CalculateHook(Tortatia.MoMoney.BOM BOM, ModulArtModule ModulArtModule) {
			// Hooks scale with both counts, for example 4 meshes times 10 hooks gives 40.
			BOM.AddProduct(ModulArtModule.MeshCount * ModulArtModule.HookCount, "56.401.492.01", "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}

		private void CalculateMeshPanel(Tortatia.MoMoney.BOM BOM, ModulArtModule module) {
			// The mesh panel code uses only the system height and depth, not the module width.
			BOM.AddProduct(module.MeshCount, string.Format("MODP.{0:000}.{1:000}.02", global::System.Math.Floor(SystemHeight), global::System.Math.Floor(SystemDepth)), "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
			CalculateGuidanceSystem(BOM, module);
		}

		/// <summary>
		/// None adds nothing, and each of the two sides is priced independently.
		/// </summary>
		private void CalculateSidePanel(Tortatia.MoMoney.BOM BOM, PanelType Panel) {
			switch (Panel) {
				case PanelType.Plain:
					BOM.AddProduct(1, string.Format("MODFP.{0:000}.{1:000}", global::System.Math.Floor(SystemHeight), global::System.Math.Floor(SystemDepth)), "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
					break;

				case PanelType.Mesh:
					BOM.AddProduct(1, string.Format("MODFM.{0:000}.{1:000}", global::System.Math.Floor(SystemHeight), global::System.Math.Floor(SystemDepth)), "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
					break;
			}
		}

		private void CalculateStarter(Tortatia.MoMoney.BOM BOM, ModulArtModule ModulArtModule) {
			BOM.AddProduct(1, string.Format("MODKS.{0:000}.{1:000}.{2:000}", global::System.Math.Floor(SystemHeight), global::System.Math.Floor(SystemDepth), global::System.Math.Floor(ModulArtModule.Width)), "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}

		private void CalculateTop(Tortatia.MoMoney.BOM BOM, ModulArtModule ModulArtModule) {
			// The top code uses the module width first and then the depth.
			if (ModulArtModule.Top)
				BOM.AddProduct(1, string.Format("MODT.{0:000}.{1:000}", global::System.Math.Floor(ModulArtModule.Width), global::System.Math.Floor(SystemDepth)), "", "", Tortatia.MoMoney.Material.MaterialEnum.Normal);
		}

		private int GetMeshCount() {
			int count = 0;
			foreach (var module in GetModules())
				count += module.MeshCount;
			return count;
		}

		/// <summary>
		/// Returns a new collection on each call, with the starter first and then the adders.
		/// </summary>
		private Utils.Core.GenericCollection<ModulArtModule> GetModules() {
			var GenericCollection = new Utils.Core.GenericCollection<ModulArtModule>();
			GenericCollection.Add(Starter);
			GenericCollection.AddRange(Adders);
			return GenericCollection;
		}
	}
}
