using DrawingNET;

namespace ProductsNET
{
  /// <summary>
  /// A product seen from outside: its size and its default drawing.
  /// </summary>
  public interface IProduct2
  {
    float Width { get; }

    float Depth { get; }

    float Height { get; }

    Drawing CreateDefaultDrawing();
  }
}
