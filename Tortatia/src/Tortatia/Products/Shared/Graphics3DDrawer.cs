/*
 * Drawer subclass that sends nodes to an IDrawer3D: each polygon becomes one Face of converted
 * vertices rendered in a single call, while text nodes produce no output.
 */
using DrawingNET;
using Foundation.Drawing3D;
using OpenTK;
using Utils.Core3D;

namespace Tortatia.Products.Shared
{
	public class Graphics3DDrawer : Drawer
	{
		private readonly IDrawer3D G3D;

		public Graphics3DDrawer(IDrawer3D g3D)
		{
			G3D = g3D;
		}

		public override void DrawPolygon(PolygonNode polygon)
		{
			Face face = new Face();
			foreach (Vector3 vector in polygon.Vectors)
			{
				Vector3 vertex = CreateVector(vector);
				face.FillColor = polygon.BackColor;
				face.ForeColor = polygon.ForeColor;

				face.AddVertex(vertex.X, vertex.Y, vertex.Z);
			}

			face.Render(G3D);
		}

		public override void DrawText(TextNode text)
		{
		}
	}
}
