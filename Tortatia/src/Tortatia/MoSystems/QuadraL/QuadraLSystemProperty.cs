/*
 * Exposes a QuadraL system's settings as bindable properties and keeps the section count choices
 * consistent. The constructor binds each property to a named field of the system, wraps the four
 * section lists, then applies the rules. Update rebuilds the allowed counts for the mobile and
 * floor sections from the fixed section count and the shelving name. It reruns whenever either of
 * these changes.
 */
using Tortatia.Products.Shared;
using Utils.Data;
using static Tortatia.MoSystems.QuadraL.QuadraLSystem;

namespace Tortatia.MoSystems.QuadraL
{
  public class QuadraLSystemProperty : GenericSystemProperty
  {
    private readonly QuadraLSystem CurrentSystem;

    public Property<string> Color;

    public Property<QuadraLDoorsEnum> Doors;

    public Property<bool> FloorLock;

    public Property<bool> MobileB;

    public Property<bool> PanelFixedBack;

    public Property<bool> PanelFixedLateral;

    public Property<bool> PanelMobileBack;

    public Property<bool> PanelMobileLateral;

    public Property<QuadraLRailsEnum> Rails;

    public QuadraLSectionsProperty SectionsFixed;

    public QuadraLSectionsProperty SectionsFloor;

    public QuadraLSectionsProperty SectionsMobileA;

    public QuadraLSectionsProperty SectionsMobileB;

    public QuadraLSystemProperty(QuadraLSystem system) : base(system)
    {
      CurrentSystem = system;

      Doors = FieldProperty<QuadraLDoorsEnum>.Create(CurrentSystem, "Doors");
      Doors.Add(QuadraLDoorsEnum.None, "None");
      Doors.Add(QuadraLDoorsEnum.Front, "Front");
      Doors.Add(QuadraLDoorsEnum.Custom, "Custom");
      Doors.Add(QuadraLDoorsEnum.All, "All");

      Rails = FieldProperty<QuadraLRailsEnum>.Create(CurrentSystem, "QuadraLRails");
      Rails.Add(QuadraLRailsEnum.Standard, "Standard");

      // Color binds to the system's color option object rather than to the system, and takes its
      // choices from the shared color chart.
      Color = FieldProperty<string>.Create(CurrentSystem.ColorOption, "System");
      Color.SetChoices(Tortatia.MoMoney.ColorChart.ColorChoices);

      FloorLock = FieldProperty<bool>.Create(CurrentSystem, "LockKey");
      MobileB = FieldProperty<bool>.Create(CurrentSystem, "MobileB");

      PanelFixedLateral = FieldProperty<bool>.Create(CurrentSystem, "FixedLateralPanel");
      PanelFixedBack = FieldProperty<bool>.Create(CurrentSystem, "FixedBackPanel");
      PanelMobileLateral = FieldProperty<bool>.Create(CurrentSystem, "MobileLateralPanel");
      PanelMobileBack = FieldProperty<bool>.Create(CurrentSystem, "MobileBackPanel");

      SectionsFixed = new QuadraLSectionsProperty(CurrentSystem, CurrentSystem.SectionsFixed, null);
      SectionsMobileA = new QuadraLSectionsProperty(CurrentSystem, CurrentSystem.SectionsMobileA, null);
      // Only the MobileB section wrapper receives the MobileB property; the other wrappers get
      // null.
      SectionsMobileB = new QuadraLSectionsProperty(CurrentSystem, CurrentSystem.SectionsMobileB, MobileB);
      SectionsFloor = new QuadraLSectionsProperty(CurrentSystem, CurrentSystem.Floor, null);

      InitializeRules();
    }

    private void InitializeRules()
    {
      // Runs once before subscribing, so the choices are valid from construction and not only
      // after the first change.
      Update();
      SectionsFixed.Count.Changed += a => Update();
      Shelving.Changed += a => Update();
    }

    private void Update()
    {
      var count = SectionsFixed.Count.Value;
      // Any shelving other than "CabinetStyle" takes the else branch. Example with four fixed
      // sections: cabinet style allows exactly 3 for both mobile groups and 4 for floor; otherwise
      // the mobile groups allow 1 to 3 and floor allows 4.
      if (Shelving.Value == "CabinetStyle")
      {
        SectionsMobileB.Visible.Value = true;
        SectionsFloor.Visible.Value = false;
        UpdateMobile(SectionsMobileA, count - 1, count - 1);
        UpdateMobile(SectionsMobileB, count - 1, count - 1);
        UpdateMobile(SectionsFloor, count, count);
      }
      else
      {
        SectionsMobileB.Visible.Value = false;
        SectionsFloor.Visible.Value = true;
        // With one fixed section the range 1 to 0 is empty, so the mobile groups get no choices.
        UpdateMobile(SectionsMobileA, 1, count - 1);
        UpdateMobile(SectionsMobileB, 1, count - 1);
        UpdateMobile(SectionsFloor, count, count);
      }
      SectionsMobileB.Update();
      SectionsFloor.Update();
    }

    private void UpdateMobile(QuadraLSectionsProperty section, int min, int max)
    {
      section.Count.Choices.Clear();
      for (int i = min; i <= max; i++)
        section.Count.Add(i, i.ToString());
      section.Count.UpdateChoices();
    }
  }
}
