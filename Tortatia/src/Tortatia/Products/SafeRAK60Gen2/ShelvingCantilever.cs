/*
 * Renders cantilever shelving for a carriage in 3D. For each section it draws two posts and, for
 * each pallet level, brackets at both ends. It moves along Y by each section's Length so the
 * sections sit end to end. The whole set is shifted along X by the mobile carriage's
 * CarriageWidth2.
 */
using Foundation.Drawing3D;
using Tortatia.Products.Shared;
using MoDraw;

namespace Tortatia.Products.SafeRAK60Gen2 {
	public class ShelvingCantilever {
		public MobileCarriage MobileCarriage { get; set; }

		public ShelvingCantilever(MobileCarriage carriage) {
			this.MobileCarriage = carriage;
		}
		public void Render(IDrawer3D drawer) {
			drawer.Save();
			drawer.Translate(MobileCarriage.CarriageWidth2, 0, 0);
			Render(drawer, this.MobileCarriage);
			drawer.Restore();
		}

		public void Render(IDrawer3D drawer, Carriage carriage) {
			// A null carriage draws nothing.
			if (carriage == null)
				return;
			drawer.Save();
			foreach (Section section in carriage.Sections) {
				Render(drawer, carriage, section);
				// These translations accumulate across the loop and are undone by the Restore
				// after it.
				drawer.Translate(0, section.Length, 0);
			}
			drawer.Restore();
		}

		public void Render(IDrawer3D drawer, Carriage carriage, Section section) {
			drawer.Save();
			RenderPosts(drawer, carriage, section);
			RenderBrackets(drawer, carriage, section);
			drawer.Restore();
		}

		private void RenderBrackets(IDrawer3D drawer, Carriage carriage, Section section) {
			// Guards the division below against zero pallet levels.
			if (carriage.PalletsPerBay == 0)
				return;

			// Levels are evenly spaced from the floor, so RackingHeight 240 with 3 pallets puts
			// brackets at 0, 80 and 160.
			double z = carriage.RackingHeight / carriage.PalletsPerBay;
			double currentZ = 0.0;

			drawer.SetColor(Color.FromArgb(80, Color.Red));
			for (int j = 0; j < carriage.PalletsPerBay; j++) {
				// Widths always come from the MobileCarriage property, not the carriage argument.
				// Brackets span from -CarriageWidth2 to -3 and from 3 to TandemWidth2, clearing
				// the 6-wide post.
				drawer.DrawCube(-(double)MobileCarriage.CarriageWidth2, 0, currentZ, MobileCarriage.CarriageWidth2 - 3.0, .5, 5.0);
				drawer.DrawCube(-(double)MobileCarriage.CarriageWidth2, section.Length - .5, currentZ, MobileCarriage.CarriageWidth2 - 3.0, .5, 5.0);
				drawer.DrawCube(3, 0, currentZ, MobileCarriage.TandemWidth2 - 3.0, .5, 5.0);
				drawer.DrawCube(3, section.Length - .5, currentZ, MobileCarriage.TandemWidth2 - 3.0, .5, 5.0);

				currentZ += z;
			}
		}

		private void RenderPosts(IDrawer3D drawer, Carriage carriage, Section section) {
			drawer.SetColor(Color.FromArgb(80, Color.Navy));
			// Posts are 6 wide centered on x = 0 and 2 deep, one at each end of the section, at
			// full racking height.
			drawer.DrawCube(-3.0, 0, 0.0, 6.0, 2, carriage.RackingHeight);
			drawer.DrawCube(-3.0, section.Length - 2, 0.0, 6.0, 2, carriage.RackingHeight);
		}

	}
}
