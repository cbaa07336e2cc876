/*
 * A drawable shape whose position, size, colours, pen width and angle are each held in an
 * Expression. The defaults are zero sizes, a black foreground and a white background. The value
 * constructor writes into the existing expressions. The expression constructor replaces them, so
 * the shape then shares those objects with the caller.
 */
using System;

using System.Drawing;

namespace Utils.Model
{
  public class Shape : Primitive
  {
    public ControlPoint Point = new ControlPoint();
    public Expression<Single> Width = new Expression<float>(0f);
    public Expression<Single> Height = new Expression<float>(0f);
    public Expression<Color> ForeGround = new Expression<Color>(Color.Black);
    public Expression<Color> BackGround = new Expression<Color>(Color.White);
    public Expression<Single> PenWidth = new Expression<float>(0f);
    public Expression<Single> Angle = new Expression<float>(0f);

    public Shape()
    {
    }
    public Shape(Single X, Single Y, Single Width, Single Height, Color ForeGround, Color BackGround)
    {
      Point.X.Value = X;
      Point.Y.Value = Y;
      this.Width.Value = Width;
      this.Height.Value = Height;
      this.ForeGround.Value = ForeGround;
      this.BackGround.Value = BackGround;
    }
    public Shape(Expression<Single> X, Expression<Single> Y, Expression<Single> Width, Expression<Single> Height, Expression<Color> ForeGround, Expression<Color> BackGround)
    {
      // Replacing Point's expressions means later changes to the caller's X and Y objects show up
      // in this shape.
      Point.X = X;
      Point.Y = Y;
      this.Width = Width;
      this.Height = Height;
      this.ForeGround = ForeGround;
      this.BackGround = BackGround;
    }
  }
}
