/*
 * JSON model of a product record that adds a computed display label.
 */
namespace Tortatia.MoNet
{
    public class Product2
    {
        public string Id { get; set; }
        public string Name { get; set; }
        public string Description { get; set; }
        public string Family { get; set; }
        public bool IsActive { get; set; }
        public string CurrentIsoCode { get; set; }
        public string ProductCode { get; set; }
        public string Code_MoDraw__c { get; set; }
        /// <summary>
        /// Joins Family and Name with " / " only when Family is set; e.g. Family "Gates" and Name
        /// "G1" give "Gates / G1", while an empty Family gives "G1".
        /// </summary>
        public string DisplayDescription
        {
            get
            {
                string sep = string.IsNullOrEmpty(this.Family) ? "" : " / ";
                return $"{this.Family}{sep}{this.Name}";
            }
        }
    }
}
