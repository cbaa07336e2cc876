/*
 * Plain data for an arc: centre X and Y, radius, and start and end angles, set by the constructor
 * and left publicly writable.
 */
using System;

using Utils.Core;

namespace Utils.Geometry
{
  public class Arc : GeometryObject
  {
    public Single X;
    public Single Y;
    public Single Radius;
    public Single StartAngle;
    public Single EndAngle;

    public Arc( Single X, Single Y, Single Radius, Single StartAngle, Single EndAngle )
    {
      this.X = X;
      this.Y = Y;
      this.Radius = Radius;
      this.StartAngle = StartAngle;
      this.EndAngle = EndAngle;
    }
  }
}
