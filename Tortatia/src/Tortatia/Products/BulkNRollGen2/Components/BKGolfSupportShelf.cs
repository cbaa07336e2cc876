using Tortatia.Products.LongSpan;

namespace Tortatia.Products.BulkNRollGen2.Components
{
    /// <summary>
    /// Golf bag support of the B&amp;R golf shelving: the long-span golf bag support under its own
    /// registered name.
    /// </summary>
    public class BKGolfSupportShelf : GolfSupportShelf
    {
        public new const string Name = "BKGolfSupportShelf";

        public BKGolfSupportShelf()
        {
            PrivateName = "B&R Golf Bag Support";
            PrivateDescription = "B&R Golf Bag Support";
        }
    }
}
