namespace Tortatia.MoDesigner.Drawing
{
    /// <summary>
    /// Target of the 2D elements: a transform stack (Save/Restore, Translate, Rotate, Scale) and the
    /// primitives the elements draw. Angles are in degrees.
    /// </summary>
    public interface IDrawer2D
    {
        void Save();

        void Restore();

        void Translate(double x, double y);

        void Rotate(double angle);

        void Scale(double x, double y);

        void DrawLine(double x1, double y1, double x2, double y2);

        void DrawRectangle(double x, double y, double width, double height);

        void DrawPolygon(Vertex2[] points);

        void DrawText(double x, double y, string value, TextAlign horizontal, TextAlign vertical);

        void DrawDimensionHorizontal(string name, double x, double y, double angle, double width, double height);

        void DrawDimensionVertical(string name, double x, double y, double angle, double width, double height);
    }
}
