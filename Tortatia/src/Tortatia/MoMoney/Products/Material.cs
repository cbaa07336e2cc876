/*
 * Holds the descriptive, pricing and flag fields of one material record as public fields with no
 * logic of its own. The parameterless constructor leaves every field at its default, and the
 * nine-argument one fills lookup, product, both descriptions, price, weight, ratio and the two
 * booleans.
 */
using Utils.Serializer;

namespace Tortatia.MoMoney.Products
{
    [ExcludeClass]
    public class Material
    {
        public bool AnotherPricing;
        public string DescriptionEN;
        public string DescriptionFR;
        public float Discount = 0;
        public bool Generic;
        public bool Invalid;
        public string Labels;
        public string Line;
        public string Lookup;
        public bool Painted;
        public float Price;
        public string Product;
        public float Ratio;
        public bool Resell;
        public bool SteelSurcharge;
        public float Time;
        public float Weight;
        public string Product2Id;
        public int ProductType;
        public float PriceBeforeMultiplier;
        public int ColorListId;
        public string DefaultColor;
        public int Type;
        /// <summary>
        /// GenericV2Resolver.BuildMaterial sets this to true; otherwise it stays false.
        /// </summary>
        public bool LockedCode = false;

        public Material() { }

        public Material(string lookup, string product, string en, string fr, float price, float weight, float ratio, bool resell, bool steelSurchage)
        {
            Lookup = lookup;
            Product = product;
            DescriptionEN = en;
            DescriptionFR = fr;
            Price = price;
            Weight = weight;
            Ratio = ratio;
            Resell = resell;
            SteelSurcharge = steelSurchage;
        }
    }
}
