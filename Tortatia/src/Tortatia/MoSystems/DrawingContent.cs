/*
 * Interprets a small text drawing language and renders it on an IGraphics2D surface. Content is
 * split into rows on newline and each row into fields on tab. The first field names the shape
 * (LINE, CIRCLE or ARC), the next fields are numbers, and an optional DASH marker comes last; a
 * row with any other first field draws nothing. SetVariable can fill in placeholders before
 * drawing, and GetTexture renders the content three times side by side into a bitmap.
 */
using System;
using System.Drawing.Drawing2D;
using Foundation.Canvas;
using Utils.Core;

namespace Tortatia.MoSystems
{
  public class DrawingContent
  {
    /// <summary>
    /// Save and Restore wrap the translation to (x, y) so it doesn't carry into later drawing on
    /// the same surface; dashed shapes are shown.
    /// </summary>
    public static void Draw(IGraphics2D G, string content, float x, float y)
    {
      G.Save();
      G.Translate(x, y);
      Draw(G, content, true);
      G.Restore();
    }

    public static void Draw(IGraphics2D G, string content, bool showDash)
    {
      string[] _Commands = content.Split('\n');
      foreach (string _Command in _Commands)
      {
        DrawCommand(G, _Command.Split('\t'), showDash);
      }
    }

    /// <summary>
    /// Scale 10 on a 1000 by 1000 pixel bitmap gives a 100 by 100 unit space. The copies are offset
    /// by 0, width and 2 × width, e.g. width 30 puts them at x = 0, 30 and 60. Dashed shapes are
    /// left out.
    /// </summary>
    public static System.Drawing.Image GetTexture(string content, float width, float height)
    {
      int _Scale = 10;
      System.Drawing.Bitmap _Bitmap = new System.Drawing.Bitmap(100 * _Scale, 100 * _Scale);
      GdiGraphics2D _G = new GdiGraphics2D(System.Drawing.Graphics.FromImage(_Bitmap), System.Drawing.Color.Transparent);
      _G.Scale(_Scale, _Scale);
      _G.SetForeGround(System.Drawing.Color.Black, 3);
      _G.Save();
      Draw(_G, content, false);
      _G.Translate(width, 0);
      Draw(_G, content, false);
      _G.Translate(width, 0);
      Draw(_G, content, false);
      _G.Restore();

      return _Bitmap;
    }

    /// <summary>
    /// Replaces every occurrence of the variable text, with the float formatted by ToString under
    /// the current culture. Under a dot-decimal culture, "LINE\tW\t0" with W = 12.5 becomes
    /// "LINE\t12.5\t0".
    /// </summary>
    public static string SetVariable(string content, string variable, float value)
    {
      return content.Replace(variable, value.ToString());
    }

    private static void DrawCommand(IGraphics2D G, string[] command, bool showDash)
    {
      // Field 5 of a LINE row and field 7 of an ARC row are read without a length check, so those
      // rows must carry that many fields. A DASH shape turns dash mode on only for its own call.
      // With showDash false it is skipped, not drawn solid.
      float[] parameters = new float[10];
      string _Main = command[0];

      if (_Main == "LINE")
      {
        parameters[0] = Converter.StringToSingle(command[1]);
        parameters[1] = Converter.StringToSingle(command[2]);
        parameters[2] = Converter.StringToSingle(command[3]);
        parameters[3] = Converter.StringToSingle(command[4]);
        if (command[5] == "DASH")
        {
          if (showDash)
          {
            G.SetDashMode(true, 1.0f);
            G.DrawLine(parameters[0], parameters[1], parameters[2], parameters[3]);
            G.SetDashMode(false);
          }

          return;
        }

        G.DrawLine(parameters[0], parameters[1], parameters[2], parameters[3]);
      }
      else if (_Main == "CIRCLE")
      {
        parameters[0] = Converter.StringToSingle(command[1]);
        parameters[1] = Converter.StringToSingle(command[2]);
        parameters[2] = Converter.StringToSingle(command[3]);
        // The DASH check reads field 4, the optional field after the radius.
        if (command.Length > 4 && command[4] == "DASH")
        {
          if (showDash)
          {
            G.SetDashMode(true, 1.0f);
            G.DrawCircle(parameters[0], parameters[1], parameters[2]);
            G.SetDashMode(false);
          }

          return;
        }
        G.DrawCircle(parameters[0], parameters[1], parameters[2]);
      }
      else if (_Main == "ARC")
      {
        parameters[0] = Converter.StringToSingle(command[1]);
        parameters[1] = Converter.StringToSingle(command[2]);
        parameters[2] = Converter.StringToSingle(command[3]);
        parameters[3] = Converter.StringToSingle(command[4]);
        parameters[4] = Converter.StringToSingle(command[5]);
        parameters[5] = Converter.StringToSingle(command[6]);
        if (command[7] == "DASH")
        {
          if (showDash)
          {
            G.SetDashMode(true, 1.0f);
            G.DrawArc(parameters[0], parameters[1], parameters[2], parameters[3], parameters[4], parameters[5]);
            G.SetDashMode(false);
          }
        }
        else
        {
          G.DrawArc(parameters[0], parameters[1], parameters[2], parameters[3], parameters[4], parameters[5]);
        }
      }
    }
  }
}
