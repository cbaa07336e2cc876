namespace Tortatia.MoDesigner.Products
{
    /// <summary>
    /// A step run after a product's properties are set as script variables.
    /// </summary>
    public interface IOperation
    {
        void Action();
    }
}
