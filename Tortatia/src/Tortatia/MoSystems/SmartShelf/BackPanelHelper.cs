/*
 * Builds a back panel for each section whose FullBack flag is set and adds it to a quote. The
 * carriage overloads loop over their sections. The section-only overload asks
 * FullBack.GetFullBackSide for the side. The private overload then fills a BackPanel with type,
 * colors, heights and a wood flag, and lets the panel calculate itself into the quote. The panel
 * type depends on the system and, through NeedFlat, on whether any section of the whole system
 * holds an ID12X or ID13X shelf. Extra height depends only on the system and the side.
 */
using Tortatia.MoMoney;
using Tortatia.MoSystems.Telletra;
using Tortatia.MoSystems.QuadraL;
using Tortatia.MoSystems.QuadraMobile;
using Tortatia.MoSystems.Stationary;
using Tortatia.Products.Shared;
using static Tortatia.Products.Shared.FullBack;
using Tortatia.Products.SmartSpace;
using System.Linq;

namespace Tortatia.MoSystems.SmartShelf
{
  public static class BackPanelHelper
  {
    public static void CalculateFullBack( BOM quote, Carriage carriage )
    {
      foreach ( Section section in carriage.Sections )
        CalculateFullBack( quote, section );
    }

    /// <summary>
    /// Forces one side onto every section instead of the per-section side that the two-argument
    /// overload derives.
    /// </summary>
    public static void CalculateFullBack( BOM quote, Carriage carriage, FullBackSideEnum side )
    {
      foreach ( Section section in carriage.Sections )
        CalculateFullBack( quote, section, side );
    }

    public static void CalculateFullBack( BOM quote, Section section )
    {
      var fullbackSide = FullBack.GetFullBackSide( section );
      CalculateFullBack( quote, section, fullbackSide );
    }

    private static void CalculateFullBack( BOM quote, Section section, FullBackSideEnum fullbackSide )
    {
      // FullBack.Value is read directly, so it must hold a value here; sections without a full
      // back add nothing to the quote.
      if ( section.FullBack.Value == false )
        return;

      var panel = new BackPanel()
      {
        PanelType = GetPanelType( section ),
        FullBackSide = fullbackSide,
        PanelColor = section.Carriage.System.GetPanelColor(),
        ShelvingColor = section.Carriage.System.GetShelvingColor(),
        SectionWidth = section.Height,
        ShelvingHeight = section.ShelvingHeight.Value,
        ExtraHeight = GetExtraHeight( section, fullbackSide ),
        HasWood = section.HasWoodSidePanel() && ( fullbackSide != FullBackSideEnum.BackToBack ),
      };
      panel.Calculate( quote );
    }

    private static float GetExtraHeight( Section section, FullBackSideEnum fullbackSide )
    {
      // Back-to-back panels get no extra height: a Telletra section with side BackToBack yields 0
      // instead of 5.
      if ( fullbackSide == FullBackSideEnum.BackToBack )
        return 0;

      return GetExtraHeight( section );
    }

    /// <summary>
    /// Older Telletra carriages and QuadraL always get the Old panel; everything else is Flat only
    /// when some section holds an industrial drawer.
    /// </summary>
    private static BackPanel.PanelTypeEnum GetPanelType( Section section )
    {
      var system = section.GetSystem();
      
      if ( system is TelletraSystem telletraSystem )
      {
        if ( telletraSystem.NewTelletraCarriage == false )
          return BackPanel.PanelTypeEnum.Old;

        if ( NeedFlat( section ) == false )
          return BackPanel.PanelTypeEnum.Default;

        return BackPanel.PanelTypeEnum.Flat;
      }

      if ( system is QuadraLSystem )
        return BackPanel.PanelTypeEnum.Old;

      // Telletra and QuadraL have already returned, so only the remaining systems reach this flat
      // check.
      if ( NeedFlat( section ) == false )
        return BackPanel.PanelTypeEnum.Default;

      return BackPanel.PanelTypeEnum.Flat;
    }

    public static bool NeedFlat( Section section )
    {
      // The search spans every section of the system, not only the given one, so one drawer
      // anywhere makes every panel in that system Flat.
      var sections = section.GetSystem().GetAllSections();
      var industrialDrawers = new[] { "ID12X", "ID13X" };

      // Returns at the first match; a system with no sections, or no matching shelf, gives false.
      foreach ( var secb in sections )
        foreach ( var shelf in secb.GetGroupShelf().GetAllShelfs() )
          if ( industrialDrawers.Contains( shelf.ShelfType ) )
            return true;

      return false;
    }

    /// <summary>
    /// Extra height per system: Telletra 5, QuadraMobile and SmartSpace 3, fixed units 5 unless
    /// fixed on the floor, anything else 0.
    /// </summary>
    private static float GetExtraHeight( Section section )
    {
      var system = section.GetSystem();

      if ( system is TelletraSystem )
        return 5;

      if ( system is QuadraMobileSystem )
        return 3;

      if ( system is SmartSpaceSystem )
        return 3;

      // Floor-fixed units get 0; other fixed units get 5.
      if ( system is FixedUnitSystem fixedUnitSystem )
        return fixedUnitSystem.IsFixedOnFloor() ? 0 : 5;

      return 0;
    }
  }
}
