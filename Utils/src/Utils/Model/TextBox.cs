/*
 * A Shape with text, which defaults to empty and centred both ways; TextHeight starts at -1.
 */
using System;

using Utils.Model;
using Foundation.Canvas;
using Foundation;

namespace Utils.Model
{
  public class TextBox : Shape
  {
    public Expression<String> Text = new Expression<string>("");
    public Expression<float> TextHeight = new Expression<float>(-1.0f);
    public Expression<TextAlign> HorzAlign = new Expression<TextAlign>( TextAlign.Center );
    public Expression<TextAlign> VertAlign = new Expression<TextAlign>( TextAlign.Center );
    public TextBox()
    {
    }
  }
}
