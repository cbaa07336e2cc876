using System.Collections.Generic;
using Tortatia.Products.BulkRak;
using Tortatia.Products.Shared;

namespace Tortatia.Products.BulkNRollGen2.Components
{
    /// <summary>
    /// The bolted BULKRAK shelving of the golf bag carriages: the same frames and section widths,
    /// with golf bag base shelves and supports.
    /// </summary>
    public class GolfBulkRakBoltedShelving : BulkRakBoltedShelving
    {
        public new const string Name = "Golf BoltedBULKRAK";
        public new const string Title = "Golf Bolted BULKRAK";

        public override string GetName()
        {
            return Name;
        }

        public override string Description()
        {
            return Title;
        }

        public static new void Initialize()
        {
            RegisterShelving(Name, new GolfBulkRakBoltedShelving());
            AbstractShelf.Register(BKGolfBaseShelf.Name, typeof(BKGolfBaseShelf));
            AbstractShelf.Register(BKGolfSupportShelf.Name, typeof(BKGolfSupportShelf));
        }

        public override IEnumerable<Shelf> GetAvailableShelfs()
        {
            yield return Shelf.NewShelf(BKGolfBaseShelf.Name);
            yield return Shelf.NewShelf(BKGolfSupportShelf.Name);
        }
    }
}
