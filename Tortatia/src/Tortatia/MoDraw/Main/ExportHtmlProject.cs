/*
 * Writes a static HTML report of a project into rootPath. The report holds a BOM table and, for
 * each room, a layout SVG and a plywood SVG embedded with object tags. Export builds the page in a
 * StringBuilder, writes each room's SVG files as it goes, and writes the HTML file, named after
 * the project, last. The page links tortatia.css by relative path, and that stylesheet is not
 * written here.
 */
using Foundation.Canvas;
using Tortatia.Config;
using Tortatia.MoMoney;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Linq;
using System.Text;
using Utils.Core;

namespace Tortatia.MoDraw.Main
{
	public static class ExportHtmlProject
	{
		public static void Export(Project project, string rootPath)
		{
			var content = new StringBuilder();

			var filename = (project.Name + ".html").GetValidFileName();
			content.AppendLine("<!DOCTYPE html>");
			content.AppendLine("<html>");
			content.AppendLine("<head>");
			content.AppendLine("<title>" + project.Name + "</title>");
			content.AppendLine("<link rel=\"stylesheet\" href=\"tortatia.css\">");
			content.AppendLine("</head>");
			content.AppendLine("<body>");
			content.AppendLine("<h1>" + project.Name + "</h1>");
			content.AppendLine("<h2>BOM</h2>");
			ExportBOM(project, content);
			foreach (var timeRoom in GetAll(project))
			{
				var room = timeRoom.Item1;
				var layoutFilename = timeRoom.Item2;
				var plywoodFilename = timeRoom.Item3;
				content.AppendLine("<h2>Room " + room.RoomName() + "</h2>");
				content.AppendLine("<h3>Layout</h3>");
				content.AppendLine("<object width=\"60%\" data=\"" + layoutFilename + "\" type=\"image/svg+xml\"></object>");
				content.AppendLine("<h3>Plywood</h3>");
				content.AppendLine("<object width=\"60%\" data=\"" + plywoodFilename + "\" type=\"image/svg+xml\"></object>");
				ExportLayout(room, Path.Combine(rootPath, layoutFilename));
				ExportPlywood(room, Path.Combine(rootPath, plywoodFilename));
			}
			content.AppendLine("</body>");
			content.AppendLine("</html>");
			File.WriteAllText(Path.Combine(rootPath, filename), content.ToString());
		}

		/// <summary>
		/// Builds a fresh BOM through project.Calculate and writes one row per flat material, using
		/// French headers and French descriptions.
		/// </summary>
		private static void ExportBOM(Project project, StringBuilder output)
		{
			output.AppendLine("<table>");
			output.AppendLine("<tr>");
			output.AppendLine("<th>Quantité</th>");
			output.AppendLine("<th>Produit</th>");
			output.AppendLine("<th>Description</th>");
			output.AppendLine("</tr>");
			var bom = new BOM();
			project.Calculate(bom);
			var flatMaterials = bom.GetFlatMaterials();
			foreach (var material in flatMaterials)
			{
				output.AppendLine("<tr>");
				output.AppendLine("<td>" + GetQuantity(material.Count) + "</td>");
				output.AppendLine("<td>" + material.Product + "</td>");
				output.AppendLine("<td>" + material.GetDescription("fr") + "</td>");
				output.AppendLine("</tr>");
			}
			output.Append("</table>");
		}

		/// <summary>
		/// A zero count gives an empty cell: 0 gives "", and 3 gives "3".
		/// </summary>
		private static string GetQuantity(int quantity)
		{
			return quantity == 0 ? "" : $"{quantity}";
		}

		/// <summary>
		/// Rooms are numbered by their one-based position, so the second room of project "Shop"
		/// gets "Shop-Room2-Layout.svg" and "Shop-Room2-Plywood.svg" before invalid file-name
		/// characters are handled.
		/// </summary>
		private static IEnumerable<(Room, string, string)> GetAll(Project project)
		{
			foreach (var room in project.Rooms)
			{
				var index = project.Rooms.IndexOf(room) + 1;
				var layoutFilename = $"{project.Name}-Room{index}-Layout.svg".GetValidFileName();
				var plywoodFilename = $"{project.Name}-Room{index}-Plywood.svg".GetValidFileName();
				yield return (room, layoutFilename, plywoodFilename);
			}
		}

		private static void ExportLayout(Room room, string filename)
		{
			var viewer = new GeneralViewer(room);
			ExportView(viewer, filename);
		}

		/// <summary>
		/// Sets the shared ShowNotForInstallation flag to false before drawing, and it stays false
		/// after this returns.
		/// </summary>
		public static void ExportPlywood(Room room, string filename)
		{
			var viewer = new PlywoodViewer(room);
			Products.Shared.Products.ShowNotForInstallation = false;
			ExportView(viewer, filename);
		}

		/// <summary>
		/// The bounds passes measure the drawing, then the SVG pass records it. The measured
		/// rectangle, grown by 20 units on every side, becomes the saved viewport.
		/// </summary>
		public static void ExportView(Viewer viewer, string filename)
		{
			var bounds = new BoundsGraphics2D();
			var graphics = new SvgGraphics2D();
			viewer.Draw(bounds);
			viewer.Draw(bounds);
			viewer.Draw(graphics);
			var rectangle = bounds.GetBounds();
			rectangle.Inflate(20, 20);
			graphics.Save(filename, rectangle);
		}
	}
}
