/*
 * Builds a title block as one Drawing of boxes, text and images, laid out in sheet units from the
 * block's lower-left corner. CreateTitleBlock creates the drawing and calls one private method per
 * field. Most of these add a label box, the label text and a value taken from TitleBlockInfos, the
 * running version or the clock. Multi-line values go through DrawTextZone, which wraps them and
 * hangs them below an anchor line. The distributor logo is loaded from a settings path into a
 * shared static image that is disposed and replaced each time a block is built, so one block's
 * logo stays usable only until the next call.
 */
using System;
using System.Drawing;
using System.IO;
using Foundation;
using Tortatia.MoDraw.Main;
using Utils.Core;
using Utils.Drawing2D;
using RectangleF = System.Drawing.RectangleF;

namespace Tortatia.AddIns.MoDraw
{
	/// <summary>
	/// Builds the title block drawing; only the single Instance is used.
	/// </summary>
	public class MoDrawAddIns
	{
		#region Public Static Fields

		/// <summary>
		/// The only instance callers get. It has no state of its own; the logo image is static and
		/// is reached through every use of it.
		/// </summary>
		public static readonly MoDrawAddIns Instance = new MoDrawAddIns();

		#endregion

		#region Private Static Fields

		/// <summary>
		/// Holds the last loaded distributor logo so it can be disposed before the next load.
		/// </summary>
		private static Image LogoImage;

		#endregion

		#region Private Constructors

		/// <summary>
		/// Private and empty so that callers go through Instance.
		/// </summary>
		private MoDrawAddIns()
		{
		}

		#endregion

		#region Public Methods

		/// <summary>
		/// Positions are sheet units measured from the block's lower-left corner. y is the common
		/// base row; most fields add fixed offsets to it or use absolute x values.
		/// </summary>
		public Drawing CreateTitleBlock(TitleBlockInfos infos)
		{
			// A new Drawing on each call. Its Font is the base that every field resizes with
			// NewFontSize.
			Drawing drawing = new Drawing();

			// The base row sits 0.12 above the bottom. This leaves the lowest strip for the
			// confidentiality text and the page field, which use absolute positions at y 0.
			float y = 0.12f;

			// Traced with y 0.12, the columns abut. Project description spans x 1.43 to 3.715,
			// address spans 3.715 to 6.0, and the references, logos and field rows start at 6.0.
			// The right edge of the block is at 11.0.
			DrawConfidentiality(infos, drawing, 0, 0);
			DrawProjectDescription(infos, drawing, 1.43f, y);
			DrawAddress(infos, drawing, 3.715f, y);
			DrawTortatiaReferences(infos, drawing, 6, y);
			// The logos start at y 0.64, on top of the 0.24 to 0.64 references and disclaimer
			// boxes. They end at 1.07, where the comment row begins.
			DrawTortatiaLogo(drawing, 6, y + 0.52f, 1.25f, 0.43f);
			DrawDistributorLogo(drawing, 7.25f, y + 0.52f, 1.25f, 0.43f);
			DrawDisclaimer(infos, drawing, 7.25f, y);
			// From here the 0.15-high rows stack upward: comment at 1.07, view and room at 1.22,
			// distributor at 1.37 and project name at 1.52. The block tops out at 1.67, level with
			// the top of the description and address label boxes.
			DrawComment(infos, drawing, 0, y);
			DrawView(infos, drawing, 0, y);
			DrawRoom(infos, drawing, 0, y);
			DrawDistributor(infos, drawing, 0, y);
			DrawProjectName(infos, drawing, 0, y);
			DrawPage(infos, drawing, 0, y);
			// Version, expiration, last modified, printed and user fill x 8.5 to 11.0 as rows at
			// 0.32, 0.47, 0.62, 0.77 and 0.92, between the page field and the comment row.
			DrawMoDrawVersion(infos, drawing, 0, y);
			DrawExpiration(infos, drawing, 0, y);
			DrawLastModified(infos, drawing, 0, y);
			DrawPrinted(infos, drawing, 0, y);
			DrawMoDrawUser(infos, drawing, 0, y);
			// Approved-by spans x 1.43 to 6.0 below both text columns, in the 0.24 to 0.64 strip.
			DrawApprovedBy(infos, drawing, 1.43f, y);

			return drawing;
		}

