/*
 * Row-based carriage view of a QuadraL system that shows section dimensions when configured.
 */
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.QuadraL
{
  public class QuadraLSystemCarriages : GenericSystemRows
  {
    /// <summary>
    /// The cast throws if the system does not implement IRows.
    /// </summary>
    public QuadraLSystemCarriages(GenericSystem SystemTortatia) : base(SystemTortatia, ((IRows)SystemTortatia).GetRows())
    {
    }

    public override void Config()
    {
      ShowSectionDimensions(true);
    }

    public override void ShiftLeft()
    {
    }

    public override void ShiftRight()
    {
    }
  }
}
