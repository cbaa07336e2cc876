using System.Drawing;
using Utils.Core3D;

namespace Utils.Model
{
  /// <summary>
  /// A closed outline, filled with BackGround and edged with ForeGround.
  /// </summary>
  public class Polygon : Shape
  {
    public SketchPath Path = new SketchPath();

    public Polygon()
    {
    }

    public Polygon(SketchPath Path, Color ForeGround, Color BackGround)
    {
      this.Path = Path;
      this.ForeGround.Value = ForeGround;
      this.BackGround.Value = BackGround;
    }
  }
}
