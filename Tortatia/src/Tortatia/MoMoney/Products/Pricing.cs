/*
 * Plain data record for one pricing entry: bilingual descriptions, H, L and P dimensions, price,
 * weight, type and an Exact flag.
 */
namespace Tortatia.MoMoney.Products
{
    internal class Pricing
    {
        public string DescriptionEN;
        public string DescriptionFR;
        public bool Exact;
        public float H;
        public float L;
        public float P;
        public float Price;
        public float Weight;
        public int ProductType;
    }
}
