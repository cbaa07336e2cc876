namespace Tortatia.MoMoney.Products
{
    /// <summary>
    /// Source of the colour lists, their items and the colours: the product database on the server,
    /// the client proxy in the program.
    /// </summary>
    public interface IColorService
    {
        MoProductDB.ColorListDTO[] GetColorLists();
        MoProductDB.ColorListItemDTO[] GetColorListItems();
        MoProductDB.ColorDTO[] GetColors();
    }
}
