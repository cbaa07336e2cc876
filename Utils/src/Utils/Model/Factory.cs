namespace Utils.Model
{
  /// <summary>
  /// Makes the drawer of a primitive, by its kind.
  /// </summary>
  public static class Factory
  {
    /// <summary>
    /// Null for a kind that has no drawer here.
    /// </summary>
    public static Drawer CreateDrawer(Primitive primitive)
    {
      switch (primitive)
      {
        case Line line:
          return new LineDrawer(line);
        case Arc arc:
          return new ArcDrawer(arc);
        case Ellipse ellipse:
          return new EllipseDrawer(ellipse);
        case Polygon polygon:
          return new PolygonDrawer(polygon);
        case Picture picture:
          return new PictureDrawer(picture);
        case TextBox textBox:
          return new TextBoxDrawer(textBox);
        case Rectangle rectangle:
          return new RectangleDrawer(rectangle);
        case ObjectRef objectRef:
          return new ObjectRefDrawer(objectRef);
        default:
          return null;
      }
    }
  }
}
