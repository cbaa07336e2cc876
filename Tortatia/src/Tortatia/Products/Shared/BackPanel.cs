/*
 * Draws the back panel of a shelving section in 3D when the section's FullBack option is on.
 * Render picks one of two shapes: a thin divider down the middle of back-to-back sections, or a
 * panel on the closing side that may be followed by a wood facing. Each drawing step wraps its
 * transforms in Save and Restore, so the caller's drawer state is left as it was.
 */
using Foundation.Drawing3D;
using Tortatia.MoSystems.SmartShelf;
namespace Tortatia.Products.Shared
{
	public class BackPanel
	{
		#region Constants

		/// <summary>
		/// Thickness of the metal full back panel; when BackPanelHelper.NeedFlat is true, 0.125 is
		/// used instead.
		/// </summary>
		private const float PanelDepth = 0.5f;
		/// <summary>
		/// Thickness of the wood facing, 0.6875.
		/// </summary>
		private const float WoodPanelDepth = 11.0f / 16;
		#endregion

		#region Render

		/// <summary>
		///     Renders the background panel
		/// </summary>
		public static void Render(IDrawer3D drawer, Section section)
		{
			if (!section.FullBack.Value)
			{
				return;
			}

			// Back-to-back sections get the divider at the carriage middle; other sections get a
			// panel on the closing side.
			if (section.IsBackToBack())
			{
				RenderCenterBackPanel(drawer, section);
			}
			else
			{
				RenderFullBackPanel(drawer, section);
			}
		}

		/// <summary>
		///     Renders a background panel that is in the center
		/// </summary>
		private static void RenderCenterBackPanel(IDrawer3D drawer, Section section)
		{
			drawer.Save();

			float y = 0;
			float length = section.Height;

			// The length runs the section height and is stretched over the carriage's front and
			// back extras at end sections. For Height 90, ExtraFront 3 and ExtraBack 2 on a
			// section that is both front and back, y is -3 and the length is 95.
			if (section.IsFront())
			{
				y = -section.Carriage.ExtraFront;
				length += section.Carriage.ExtraFront;
			}

			if (section.IsBack())
			{
				length += section.Carriage.ExtraBack;
			}

			drawer.SetMaterial(section.GetSystem().GetSystemMaterial());
			// Centers the 0.2 thick divider on the carriage width; for a width of 36 it spans 17.9
			// to 18.1.
			drawer.Translate(section.Carriage.GetCarriageWidth() / 2f - (0.2f / 2.0), y, 0);
			drawer.DrawCube(0.2f, length, section.ShelvingHeight.Value);

			drawer.Restore();
		}

		/// <summary>
		///     Renders a background panel that covers the full back
		/// </summary>
		private static void RenderFullBackPanel(IDrawer3D drawer, Section section)
		{
			float x = 0;
			float y = 0;
			float z = 0;

			float carriageZ = (float) -section.Carriage.CarriageHeight();
			float panelLength = section.Height;
			bool needFlat = BackPanelHelper.NeedFlat(section);
			float panelDepth = needFlat ? 0.125f : PanelDepth;
			float panelHeight = section.ShelvingHeight.Value;
			float carriageHeight = section.ShelvingHeight.Value + section.Carriage.CarriageHeight();

			// Left puts the panel just outside x = 0 (x = -0.5 for a 0.5 panel), and Right puts it
			// at the carriage width; any other side leaves x at 0.
			switch (section.ClosingSide.Value)
			{
				case ClosingSide.Side.Left:
					x = -panelDepth;
					break;
				case ClosingSide.Side.Right:
					x = section.Carriage.GetCarriageWidth();
					break;
			}

			// A flat panel starts at z 0 with the shelving height, while the standard panel drops
			// to the carriage bottom and grows by the carriage height.
			if (needFlat)
			{
				z = 0;
				y = -section.Carriage.ExtraFront;
				panelLength += section.Carriage.ExtraFront * 2; // Extra depth to match frame
			}
			else
			{
				z = (float) -section.Carriage.CarriageHeight();
				panelHeight += (float) section.Carriage.CarriageHeight(); // To match frame
				if (section.IsFront())
				{
					y = -section.Carriage.ExtraFront;
					panelLength += section.Carriage.ExtraFront;
				}

				if (section.IsBack())
				{
					panelLength += section.Carriage.ExtraBack;
				}
			}

			drawer.Save();
			drawer.Translate(x, y, z);
			drawer.SetMaterial(section.GetSystem().GetPanelMaterial());
			drawer.DrawCube(panelDepth, panelLength, panelHeight);
			drawer.Restore();

			// The wood facing is placed at the carriage bottom with the shelving plus carriage
			// height, whichever metal panel type was drawn.
			drawer.Save();
			drawer.Translate(x, y, carriageZ);
			RenderFullBackWoodPanel(drawer, section, panelDepth, panelLength, carriageHeight);
			drawer.Restore();
		}

		private static void RenderFullBackWoodPanel(IDrawer3D drawer, Section section, float panelDepth, float panelLength, float panelHeight)
		{
			if (!section.HasWoodSidePanel())
			{
				return;
			}

			// Left puts the wood just outside the metal panel, and Right puts it just past the
			// panel's thickness.
			float x = 0, y = 0;
			switch (section.ClosingSide.Value)
			{
				case ClosingSide.Side.Left:
					x -= WoodPanelDepth;
					break;
				case ClosingSide.Side.Right:
					x += panelDepth;
					break;
			}

			// Here the panel length and the front offset already match the metal panel, since the
			// drawer is translated to its origin, so no end extras are added.

			drawer.Save();
			drawer.SetMaterial(section.GetSystem().GetWoodPanelTexture().Material3D);
			drawer.DrawCube(x,
				y, 0,
				WoodPanelDepth,
				panelLength,
				panelHeight);
			drawer.Restore();
		}

		#endregion
	}
}
