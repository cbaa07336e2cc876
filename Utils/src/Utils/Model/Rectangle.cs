/*
 * A Shape that adds no members of its own.
 */
namespace Utils.Model
{
  public class Rectangle : Shape
  {
    public Rectangle()
    {
    }
  }
}
