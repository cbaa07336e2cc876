/*
 * Renders a card holder as a gray 5×0.2×3 plate centered on X, with a white 4×0.2×2 insert
 * centered inside its X and Z outline.
 */
using Foundation;
using Foundation.Drawing3D;
using Tortatia.MoDraw;

namespace Tortatia.Products.Shared
{
	public class CardHolderDrawer3D
	{
		public static void RenderCardHolder(IDrawer3D G3D, float X, float Y, float Z)
		{
			G3D.SetMaterial(MoDrawMaterials.LightGray);
			G3D.DrawCube(X - 2.5f, Y - 0.2f, Z, 5, 0.2f, 3);

			G3D.SetMaterial(MoDrawMaterials.PlasticWhite);
			// The insert spans Y−0.21 to Y−0.01, so its face sits 0.01 beyond the plate's face
			// instead of in the same plane.
			G3D.DrawCube(X - 2 , Y - 0.21f, Z + 0.5f, 4, 0.2f, 2);
		}
	}
}
