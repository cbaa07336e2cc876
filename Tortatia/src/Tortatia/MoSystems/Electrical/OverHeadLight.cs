/*
 * Prices, draws and renders overhead light kits on mobile carriages when the overhead light
 * electrical option is set. Calculate adds the light products to a quote option. DrawLayout and
 * the static Render both walk the mobile carriages and get their points from GetLightsPositions,
 * which takes the count from GetNumLight and spaces the lights evenly. Those X positions are
 * relative to the carriage, so both callers add carriage.Zone.X. The instance Render draws one
 * light at the origin, and the static Render places it at each position.
 */
using System.Drawing;
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.MoMoney;
using Tortatia.MoParts;
using Tortatia.Products.Shared;
using Utils.Core;
using MoDraw;
using DocumentText = Foundation.Globalization;

using FoundationColor = System.Drawing.Color;


namespace Tortatia.MoSystems.Electrical
{
	public class OverHeadLight : Part
	{
		public const string LABEL = "OVERHEADLIGHT";
		private const float LIGHT_LENGTH = 48;
		private const float LIGHT_DEPTH = 2;

		#region Inner Class

		/// <summary>
		/// Carriage-relative start point of one light and the side it faces; RIGHT lights sit on
		/// the carriage's far edge and LEFT lights on its near edge.
		/// </summary>
		private class LightPosition
		{
			public enum DirectionEnum
			{
				LEFT,
				RIGHT
			}

			public readonly DirectionEnum Direction;
			public readonly PointF Position;

			public LightPosition(float x, float y, DirectionEnum direction)
			{
				Position = new PointF(x, y);
				Direction = direction;
			}
		}

		#endregion

		#region BOM

		public static void Calculate(BOM BOM, BaseSystem system)
		{
			BOM.BeginQuote();
			Quote quote = BOM.GetCurrentQuote();

			quote.BeginOption(Tortatia.Electrical.ElectricalOpts.OptOverheadLights);
			quote.SetIncluded(HasOption(system));

			Carriage carriage = system.CreateDefaultCarriage();
			int nbLeftMasters = ElectricalSystemCommand.GetElectricalSide(system);
			int numLights = GetNumLight(carriage.GetCarriageLengthInches());
			string skuLight = "ELED-LIGHT48SKIT1";

			// The light count for the default carriage is multiplied by the value from
			// GetElectricalSide, while the second product is added once whatever the count.
			quote.AddProduct(nbLeftMasters*numLights, skuLight);
			quote.AddProductUnique("ELEDTEMPOHL.48");

			quote.EndOption();
			BOM.EndQuote();
		}

		#endregion

		#region Drawing

		public static void DrawLayout(IGraphics2D G, BaseSystem system)
		{
			if (!HasOption(system))
				return;

			foreach (Carriage carriage in system.GetAllMobileCarriages())
			{
				foreach (LightPosition position in GetLightsPositions(carriage))
				{
					DrawLayoutLight(G, carriage.Zone.X + position.Position.X, position.Position.Y, position.Direction);
				}
			}
		}

		public static void Render(IDrawer3D G3D, BaseSystem system)
		{
			var light = new OverHeadLight();
			if (!HasOption(system))
				return;

			foreach (Carriage carriage in system.GetAllMobileCarriages())
			{
				var z = carriage.CarriageHeight() + carriage.ShelvingHeight.Value;
				foreach (LightPosition position in GetLightsPositions(carriage))
				{
					switch (position.Direction)
					{
						case LightPosition.DirectionEnum.LEFT:
							// A LEFT light is turned by 180 with its origin moved LIGHT_LENGTH
							// along Y, so the turned tube covers the same Y span as an unturned
							// one.
							light.Render(G3D, carriage.Zone.X + position.Position.X, position.Position.Y + LIGHT_LENGTH, z, 0, 0, 180);
							break;
						case LightPosition.DirectionEnum.RIGHT:
							light.Render(G3D, carriage.Zone.X + position.Position.X, position.Position.Y, z);
							break;
					}
				}
			}
		}

		public override void Render(IDrawer3D G3D)
		{
			RenderSupport(G3D, 0, 0, 0);
			RenderSupport(G3D, 0, LIGHT_LENGTH, 0);

			G3D.Save();
			G3D.SetMaterial(MoDrawMaterials.Yellow);
			// Each support's arm reaches X 6 at a height of about 5 (see RenderSupport), so this
			// tube rests on the arm tips of the two supports set LIGHT_LENGTH apart.
			G3D.SetOrigin(6d, 0, 5d, -90, 0, 0);

			G3D.DrawCylinder(-0.5f, -0.5f, 0, 1f, 1f, LIGHT_LENGTH);

			G3D.Restore();
		}

