/*
 * Defines the data behind electrical options for mobile systems. ElectricalOptionsProperty binds
 * most fields of an ElectricalOptionsEx, by name, as Property objects. ElectricalModuleDescription
 * sorts an ordered list of rows into aisles (no carriages), mobile rows (any mobile carriage) and
 * fixed rows (any non-mobile carriage), then derives widths, counts and limits from them. A row
 * holding both kinds of carriage counts as both mobile and fixed. ElectricalOptions and
 * ElectricalOptionsEx are plain option holders whose defaults come from their field initializers.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using Utils.Core;
using Tortatia.Products.Shared;
using Utils.Data;

namespace Tortatia.MoSystems.Electrical
{
  /// <summary>
  /// All electrical property.
  /// </summary>
  public class ElectricalOptionsProperty
  {
    public Property<bool> AlarmInterface;
    public Property<bool> EPulseMobile;
    public Property<int> EPulseLicenseCount;
    public Property<bool> FloorLockingPin;
    public Property<bool> HingedPanel;
    public Property<bool> HumanPresenceDetector;
    public Property<ElectricalOptionsEx.InfraRedEnum> InfraRed;
    public Property<bool> LEDGuard;
    public Property<ElectricalOptionsEx.ControlEnum> MasterControl;
    public Property<bool> MasterLeft;
    public Property<bool> MechanicalFloorLockingDevice;
    public Property<bool> OverHeadLight;
    public Property<bool> PeopleCounter;
    public Property<bool> LoomWireRaceway;
    public Property<ElectricalOptionsEx.PowerPosEnum> PowerPos;
    public Property<bool> Ratchet;
    public Property<bool> RemoteControl;
    public Property<ElectricalOptionsEx.ScissorArmEnum> ScissorArm;
    public Property<ElectricalOptionsEx.ControlEnum> SecondaryControl;
    public Property<ElectricalOptionsEx.SecurityLevelEnum> SecurityLevel;
    public Property<bool> UPS;

    /// <summary>
    /// Each string names the ElectricalOptionsEx field of the same name, so renaming a field there
    /// means updating its string here. EPulse, PowerTrack and ShownWarningLEDGuard get no property.
    /// </summary>
    public ElectricalOptionsProperty(ElectricalOptionsEx options)
    {
      this.PowerPos = FieldProperty<ElectricalOptionsEx.PowerPosEnum>.Create(options, "PowerPos");
      this.MasterLeft = FieldProperty<bool>.Create(options, "MasterLeft");
      this.MasterControl = FieldProperty<ElectricalOptionsEx.ControlEnum>.Create(options, "MasterControl");
      this.SecondaryControl = FieldProperty<ElectricalOptionsEx.ControlEnum>.Create(options, "SecondaryControl");
      this.SecurityLevel = FieldProperty<ElectricalOptionsEx.SecurityLevelEnum>.Create(options, "SecurityLevel");
      this.LEDGuard = FieldProperty<bool>.Create(options, "LEDGuard");
      this.InfraRed = FieldProperty<ElectricalOptionsEx.InfraRedEnum>.Create(options, "InfraRed");
      this.PeopleCounter = FieldProperty<bool>.Create(options, "PeopleCounter");
      this.HumanPresenceDetector = FieldProperty<bool>.Create(options, "HumanPresenceDetector");
      this.ScissorArm = FieldProperty<ElectricalOptionsEx.ScissorArmEnum>.Create(options, "ScissorArm");
      this.Ratchet = FieldProperty<bool>.Create(options, "Ratchet");
      this.UPS = FieldProperty<bool>.Create(options, "UPS");
      this.FloorLockingPin = FieldProperty<bool>.Create(options, "FloorLockingPin");
      this.MechanicalFloorLockingDevice = FieldProperty<bool>.Create(options, "MechanicalFloorLockingDevice");
      this.AlarmInterface = FieldProperty<bool>.Create(options, "AlarmInterface");
      this.OverHeadLight = FieldProperty<bool>.Create(options, "OverHeadLight");
      this.RemoteControl = FieldProperty<bool>.Create(options, "RemoteControl");
      this.HingedPanel = FieldProperty<bool>.Create(options, "HingedPanel");
      this.LoomWireRaceway = FieldProperty<bool>.Create(options, "LoomWireRaceway");
      this.EPulseMobile = FieldProperty<bool>.Create(options, "EPulseMobile");
      this.EPulseLicenseCount = FieldProperty<int>.Create(options, "EPulseLicenseCount");
    }
  }

  /// <summary>
  /// Description for electrical module.
  /// </summary>
  public class ElectricalModuleDescription
  {
    /// <summary>
    /// Row order matters: HasFixeLeft looks at the first carriage row, and GetGroupCarriages looks
    /// at the last.
    /// </summary>
    public GenericCollection<Row> Rows = new GenericCollection<Row>();

    /// <summary>
    /// Return true if we can add new carriage.
    /// </summary>
    public bool CanAdd(Row Row)
    {
      // Refuses a row only when some mobile row already exists and the given row holds a
      // non-mobile carriage.
      if (HasMobile() && IsFixe(Row))
        return false;
      return true;
    }
    /// <summary>
    /// Return the length of the mobile carriage.
    /// </summary>
    public float FeetLength()
    {
      // Measures only the first carriage of the first mobile row, and returns 0 when there is no
      // such carriage.
      Row Mobile = GetMobiles().First;
      if (Mobile == null)
        return 0;
      if (Mobile.Carriages.First != null)
        return new CarriageLength(Mobile.Carriages.First).FeetLength;
      return 0;
    }
    public GenericCollection<Row> GetAisles()
    {
      // Aisles are rows with no carriages, kept in their original order.
      GenericCollection<Row> aisles = new GenericCollection<Row>();
      foreach (Row row in Rows)
      {
        if (IsAisle(row))
          aisles.Add(row);
      }
      return aisles;
    }
    public float GetAislesWidth()
    {
      // Returns 0 when there are no aisles.
      return GetAisles().Sum(x => x.Width);
    }
    public GenericCollection<Row> GetCarriages()
    {
      // Filters on the row's own IsAisle flag, not on the carriage-count test used by GetAisles.
      GenericCollection<Row> result = new GenericCollection<Row>();
      foreach (Row row in Rows)
      {
        if (!row.IsAisle)
          result.Add(row);
      }
      return result;
    }
    public GenericCollection<Row> GetGroupCarriages()
    {
      // Drops a trailing row that holds a fixed carriage; for rows fixed, mobile, mobile, fixed,
      // only the first three remain.
      GenericCollection<Row> carriages = GetCarriages();
      if (IsFixe(carriages.Last))
        carriages.Remove(carriages.Last);
      return carriages;
    }
    /// <summary>
    /// Return the maximum mobile count, based on the length of the carriage.
    /// </summary>
    public int GetMaxMobileCount()
    {
      // Receives 0 feet when there is no mobile carriage.
      return ElectricalMotor.GetMobileCountMax(FeetLength());
    }
    /// <summary>
    /// Return the smallest mobile carriage we have.
    /// </summary>
    public float GetMinCarriageWidth()
    {
      // Stays at float.MaxValue when no mobile carriage exists, so callers must check for that
      // value before using the width.
      float w = float.MaxValue;
      foreach (Row Row in GetMobiles())
      {
        foreach (Carriage Carriage in Row.Carriages)
          w = System.Math.Min(w, Carriage.GetCarriageWidth());
      }
      return w;
    }
    public GenericCollection<Row> GetMobiles()
    {
      GenericCollection<Row> mobiles = new GenericCollection<Row>();
      foreach (Row row in Rows)
      {
        if (IsMobile(row))
          mobiles.Add(row);
      }
      return mobiles;
    }
    public bool HasFixeLeft()
    {
      // Looks at the first non-aisle row only and applies the same test as IsFixe.
      Row first = GetCarriages().First;
      if (first == null)
        return false;
      foreach (Carriage Carriage in first.Carriages)
      {
        if (!Carriage.IsMobile)
          return true;
      }
      return false;
    }
    /// <summary>
    /// Return true if we have a mobile row.
    /// </summary>
    public bool HasMobile()
    {
      foreach (Row row in Rows)
      {
        if (IsMobile(row))
          return true;
      }
      return false;
    }
    /// <summary>
    /// Return true if the row holds a carriage that is not mobile.
    /// </summary>
    public bool IsFixe(Row Row)
    {
      // True as soon as any carriage in the row is not mobile; an empty row returns false.
      foreach (Carriage Carriage in Row.Carriages)
      {
        if (!Carriage.IsMobile)
          return true;
      }
      return false;
    }
    private bool IsAisle(Row Row)
    {
      return Row.Carriages.Count == 0;
    }
    /// <summary>
    /// True as soon as any carriage in the row is mobile, so a mixed row also passes IsFixe.
    /// </summary>
    private bool IsMobile(Row Row)
    {
      foreach (Carriage Carriage in Row.Carriages)
      {
        if (Carriage.IsMobile)
          return true;
      }
      return false;
    }
  }


  public class ElectricalOptions
  {
    public enum AutoFeatureEnum { None, CustumerAlarmInterface, InternalTimer, InternalClock };
    public enum EntrySensorsEnum { None, EntrySensor, PersonCounter };
    public enum FootLevelIREnum { OneSide, TwoSide, None };
    public enum KeyPadEnum { OneMasterDigiKeyPadOnly, OneMasterDigiKeyPadStandardSlaves, AllDigiKeyPads };
    public enum ProximityEnum { Magnetic, InfraRed, None };
    public enum SecurityEnum { None, Mechanical, ElectroMechanical };

    public AutoFeatureEnum AutoParkFeature;
    public AutoFeatureEnum AutoSpacingFeature;
    public EntrySensorsEnum EntrySensors;
    /// <summary>
    /// Defaults: two-side foot-level IR, human detector, yellow IR strip, master on the left,
    /// ratchet and SmartTrack are on, with InfraRed proximity. All other fields start at false or
    /// the first enum member.
    /// </summary>
    public FootLevelIREnum FootLevelIR = FootLevelIREnum.TwoSide;
    public bool HingedFrontPanels;
    public bool HumanDetector = true;
    public bool IRBeamYellowStrip = true;
    public bool IsMasterLeft = true;
    public KeyPadEnum KeyPad;
    public bool LEDGuard;
    public bool OverheadLighting;
    public bool PINAccessControl;
    public ProximityEnum Proximity = ProximityEnum.InfraRed;
    public bool Ratchet = true;
    public SecurityEnum Security;
    public bool SmartTrack = true;
    public bool Updated;
    public bool UPS;
    public bool WideAisles;
    public bool WireRaceways;

  }


  public class ElectricalOptionsEx
  {
    /// <summary>
    /// Label constant for the electrical options.
    /// </summary>
    public const string Label = "ELECTRICAL";

    public enum ControlEnum { None, Standard, PIN_LCD, LCD, TouchScreen }
    public enum InfraRedEnum { None, OneSide, BothSide }
    public enum PowerPosEnum { Left, Right }
    public enum ScissorArmEnum { Size_0to60, Size_60to80, Size_80to96 }
    /// <summary>
    /// Fields of these enum types with no initializer start at the first member: Unkown,
    /// Size_0to60, Left and None.
    /// </summary>
    public enum SecurityLevelEnum { Unkown, Basic, Intermediate, Advanced }
    public enum SystemEnum { SafeAisle, QuadraMobilePowered }

    public bool AlarmInterface;
    public bool EPulse;
    public bool EPulseMobile;
    public int EPulseLicenseCount;
    public bool FloorLockingPin;
    public bool HingedPanel;
    public bool HumanPresenceDetector;
    public InfraRedEnum InfraRed;
    public bool LEDGuard;
    public bool ShownWarningLEDGuard;
    /// <summary>
    /// Set only through SetSystem.
    /// </summary>
    BaseSystem currentSystem;
    public bool MechanicalFloorLockingDevice;
    /// <summary>
    /// Defaults: master control PIN_LCD, secondary control LCD and master on the left; the other
    /// fields start at false or 0.
    /// </summary>
    public ControlEnum MasterControl = ControlEnum.PIN_LCD;
    public bool MasterLeft = true;
    public bool OverHeadLight;
    public bool PeopleCounter;
    public PowerPosEnum PowerPos;
    public bool PowerTrack;
    public bool LoomWireRaceway;
    public bool Ratchet;
    public bool RemoteControl;
    public ScissorArmEnum ScissorArm;
    public ControlEnum SecondaryControl = ControlEnum.LCD;
    public SecurityLevelEnum SecurityLevel;
    public bool UPS;

    public void SetSystem(BaseSystem system)
    {
      currentSystem = system;
    }
  }

}
