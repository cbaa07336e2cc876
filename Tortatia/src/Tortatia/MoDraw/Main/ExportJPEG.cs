/*
 * Renders print pages to JPEG files. Export asks for a folder and the pages, then writes each page
 * at DefaultSize as "Project - Page.jpg". Each page is printed into a 24-bit bitmap through GDI
 * graphics in printer mode, over a white fill and inside a 5-pixel margin.
 */
using System;
using System.IO;
using System.Windows.Forms;
using Foundation.Canvas;
using Foundation.Windows;
using Utils.Core;
using Bitmap = System.Drawing.Bitmap;
using Size = System.Drawing.Size;

namespace Tortatia.MoDraw.Main
{
	public class ExportJPEG
	{
		public void Export()
		{
			var folderBrowserDialog = new FolderBrowserDialog
							  {
								  Description = "Select the JPEG output directory :",
								  SelectedPath = System.Environment.GetFolderPath(System.Environment.SpecialFolder.Personal)
							  };
			if (folderBrowserDialog.ShowDialog() != DialogResult.OK)
				return;
			if (MoDrawMain.Instance.Output.Pages.SelectPrintPages())
			{
				Export(folderBrowserDialog.SelectedPath);
			}
		}

		public void Export(string path)
		{
			ExportPages(path, DefaultSize);
		}

		/// <summary>
		/// Draws into the caller's bitmap, filling it white first so the page prints on a white
		/// ground.
		/// </summary>
		public void ExportPage(GenericPage page, Bitmap bitmap)
		{
			var transformation = new Matrix3x3();
			var bitmapGraphics = System.Drawing.Graphics.FromImage(bitmap);
			bitmapGraphics.FillRectangle(System.Drawing.Brushes.White, new System.Drawing.Rectangle(0, 0, bitmap.Width, bitmap.Height));

			var graphics = new GdiGraphics2D(bitmapGraphics, System.Drawing.Color.White) { IsPrinter = true };
			page.Print(graphics, transformation, GetMargins(bitmap.Size));
		}

		private Bitmap ExportPage(GenericPage page, Size size)
		{
			var bitmap = GetBitmap(size);
			ExportPage(page, bitmap);
			return bitmap;
		}

		/// <summary>
		/// The bitmap is disposed by the using block even when saving fails; save errors are shown
		/// to the user and not rethrown.
		/// </summary>
		public void ExportPage(GenericPage page, string filename, Size size)
		{
			using (var bitmap = ExportPage(page, size))
			{
				try
				{
					bitmap.Save(filename, System.Drawing.Imaging.ImageFormat.Jpeg);
				}
				catch (Exception e)
				{
					UIService.ShowError("Unable to save the image\n\n" + e.Message);
				}
			}
		}

		public static Size DefaultSize = new Size(1024, 768);

		public void ExportPages(string path, Size size)
		{
			var projectName = MoDrawMain.Instance.Project.GetName();
			foreach (var page in MoDrawMain.Instance.Output.Pages.Pages)
			{
				MoDrawMain.Instance.Output.Pages.Page = page;
				var filename = (projectName + " - " + page.GetName() + ".jpg").GetValidFileName();
				ExportPage(page, Path.Combine(path, filename), size);
			}
		}

		public static Bitmap GetBitmap(Size size)
		{
			return new Bitmap(size.Width, size.Height, System.Drawing.Imaging.PixelFormat.Format24bppRgb);
		}

		/// <summary>
		/// Leaves 5 pixels on each side: for 1024x768 the print area is (5, 5, 1014, 758).
		/// </summary>
		public static System.Drawing.Rectangle GetMargins(Size size)
		{
			return new System.Drawing.Rectangle(5, 5, size.Width - 10, size.Height - 10);
		}
	}
}
