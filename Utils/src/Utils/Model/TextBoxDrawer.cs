using Foundation.Canvas;

namespace Utils.Model
{
  public class TextBoxDrawer : Drawer
  {
    private TextBox TextBox
    {
      get { return (TextBox)Primitive; }
    }

    public TextBoxDrawer(Primitive Primitive)
      : base(Primitive)
    {
    }

    /// <summary>
    /// The text height applies to this text only: Save and Restore bracket it.
    /// </summary>
    public override void Draw(IGraphics2D G)
    {
      G.Save();
      if (TextBox.TextHeight.Value > 0)
        G.TextHeight = TextBox.TextHeight.Value;
      G.SetForeGround(TextBox.ForeGround.Value);
      G.DrawText(TextBox.Point.X.Value, TextBox.Point.Y.Value, TextBox.Text.Value, false, TextBox.HorzAlign.Value, TextBox.VertAlign.Value);
      G.Restore();
    }
  }
}