		#endregion

		#region Private Methods
		private void DrawAddress(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			// With y at 0.12, the value box runs from 0.64 to 1.52 and the label box from 1.52 to
			// 1.67.
			DrawingCommand.AddBox(drawing, x, y + 0.52f, 2.285f, 0.88f);
			DrawingCommand.AddBox(drawing, x, y + 1.40f, 2.285f, 0.15f);

			// The label and the wrapped value share the anchor y+1.40. The label is drawn at that
			// line, and DrawTextZone lowers the value's start by its line count so that it hangs
			// below.
			DrawingCommand.AddText(drawing, x, y + 1.40f, Globalization.GetDocumentText("Address :"), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
			// Text grows downward from the label line, so long addresses fill the 0.88-high box
			// below it.
			DrawTextZone(drawing, infos.Address, x, y + 1.40f, 0.15f);
		}

		private void DrawApprovedBy(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			// With x at 1.43, a width of 4.57 ends the box at x 6.0, where the right-hand columns
			// begin.
			float width = 4.57f;

			float insetX = 0.05f;

			// The labels sit just above the signature lines drawn below.
			float labelY = y + 0.12f + 0.38f;

			DrawingCommand.AddBox(drawing, x, y + 0.12f, width, 0.4f);
			DrawTextZone(drawing, Globalization.GetDocumentText("Approved By :"), x + insetX, labelY, 0.15f);
			// The 3.8 offset matches the start of the date line below, so each label sits over its
			// own line.
			DrawTextZone(drawing, Globalization.GetDocumentText("Date :"), x + insetX + 3.8f, labelY, 0.15f);

			// A zero-height box draws a line for a signature or a date.
			DrawingCommand.AddBox(drawing, x + 0.00f + insetX, y + 0.12f + 0.05f, 3.7f, 0);
			// The signature line covers x+0.05 to x+3.75 and the date line x+3.85 to x+4.50, both
			// inside the 4.57 box.
			DrawingCommand.AddBox(drawing, x + 3.80f + insetX, y + 0.12f + 0.05f, 0.65f, 0);
		}

		private void DrawComment(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			// The label column runs from 6.0 to 6.85 and the value from 6.85 to 11.0. The comment
			// is drawn as given, without the wrapping DrawTextZone applies.
			DrawingCommand.AddBox(drawing, 6.00f, y + 0.95f, 0.85f, 0.15f);
			DrawingCommand.AddText(drawing, 6.00f, y + 0.95f, Globalization.GetDocumentText("* Comments :"), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
			DrawingCommand.AddBox(drawing, 6.85f, y + 0.95f, 4.15f, 0.15f);
			DrawingCommand.AddText(drawing, 6.85f, y + 0.95f, infos.Comment, FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
		}

		private void DrawConfidentiality(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			// The factor scales the 0.078 base size to about 0.101.
			float factor = 1.3f;

			// Anchored at the block's own origin, under the base row.
			DrawingCommand.AddText(drawing, 0.0f, 0.0f, Globalization.GetDocumentText(
				"This drawing contains proprietary and confidential information." +
				"Duplication, reproduction or use of this document or its content in any form other than as expressly permitted by Tortatia Inc. are strictly prohibited.\r\n" +
				"ALL DIMENSIONS HAVE TO BE VERIFIED WITH ACTUAL SITE DIMENSIONS."), FontDescrCommand.NewFontSize(drawing.Font, 0.078f * factor));
		}

		private void DrawDisclaimer(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			// The box spans 0.24 to 0.64. Four lines spaced 0.08 apart, from 0.54 down to 0.30,
			// keep the 0.076 text inside it.
			DrawingCommand.AddBox(drawing, x, y + 0.12f, 1.25f, 0.4f);

			DrawingCommand.AddText(drawing, x, y + 0.42f, Globalization.GetDocumentText("ONLY DRAWINGS BEARING THE"), FontDescrCommand.NewFontSize(drawing.Font, 0.076f));
			DrawingCommand.AddText(drawing, x, y + 0.34f, Globalization.GetDocumentText("NUMBER OF THE ACKNOWLEDGEMENT"), FontDescrCommand.NewFontSize(drawing.Font, 0.076f));
			DrawingCommand.AddText(drawing, x, y + 0.26f, Globalization.GetDocumentText("OF ORDER ARE BINDING FOR THE"), FontDescrCommand.NewFontSize(drawing.Font, 0.076f));
			DrawingCommand.AddText(drawing, x, y + 0.18f, Globalization.GetDocumentText("EXECUTION"), FontDescrCommand.NewFontSize(drawing.Font, 0.076f));
		}

		private void DrawDistributor(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			// The value is infos.DealerShip, while the user row shows infos.Dealer.
			DrawingCommand.AddBox(drawing, 6.00f, y + 1.25f, 0.85f, 0.15f);
			DrawingCommand.AddText(drawing, 6.00f, y + 1.25f, Globalization.GetDocumentText("Distributor :"), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
			DrawingCommand.AddBox(drawing, 6.85f, y + 1.25f, 4.15f, 0.15f);
			DrawingCommand.AddText(drawing, 6.85f, y + 1.25f, infos.DealerShip, FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
		}

		private static void DrawDistributorLogo(Drawing drawing, float x, float y, float width, float height)
		{
			// The frame is drawn before the logo is looked up, so an empty frame still marks the
			// spot when no logo loads.
			DrawingCommand.AddBox(drawing, x, y, width, height);

			Image logoimage = GetLogoImage();
			if (logoimage == null)
			{
				return;
			}

			DrawImage(drawing, x, y, width, height, logoimage);
		}

		/// <summary>
		/// Disposes the earlier image on every call, so any image returned before is no longer
		/// usable. Returns null when no path is set, the file is absent or loading throws, and the
		/// caller then draws an empty frame.
		/// </summary>
		private static Image GetLogoImage()
		{
			try
			{
				// Released first because Image.FromFile keeps the file open until the image is
				// disposed; the lock is dropped even if the setting changes or the next load
				// fails.
				if (LogoImage != null)
				{
					LogoImage.Dispose();
					LogoImage = null;
				}

				// The empty default means no logo is configured.
				string path = RegistryService.GetSetting("MoDraw", "TitleBlock", "Logo", "");
				if (string.IsNullOrEmpty(path))
				{
					return null;
				}

				if (!File.Exists(path))
				{
					return null;
				}

				// If FromFile throws, LogoImage is still null from the step above, so nothing is
				// left to dispose on the next call.
				LogoImage = Image.FromFile(path);
				return LogoImage;
			}
			catch (Exception)
			{
				// Any exception, such as an unreadable image file or denied access, gives no logo
				// instead of failing the whole block.
				return null;
			}
		}

		private void DrawExpiration(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			DrawingCommand.AddBox(drawing, 8.50f, y + 0.35f, 1.25f, 0.15f);
			DrawingCommand.AddText(drawing, 8.50f, y + 0.35f, Globalization.GetDocumentText("Expiration :"), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
			DrawingCommand.AddBox(drawing, 9.75f, y + 0.35f, 1.25f, 0.15f);
			DrawingCommand.AddText(drawing, 9.75f, y + 0.35f, infos.ExpirationDate, FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
		}

		/// <summary>
		/// Fits the image inside the frame while keeping its aspect ratio.
		/// </summary>
		private static void DrawImage(Drawing drawing, float x, float y, float width, float height, Image image)
		{
			RectangleF bounds = new RectangleF(x, y, width, height);
			bounds = Foundation.Utility.ZoomAndCenter(image.Size, bounds);

			DrawingCommand.AddImage(drawing, bounds.X, bounds.Y, bounds.Width, bounds.Height, image);
		}

		private void DrawLastModified(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			DrawingCommand.AddBox(drawing, 8.50f, y + 0.50f, 1.25f, 0.15f);
			DrawingCommand.AddText(drawing, 8.50f, y + 0.50f, Globalization.GetDocumentText("Last Modified :"), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
			DrawingCommand.AddBox(drawing, 9.75f, y + 0.50f, 1.25f, 0.15f);
			DrawingCommand.AddText(drawing, 9.75f, y + 0.50f, infos.ModifiedDate, FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
		}

		private void DrawMoDrawUser(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			DrawingCommand.AddBox(drawing, 8.50f, y + 0.80f, 1.25f, 0.15f);
			DrawingCommand.AddText(drawing, 8.50f, y + 0.80f, Globalization.GetDocumentText("MoDraw User :"), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
			DrawingCommand.AddBox(drawing, 9.75f, y + 0.80f, 1.25f, 0.15f);
			DrawingCommand.AddText(drawing, 9.75f, y + 0.80f, infos.Dealer, FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
		}

		private void DrawMoDrawVersion(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			DrawingCommand.AddBox(drawing, 8.50f, y + 0.20f, 1.25f, 0.15f);
			DrawingCommand.AddText(drawing, 8.50f, y + 0.20f, Globalization.GetDocumentText("MoDraw Version :"), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
			DrawingCommand.AddBox(drawing, 9.75f, y + 0.20f, 1.25f, 0.15f);
			// The version comes from the running main instance, not from TitleBlockInfos.
			DrawingCommand.AddText(drawing, 9.75f, y + 0.20f, MoDrawMain.Instance.Version, FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
		}

		private static void DrawTortatiaLogo(Drawing drawing, float x, float y, float width, float height)
		{
			// The frame is drawn first, and the image is then scaled into the same rectangle.
			DrawingCommand.AddBox(drawing, x, y, width, height);

			// This logo comes from package resources, not from a registry setting.
			DrawImage(drawing, x, y, width, height, Foundation.PackageManager.Instance.GetImage("Tortatia", "Tortatia/Resources/TitleBlock.png"));
		}


		private void DrawTortatiaReferences(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			// Same 0.24 to 0.64 box as the disclaimer beside it. Three 0.10-high lines are spaced
			// 0.10 apart from 0.54 down to 0.34.
			DrawingCommand.AddBox(drawing, x, y + 0.12f, 1.25f, 0.4f);

			DrawingCommand.AddText(drawing, x, y + 0.42f, Globalization.GetDocumentText("www.vendor.example"), FontDescrCommand.NewFontSize(drawing.Font, 0.10f));
			DrawingCommand.AddText(drawing, x, y + 0.32f, Globalization.GetDocumentText("system@vendor.example"), FontDescrCommand.NewFontSize(drawing.Font, 0.10f));
			DrawingCommand.AddText(drawing, x, y + 0.22f, Globalization.GetDocumentText("1-800-555-0100"), FontDescrCommand.NewFontSize(drawing.Font, 0.10f));
		}

		private void DrawPage(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			// The page field sits on the bottom row at y 0, not at the base row, and uses a larger
			// 0.20 font.
			DrawingCommand.AddBox(drawing, 8.50f, 0.00f, 1.25f, 0.20f);
			DrawingCommand.AddText(drawing, 8.50f, 0.00f, Globalization.GetDocumentText("Page : "), FontDescrCommand.NewFontSize(drawing.Font, 0.20f));
			DrawingCommand.AddBox(drawing, 9.75f, 0.00f, 1.25f, 0.20f);
			// Example: CurrentPage 2 and PageCount 5 give "2/5".
			DrawingCommand.AddText(drawing, 9.75f, 0.00f, string.Format("{0}/{1}", infos.CurrentPage, infos.PageCount), FontDescrCommand.NewFontSize(drawing.Font, 0.20f));
		}

		private void DrawPrinted(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			DrawingCommand.AddBox(drawing, 8.50f, y + 0.65f, 1.25f, 0.15f);
			DrawingCommand.AddText(drawing, 8.50f, y + 0.65f, Globalization.GetDocumentText("Printed :"), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
			DrawingCommand.AddBox(drawing, 9.75f, y + 0.65f, 1.25f, 0.15f);
			// Shows the date the block is generated, not a stored date.
			DrawingCommand.AddText(drawing, 9.75f, y + 0.65f, Clock.Now.ToString("yyyy-MM-dd"), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
		}

		private void DrawProjectDescription(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			DrawingCommand.AddBox(drawing, x, y + 0.52f, 2.285f, 0.88f);
			DrawingCommand.AddBox(drawing, x, y + 1.40f, 2.285f, 0.15f);

			DrawingCommand.AddText(drawing, x, y + 1.40f, Globalization.GetDocumentText("Project Description :"), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
			// The project description value comes from infos.Client and is wrapped like the
			// address.
			DrawTextZone(drawing, infos.Client, x, y + 1.40f, 0.15f);
		}

		private void DrawProjectName(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			DrawingCommand.AddBox(drawing, 6.00f, y + 1.40f, 0.85f, 0.15f);
			DrawingCommand.AddText(drawing, 6.00f, y + 1.40f, Globalization.GetDocumentText("Project Name :"), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
			DrawingCommand.AddBox(drawing, 6.85f, y + 1.40f, 4.15f, 0.15f);
			DrawingCommand.AddText(drawing, 6.85f, y + 1.40f, infos.Project, FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
		}

		private void DrawRoom(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			DrawingCommand.AddBox(drawing, 8.50f, y + 1.10f, 0.85f, 0.15f);
			DrawingCommand.AddText(drawing, 8.50f, y + 1.10f, Globalization.GetDocumentText("Room :"), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
			// The room value box is 1.65 wide, running from 9.35 to 11.0, beside the 8.5 to 9.35
			// label.
			DrawingCommand.AddBox(drawing, 9.35f, y + 1.10f, 1.65f, 0.15f);
			// Room, like View, is shown in upper case. ToUpper throws if Room is null.
			DrawingCommand.AddText(drawing, 9.35f, y + 1.10f, infos.Room.ToUpper(), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
		}

		/// <summary>
		/// Wraps the text at 35 characters and moves the start down by one font height per line, so
		/// the block hangs below y.
		/// </summary>
		private void DrawTextZone(Drawing drawing, string text, float x, float y, float fontsize)
		{
			// Example: with a 0.15 font and an anchor of 1.52, three lines start at 1.07. The
			// 0.88-high value box holds five such lines; a sixth starts below its 0.64 bottom.
			string multiline = StringService.CreateMultiLine(text, 35);
			DrawingCommand.AddText(drawing, x, y - StringService.GetLineCount(multiline) * fontsize, multiline, FontDescrCommand.NewFontSize(drawing.Font, fontsize));
		}

		private void DrawView(TitleBlockInfos infos, Drawing drawing, float x, float y)
		{
			DrawingCommand.AddBox(drawing, 6.00f, y + 1.10f, 0.85f, 0.15f);
			DrawingCommand.AddText(drawing, 6.00f, y + 1.10f, Globalization.GetDocumentText("View :"), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
			DrawingCommand.AddBox(drawing, 6.85f, y + 1.10f, 1.65f, 0.15f);
			// The View value comes from infos.Title. ToUpper without arguments uses the current
			// culture's casing rules.
			DrawingCommand.AddText(drawing, 6.85f, y + 1.10f, infos.Title.ToUpper(), FontDescrCommand.NewFontSize(drawing.Font, 0.15f));
		}
		#endregion
	}
}
