/*
 * Reads tab-separated order lines, groups them by project code and works through each matching
 * project in the shared editor instance. For each project, it forces the Telletra options,
 * redraws, and then either writes an HTML page with an index row or writes bill-of-materials
 * files. Comparison files come in pairs: -A from the calculated bill of materials and -B from the
 * order lines, both filtered by the same product rule. MoDrawMain.Instance holds the current
 * project between calls, and the static TargetFactory.UnknownCarriage flag is read after each
 * project.
 */
using Foundation.Canvas;
using Tortatia.MoDraw.Main;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;

namespace Tortatia.Products.Target
{
    public static class TargetExporter
    {
        public static void Export()
        {
            ExportHtml();
        }

        /// <summary>
        /// Opens, draws, corrects, redraws and exports each project in turn, then writes an index
        /// table that links every project page.
        /// </summary>
        private static void ExportHtml()
        {
            // Project pages and index.html go into a Test folder on the desktop; each index link
            // assumes its page is named after the project key.
            string directory = Path.Combine(System.Environment.GetFolderPath(System.Environment.SpecialFolder.Desktop), "Test");
            var projects = GetProjects();
            StringBuilder html = new StringBuilder();
            html.AppendLine("<!DOCTYPE html>");
            html.AppendLine("<html>");
            html.AppendLine("<head>");
            html.AppendLine("<title>Projets Target</title>");
            html.AppendLine("<link rel=\"stylesheet\" href=\"tortatia.css\">");
            html.AppendLine("</head>");
            html.AppendLine("<body>");
            html.AppendLine("<h1>Projets Target</h1>");
            html.AppendLine("<table>");
            html.AppendLine("<tr>");
            html.AppendLine("<th>Projet</th>");
            html.AppendLine("<th>Problème connu ?</th>");
            html.AppendLine("</tr>");

            foreach (var project in projects)
            {
                // Reset before opening, so the flag reflects only this project's pass.
                TargetFactory.UnknownCarriage = false;
                MoDrawMain.Instance.SetOtherUser("JSmith");
                MoDrawMain.Instance.Open(project.Key);
                MoDrawMain.Instance.Redraw();
                CorrectMoDraw();
                // Redrawn after the corrections so the export sees the reinitialised systems.
                MoDrawMain.Instance.Redraw();
                ExportHtmlProject.Export(MoDrawMain.Instance.Project, directory);
                // The second column shows "Oui" when an unknown carriage was met during this
                // project's pass.
                string check = TargetFactory.UnknownCarriage ? "Oui" : "";
                html.AppendLine("<tr>");
                html.AppendLine("<td><a href=\"" + project.Key + ".html\">" + project.Key + "</a></td>");
                html.AppendLine("<td>" + check + "</td>");
                html.AppendLine("</tr>");
            }

            html.AppendLine("</table>");
            html.AppendLine("</body>");
            html.AppendLine("</html>");
            File.WriteAllText(Path.Combine(directory, "index.html"), html.ToString());
        }

        /// <summary>
        /// Uses the same open, correct and redraw sequence as the HTML export, but writes the -A
        /// bill-of-materials file for each project.
        /// </summary>
        private static void ExportMoDraw()
        {
            var projects = GetProjects();

            foreach (var project in projects)
            {
                MoDrawMain.Instance.SetOtherUser("JSmith");
                MoDrawMain.Instance.Open(project.Key);
                MoDrawMain.Instance.Redraw();
                CorrectMoDraw();
                MoDrawMain.Instance.Redraw();
                ExportProject(project.Key);
            }
        }

        /// <summary>
        /// Forces the client-specific carriage, floor, bumper, handle and brake options and the
        /// ramp choice on every Telletra system; other systems are left untouched.
        /// </summary>
        private static void CorrectMoDraw()
        {
            var systems = MoDrawMain.Instance.Project.GetSystems();
            foreach (var system in systems)
            {
                if (system.SystemTortatia is Tortatia.MoSystems.Telletra.TelletraSystem telletraSystem)
                {
                    telletraSystem.TargetCarriage = true;
                    telletraSystem.TargetFloor = true;
                    telletraSystem.TargetFrontBumpbers = true;
                    telletraSystem.TargetHandle = true;
                    telletraSystem.TargetSafetyBrake = true;
                    telletraSystem.GeneralOption.RampOption.Choice = "RAMPADA24";
                    system.Initialize();
                }
            }
        }

