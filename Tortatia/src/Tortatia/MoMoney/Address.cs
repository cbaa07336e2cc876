/*
 * Holds a postal address as five independent settable strings, with no validation or formatting.
 */
namespace Tortatia.MoMoney
{
    public class Address
    {
        public string Street { get; set; }
        public string City { get; set; }
        public string PostalCode { get; set; }
        public string Country { get; set; }
        public string State { get; set; }
    }
}
