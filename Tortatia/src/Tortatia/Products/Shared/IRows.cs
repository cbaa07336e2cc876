using Utils.Core;

namespace Tortatia.Products.Shared
{
    /// <summary>
    /// A system laid out in rows of carriages, whose selected row can be moved left or right.
    /// </summary>
    public interface IRows
    {
        bool HasMultipleCarriagesPerRow();

        GenericCollection<Row> GetRows();

        void MoveLeft();

        void MoveRight();
    }
}
