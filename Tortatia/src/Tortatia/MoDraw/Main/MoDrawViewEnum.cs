/*
 * Names the main window views, with Unknown as the last value.
 */
namespace Tortatia.MoDraw.Main
{
  public enum MoDrawViewEnum
  {
    Room,
    Layout,
    Elevation,
    TitleBlock,
    Rails,
    Front,
    Plywood,
    IsoView,
    View3D,
    Unknown
  }
}
