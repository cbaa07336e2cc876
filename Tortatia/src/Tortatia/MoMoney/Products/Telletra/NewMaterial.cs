/*
 * Pairs a material product code with the quantity of it needed.
 */
namespace Tortatia.MoMoney.Products.Telletra
{
    public class NewMaterial
    {
        public int count;
        public string product;

        public NewMaterial(int count, string product)
        {
            this.count = count;
            this.product = product;
        }
    }
}
