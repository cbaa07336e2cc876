/*
 * Passes each BOM, drawing and rendering request to a ScissorArmConfiguration built afresh from
 * the system on every call, so nothing is kept between calls. Render wraps the 3D output in a
 * single group.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoMoney;
using Tortatia.Products.Shared;
using MoDraw;
using Utils.Core;
using DocumentText = Foundation.Globalization;

using FoundationColor = System.Drawing.Color;


namespace Tortatia.MoSystems.Electrical
{
	public class ScissorArm
	{
		public const string LABEL = "SCISSORARM";
		public const float LENGTH = 28;

		#region BOM

		public static void Calculate(BOM BOM, BaseSystem system)
		{
			ScissorArmConfiguration.Create(system).Calculate(BOM);
		}

		#endregion

		#region Drawing

		public static void DrawElevationFull(IGraphics2D G, BaseSystem system)
		{
			ScissorArmConfiguration.Create(system).DrawElevationFull(G);
		}

		public static void DrawElevationSide(IGraphics2D G, Section section, float x, float y, float width, float height)
		{
			ScissorArmConfiguration.Create(section.GetSystem()).DrawElevationSide(G, section, x, y, width, height);
		}

		public static void DrawLayout(IGraphics2D G, BaseSystem system)
		{
			ScissorArmConfiguration.Create(system).DrawLayout(G);
		}

		public static bool HasOption(BaseSystem system)
		{
			// True exactly when the power track option is off, so this option and the power track
			// exclude each other.
			return !ElectricalOptionsCommand.GetElectricalOptions(system).PowerTrack;
		}

		public static void Render(IDrawer3D G3D, BaseSystem system)
		{
			G3D.BeginGroup();
			ScissorArmConfiguration.Create(system).Render(G3D);
			G3D.EndGroup();
		}				
		#endregion
	}
}
