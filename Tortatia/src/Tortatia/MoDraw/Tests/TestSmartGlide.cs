/*
 * Writes an HTML section for each SmartGlide system: a numbered heading and the shelving, height,
 * tiers and shelf-type options. A table follows with shelf depth, section count and section
 * lengths for the fixed row and the first one or two mobile rows, then the total mobile carriage
 * count. TestProducts.ReportCurrentTest calls it with the project's SmartGlide systems.
 */
using Tortatia.Products.Shared;
using System.Collections.Generic;
using System.Text;
using Tortatia.MoDraw.Main;
using Foundation;
using Foundation.Canvas;
using Tortatia.MoSystems.SmartGlide;

namespace Tortatia.MoDraw.Tests;

public class TestSmartGlide
{
    /// <summary>
    /// Destiné à écrire les options SmartGlideSystem depuis TestProducts.ReportCurrentTest
    /// </summary>
    public static void WriteOptionsLines(StringBuilder output, IEnumerable<SmartGlideSystem> systems)
    {
        // Systems are numbered from 1 in the order the sequence yields them.
        int i = 1;

        foreach (SmartGlideSystem options in systems)
        {
            output.AppendLine($"<h3>System #{i}</h3>");
            output.AppendLine("<p><b>Shelving : </b>" + options.Shelving().Description() + "</p>");
            // Heights, depths and lengths are printed with a trailing double-quote character, so a
            // height of 96 shows as 96".
            output.AppendLine($"<p><b>Height : </b>{options.FixedCarriage().ShelvingHeight.Value}\"</p>");
            output.AppendLine($"<p><b>Tiers : </b>{options.DefaultOption.Tiers}</p>");
            output.AppendLine("<p><b>Shelf Type : </b>" + options.DefaultOption.ShelfType + "</p>");

            // Ligne de données
            // - Fixed carriage
            // - Chaque mobile carriages

            output.AppendLine("<table>");
            output.AppendLine("<tr>");
            output.AppendLine("<td>&nbsp;</td>");
            output.AppendLine("<td>Depth</td>");
            output.AppendLine("<td>Sections</td>");

            // The spacer cell spans as many columns as the fixed row has sections, so the header
            // width follows the fixed row: with 4 fixed sections the header is 3 cells plus a
            // 4-column spacer.
            output.AppendLine($"<td colspan='{options.FixedCarriage().Sections.Count}'>&nbsp;</td>");
            output.AppendLine("</tr>");

            output.AppendLine("<tr>");
            output.AppendLine("<td>Fixed Row</td>");
            output.AppendLine($"<td>{options.FixedCarriage().ShelfDepth.Value}\"</td>");
            output.AppendLine($"<td>{options.FixedCarriage().Sections.Count}</td>");
            foreach (Section s in options.FixedCarriage().Sections)
            {
                output.AppendLine($"<td>{s.Length}\"</td>");
            }
            output.AppendLine("</tr>");

            output.AppendLine("<tr>");
            output.AppendLine("<td>Mobile Row #1</td>");
            // The first mobile row is written for every system; the second only when
            // MobileCarriage(1) returns an object.
            output.AppendLine($"<td>{options.MobileCarriage(0).ShelfDepth.Value}\"</td>");
            output.AppendLine($"<td>{options.MobileCarriage(0).Sections.Count}</td>");
            foreach (Section s in options.MobileCarriage(0).Sections)
            {
                output.AppendLine($"<td>{s.Length}\"</td>");
            }
            output.AppendLine("</tr>");

            if (options.MobileCarriage(1) != null)
            {
                output.AppendLine("<tr>");
                output.AppendLine("<td>Mobile Row #2</td>");
                output.AppendLine($"<td>{options.MobileCarriage(1).ShelfDepth.Value}\"</td>");
                output.AppendLine($"<td>{options.MobileCarriage(1).Sections.Count}</td>");
                foreach (Section s in options.MobileCarriage(1).Sections)
                {
                    output.AppendLine($"<td>{s.Length}\"</td>");
                }
                output.AppendLine("</tr>");
            }

            output.AppendLine("</table>");
            // This count covers all mobile carriages, while the table above shows at most two
            // mobile rows.
            output.AppendLine($"<p><b>Mobile Carriages: </b>{options.GetAllMobileCarriages().Count}</p>");

            i++;
        }
    }
}
