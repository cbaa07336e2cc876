/*
 * Named unit formats that pair a display suffix with a ratio. The length ratios equal the number
 * of units per inch (25.4 mm, 2.54 cm, 0.0254 m, 1/12 foot). Kilogram's 1/2.2 is kilograms per
 * pound, and Percent's 100 scales a fraction. How Ratio is applied is left to its users.
 */
namespace Utils.Core
{
    public class SingleFormat
    {
        public static SingleFormat Millimeter = new SingleFormat(" mm", 25.4f);
        public static SingleFormat Centimeter = new SingleFormat(" cm", 2.54f);
        public static SingleFormat Meter = new SingleFormat(" m", 0.0254f);
        public static SingleFormat Feet = new SingleFormat(" feet", 1 / 12f);
        public static SingleFormat Percent = new SingleFormat(" %", 100f);
        public static SingleFormat Pound = new SingleFormat(" lb", 1f);
        public static SingleFormat Kilogram = new SingleFormat(" kg", 1 / 2.2f);

        public float Ratio;
        public string Suffix;

        public SingleFormat(string Suffix, float Ratio)
        {
            this.Suffix = Suffix;
            this.Ratio = Ratio;
        }
    }
}
