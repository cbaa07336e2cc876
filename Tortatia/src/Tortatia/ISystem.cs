/*
 * Contract for a system that draws elevation and isometric views and reports weight and section
 * count.
 */
using Foundation.Drawing;

namespace Tortatia
{
  public interface ISystem
  {
    void DrawElevation(IDrawer drawer);

    void DrawIsometric(IDrawer drawer);

    double GetShelvingWeight();

    int GetTotalSections();
  }
}
