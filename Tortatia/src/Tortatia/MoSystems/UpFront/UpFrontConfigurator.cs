/*
 * Sizes a front-rear panel by copying its carriage's width onto it.
 */
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.UpFront
{
  public class UpFrontConfigurator
  {
    public static void Configure(FrontRearPanel panel)
    {
      panel.SetWidth(panel.GetCarriage().GetCarriageWidth());
    }
  }
}
