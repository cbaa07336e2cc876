using DrawingNET;

namespace ProductsNET
{
  /// <summary>
  /// A sized product that can build its own drawing.
  /// </summary>
  public interface IProduct2
  {
    float Width { get; }

    float Depth { get; }

    float Height { get; }

    Drawing CreateDefaultDrawing();
  }
}
