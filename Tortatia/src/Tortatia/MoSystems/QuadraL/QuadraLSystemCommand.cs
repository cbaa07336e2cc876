/*
 * Lists the two shelving names a QuadraL system can use. QuadraLSystemProperty.Update compares
 * against the same "CabinetStyle" string, so the spellings must stay in step.
 */
using Tortatia.Products.Shared;
using Utils.Core;

namespace Tortatia.MoSystems.QuadraL
{
  public class QuadraLSystemCommand
  {
    #region System

    public static GenericCollection<string> GetAvailableShelvings(BaseSystem system)
    {
      var shelvings = new GenericCollection<string>();
      shelvings.Add("CabinetStyle");
      shelvings.Add("SmartShelf");
      return shelvings;
    }

    #endregion
  }
}
