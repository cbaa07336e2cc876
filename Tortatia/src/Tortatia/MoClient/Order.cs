/*
 * Data holder with two string properties, returned by the proxy's order searches.
 */
namespace Tortatia.MoClient
{
    public class Order
    {
        public Order()
        {
        }
        public string Commande { get; set; }
        public string SalesForce_IDNumber { get; set; }
    }
}
