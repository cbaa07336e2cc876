/*
 * Reads a text file of carriage definitions and yields one TargetCarriageDef for each carriage
 * header line. All lines sit in one shared queue. After a header matches, the RESSORTS line, then
 * the rail line, then the carriage sections block are searched for in that order, and each search
 * consumes lines until it finds its own. Lines that match nothing are discarded. Because the
 * method yields its results, the file is read only when enumeration begins.
 */
using Foundation;
using static Foundation.UnitSystem;
using MoDraw;
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text.RegularExpressions;

namespace Tortatia.Products.Target
{
    public static class TargetImporter
    {
        public static IEnumerable<TargetCarriageDef> Import(string filename)
        {
            var lines = new Queue<string>(File.ReadAllLines(filename));

            while (lines.Any())
            {
                // A header needs CHARIOT, a length, one or more parenthesised sections such as
                // (2X36)(1X48), a bumper count, PARE-CHOCS and a bumper code in parentheses.
                var match = Regex.Match(
                    lines.Dequeue(),
                    @"CHARIOT\s+(?<length>[\d\s/""]*)\s+(?<sections>(\([^\)]*\)\s*)+)\s+(?<bumperqty>\d+)\s+PARE-CHOCS\s+\((?<bumpercode>[^\)]*)\)\s*");

                if (match.Success)
                {
                    var length = match.Groups["length"].Value;
                    var sections = match.Groups["sections"].Value;
                    var bumperqty = match.Groups["bumperqty"].Value;
                    var bumpercode = match.Groups["bumpercode"].Value;

                    var carriage = new TargetCarriageDef
                    {
                        Length = Foundation.UnitSystem.Measure.Parse(length),
                        BumperCount = int.Parse(bumperqty),
                        BumperProduct = bumpercode.Trim(),
                        Sections = GetSections(sections).ToArray(),
                    };

                    // The order matters because the scans share the queue: a rail line that came
                    // before the RESSORTS line would be consumed and lost by ScanRessorts.
                    ScanRessorts(lines, carriage);
                    ScanRails(lines, carriage);
                    ScanCarriageSections(lines, carriage);

                    yield return carriage;
                }
            }
        }

        /// <summary>
        /// The first code comes from the CHARIOT: line itself, and further codes follow one per
        /// line until a blank line or the end of the file. In each code, YYY becomes a {0:8TH}
        /// format placeholder.
        /// </summary>
        static void ScanCarriageSections(Queue<string> lines, TargetCarriageDef carriage)
        {
            while (lines.Any())
            {
                var match = Regex.Match(lines.Dequeue(), @"\s*CHARIOT\s*:\s*(?<product>.*)");
                if (match.Success)
                {
                    var list = new List<string> { match.Groups["product"].Value.Trim() };
                    while (lines.Any())
                    {
                        var code = lines.Dequeue().Trim();

                        if (string.IsNullOrEmpty(code))
                        {
                            break;
                        }

                        list.Add(code);
                    }

                    carriage.CarriageSections = list.Select(x => x.Replace("YYY", "{0:8TH}")).ToArray();
                    return;
                }
            }
        }

        /// <summary>
        /// As in each scan, if no matching line remains, the queue is emptied and the carriage
        /// fields stay unset.
        /// </summary>
        static void ScanRessorts(Queue<string> lines, TargetCarriageDef carriage)
        {
            while (lines.Any())
            {
                var match = Regex.Match(lines.Dequeue(), @"\s*(?<count>\d+)\s+RESSORTS\s+\((?<product>[^\)]*)");
                if (match.Success)
                {
                    var count = match.Groups["count"].Value;
                    var product = match.Groups["product"].Value;
                    carriage.RessortCount = int.Parse(count);
                    carriage.RessortProduct = product;
                    return;
                }
            }
        }

        static void ScanRails(Queue<string> lines, TargetCarriageDef carriage)
        {
            while (lines.Any())
            {
                // Only the text between RAIL: and MUR is turned into distances.
                var match = Regex.Match(lines.Dequeue(), @"RAIL\s*:(?<rails>.*)MUR\s+\(\s*(?<numrails>\d+)\s+RAILS");
                if (match.Success)
                {
                    var rails = match.Groups["rails"].Value;
                    carriage.RailDistances = GetRails(rails).ToArray();
                    return;
                }
            }
        }

        static IEnumerable<float> GetRails(string rails)
        {
            // Each hyphen-separated piece is trimmed and parsed as a measure.
            var list = rails.Split('-');
            foreach (var item in list)
            {
                yield return Foundation.UnitSystem.Measure.Parse(item.Trim());
            }
        }

        /// <summary>
        /// Upper-cases the text, strips spaces, tabs and quotes, and turns each ")(" into ";". So
        /// (2X36")(1X48") becomes 2X36;1X48 and yields 36, 36 and 48.
        /// </summary>
        static IEnumerable<float> GetSections(string sections)
        {
            sections = sections.ToUpper();
            sections = sections.Replace(" ", "");
            sections = sections.Replace("\t", "");
            sections = sections.Replace("\"", "");
            sections = sections.Replace(")(", ";");
            sections = sections.Replace("(", "");
            sections = sections.Replace(")", "");

            var split = sections.Split(';');
            foreach (var item in split)
            {
                var pair = item.Split('X');
                var count = int.Parse(pair[0]);
                var length = int.Parse(pair[1]);

                foreach (var i in Enumerable.Range(1, count))
                {
                    yield return length;
                }
            }
        }
    }
}
