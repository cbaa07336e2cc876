/*
 * Turns a project into report data and price figures. MoMoneySystemData and MoMoneySystemsData
 * each add one table to a DataSet in Initialize and then fill it from the project in Fill, so
 * Initialize must run first. PaintUpCharge totals painted material prices by base color when it is
 * constructed, then derives up-charges from those totals and writes a trace into a shared
 * StringBuilder. PriceConverterService keeps static discount-level state that SetDiscountLevel
 * loads from MoMoneyProvider and that ConvertPrice and UnConvertPrice read. The remaining classes
 * are plain data holders with a few derived properties and lookups.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Windows.Forms;
using System.Data.Common;
using System.Data;
using System.Text;
using System.Diagnostics;
using Newtonsoft.Json;
using Tortatia.MoDesigner.Scripting;
using Foundation;
using Utils.Core;
using System.Linq;
using Tortatia.MoDraw.Main;
using Tortatia.MoClient;
using Tortatia.MoMoney.Products;
using Tortatia.Products.Shared;
using Newtonsoft.Json.Converters;
using Serilog;

namespace Tortatia.MoMoney
{
  public class MoMoneySystemData
  {
    /// <summary>
    /// Null until Initialize adds the table to a DataSet; Fill and GetDataTable depend on that
    /// having happened.
    /// </summary>
    private DataTable _table;
    private readonly Project _project;

    public MoMoneySystemData(Project project)
    {
      _project = project;
    }

    public void Fill()
    {
      // Ids start at 0 and follow the order of GetMainSystems, so they are row positions rather
      // than stable system identifiers.
      var id = 0;
      foreach (var systemRef in _project.GetMainSystems())
      {
        var row = _table.NewRow();
        row["id"] = id;
        row["name"] = systemRef.GetName();

        // Each setter returns early when its product kind does not apply, leaving its columns as
        // DBNull; a row is therefore filled only by whichever option sets match the system.
        SetElectricalOptions(systemRef, row);
        SetSafeRakOptions(systemRef, row);
        SetSafeRak2Options(systemRef, row);

        _table.Rows.Add(row);

        id++;
      }
    }

    public DataTable GetDataTable()
    {
      return _table;
    }

    public static string GetTableName()
    {
      return "system";
    }

    public void Initialize(DataSet dataset)
    {
      // Adding a second table with the same name to one DataSet throws, so Initialize should run
      // once per DataSet.
      _table = dataset.Tables.Add(GetTableName());
      _table.Columns.Add("id", typeof(int));
      _table.Columns.Add("name", typeof(string));

      _table.Columns.Add("electrical", typeof(bool));
      _table.Columns.Add("elec_opt_powerpos", typeof(string));
      _table.Columns.Add("elec_opt_mastercontrol", typeof(string));
      _table.Columns.Add("elec_opt_secondarycontrol", typeof(string));
      _table.Columns.Add("elec_opt_ledguard", typeof(bool));
      _table.Columns.Add("elec_opt_infrared", typeof(string));
      _table.Columns.Add("elec_opt_peoplecounter", typeof(bool));
      _table.Columns.Add("elec_opt_humanpresencedetector", typeof(bool));
      _table.Columns.Add("elec_opt_scissorarm", typeof(string));
      _table.Columns.Add("elec_opt_powertrack", typeof(bool));
      _table.Columns.Add("elec_opt_ratchet", typeof(bool));
      _table.Columns.Add("elec_opt_ups", typeof(bool));
      _table.Columns.Add("elec_opt_floorlockingpin", typeof(bool));
      _table.Columns.Add("elec_opt_alarminterface", typeof(bool));
      _table.Columns.Add("elec_opt_mechanicalfloorlockingdevice", typeof(bool));
      _table.Columns.Add("elec_opt_overheadlight", typeof(bool));
      _table.Columns.Add("elec_opt_dualaccess", typeof(bool));

      _table.Columns.Add("saferak", typeof(bool));
      _table.Columns.Add("saferak_opt_floorlevelsafetysweep", typeof(bool));
      _table.Columns.Add("saferak_opt_carriagelength70plus", typeof(bool));
      _table.Columns.Add("saferak_opt_frontlightcurtain", typeof(bool));
      _table.Columns.Add("saferak_opt_rearlightcurtain", typeof(bool));
      _table.Columns.Add("saferak_opt_curtainposts", typeof(int));
      _table.Columns.Add("saferak_opt_laddersafetykeyswitch", typeof(bool));
      _table.Columns.Add("saferak_opt_industrialplc", typeof(bool));
      _table.Columns.Add("saferak_opt_inaisleemergencystop", typeof(bool));
      _table.Columns.Add("saferak_opt_ledguardsafety", typeof(bool));
      _table.Columns.Add("saferak_opt_ratchet", typeof(bool));
      _table.Columns.Add("saferak_opt_securityperimeter", typeof(bool));
      _table.Columns.Add("saferak_opt_alarminterface", typeof(bool));
      _table.Columns.Add("saferak_opt_epulse", typeof(bool));
      _table.Columns.Add("saferak_opt_remotecontrol", typeof(bool));
      _table.Columns.Add("saferak_opt_remotecontrol_type", typeof(string));
      _table.Columns.Add("saferak_opt_remotecontrol_qty", typeof(int));
      _table.Columns.Add("saferak_opt_dualaccess", typeof(bool));
      _table.Columns.Add("saferak_opt_laseralignementkit", typeof(bool));
    }

    private static void SetElectricalOptions(SystemRef systemRef, DataRow row)
    {
      // The as-cast passes null when the system is not a BaseSystem; a null result from
      // GetElectricalOptions skips every electrical column, including the "electrical" flag, which
      // stays DBNull rather than false.
      var options = Tortatia.MoSystems.Electrical.ElectricalOptionsCommand.GetElectricalOptions(systemRef.SystemTortatia as BaseSystem);
      if (options == null) return;
      
      row["electrical"] = true;
      row["elec_opt_powerpos"] = Tortatia.MoSystems.Electrical.ElectricalOptionsCommand.GetDescription(options.PowerPos);
      // The master control is passed twice; the secondary control on the next line is also
      // described against the master control.
      row["elec_opt_mastercontrol"] = Tortatia.MoSystems.Electrical.ElectricalOptionsCommand.GetDescription(options.MasterControl, options.MasterControl);
      row["elec_opt_secondarycontrol"] = Tortatia.MoSystems.Electrical.ElectricalOptionsCommand.GetDescription(options.MasterControl, options.SecondaryControl);
      row["elec_opt_ledguard"] = options.LEDGuard;
      row["elec_opt_infrared"] = Tortatia.MoSystems.Electrical.ElectricalOptionsCommand.GetDescription(options.InfraRed);
      row["elec_opt_peoplecounter"] = options.PeopleCounter;
      row["elec_opt_humanpresencedetector"] = options.HumanPresenceDetector;
      row["elec_opt_scissorarm"] = Tortatia.MoSystems.Electrical.ElectricalOptionsCommand.GetDescription(options.ScissorArm);
      row["elec_opt_powertrack"] = options.PowerTrack;
      row["elec_opt_ratchet"] = options.Ratchet;
      row["elec_opt_ups"] = options.UPS;
      row["elec_opt_floorlockingpin"] = options.FloorLockingPin;
      row["elec_opt_alarminterface"] = options.AlarmInterface;
      row["elec_opt_mechanicalfloorlockingdevice"] = options.MechanicalFloorLockingDevice;
      row["elec_opt_overheadlight"] = options.OverHeadLight;
      // Dual access is read from the system's general options, not from the electrical options.
      // The direct cast assumes that SystemTortatia is a BaseSystem whenever options were found.
      row["elec_opt_dualaccess"] = ((BaseSystem)systemRef.SystemTortatia).GeneralOption.DualAccess;
    }

    private static void SetSafeRakOptions(SystemRef systemRef, DataRow row)
    {
      // The system must be an ExtensionSystem whose product is a first-generation SafeRAK;
      // SetSafeRak2Options does the same check for SafeRAKGen2 and fills the same columns.
      var safeRak = (systemRef.SystemTortatia as ExtensionSystem)?.GetProduct() as Tortatia.SafeRAK.SafeRAK;
      if (safeRak == null) return;

      row.SetField("saferak", true);
      // Floor-level sweep, front light curtain and ratchet are written as true and the rear light
      // curtain as false for every matching system, regardless of the product's settings.
      row.SetField("saferak_opt_floorlevelsafetysweep", true);
      // The column is set when the carriage length is strictly greater than 840; a length of
      // exactly 840 gives false.
      row.SetField("saferak_opt_carriagelength70plus", safeRak.GetCarriageLength() > 840);
      row.SetField("saferak_opt_frontlightcurtain", true);
      row.SetField("saferak_opt_rearlightcurtain", false);
      row.SetField("saferak_opt_curtainposts", safeRak.GetCurtainPostsCount());
      row.SetField("saferak_opt_laddersafetykeyswitch", safeRak.LadderSecurityKeyswitch);
      row.SetField("saferak_opt_industrialplc", safeRak.IndustrialPLC);
      row.SetField("saferak_opt_inaisleemergencystop", safeRak.InAisleEStop);
      row.SetField("saferak_opt_ledguardsafety", safeRak.LEDGuard);
      row.SetField("saferak_opt_ratchet", true);
      row.SetField("saferak_opt_securityperimeter", safeRak.SecurityPerimeter);
      row.SetField("saferak_opt_alarminterface", safeRak.AlarmInterface);
      row.SetField("saferak_opt_epulse", safeRak.EPulseLicenseCount > 0);
      // RemoteControl holds a quantity, so any count above zero sets the flag; the type text is
      // written even when the quantity is zero.
      row.SetField("saferak_opt_remotecontrol", safeRak.RemoteControl > 0);
      row.SetField("saferak_opt_remotecontrol_type", safeRak.IndustrialRuggedRemoteControl ? "Industrial" : "Commercial");
      row.SetField("saferak_opt_remotecontrol_qty", safeRak.RemoteControl);
      row.SetField("saferak_opt_dualaccess", safeRak.DualAccess);
      row.SetField("saferak_opt_laseralignementkit", safeRak.LaserAlignment);
    }
    
    private static void SetSafeRak2Options(SystemRef systemRef, DataRow row)
    {
      // Same mapping as SetSafeRakOptions, but applied to second-generation products.
      var safeRak = (systemRef.SystemTortatia as ExtensionSystem)?.GetProduct() as Tortatia.Products.SafeRAK2.SafeRAKGen2;
      if (safeRak == null) return;

      row.SetField("saferak", true);
      row.SetField("saferak_opt_floorlevelsafetysweep", true);
      row.SetField("saferak_opt_carriagelength70plus", safeRak.GetCarriageLength() > 840);
      row.SetField("saferak_opt_frontlightcurtain", true);
      row.SetField("saferak_opt_rearlightcurtain", false);
      row.SetField("saferak_opt_curtainposts", safeRak.GetCurtainPostsCount());
      row.SetField("saferak_opt_laddersafetykeyswitch", safeRak.LadderSecurityKeyswitch);
      row.SetField("saferak_opt_industrialplc", safeRak.IndustrialPLC);
      row.SetField("saferak_opt_inaisleemergencystop", safeRak.InAisleEStop);
      row.SetField("saferak_opt_ledguardsafety", safeRak.LEDGuard);
      row.SetField("saferak_opt_ratchet", true);
      row.SetField("saferak_opt_securityperimeter", safeRak.SecurityPerimeter);
      row.SetField("saferak_opt_alarminterface", safeRak.AlarmInterface);
      row.SetField("saferak_opt_epulse", safeRak.EPulseLicenseCount > 0);
      row.SetField("saferak_opt_remotecontrol", safeRak.RemoteControl > 0);
      row.SetField("saferak_opt_remotecontrol_type", safeRak.IndustrialRuggedRemoteControl ? "Industrial" : "Commercial");
      row.SetField("saferak_opt_remotecontrol_qty", safeRak.RemoteControl);
      row.SetField("saferak_opt_dualaccess", safeRak.DualAccess);
      row.SetField("saferak_opt_laseralignementkit", safeRak.LaserAlignment);
    }
  }

  public class MoMoneySystemsData
  {
    private DataTable _table;
    private readonly Project _currentProject;

    public MoMoneySystemsData(Project project)
    {
      _currentProject = project;
    }

    public void Fill()
    {
      // Items come from the BOM, not from the systems list, so the row count equals the number of
      // distinct system names found in the materials.
      foreach (var item in GetItems(_currentProject.BOM))
      {
        var row = _table.NewRow();
        row["system"] = item.SystemName;
        // Weight is stored as text formatted for the document culture, so this column is not
        // sortable or summable as a number.
        row["weight"] = Unit.FormatWeight((float)item.Weight, Globalization.GetDocumentCulture());
        row["listprice"] = item.ListPrice;
        row["netprice"] = item.NetPrice;
        row["discount"] = item.Discount;
        row["discountedprice"] = item.DiscountedPrice;
        row["steelsurcharge"] = item.SteelSurcharge;
        row["total"] = item.Total;

        _table.Rows.Add(row);
      }
    }

    public DataTable GetDataTable()
    {
      return _table;
    }

    public static string GetTableName()
    {
      return "systems";
    }

    public void Initialize(DataSet dataset)
    {
      _table = dataset.Tables.Add(GetTableName());
      // The "system" column has no type argument and defaults to string.
      _table.Columns.Add("system");
      _table.Columns.Add("weight", typeof(string));
      _table.Columns.Add("listprice", typeof(decimal));
      _table.Columns.Add("netprice", typeof(decimal));
      _table.Columns.Add("discount", typeof(decimal));
      _table.Columns.Add("discountedprice", typeof(decimal));
      _table.Columns.Add("total", typeof(decimal));
      _table.Columns.Add("steelsurcharge", typeof(decimal));
    }

    /// <summary>
    /// Evaluated lazily: each enumeration walks the BOM again and recomputes every total.
    /// </summary>
    public static IEnumerable<Item> FromProject(Project project)
    {
      return GetItems(project.BOM);
    }

    /// <summary>
    /// Pairs a BOM material with the system heading it falls under, and splits its price into list
    /// or net depending on whether it is resold.
    /// </summary>
    private class NamedMaterial
    {
      public Material Material;
      public string SystemName;

      public float ListPrice
      {
        get
        {
          // Non-resold materials count toward the discountable list price, and resold ones count
          // toward the net price below, so each material contributes to exactly one of the two.
          if (!Material.IsResell()) return Material.TotalPrice();
          return 0;
        }
      }

      public float NetPrice
      {
        get
        {
          if (!Material.IsResell()) return 0;
          return Material.TotalPrice();
        }
      }
    }

    /// <summary>
    /// Walks the materials in order and tags each one with the most recent level-2 comment whose
    /// description is non-empty; the heading row itself is tagged with its own name.
    /// </summary>
    private static IEnumerable<NamedMaterial> GetNamedMaterials(BOM quote)
    {
      string currentSystemName = null;
      var result = new List<NamedMaterial>();
      foreach (var mat in quote.Materials)
      {
        // An empty description at level 2 does not reset the name, so the following materials stay
        // under the previous heading.
        if (mat.CommentLevel == 2 && mat.Description != "")
        {
          currentSystemName = mat.Description;
        }
        result.Add(new NamedMaterial
        {
          Material = mat,
          SystemName = currentSystemName
        });
      }
      return result;
    }

    private static IEnumerable<Item> GetItems(BOM quote)
    {
      // Materials before the first heading have a null name and are dropped here. GroupBy merges
      // sections that share a name even if they are far apart, and keeps the groups in order of
      // first appearance.
      var materialsBySystem = GetNamedMaterials(quote).Where(x => !string.IsNullOrEmpty(x.SystemName)).GroupBy(x => x.SystemName);

      foreach (var group in materialsBySystem)
      {
        var totalListPrice = group.Sum(x => x.ListPrice);
        var totalWeight = group.Sum(x => x.Material.TotalWeight());
        var totalNetPrice = group.Sum(x => x.NetPrice);

        // Only the list price goes through the quote discount; net price and steel surcharge are
        // added undiscounted.
        var discountedPrice = quote.GetDiscountedPrice(totalListPrice);
        var steelSurcharge = group.Sum(x => x.Material.GetSteelSurcharge(quote.SteelSurchargePerLb));

        // For example, a discounted price of 600 plus 200 net and 50 surcharge gives a total of
        // 850.
        var total = discountedPrice + totalNetPrice + steelSurcharge;

        yield return new Item
        {
          SystemName = group.Key,
          Weight = totalWeight,
          ListPrice = totalListPrice,
          NetPrice = totalNetPrice,
          Discount = quote.GlobalDiscount(),
          DiscountedPrice = discountedPrice,
          SteelSurcharge = steelSurcharge,
          Total = total
        };
      }
    }

    public class Item
    {
      public string SystemName { get; set; }
      public double Weight { get; set; }
      public double ListPrice { get; set; }
      public double NetPrice { get; set; }
      public double Discount { get; set; }
      public double DiscountedPrice { get; set; }
      public double SteelSurcharge { get; set; }
      public double Total { get; set; }
    }
  }

  public class PaintUpCharge
  {
    protected readonly BOM Quote;
    /// <summary>
    /// Keyed by base color; each value is the discounted price of all painted leaf materials in
    /// that color, rebuilt by Compute.
    /// </summary>
    protected Dictionary<string, float> ColorSums = new Dictionary<string, float>();
    /// <summary>
    /// Trace text that each Sum method appends to; only Sum clears it, so calling the individual
    /// methods directly adds to the previous trace.
    /// </summary>
    protected StringBuilder Debug = new StringBuilder();

    public PaintUpCharge(BOM quote)
    {
      Quote = quote;

      // The color totals are built once here; later BOM changes take effect only after Compute is
      // called again.
      Compute();
    }

    public string DebugString()
    {
      return Debug.ToString();
    }

    public void Compute()
    {
      ColorSums = new Dictionary<string, float>();
      // The top level starts with a multiplier of 1; nested levels multiply it by each parent's
      // Count.
      ComputeColorSums(1, Quote.Materials, ColorSums, Quote.GlobalDiscount());
    }

    public float DiscontinuedColorSum()
    {
      Debug.AppendLine("Discontinued Color");
      Debug.AppendLine();
      float sum = 0;
      foreach (var color in ColorSums.Keys)
      {
        if (IsDiscontinued(color))
        {
          // The charge is 5 percent of the color's total with a floor of 200: a 3000 total gives
          // 150, raised to 200, and a 6000 total gives 300.
          float s = Math.Max(200f, ColorSums[color] * 0.05f);
          sum += s;
          Debug.AppendLine("\t" + color);
        }
      }
      Debug.AppendLine();
      return MathService.Round(sum, 2);
    }

    public float ElectricalSum()
    {
      Debug.AppendLine("Electrical");
      Debug.AppendLine();
      // A flat 200 is charged when at least one qualifying electrical material exists; the loop
      // returns on the first match, so only that one is traced and extra matches do not add to the
      // charge.
      var materials = Quote.Materials.Where(IsElectricalMaterial);
      foreach (var material in materials)
      {
        Debug.AppendLine($"\t#{material.LineNum}\t{material.Product}\t{material.GetColor(Quote.ProjectColor)}");
        Debug.AppendLine();
        Debug.AppendLine("\t+200.00$");
        Debug.AppendLine();
        return 200f;
      }
      Debug.AppendLine("\t---");
      Debug.AppendLine();
      return 0f;
    }

    private bool IsElectricalMaterial(Material material)
    {
      var color = material.GetBaseColor(Quote.ProjectColor);
      var isElectrical = material.ContainsLabel("ELECTRICAL");
      var isPaint = material.IsPainted();
      // Both color tests compare the base color resolved against the project color, so a material
      // in either of the two named chart colors is excluded.
      var isAlmond = color != ColorChart.Black.Name;
      var isStandard = color != ColorChart.Default.Name;
      return isElectrical && isPaint && isAlmond && isStandard;
    }

    public float ExtraColorSum()
    {
      var basicColors = new List<string>();

      Debug.AppendLine("Extra Color");
      Debug.AppendLine();

      // Collects the distinct base colors of painted materials that are not carriage, handle or
      // electrical parts.
      var materials = Quote.Materials.Where(IsExtraColorMaterial);
      foreach (var material in materials)
      {
        var baseColor = material.GetBaseColor(Quote.ProjectColor);
        if (!basicColors.Contains(baseColor))
          basicColors.Add(baseColor);
      }
      // "FOLLOW" is removed before counting so that it never counts as a color of its own.
      basicColors.Remove("FOLLOW");

      if (basicColors.Count == 0)
      {
        return 0;
      }
      foreach (var color in basicColors)
      {
        Debug.AppendLine("\t" + color);
      }
      Debug.AppendLine();
      // The first color is free and each further one costs 200: three distinct colors give 200 × 2
      // = 400.
      return 200f * (basicColors.Count - 1);
    }

    private bool IsExtraColorMaterial(Material material)
    {
      if (!material.IsPainted()) return false;

      // With color management enabled, a material still in its default color is not treated as an
      // extra color.
      if (MoClientAccess.HasColorManagement)
      {
        if (material.GetColor(Quote.ProjectColor) == material.DefaultColor) return false;
      }

      if (material.ContainsLabel("CARRIAGE")) return false;
      if (material.ContainsLabel("HANDLE")) return false;
      if (material.ContainsLabel("ELECTRICAL")) return false;

      return true;
    }

    public float MetallicColorSum()
    {
      Debug.AppendLine("Metallic Color");
      Debug.AppendLine();
      float sum = 0;
      foreach (var color in ColorSums.Keys)
      {
        if (IsMetallic(color))
        {
          // Metallic colors cost a flat 10 percent with no floor: a 1500 total adds 150.
          float s = ColorSums[color] * 0.1f;
          sum += s;
          Debug.AppendLine($"\t{color}\t{ColorSums[color]:0.00} $");
        }
      }
      Debug.AppendLine();
      return MathService.Round(sum, 2);
    }

    public void Show()
    {
      PaintUpChargeForm f = new PaintUpChargeForm();
      f.Initialize(this);
      f.ShowDialog();
    }

    public float CustomColorSum()
    {
      Debug.AppendLine("Custom Color");
      Debug.AppendLine();
      float sum = 0;
      foreach (var color in ColorSums.Keys)
      {
        if (IsCustom(color))
        {
          // Custom colors cost 5 percent with a floor of 1000: a 12000 total gives 600, raised to
          // 1000.
          float s = Math.Max(1000f, ColorSums[color] * 0.05f);
          sum += s;
          Debug.AppendLine($"\t{color}\t{ColorSums[color]:0.00} $");
        }
      }
      Debug.AppendLine();
      return MathService.Round(sum, 2);
    }

    public float CustomMetallicColorSum()
    {
      Debug.AppendLine("Custom Metallic Color");
      Debug.AppendLine();
      float sum = 0;
      foreach (var color in ColorSums.Keys)
      {
        if (IsCustomMetallic(color))
        {
          // Custom metallic colors cost 10 percent with a floor of 1200: a 20000 total adds 2000.
          float s = Math.Max(1200f, ColorSums[color] * 0.10f);
          sum += s;
          Debug.AppendLine($"\t{color}\t{ColorSums[color]:0.00} $");
        }
      }
      Debug.AppendLine();
      return MathService.Round(sum, 2);
    }

    /// <summary>
    /// With color management, each classifier asks ColorListService; without it, each one falls
    /// back to the static ColorChart.
    /// </summary>
    private static bool IsDiscontinued(string color)
    {
      if (MoClientAccess.HasColorManagement)
      {
        return ColorListService.Instance.IsDiscontinued(color);
      }
      else
      {
        return ColorChart.IsDiscontinued(color);
      }
    }

    private static bool IsMetallic(string color)
    {
      if (MoClientAccess.HasColorManagement)
      {
        return ColorListService.Instance.GetSerie(color) == ColorListService.SerieMetallic;
      }
      else
      {
        return ColorChart.IsMetallic(color);
      }
    }

    private static bool IsCustom(string color)
    {
      if (MoClientAccess.HasColorManagement)
      {
        return ColorListService.Instance.GetSerie(color) == ColorListService.SerieCustom;
      }
      else
      {
        return ColorChart.IsCustom(color);
      }
    }

    private static bool IsCustomMetallic(string color)
    {
      if (MoClientAccess.HasColorManagement)
      {
        return ColorListService.Instance.GetSerie(color) == ColorListService.SerieCustomMetallic;
      }
      else
      {
        return ColorChart.IsCustomMetallic(color);
      }
    }

    public float Sum()
    {
      // Resets the trace so it shows only this computation; the order of the calls below sets the
      // order of sections in the trace.
      Debug = new StringBuilder();

      float sum = 0;
      sum += ElectricalSum();
      sum += ExtraColorSum();
      sum += MetallicColorSum();
      sum += CustomMetallicColorSum();
      sum += CustomColorSum();
      sum += DiscontinuedColorSum();
      return sum;
    }

    /// <summary>
    /// Top-level entry of the recursion; each material goes through the single-material overload
    /// with the current multiplier.
    /// </summary>
    private void ComputeColorSums(int count, Materials materials, Dictionary<string, float> sums, float globalDiscount)
    {
      foreach (var mat in materials)
      {
        ComputeColorSums(count, mat, sums, globalDiscount);
      }
    }

    private void ComputeColorSums(int count, Material material, Dictionary<string, float> sums, float globalDiscount)
    {
      // Only leaf materials are priced; a parent passes its Count down, so a child under a parent
      // with Count 3 adds the discounted price of 3 × its TotalPrice.
      if (material.SubMaterials.Count > 0)
      {
        ComputeColorSums(count * material.Count, material.SubMaterials, sums, globalDiscount);
      }
      else
      {
        if (material.IsPainted())
        {
          var color = material.GetBaseColor(Quote.ProjectColor);
          // The first painted leaf of a color creates its entry at 0 before adding.
          if (!sums.ContainsKey(color)) sums.Add(color, 0);
          // The discount is applied to each leaf separately and accumulated into that leaf's base
          // color.
          float mprice = Quote.GetDiscountedPrice(count * material.TotalPrice(), globalDiscount);
          sums[color] += mprice;
        }
      }
    }
  }

  public class PriceConverterService
  {
    /// <summary>
    /// Shared by every caller in the process; SetDiscountLevel and SetDiscountLevelDirect are the
    /// only writers.
    /// </summary>
    protected static string DiscountLevel;
    /// <summary>
    /// A percentage from MoMoneyProvider.GetTaux; it stays 0 until a discount level has been set.
    /// </summary>
    protected static float Ratio;

    public static float ConvertPrice(float price)
    {
      if (!NeedConversion()) return price;
      // Dividing by 100 / Ratio is the same as multiplying by Ratio / 100: with a Ratio of 80, a
      // price of 100 becomes 80.00.
      return MathService.Round(price / (100f / Ratio), 2);
    }

    public static float GetRatio()
    {
      return Ratio / 100f;
    }

    public static string GetDiscountLevel()
    {
      return DiscountLevel;
    }

    public static void SetDiscountLevel(string discountLevel)
    {
      // The provider is queried again only when the level changes; SetDiscountLevelDirect forces a
      // reload even for the same level.
      if (DiscountLevel == discountLevel) return;
      SetDiscountLevelDirect(discountLevel);
    }

    public static void SetDiscountLevelDirect(string discountLevel)
    {
      DiscountLevel = discountLevel;
      Ratio = MoMoneyProvider.Instance.GetTaux();
    }

    public static float UnConvertPrice(float price)
    {
      if (!NeedConversion()) return price;
      // Reverses ConvertPrice and rounds to three decimals instead of two: with a Ratio of 80, a
      // price of 80 becomes 100.000.
      return MathService.Round(price * (100f / Ratio), 3);
    }

    private static bool NeedConversion()
    {
      // Conversion applies only when the current level matches a DiscountInfo code whose currency
      // is not "CAD"; otherwise prices pass through unchanged in both directions.
      return DiscountInfo.All.Any(discount => discount.Code == DiscountLevel && discount.Currency != "CAD");
    }
  }

  public class ProductDescription
  {
    public string DescriptionEn { get; set; }
    public string DescriptionFr { get; set; }
    public string Family { get; set; }
    public string GenericDescriptionEn { get; set; }
    public string GenericDescriptionFr { get; set; }
    public string GenericProduct { get; set; }
    public string InstallationCode { get; set; }
    public float InstallationFixe { get; set; }
    public float InstallationTime { get; set; }
    public float InstallationVariable { get; set; }
    public string Line { get; set; }
    public float Price { get; set; }
    /// <summary>
    /// Formatted on each read from Price, so it follows later price changes.
    /// </summary>
    public string PriceText => UnitSystem.FormatCurrency(Price);
    public string Product { get; set; }
    public string Unit { get; set; }
    public float Weight { get; set; }
    public string WeightText => UnitSystem.Weight.Format(Weight, 1);
  }

  [Serializable]
  public class ProjectDescription
  {
    public string QuoteName { get; set; }
    public int Status { get; set; }
    public bool Current { get; set; }
    public float CustomerPrice { get; set; }
    public string Dealer { get; set; }
    public string Dealership { get; set; }
    public string DealershipCommit { get; set; }
    public string Description { get; set; }
    public float Discount { get; set; }
    public float ItemsPrice { get; set; }

    public DateTime LastDate { get; set; }
    public string Lead { get; set; }

    public float ListPrice { get; set; }

    public float Weight { get; set; }

    public string Market { get; set; }

    public string Project { get; set; }

    public bool Romeo { get; set; }
    public int Success { get; set; }
    public string UserCommit { get; set; }
    public int Version { get; set; }

    public string StatusName
    {
      get
      {
        var status = QuoteProcess.GetStatusDetail(Status);

        // A status code with no matching detail shows as "???" rather than throwing.
        if (status == null) return "???";

        return status.Description;
      }
    }

    public float BaseDiscount
    {
      get
      {
        return 0.5f;
      }
    }

    public float GlobalDiscount
    {
      get
      {
        // Discount is applied on the part left after the fixed 0.5 base: a Discount of 0.2 gives
        // 0.5 + 0.5 × 0.2 = 0.6.
        return BaseDiscount + (1 - BaseDiscount) * Discount;
      }
    }
  }

  public class ProjectInfo
  {
    public int Id { get; set; }
    public string Dealer { get; set; }
    public string Project { get; set; }
    public string UserCommit { get; set; }
    public DateTime LastModified { get; set; }
  }

  [Serializable]
  public class ProjectLock
  {
    public string ConnectedUser;

    public DateTime LastDate;
    public bool Locked;
    public bool Opened;
    public string Project;

    public bool Saved;
    public string User;
    public string UserLock;

    public bool IsLocked()
    {
      // The user who holds the lock is never blocked by it; names are compared case-insensitively,
      // and both names must be non-null because ToLower is called on each.
      if (ConnectedUser.ToLower() == UserLock.ToLower()) return false;
      return Locked;
    }
  }

  public class ProjectLockDTO
  {
    public int ID { get; set; }
    public string ConnectedUser { get; set; }

    public string User { get; set; }

    public string Project { get; set; }

    public DateTime TimeStamp { get; set; }

    public bool Opened { get; set; }
    public bool Saved { get; set; }
  }

  [Serializable]
  public class ProjectParameter
  {
    public string Name;
    public object Value;

    public ProjectParameter()
    {
    }

    public ProjectParameter(string name, object value)
    {
      Name = name;
      Value = value;
    }
  }

  public class ProvinceState
  {
    public string Code;
    public string Country;
    public string Description;
    public string Discount;
    public int SeismicZone;
    /// <summary>
    /// Empty until filled elsewhere, so both lookups return null until then.
    /// </summary>
    public static ProvinceState[] All = {};

    public static ProvinceState FromCountryState(string country, string state)
    {
      // A null or empty state matches the first entry for the country in array order; otherwise
      // the code must match exactly, including case.
      return All.FirstOrDefault(x => x.Country == country && (x.Code == state || string.IsNullOrEmpty(state)));
    }

    public static ProvinceState FromDescription(string country, string description)
    {
      // Matches on an exact description; the first match in array order is returned, or null when
      // none matches.
      return All.FirstOrDefault(x => x.Country == country && x.Description == description);
    }
  }
}
