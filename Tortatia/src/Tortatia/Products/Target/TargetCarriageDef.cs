/*
 * Holds one carriage layout: its length, section lengths, rail spacing, carriage section names,
 * and bumper and ressort counts with their product codes. Rails turns the spacing into rail
 * positions, and ToString combines all the fields into a two-line, tab-separated summary.
 */
using static Foundation.UnitSystem;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace Tortatia.Products.Target
{
    public class TargetCarriageDef
    {

        public float Length { get; set; }
        public float[] Sections { get; set; }
        public float[] RailDistances { get; set; }
        public string[] CarriageSections { get; set; }
        public int BumperCount { get; set; }
        public string BumperProduct { get; set; }
        public int RessortCount { get; set; }
        public string RessortProduct { get; set; }
        public string GetDescription(float width) => $"MECHANICAL TELLETRA CARRIAGE ({Measure.Format(Length)} X {Measure.Format(width)})";
        /// <summary>
        /// The first rail sits at a fixed offset, and each later rail adds the next distance. The
        /// last distance is never added, so N distances give N rails. For example, {10, 20, 30}
        /// gives 23.375, 33.375 and 53.375. An empty array still yields the first rail.
        /// </summary>
        public IEnumerable<float> Rails
        {
            get
            {
                float current = 23.375f;
                yield return current;
                foreach (float item in RailDistances.Take(RailDistances.Length - 1))
                {
                    current += item;
                    yield return current;
                }
            }

        }

        /// <summary>
        /// Length, sections, rails and the two product counts go on one tab-separated line; the
        /// carriage sections follow on a second, tab-indented line.
        /// </summary>
        public override string ToString()
        {
            StringBuilder text = new StringBuilder();
            text.Append(Length);
            text.Append("\t");
            text.Append(string.Join(";", Sections));
            text.Append("\t");
            text.Append(string.Join(";", Rails.Select(x => Measure.Format(x))));
            text.Append("\t");
            text.Append($"{BumperCount}x {BumperProduct}");
            text.Append("\t");
            text.Append($"{RessortCount}x {RessortProduct}");
            text.AppendLine();
            text.Append("\t" + string.Join(";", CarriageSections));
            return text.ToString();
        }
    }
}
