/*
 * Renders an up-front unit in 3D in the panel material. It draws a frame of one-unit-thick cubes
 * and a 6.8125-high band at height 36, then the section's shelves, each set to the up-front depth
 * and made single-faced.
 */
using Foundation.Drawing3D;
using Tortatia.MoSystems.Electrical;
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.UpFront
{
  public class UpFrontDrawer3D
  {
    public static void Render(IDrawer3D   drawer,
      FrontRearPanel panel)
    {
      float _Depth = panel.GetDepth();
      float _Width = panel.GetWidth();
      float _UpDepth = panel.UpFrontSection.GetUpFrontDepth();

      drawer.Save();

      drawer.SetMaterial(panel.GetCarriage().System.GetPanelMaterial());
      float _ThicknessNya = -1;

      // The −1 offset keeps the one-unit top rail inside the panel height.
      drawer.DrawCube(0, -_Depth, panel.Height + _ThicknessNya, _Width, _UpDepth, 1);
      drawer.DrawCube(0, -_Depth, 0, _Width, _UpDepth, 1);
      drawer.DrawCube(0, -_Depth, 0, 1, _UpDepth, panel.Height);
      drawer.DrawCube(_Width - 1, -_Depth, 0, 1, _UpDepth, panel.Height);
      drawer.DrawCube(1, -_Depth, 36, _Width - 2, _UpDepth, 6.8125);

      // The inner Save scopes the shelf translation and −90 rotation; the two Restores close both
      // Saves in reverse order.
      drawer.Save();
      drawer.Translate(0, -panel.Depth, 1.25f);
      drawer.Rotate(-90, 0, 0, 1);

      GenericCollection<Shelf> _Shelves = new GenericCollection<Shelf>();

      _Shelves.Copy(panel.UpFrontSection.GetSection().GetGroupShelf().GetAllShelfs());

      foreach (Shelf _Shelf in _Shelves)
      {
        _Shelf.Configure(panel.UpFrontSection.GetSection());
        _Shelf.Depth = _UpDepth;
        _Shelf.DoubleFace = false;

        _Shelf.Render(drawer);
      }

      drawer.Restore();
      drawer.Restore();
    }
  }
}
