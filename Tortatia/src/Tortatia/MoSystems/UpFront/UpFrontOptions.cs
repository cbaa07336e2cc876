/*
 * Holds up-front settings: existence, depth (default 12) and shelving style.
 */
namespace Tortatia.MoSystems.UpFront
{
  public class UpFrontOptions
  {
    public float Depth = 12;
    public bool Exists;

    public enum ShelvingEnum
    {
      CabinetStyle,
    }

    public ShelvingEnum Shelving;
  }
}
