/*
 * Static helpers that build a translate-and-rotate matrix and apply it to points.
 * GetThicknessExtra leaves X out of the translation and moves the point by X instead, so X is
 * shifted before rotating.
 */
namespace Tortatia.MoSystems.Galrotor;

using System.Drawing;
using Utils.Core;

public class ShelfUtility
{
   public static PointF GetPoint(float X, float Y, float Angle, PointF Point)
   {
      return Matrix3x3.NewXYA(X, Y, Angle).Transform(Point);
   }

   public static float GetThickness(float X, float Y, float Angle, float Height)
   {
      return Matrix3x3.NewXYA(X, Y, Angle).Transform(new PointF(0, Height)).Y;
   }

   public static float GetThicknessExtra(float X, float Y, float Angle, float Height)
   {
      return Matrix3x3.NewXYA(0, Y, Angle).Transform(new PointF(X, Height)).Y;
   }
}
