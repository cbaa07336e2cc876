namespace Foundation.Drawing3D
{
    /// <summary>
    /// A 3D object that draws itself into a drawer.
    /// </summary>
    public interface IDrawable3D
    {
        void Render(IDrawer3D drawer);
    }
}
