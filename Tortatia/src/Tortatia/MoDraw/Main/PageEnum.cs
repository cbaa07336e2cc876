/*
 * Names the two MoMoney pages that ShowMoMoney can open.
 */
namespace Tortatia.MoDraw.Main
{
  public enum PageEnum
  {
    Project,
    Calculator,
  }
}
