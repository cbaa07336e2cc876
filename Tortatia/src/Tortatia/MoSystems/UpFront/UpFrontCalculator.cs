/*
 * Adds an up-front unit to a bill of materials. It first adds one product line whose code comes
 * from the panel's carriage and up-front section, then the lines each shelf of that section adds.
 * The code is UF, a system letter, a shelving letter, a fixed C, then width, floored depth and
 * height in eighths separated by dots. It ends in M for a mobile carriage or F for a fixed one.
 */
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.MoMoney.Products;
using Tortatia.MoSystems.Telletra;
using Tortatia.MoSystems.QuadraMobile;
using Tortatia.Products.Shared;
using System.Text;
using Utils.Core;

namespace Tortatia.MoSystems.UpFront
{
  public class UpFrontCalculator
  {
    public static void Calculate(BOM            BOM,
      FrontRearPanel panel)
    {
      CalculateUpFront(BOM, panel);
      CalculateShelves(BOM, panel);
    }

    private static void CalculateShelves(BOM            BOM,
      FrontRearPanel panel)
    {
      GenericCollection<Shelf> _Shelves = new GenericCollection<Shelf>();

      Section _Section = panel.UpFrontSection.GetSection();
      _Shelves.AddCollection(_Section.GetGroupShelf().GetAllShelfs());

      foreach (Shelf _Shelf in _Shelves)
      {
        // Each shelf adds its own lines, given the up-front section as context.
        _Shelf.Calculate(BOM, _Section);
      }
    }

    private static void CalculateUpFront(BOM            BOM,
      FrontRearPanel panel)
    {
      StringBuilder _Code = new StringBuilder();

      _Code.Append("UF");
      _Code.Append(GetSystemCode(panel));
      _Code.Append(GetShelvingCode(panel));
      _Code.Append(GetUpFrontShelvingCode(panel));
      _Code.Append(Measure.Format8th(panel.UpFrontSection.GetUpFrontWidth()));
      _Code.Append(".");
      // Depth is floored before formatting, e.g. 12.5 is formatted as 12.
      _Code.Append(Measure.Format8th(MathService.Floor(panel.UpFrontSection.GetUpFrontDepth())));
      _Code.Append(".");
      _Code.Append(Measure.Format8th("{0:000}{1:0}", panel.UpFrontSection.GetUpFrontHeight()));
      _Code.Append(panel.GetCarriage().IsMobile ? "M" : "F");

      BOM.AddProduct(1, _Code.ToString(), "", "", MaterialEnum.Normal);
    }

    private static string GetShelvingCode(FrontRearPanel panel)
    {
      // SmartShelf and Hybria share S, and an unknown id gives ? instead of failing, so a code is
      // still produced.
      switch (panel.GetCarriage().ShelvingId)
      {
        case "SmartShelf":
        case "Hybria":
          return "S";
        case "CabinetStyle":
          return "C";
        case "Galrotor":
          return "A";
        default:
          return "?";
      }
    }

    private static string GetSystemCode(FrontRearPanel panel)
    {
      // The checks run in order, so a system matching TelletraSystem gets M even if it also
      // matches QuadraMobileGenericSystem; anything else gives ?.
      if (GenericService.IsObjectIsOrInherits(panel.GetCarriage().System, typeof(TelletraSystem)))
      {
        return "M";
      }
      if (GenericService.IsObjectIsOrInherits(panel.GetCarriage().System, typeof (QuadraMobileGenericSystem)))
      {
        return "Q";
      }

      return "?";
    }

    private static string GetUpFrontShelvingCode(FrontRearPanel panel)
    {
      return "C";
    }
  }
}
