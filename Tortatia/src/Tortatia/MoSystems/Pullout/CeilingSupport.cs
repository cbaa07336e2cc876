/*
 * Plain data holder for a ceiling support layout. It keeps a brace orientation, four guide
 * boundary values, and lists of braces and guides, each with a position, a length and a list of
 * lengths. It has no behavior, so callers fill and read the fields directly.
 */
using System.Collections.Generic;

namespace Tortatia.MoSystems.Pullout
{
  public class CeilingSupport
  {
    public Orient BraceOrient = new Orient();
    public float GuideBottom;
    public float GuideLeft;
    public float GuideRight;
    public float GuideTop;
    public List<Brace> Braces = new List<Brace>();
    public List<Guide> Guides = new List<Guide>();

    public class Guide
    {
      public float Length;
      /// <summary>
      /// Because it is const, every guide has the same height of 2, and it cannot be set per
      /// instance.
      /// </summary>
      public const float Height = 2;
      public List<float> Lengths = new List<float>();
      public float X;
      public float Y;
    }

    public class Brace
    {
      public float Length;
      public List<float> Lengths = new List<float>();
      public List<float> Threads = new List<float>();
      public float X;
      public float Y;
    }

    public class Orient
    {
      public float Angle;
      public float X;
      public float Y;
    }
  }
}
