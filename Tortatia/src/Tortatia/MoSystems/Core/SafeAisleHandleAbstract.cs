/*
 * Draws a keypad handle in 2D elevations and renders it in 3D. The constructor loads four keypad
 * images, each scaled to a width of 10 with its aspect ratio kept. Handle.KeyPad then selects
 * which image every drawing method uses, and a style with no matching case draws nothing. Render
 * assigns each image's material before RenderControl reads it, and the handle reports no depth and
 * no lock pin.
 */
using Foundation.Canvas;
using Foundation.Drawing3D;
using Tortatia.MoDraw;
using Tortatia.Products.Shared;
using System.Drawing;
using Utils.Core3D;

namespace Tortatia.MoSystems.Core
{
	public class SafeAisleHandleAbstract : HandleAbstract
	{
		public const string NAME = "HSA";

		/// <summary>
		/// Every control is 10 wide in drawing units; only its height follows the image.
		/// </summary>
		private const float WIDTH = 10f;
		protected ControlImage ControlLCD = new ControlImage();
		protected ControlImage ControlPINLCD = new ControlImage();
		protected ControlImage ControlSTD = new ControlImage();
		protected ControlImage ControlTouchScreen = new ControlImage();

		public SafeAisleHandleAbstract()
		{
			ControlPINLCD.Image = MoDrawResources.EL_LCDPIN;
			// Height * WIDTH is computed as a float before dividing, so a 200 by 300 image gives a
			// 10 by 15 size with no integer truncation.
			ControlPINLCD.Size = new SizeF(WIDTH, ControlPINLCD.Image.Height * WIDTH / ControlPINLCD.Image.Width);
			ControlLCD.Image = MoDrawResources.EL_LCD;
			ControlLCD.Size = new SizeF(WIDTH, ControlLCD.Image.Height * WIDTH / ControlLCD.Image.Width);
			ControlSTD.Image = MoDrawResources.EL_STD;
			ControlSTD.Size = new SizeF(WIDTH, ControlSTD.Image.Height * WIDTH / ControlSTD.Image.Width);
			ControlTouchScreen.Image = MoDrawResources.EL_TOUCHSCREEN;
			ControlTouchScreen.Size = new SizeF(WIDTH, ControlTouchScreen.Image.Height * WIDTH / ControlTouchScreen.Image.Width);
		}

		public override string Description()
		{
			return "KeyPad";
		}

		public override void DrawElevationA(IGraphics2D drawer, float x, float y, bool isDoubleFace, bool hasLockPin)
		{
			// Two saves are pushed here and two restores follow, so the drawer's stack is left as
			// it was after this call.
			drawer.Save();
			drawer.Save();
			// Moves the origin to (x, y) so the image, drawn centered on the origin, lands
			// centered on that point.
			drawer.TranslateRotate(x, y, 0f);
			switch (Handle.KeyPad)
			{
				case Handle.KeyPadStyle.PIN_LCD:
					DrawElevationA(drawer, ControlPINLCD);
					break;

				case Handle.KeyPadStyle.LCD:
					DrawElevationA(drawer, ControlLCD);
					break;

				case Handle.KeyPadStyle.Standard:
					DrawElevationA(drawer, ControlSTD);
					break;

				case Handle.KeyPadStyle.TouchScreen:
					DrawElevationA(drawer, ControlTouchScreen);
					break;
			}
			drawer.Restore();
			drawer.Restore();
		}

		public override float GetDepth()
		{
			return 0f;
		}

		public override bool HasLockPin()
		{
			return false;
		}

		public override void Render(IDrawer3D drawer, Material3D material)
		{
			// Materials for all four images are assigned before the switch, so whichever style is
			// chosen has its Material3D set when RenderControl uses it.
			ControlPINLCD.Material3D = Material3D.GetFromImage(ControlPINLCD.Image);
			ControlLCD.Material3D = Material3D.GetFromImage(ControlLCD.Image);
			ControlSTD.Material3D = Material3D.GetFromImage(ControlSTD.Image);
			ControlTouchScreen.Material3D = Material3D.GetFromImage(ControlTouchScreen.Image);
			switch (Handle.KeyPad)
			{
				case Handle.KeyPadStyle.PIN_LCD:
					RenderControl(drawer, ControlPINLCD);
					break;

				case Handle.KeyPadStyle.LCD:
					RenderControl(drawer, ControlLCD);
					break;

				case Handle.KeyPadStyle.Standard:
					RenderControl(drawer, ControlSTD);
					break;

				case Handle.KeyPadStyle.TouchScreen:
					RenderControl(drawer, ControlTouchScreen);
					break;
			}
		}

