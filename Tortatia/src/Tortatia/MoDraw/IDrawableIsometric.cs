/*
 * Contract for drawing an object isometrically onto a DrawingNET drawing.
 */
namespace Tortatia.MoDraw
{
  public interface IDrawableIsometric
  {
    void DrawIsometric(DrawingNET.Drawing drawer);
  }
}
