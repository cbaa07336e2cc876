/*
 * Draws a kick strip as one cube whose material is looked up by name.
 */
using Foundation.Drawing3D;
using Tortatia.MoParts;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.Galrotor {
	public class KickStrip : Tortatia.MoParts.Part {

		/// <summary>
		/// Static, so one assignment changes the material of every kick strip rendered after it; it
		/// defaults to black.
		/// </summary>
		public static string CurrentMaterial = ColorChart.Black.Name;

        #region Overrides

        public override void Render(IDrawer3D drawer) {
			drawer.Save();

			drawer.BeginGroup();
			// Grouped and saved, so the material change stays inside this strip's group.
			drawer.SetMaterial(ColorChart.GetMaterial(CurrentMaterial));
			drawer.DrawCube(0.1f, Width, Height);
			drawer.EndGroup();

			drawer.Restore();
		}

		#endregion
	}

}