        public class Item
        {
            public string Project { get; set; }
            public string Product { get; set; }
            public int Quantity { get; set; }
        }

        /// <summary>
        /// Every order line is read and grouped by project code, and only codes starting with KP
        /// are kept. Each call rereads the file.
        /// </summary>
        private static IEnumerable<IGrouping<string, TargetExporter.Item>> GetProjects()
        {
            var projects = GetItems(File.ReadAllLines("C:\\Users\\adoe\\Desktop\\Target\\JCommandesItems-All.txt")).ToList().GroupBy(x => x.Project).Where(x => x.Key.StartsWith("KP"));
            return projects;
        }

        /// <summary>
        /// Writes one -B file per project from its order lines, filtered and sorted by product
        /// code, with one product and quantity per line.
        /// </summary>
        private static void ExportJCommandes()
        {
            var projects = GetProjects();
            foreach (var project in projects)
            {
                StringBuilder text = new StringBuilder();
                foreach (var item in project.Where(ValidProduct).OrderBy(x => x.Product))
                {
                    text.AppendLine($"{item.Product}\t{item.Quantity}");
                }
                File.WriteAllText(@"C:\Users\adoe\Desktop\Compare\" + project.Key + "-B.txt", text.ToString());
            }
        }

        private static bool ValidProduct(TargetExporter.Item item)
        {
            if (item.Product.StartsWith("156868-221-"))
            {
                item.Product = item.Product.Replace("156868-221-", "00.320.434.");
                item.Product = item.Product + "T2";
            }
            return ValidProduct(item.Product);
        }

        /// <summary>
        /// Codes starting with C13., BRK_MECH or MC.WHEEL. are dropped. Both comparison files use
        /// this rule.
        /// </summary>
        private static bool ValidProduct(string product)
        {
            if (product.StartsWith("C13."))
                return false;
            if (product.StartsWith("BRK_MECH"))
                return false;
            if (product.StartsWith("MC.WHEEL."))
                return false;
            return true;
        }

        private static IEnumerable<Item> GetItems(IEnumerable<string> lines)
        {

            foreach (var line in lines)
            {
                // Each line needs at least three tab-separated fields. Fewer fields throw
                // IndexOutOfRangeException, and a non-numeric third field makes int.Parse throw
                // FormatException, both when the sequence is enumerated.
                var items = line.Split('\t');
                yield return new Item()
                {
                    Project = items[0],
                    Product = items[1],
                    Quantity = int.Parse(items[2])
                };
            }
        }

        /// <summary>
        /// Calculates the current project's bill of materials and totals the counts per filtered
        /// product code. Products whose total is not positive are skipped, and the result is
        /// written sorted by code.
        /// </summary>
        private static void ExportProject(string projectName)
        {
            var project = MoDrawMain.Instance.Project;
            MoMoney.BOM bom = new MoMoney.BOM();
            StringBuilder text = new StringBuilder();
            project.Calculate(bom);
            foreach (var item in bom.GetFlatMaterials().Where(x => ValidProduct(x.Product)).GroupBy(x => x.Product).OrderBy(x => x.Key))
            {
                if (item.Sum(x=>x.Count) > 0)
                {
                    text.AppendLine($"{item.Key}\t{item.Sum(x => x.Count)}");
                }
            }
            ExportProjectDrawings(projectName);
            File.WriteAllText(@"C:\Users\adoe\Desktop\Compare\" + projectName + "-A.txt", text.ToString());
        }

        /// <summary>
        /// The bounds graphics measures the current room, the SVG graphics renders it, and Save
        /// receives the measured bounds. Every project overwrites the same test.svg.
        /// </summary>
        private static void ExportProjectDrawings(string projectName)
        {
            BoundsGraphics2D boundsGraphics2D = new BoundsGraphics2D(true, null);
            SvgGraphics2D svgGraphics2D = new SvgGraphics2D();
            var quote = MoDrawMain.Instance.Project.CurrentRoom;
            quote.Draw(boundsGraphics2D);
            quote.Draw(boundsGraphics2D);
            quote.Draw(svgGraphics2D);
            var boundText = boundsGraphics2D.GetBounds();
            svgGraphics2D.Save(@"C:\Users\adoe\Desktop\test.svg", boundText);
        }
    }
}
