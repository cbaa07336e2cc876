/*
 * Builds the option lists offered for a QuadraL system. GetChoices fills one new SystemChoices by
 * calling shared initializers from BaseSystemChoicesCommand along with this class's own heights,
 * shelf depths and section widths. Each local initializer clears its list before adding, so
 * calling one again replaces its list instead of appending to it.
 */
using System.Collections.Generic;
using Tortatia.MoSystems.Pullout;
using Tortatia.Products.Shared;

namespace Tortatia.MoSystems.QuadraL
{
  public class QuadraLSystemChoicesCommand
  {
    #region Choices

    public static SystemChoices GetChoices(QuadraLSystem system)
    {
      var result = new SystemChoices();
      BaseSystemChoicesCommand.InitializeAvailablePanelSpacings(system, result);
      BaseSystemChoicesCommand.InitializeAvailableRamps(system, result);
      BaseSystemChoicesCommand.InitializeAvailableFloors(system, result);
      BaseSystemChoicesCommand.InitializeAvailableBaseShelfDepths(system, result);
      BaseSystemChoicesCommand.InitializeAvailableTiers(system, result);
      InitializeAvailableHeights(system, result);
      BaseSystemChoicesCommand.InitializeAvailableShelfs(system, result);
      InitializeAvailableShelfDepths(system, result);
      InitializeAvailableSectionWidths(system, result);
      BaseSystemChoicesCommand.InitializeHandleChoices(system, result);
      return result;
    }

    public static void InitializeAvailableHeights(QuadraLSystem system, SystemChoices choices)
    {
      choices.AvailableHeights.Clear();
      // Only the two shelving kinds are handled; any other value leaves the heights list empty
      // after the Clear.
      switch(system.QuadraLShelving())
      {
      case QuadraLSystem.QuadraLShelvingEnum.CabinetStyle:
        // Cabinet style uses eight fixed heights, 67 to 88 in steps of 3.
        choices.AvailableHeights.Add(67);
        choices.AvailableHeights.Add(70);
        choices.AvailableHeights.Add(73);
        choices.AvailableHeights.Add(76);
        choices.AvailableHeights.Add(79);
        choices.AvailableHeights.Add(82);
        choices.AvailableHeights.Add(85);
        choices.AvailableHeights.Add(88);
        break;
      case QuadraLSystem.QuadraLShelvingEnum.SmartShelf:
        // Smart shelf takes whatever heights the system's shelving object reports.
        choices.AvailableHeights.AddRange(system.Shelving().GetAvailableHeights());
        break;
      }
    }

    public static void InitializeAvailableSectionWidths(QuadraLSystem system, SystemChoices choices)
    {
      choices.AvailableSectionWidths.Clear();
      // Six fixed widths, the same for every shelving kind; 39.375 is the only fractional one.
      choices.AvailableSectionWidths.Add(24);
      choices.AvailableSectionWidths.Add(30);
      choices.AvailableSectionWidths.Add(36);
      choices.AvailableSectionWidths.Add(39.375f);
      choices.AvailableSectionWidths.Add(42);
      choices.AvailableSectionWidths.Add(48);
    }

    public static void InitializeAvailableShelfDepths(QuadraLSystem system, SystemChoices choices)
    {
      choices.AvailableShelfDepths.Clear();
      // Six fixed depths from 10 to 18, whatever the shelving kind.
      choices.AvailableShelfDepths.Add(10);
      choices.AvailableShelfDepths.Add(12);
      choices.AvailableShelfDepths.Add(13);
      choices.AvailableShelfDepths.Add(15);
      choices.AvailableShelfDepths.Add(16);
      choices.AvailableShelfDepths.Add(18);
    }
    #endregion
  }
}
