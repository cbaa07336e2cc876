/*
 * Checks shelf lists for industrial drawers, reports rule violations through MessageManager, and
 * adds drawer-related products to a BOM. Only the run of ID12X/ID13X shelves at the start of the
 * list counts as drawers, because TakeWhile stops at the first other type. A drawer placed after
 * any other shelf is therefore ignored. Validate returns silently when there are no leading
 * drawers; otherwise it runs seven independent checks, and each one may add a single error
 * prefixed with the title. Calculate takes the first non-drawer shelf as the top and picks the
 * product set from it.
 */
using Tortatia.Config;
using Tortatia.MoMoney;
using Tortatia.MoSystems.Stationary;
using Tortatia.Products.Shared;
using ProductsNET;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
  public class IndustrialDrawerService
  {
    public bool HasIndustrialDrawers( Section section )
    {
      if ( section is null )
        return false;

      var shelfs = section.GetGroupShelf().GetAllShelfs().ToList();
      return HasIndustrialDrawers( shelfs );
    }

    public bool HasIndustrialDrawers( IList<Shelf> shelfs )
    {
      var industrialDrawers = new[] { "ID12X", "ID13X" };

      // True only when the first shelf is a drawer: [ID12X, X] gives true, [X, ID12X] gives false,
      // and an empty list gives false.
      return shelfs
        .TakeWhile( x => industrialDrawers.Contains( x.ShelfType ) )
        .ToList()
        .Any();
    }

    public void Validate( string title, Section section, IList<Shelf> shelfs )
    {
      var industrialDrawers = new[] { "ID12X", "ID13X" };
      var topDrawers = new[] { "ID165", "ID.250.100" };
      var drawers = shelfs.TakeWhile( x => industrialDrawers.Contains( x.ShelfType ) ).ToList();
      // Tops are searched anywhere in the list with Where, unlike drawers.
      var tops = shelfs.Where( x => topDrawers.Contains( x.ShelfType ) ).ToList();

      if ( drawers.Any() == false )
        return;

      ValidateDrawerTotalHeight( title, section, drawers );
      ValidateStationaryAnchoring( title, section, drawers );
      ValidateWithTop( title, section, drawers, tops );
      ValidateWithSupportedTop( title, section, drawers );
      ValidateHighestDrawer( title, section, drawers );
      ValidateBraceFlatCenterPanel( title, section, drawers );
      ValidateBumpers( title, section, drawers );
    }

    private void ValidateBumpers( string title, Section section, List<Shelf> drawers )
    {
      if ( !( section.GetSystem() is GenericSystem gen ) ) return;
      if ( gen.IsMobileSystem() == false ) return;
      var carriage = section.Carriage;
      if ( carriage == null ) return;
      // A bumper counts only when it is at least 1.5.
      var left = carriage.BumperLeft.Value >= 1.5f;
      var right = carriage.BumperRight.Value >= 1.5f;
      // Single-face carriages need at least one qualifying bumper and double-face carriages need
      // both; every other case falls through to the error.
      if ( carriage.IsDoubleFace == false && ( left || right ) )
        return;
      if ( carriage.IsDoubleFace && left && right ) return;

      var minBumper = Foundation.UnitSystem.Measure.Format( 1.5f );
      var txt = "Industrial drawers requires minimum bumpers of " + minBumper;
      MessageManager.Instance.AddError( title + txt );
    }

    private void ValidateBraceFlatCenterPanel( string title, Section section, List<Shelf> drawers )
    {
      // Either a sway brace or a full back panel is enough to pass.
      if ( section.HasSwayBrace == true )
        return;

      if ( section.HasFullBackPanel == true )
        return;

      var txt = "Sections with industrial drawers must have a swaybrace or a flat back panel";
      MessageManager.Instance.AddError( title + txt );
    }

    private void ValidateHighestDrawer( string title, Section section, List<Shelf> drawers )
    {
      // Checks the last drawer's Position, not its top edge: Position 48 passes and 48.5 fails.
      var last = drawers.LastOrDefault()?.Position ?? 0;

      if ( last <= 48 )
        return;

      var maxHeight = Foundation.UnitSystem.Measure.Format( 48 );
      var dHeight = Foundation.UnitSystem.Measure.Format( last );
      var txt = $"The highest industrial drawer cannot be higher than {maxHeight} (currently at {dHeight})";
      MessageManager.Instance.AddError( title + txt );
    }

    private void ValidateWithSupportedTop( string title, Section section, List<Shelf> drawers )
    {
      // A missing top shelf counts as unsupported.
      if ( section.GetTopShelf()?.IsSupported ?? false ) return;
      var txt = $"Industrial drawers must have a supported top shelf";
      MessageManager.Instance.AddError( title + txt );
    }

    private void ValidateWithTop( string title, Section section, List<Shelf> drawers, List<Shelf> tops )
    {
      var last = drawers.LastOrDefault();
      var top = tops.FirstOrDefault();
      // Validate returns early when there are no drawers, so last is set here. h is the top of the
      // last drawer: Position 30 plus DrawerHeight 6 gives 36.
      var h = last.Position + last.DrawerHeight;

      if ( top is null )
      {
        var txt = $"Industrial drawers must have an 'ID TOP SHELF' on top of the last drawer";
        MessageManager.Instance.AddError( title + txt );
        return;
      }

      // Mobile sections need the locking top type ID.250.100 specifically; ID165 is rejected for
      // them.
      if ( section.IsMobile() && top.ShelfType != "ID.250.100" )
      {
        var txt = $"Industrial drawers on mobile carriages must have an 'ID TOP SHELF (WITH LOCK)' on top of the last drawer";
        MessageManager.Instance.AddError( title + txt );
        return;
      }

      // Exact float comparison: the top's Position must equal h exactly.
      if ( h != top.Position )
      {
        var txt = $"Industrial drawers 'ID TOP SHELF' must be just over last drawer";
        MessageManager.Instance.AddError( title + txt );
      }
    }

    private void ValidateStationaryAnchoring( string title, Section section, List<Shelf> drawers )
    {
      var system = section.GetSystem() as FixedUnitSystem;

      if ( system is null )
        return;

      // Runs the anchoring calculation against a scratch quote only to see whether it adds any
      // lines; nothing reaches the real quote.
      var quote = new TestQuote();
      AnchoringKitCalculator.Calculate( quote, system );

      if ( quote.Lines.Any() == true )
        return;

      var txt = $"Industrial drawers on stationary units must have anchors";
      MessageManager.Instance.AddError( title + txt );
    }

    private static void ValidateDrawerTotalHeight( string title, Section section, List<Shelf> drawers )
    {
      // Sums the drawer heights: eight drawers 6 high total 48 and pass, and a ninth makes it
      // fail.
      var totalHeight = drawers.Sum( x => x.DrawerHeight );

      if ( totalHeight <= 48 )
        return;

      var maxHeight = Foundation.UnitSystem.Measure.Format( 48 );
      var dHeight = Foundation.UnitSystem.Measure.Format( totalHeight );
      var txt = $"Industrial drawers must have a maximum of {maxHeight} total height (currently at {dHeight})";
      MessageManager.Instance.AddError( title + txt );
    }

    public void Calculate( BOM quote, Section section, IList<Shelf> shelfs )
    {
      var industrialDrawers = new[] { "ID12X", "ID13X" };
      var drawers = shelfs.TakeWhile( x => industrialDrawers.Contains( x.ShelfType ) ).ToList();
      // The top is the single shelf right after the leading drawers, so a top placed further down
      // is not seen here, although Validate finds it.
      var tops = shelfs.SkipWhile( x => industrialDrawers.Contains( x.ShelfType ) ).Take( 1 ).ToList();

      if ( drawers.Any() == false )
        return;

      var industrialTop = tops.Any( x => x.ShelfType == "ID.250.100" );
      // The height code is the total drawer height minus 1: drawers of 6 and 12 give 17.
      var industrialTitle = drawers.Sum( x => x.DrawerHeight ) - 1;
      var sectionColor = section.GetSystem().GetShelvingColor();

      // With the locking top, adds one each of four height-coded parts, two of a fifth, and two
      // per drawer of a fixed part. Otherwise, adds two each of two height-coded parts.
      if ( industrialTop )
      {
        quote.AddProduct( 1, ProductAPI.Format( "ID.261.{0:8TH}", industrialTitle ), "", sectionColor );
        quote.AddProduct( 1, ProductAPI.Format( "ID.262.{0:8TH}", industrialTitle ), "", sectionColor );
        quote.AddProduct( 1, ProductAPI.Format( "ID.361.{0:8TH}", industrialTitle ), "", sectionColor );
        quote.AddProduct( 1, ProductAPI.Format( "ID.362.{0:8TH}", industrialTitle ), "", sectionColor );
        quote.AddProduct( 2, ProductAPI.Format( "ID.320.208.{0:0000_8TH}", industrialTitle ), "", sectionColor );
        // For example, three drawers add 6 of this part.
        quote.AddProduct( 2 * drawers.Count, "ID.320.108.01", "", sectionColor );
        return;
      }

      quote.AddProduct( 2, ProductAPI.Format( "ID.361.{0:8TH}", industrialTitle ), "", sectionColor );
      quote.AddProduct( 2, ProductAPI.Format( "ID.362.{0:8TH}", industrialTitle ), "", sectionColor );
    }
  }
}