		private static void DrawLayoutLight(IGraphics2D G, float x, float y, LightPosition.DirectionEnum direction)
		{
			switch (direction)
			{
				case LightPosition.DirectionEnum.LEFT:
					DrawLayoutLightKit(G, x - 4, y, 0);
					break;
				case LightPosition.DirectionEnum.RIGHT:
					// A RIGHT kit is rotated 180 about a point LIGHT_LENGTH further along, so it
					// covers the same Y range as a LEFT kit with its brackets mirrored; for
					// example, y 30 gives Y 30 to 78 in both cases.
					DrawLayoutLightKit(G, x + 4, y + LIGHT_LENGTH, 180);
					break;
			}
		}

		private static void DrawLayoutLightKit(IGraphics2D G, float x, float y, float angle)
		{
			G.Save();
			G.TranslateRotate(x, y, angle);
			G.DrawRectangle(0, 0, LIGHT_DEPTH, LIGHT_LENGTH, FoundationColor.Black, FoundationColor.Yellow);
			G.DrawRectangle(0, 0, 7, 0.3d, FoundationColor.Black, FoundationColor.Black);

			G.DrawRectangle(0, (LIGHT_LENGTH - 0.3d), 7, 0.3d, FoundationColor.Black, FoundationColor.Black);

			G.DrawRectangle(5.5d, -1.5d, 3, 3, FoundationColor.Black, FoundationColor.Black);
			G.DrawRectangle(5.5d, LIGHT_LENGTH - 1.5d, 3, 3, FoundationColor.Black, FoundationColor.Black);
			G.Restore();
		}


		#endregion

		#region Utils

		private static GenericCollection<LightPosition> GetLightsPositions(Carriage carriage)
		{
			var positions = new GenericCollection<LightPosition>();
			int numLights = GetNumLight(carriage.GetCarriageLengthInches());
			// The gaps before, between and after the lights are equal; for example, Height 200
			// with 2 lights gives (200 - 96) / 3 ≈ 34.7, so the lights start at 34.7 and 117.3.
			// With zero lights the divisor is 1 and no positions are added.
			float nonUsedLength = (carriage.Height - (numLights*LIGHT_LENGTH))/(numLights + 1);

			float y = nonUsedLength;
			for (int light = 1; light <= numLights; light++)
			{
				positions.Add(new LightPosition(carriage.Zone.Width, y, LightPosition.DirectionEnum.RIGHT));
				if (carriage.IsMaster)
					positions.Add(new LightPosition(0, y, LightPosition.DirectionEnum.LEFT));

				y += LIGHT_LENGTH + nonUsedLength;
			}

			return positions;
		}

		/// <summary>
		/// Maps a length in inches to a light count by bands of feet: under 4 ft gives 0, 4 to 10
		/// ft gives 1, and each further 10 ft adds one, up to 6 at 60 ft. Negative lengths and
		/// lengths over 60 ft give 0; for example, 130 in is about 10.8 ft and gives 2.
		/// </summary>
		private static int GetNumLight(float length)
		{
			float feet = length/12;
			if (feet >= 0 & feet < 4)
				return 0;
			if (feet >= 4 & feet <= 10)
				return 1;
			if (feet > 10 & feet <= 20)
				return 2;
			if (feet > 20 & feet <= 30)
				return 3;
			if (feet > 30 & feet <= 40)
				return 4;
			if (feet > 40 & feet <= 50)
				return 5;
			if (feet > 50 & feet <= 60)
				return 6;
			return 0;
		}

		private static bool HasOption(BaseSystem system)
		{
			return ElectricalOptionsCommand.GetElectricalOptions(system).OverHeadLight;
		}

		private void RenderSupport(IDrawer3D G3D, float x, float y, float z)
		{
			G3D.Save();

			G3D.Translate(x, y, z);

			G3D.DrawCube(-4, -1, 0, 2, 2, 0.1d);
			G3D.DrawCube(-3, 0, 0, 0.2d, 0.2d, 5d);
			G3D.DrawCube(-3, 0, 4.9d, 9, 0.2d, 0.2d);

			G3D.Restore();
		}

		#endregion
	}
}
