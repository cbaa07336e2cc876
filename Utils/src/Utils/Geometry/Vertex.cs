/*
 * A 2D point with float coordinates whose Equals compares coordinates rather than identity.
 */
using System;

namespace Utils.Geometry
{
  public class Vertex
  {
    public Single X;
    public Single Y;
    public Vertex()
    {
    }
    public Vertex(Single X, Single Y)
    {
      this.X = X;
      this.Y = Y;
    }
    public override bool Equals(object obj)
    {
      return Equals(obj as Vertex);
    }
    public override string ToString()
    {
      return String.Format("({0};{1})", X, Y);
    }
    public override int GetHashCode()
    {
      return base.GetHashCode();
    }
    private bool Equals(Vertex Vertex)
    {
      if (Vertex == null)
        return false;
      // Both coordinates must match exactly, and a NaN coordinate never matches, not even against
      // itself.
      return (X == Vertex.X) & (Y == Vertex.Y);
    }
  }
}