		protected void DrawElevationA(IGraphics2D drawer, ControlImage controlImage)
		{
			drawer.DrawPicture(controlImage.Image, -(controlImage.Size.Width / 2f), -(controlImage.Size.Height / 2f), controlImage.Size.Width, controlImage.Size.Height);
		}

		/// <summary>
		/// Left empty, matching HasLockPin returning false, so elevation A shows no lock pin.
		/// </summary>
		protected override void DrawElevationA_LockPin(IGraphics2D drawer, float x, float y, bool isDoubleFace)
		{
		}

		protected override void DrawElevationC_Handle(IGraphics2D drawer, float x, float y)
		{
			drawer.Save();
			switch (Handle.KeyPad)
			{
				case Handle.KeyPadStyle.PIN_LCD:
					DrawElevationC_Handle(drawer, x, y, ControlPINLCD);
					break;

				case Handle.KeyPadStyle.LCD:
					DrawElevationC_Handle(drawer, x, y, ControlLCD);
					break;

				case Handle.KeyPadStyle.Standard:
					DrawElevationC_Handle(drawer, x, y, ControlSTD);
					break;

				case Handle.KeyPadStyle.TouchScreen:
					DrawElevationC_Handle(drawer, x, y, ControlTouchScreen);
					break;
			}
			drawer.Restore();
		}

		protected void DrawElevationC_Handle(IGraphics2D drawer, float x, float y, ControlImage controlImage)
		{
			// A black bar 0.25 wide that ends at x, centered vertically on y and as tall as the
			// selected image.
			drawer.DrawRectangle(x - 0.25f, y - controlImage.Size.Height / 2f, 0.25, controlImage.Size.Height, Color.Black, Color.Black);
		}

		protected void RenderControl(IDrawer3D G3D, ControlImage controlImage)
		{
			G3D.Save();
			// Rotating 180 degrees about the x axis flips y and z. The translate that follows
			// centers the quad on the origin and offsets it 0.5 along z.
			G3D.Rotate(180.0, 1.0, 0.0, 0.0);
			G3D.Translate(-(controlImage.Size.Width / 2f), -(controlImage.Size.Height / 2f), -0.5);
			Face face = new Face();
			face.SetNormal(0f, 0f, 0f);
			face.SetTextureVertex(0f, 0f);
			face.AddVertex(0f, 0f, 0f);
			face.SetTextureVertex(1f, 0f);
			face.AddVertex(controlImage.Size.Width, 0f, 0f);
			face.SetTextureVertex(1f, 1f);
			face.AddVertex(controlImage.Size.Width, controlImage.Size.Height, 0f);
			face.SetTextureVertex(0f, 1f);
			face.AddVertex(0f, controlImage.Size.Height, 0f);
			SizeF size = controlImage.Size;
			// The U scale is -1 and the V scale is height over width, e.g. 1.5 for a 10 by 15
			// control. Both are applied with the control's material before the face is drawn.
			float scaleU = -1f;
			float scaleV = size.Height / size.Width;
			G3D.Save();
			G3D.SetMaterial(controlImage.Material3D);
			G3D.SetTextureScale(scaleU, scaleV);
			G3D.DrawFace(face);
			G3D.SetMaterial(MoDrawMaterials.MetalBlack);
			// The black backing block starts 0.01 from the face plane rather than on it and is 0.5
			// deep.
			G3D.DrawCube(0.0, 0.0, 0.009999999776482582, controlImage.Size.Width, controlImage.Size.Height, 0.5);
			G3D.Restore();
			G3D.Restore();
		}

		/// <summary>
		/// Holds one keypad image, its drawn size and the 3D material that Render builds from it.
		/// </summary>
		protected class ControlImage
		{
			public System.Drawing.Image Image;

			public SizeF Size;

			public Material3D Material3D;
		}
	}
}
