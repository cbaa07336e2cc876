namespace Tortatia.MoNet
{
    /// <summary>
    /// An account (customer, dealer or staff) that an opportunity refers to.
    /// </summary>
    public class Account
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string BillingState { get; set; }
        public string BillingCountry { get; set; }
    }
}
