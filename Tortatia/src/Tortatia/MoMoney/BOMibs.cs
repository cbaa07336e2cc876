/*
 * Builds a bill of materials and prices it. Callers queue item requests such as products,
 * comments, lookup items and carriages. Each non-comment request is tagged with the current system
 * name and pending labels, and merged with an equal top-level request when one exists. Requests
 * made between BeginProduct and EndProduct nest under a master product. Finish sends the queued
 * requests to MoMoneyProvider, which returns Material entries that are filtered, corrected and
 * sorted into Materials. The discount, fee, purchase-price and customer-price methods then derive
 * their values from Materials and the public fields. Quote sections gathered between BeginQuote
 * and EndQuote accumulate into one global quote, and CalculateUnique appends distinct extra
 * products to a BOM.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Linq;
using ProductsNET;
using MoDraw;
using Foundation;
using Tortatia.Utilities;
using Tortatia.MoClient;
using Tortatia.MoMoney2;
using Quote = Tortatia.MoMoney2.Quote;
using QuoteLine = Tortatia.MoMoney2.QuoteLine;
using Tortatia.MoDraw.Main;
using Utils.Core;

namespace Tortatia.MoMoney
{
  /// <summary>
  /// Collects distinct product names in the shared static Instance, so every caller uses the same
  /// list. BeginCalculate clears it, AddUnique fills it and EndCalculate writes it into a BOM.
  /// </summary>
  public class CalculateUnique
  {
    public static readonly CalculateUnique Instance = new CalculateUnique();
    /// <summary>
    /// The check is a linear Contains, so adding "A", "B", "A" keeps two entries in first-seen
    /// order.
    /// </summary>
    public void AddUnique( string product )
    {
      if (Products.Contains( product )) {
        return;
      }
      Products.Add( product );
    }
    public void BeginCalculate()
    {
      Products.Clear();
    }
    /// <summary>
    /// With nothing collected this adds nothing, not even the heading. Otherwise it writes a
    /// level-1 comment, switches the BOM's system name to "-" and adds each product with count 1.
    /// The "-" system name stays on the BOM for any later requests.
    /// </summary>
    public void EndCalculate( BOM BOM )
    {
      if (Products.Count == 0) {
        return;
      }
      BOM.AddComment( 1, Globalization.GetText("Extra") );
      BOM.SetSystemName( "-" );
      foreach (var product in Products) {
        BOM.AddProduct( 1, product );
      }
    }

    private readonly List<string> Products = new List<string>();
  }

  public class BOM : Utils.AddIns.BaseObject
  {
    /// <summary>
    /// Reads only Materials, so requests still pending before Finish are not included.
    /// </summary>
    public float TotalListPrice
    {
      get {
        return Materials.TotalListPrice();
      }
    }

    /// <summary>
    /// Initialize runs Clear, which creates AllQuote; SectionQuote stays null until BeginQuote.
    /// </summary>
    public BOM()
    {
      Initialize();
    }

    public void SetProject( Project project )
    {
      Project = project;
    }

    public void Add( Material material )
    {
      Materials.Add( material );
    }

    public void AddComment( int level, string comment )
    {
      AddRequest( ItemRequest.CreateComment( level, comment ) );
    }

    /// <summary>
    /// Unlike AddProduct, the request carries its own description, product line, price and weight
    /// instead of relying on a product lookup; an empty color falls back to DefaultColor.
    /// </summary>
    public virtual void AddDirectProduct( int count, string product, string description, string productline, float price, float weight, string color )
    {
      AddRequest( ItemRequest.CreateDirectProduct( count, product, description, productline, price, weight, GetColor(color) ) );
    }

    public void AddItem( int count, string lookup, float h, float l, float p, string install, string color )
    {
      AddItem(count, lookup, h, l, p, install, color, Material.MaterialEnum.Normal);
    }

    public void AddItem( int count, string lookup, float h, float l, float p, string install, string color, Material.MaterialEnum typeMaterial )
    {
      AddRequest(ItemRequest.CreateItem(count, lookup, h, l, p, GetColor(color), install, typeMaterial));
    }

    /// <summary>
    /// Null comes back as null. NoCharge materials are always kept; other materials are kept only
    /// when their count is non-zero or they are comments. The material is returned even when it is
    /// not stored, so Finish still calls UpdateInvalid on it.
    /// </summary>
    private Material AddMaterial( Material material )
    {
      if (material == null) {
        return null;
      }
      if (material.MaterialType == Material.MaterialEnum.NoCharge) {
        Materials.Add(material);
      } else if (material.Count != 0) {
        Materials.Add( material );
      } else if (material.IsComment) {
        Materials.Add( material );
      }
      return material;
    }

    /// <summary>
    /// Labels are set just before AddRequest because AddRequest consumes and clears them, so the
    /// "CARRIAGE" tag applies only to this request. GetColor("") means the carriage always uses
    /// DefaultColor.
    /// </summary>
    public void AddTelletraCarriage( int count, string carriage, string shelving, float width, float length, string firstSection, string sections, bool isMetric, bool isDoubleFace, bool isDualAccess, int motorsCount, bool hasRatchet, bool twoParts )
    {
      SetLabels( "CARRIAGE" );
      AddRequest( ItemRequest.CreateTelletraCarriage( count, carriage, shelving, width, length, firstSection, sections, isMetric, isDoubleFace, isDualAccess, motorsCount, hasRatchet, twoParts, GetColor("") ) );
    }

    public virtual void AddProduct( int count, string product, string install = "", string partColor = "", Material.MaterialEnum typeMaterial = Material.MaterialEnum.Normal )
    {
      AddRequest( ItemRequest.CreateProduct( count, product, install, GetColor(partColor), typeMaterial ) );
    }

    /// <summary>
    /// Lines flagged as errors are added as direct products with zero price and weight, an empty
    /// product line and the default color, so they still appear. All other lines become lookup
    /// products whose type comes from GetMaterialType.
    /// </summary>
    public void AddQuote( ProductsNET.Quote quote )
    {
      foreach (var quoteLine in quote.Lines) {
        if (quoteLine.Error) {
          AddDirectProduct( quoteLine.Count, quoteLine.Product, quoteLine.Description, "", 0, 0, "" );
          continue;
        }
        AddProduct( quoteLine.Count, quoteLine.Product, quoteLine.Install, quoteLine.Color, GetMaterialType(quoteLine) );
      }
    }

    /// <summary>
    /// Merges into the first material with the same system name, product and description by adding
    /// counts; for example, an existing 3 plus an incoming 2 gives 5, and the incoming object
    /// itself is not stored.
    /// </summary>
    public void AddUniqueMaterial( Material material )
    {
      var existing = GetExistingMaterial( material );
      if (existing != null) {
        existing.Count += material.Count;
        return;
      }
      Materials.Add( material );
    }

    public float BaseDiscount()
    {
      return 0.5f;
    }

    /// <summary>
    /// Pushes the current request, which is null at top level, and makes the new master product
    /// current. Requests added after this become its sub-requests until EndProduct, so Begin/End
    /// calls must pair and nest.
    /// </summary>
    public void BeginProduct( string product, string description, string productline, string color )
    {
      var request = ItemRequest.CreateMasterProduct( 1, product, description, productline, GetColor( color ) );
      CurrentItemStack.Push( CurrentRequest );
      CurrentRequest = request;
    }

    /// <summary>
    /// Starts a section quote tagged with the current system name; EndQuote appends it to the
    /// global quote.
    /// </summary>
    public void BeginQuote()
    {
      SectionQuote = TortatiaUtility.CreateQuote();
      SectionQuote.SetSystem( CurrentSystemName );
    }

    /// <summary>
    /// Resell and surcharge materials are left out. Every other material adds its total price under
    /// its product line. The collection is then calculated against LastModified. SetupDiscount must
    /// run after Calculate because it reads the calculated electrical and other discounts. The
    /// per-line "CW" discount runs last.
    /// </summary>
    public void CalculateDiscount()
    {
      DiscountCollection.DiscountLevel = DiscountLevel;
      DiscountCollection.Clear();
      foreach (var material in Materials) {
        if (material.IsResell()) {
          continue;
        }
        if (material.IsSurchage()) {
          continue;
        }
        DiscountCollection.Add( material.ProductLine, material.TotalPrice() );
      }
      DiscountCollection.Calculate( LastModified );
      SetupDiscount();
      CalculateDiscountDalmeto();
    }

    /// <summary>
    /// Compounds the second discount on what the first leaves; for example, base 0.5 and second 0.2
    /// give 0.5 + 0.5 * 0.2 = 0.6.
    /// </summary>
    public static float CalculateGlobalDiscount( float baseDiscount, float secondDiscount )
    {
      return baseDiscount + (1 - baseDiscount)*secondDiscount;
    }

    public void Clear()
    {
      // Resets materials and pending requests and replaces the global quote; the current request
      // stack, labels and default colors are left as they are.
      Materials.ClearDefault();
      Requests.Clear();
      ClearQuote();
    }

    private bool Compatible( Material materialA, Material materialB )
    {
      if (materialA.SystemName != materialB.SystemName) {
        return false;
      }
      if (materialA.Product != materialB.Product) {
        return false;
      }
      if (materialA.Description != materialB.Description) {
        return false;
      }
      return true;
    }

    public void Correct()
    {
      Materials.Correct();
    }

    /// <summary>
    /// Equals TotalPurchasePrice * (1 + Profit); for example, a purchase price of 1000 with Profit
    /// 0.2 gives 1200.
    /// </summary>
    public float CustomerPrice()
    {
      return TotalPurchasePrice() + GrossProfit();
    }

    /// <summary>
    /// CalculateDiscount runs only when the collection holds no discounts yet. SetupDiscount then
    /// runs again in either case, so on a first call it runs twice.
    /// </summary>
    public float Discount()
    {
      ValidDiscount();
      SetupDiscount();
      return DiscountSecondTier;
    }

    public float DiscountedPrice()
    {
      return GetDiscountedPrice( Materials.TotalListPrice() );
    }

    /// <summary>
    /// Restores the parent request first, then sends the finished master product through
    /// AddRequest. There it gets the system name and labels, may merge with an equal request, and
    /// attaches to the parent or to the top-level list. Without a matching BeginProduct, Stack.Pop
    /// throws InvalidOperationException on the empty stack.
    /// </summary>
    public void EndProduct()
    {
      var finished = CurrentRequest;
      CurrentRequest = CurrentItemStack.Pop();
      AddRequest( finished );
    }

    /// <summary>
    /// The section's lines are copied into AllQuote one by one. The replacement section quote is
    /// created without the SetSystem call that BeginQuote makes.
    /// </summary>
    public void EndQuote()
    {
      QuoteExtension.Append( this, SectionQuote );
      foreach (var line in SectionQuote.AllLines) {
        AllQuote.AddQuoteLine( line );
      }
      SectionQuote = TortatiaUtility.CreateQuote();
    }

    public override bool Equals( object obj )
    {
      return this.Equals( obj as BOM );
    }

    /// <summary>
    /// Two BOMs compare equal purely by their Materials collections; requests, discounts and fees
    /// are ignored.
    /// </summary>
    private bool Equals( BOM quote )
    {
      if (quote == null) {
        return false;
      }
      return Materials.Equals(quote.Materials);
    }

    public void Finish()
    {
      Finish( "" );
    }

    /// <summary>
    /// Generation runs only while requests are pending and no Finish is already in progress.
    /// Materials are generated in "EN" for the given project and discount level. Each one passes
    /// through the AddMaterial filter and UpdateInvalid, then the list is corrected and sorted.
    /// Pending requests are cleared last. The price converter's discount level is updated on every
    /// call, even when nothing was generated.
    /// </summary>
    public void Finish( string project )
    {
      if (Requests.Count > 0 & !Finishing) {
        Finishing = true;
        // generate
        foreach (var material in MoMoneyProvider.Instance.GenerateMaterial( project, DiscountLevel, "EN", Requests.ToArray() )) {
          AddMaterial( material );
          material.UpdateInvalid();
        }
        Correct();
        // sort
        SortAfterBuild();
        Requests.Clear();
        Finishing = false;
      }
      // update converter table
      PriceConverterService.SetDiscountLevel( DiscountLevel );
    }

    /// <summary>
    /// When the user has changed quantities (Modified), the current order is kept. Otherwise the
    /// list is filtered by system "E" and then by "SSP", in that order.
    /// </summary>
    private void SortAfterBuild()
    {
      if(Modified)
      {
        // if Qty has changed by the user do not revert to sorting defaults
        return;
      }
      // use sorting only on new quotation
      Materials.FilterBySystem("E" );
      Materials.FilterBySystem("SSP" );
    }

    public static string Format( string format, params object[] values )
    {
      return ProductAPI.Format( format, values );
    }

    public global::MoDraw.Quote GetCurrentQuote()
    {
      return SectionQuote;
    }

    /// <summary>
    /// GlobalDiscount calls Discount, so pricing here can trigger a full discount calculation.
    /// </summary>
    public float GetDiscountedPrice( float listPrice )
    {
      return GetDiscountedPrice( listPrice, GlobalDiscount() );
    }

    public float GetDiscountedPrice( float listPrice, float globalDiscount )
    {
      return DiscountService.GetDiscountedPrice( listPrice, globalDiscount );
    }

    public string GetDiscountLevel()
    {
      return DiscountLevel;
    }

    private Material GetExistingMaterial( Material material )
    {
      return Materials.FirstOrDefault( existing => Compatible( material, existing ) );
    }

    /// <summary>
    /// Matching relies on ItemRequest.Equals and searches only the top-level Requests list.
    /// </summary>
    private ItemRequest GetExistingRequest( ItemRequest anItem )
    {
      return Requests.FirstOrDefault( item => item.Equals( anItem ) );
    }

    public global::MoDraw.Quote GetGlobalQuote()
    {
      return AllQuote;
    }

    public override int GetHashCode()
    {
      return base.GetHashCode();
    }

    public PaintUpCharge GetPaintUpCharge()
    {
      return new PaintUpCharge( this );
    }

    /// <summary>
    /// Returns 0 when the client has no pickup fee; otherwise a fresh ShippingAndHandling computes
    /// it from the current totals.
    /// </summary>
    public float PickupFee()
    {
      if (MoClientAccess.HasPickupFee == false) {
        return 0;
      }
      return (float)(CreateShippingAndHandling().GetPickupFeesAmount());
    }

    public float PackagingFee()
    {
      if (MoClientAccess.HasPackagingFee == false) {
        return 0;
      }
      return (float)(CreateShippingAndHandling().GetPackagingFeesAmount());
    }

    /// <summary>
    /// Built anew on each call from the current net price, shipping method and TotalTransport. With
    /// no project set, both addresses are null.
    /// </summary>
    private ShippingAndHandling CreateShippingAndHandling()
    {
      return new ShippingAndHandling()
      {
        NetPriceAndSteelSurcharge = GetNetPriceAndSteelSurcharge(),
        ShippingMethod = GetShippingMethod(),
        TortatiaFreightCost = TotalTransport,
				LeaderAddress = Project?.GetShippingAddress(),
				ShippingAddress = Project?.GetShippingAddress(),
      };
    }

    /// <summary>
    /// Any shipping method other than customer pickup is treated as shipped by Tortatia.
    /// </summary>
    private ShippingAndHandling.ShippingMethodEnum GetShippingMethod()
		{
			ShippingAndHandling.ShippingMethodEnum returnValue;
			// Only PickupByCustomer maps to Pickup; every other value, including unknown ones,
			// maps to Tortatia.
			switch(ShippingMethod){
			case ShippingMethodEnum.ShippedByTortatia:
        returnValue = ShippingAndHandling.ShippingMethodEnum.Tortatia;
				break;
			case ShippingMethodEnum.PickupByCustomer:
        returnValue = ShippingAndHandling.ShippingMethodEnum.Pickup;
				break;
			default:
        returnValue = ShippingAndHandling.ShippingMethodEnum.Tortatia;
				break;
			}
			return returnValue;
		}

    /// <summary>
    /// Sums each top-level material's surcharge at SteelSurchargePerLb, a rate that only
    /// SetupDiscount assigns.
    /// </summary>
    public float GetSteelSurcharge()
    {
      return Materials.Sum(x => x.GetSteelSurcharge(SteelSurchargePerLb));
    }

    /// <summary>
    /// Uses flattened materials, so children of groups count with their quantities multiplied by
    /// the group count.
    /// </summary>
    public IEnumerable<Material> GetFlatSteelSurchargeMaterials()
    {
      return GetFlatMaterials().Where( x => x.SteelSurcharge );
    }

    public float GetSteelSurchargeWeight()
    {
      return GetFlatSteelSurchargeMaterials().Sum( x => x.TotalWeight() );
    }

    public string GetSystemName()
    {
      return CurrentSystemName;
    }

	public float GlobalDiscount() {
      return CalculateGlobalDiscount(BaseDiscount(), Discount());
    }

    /// <summary>
    /// Profit is applied as a fraction of the purchase price.
    /// </summary>
    public float GrossProfit()
    {
      return TotalPurchasePrice() * Profit;
    }

    public bool HasUnknownPainting()
    {
      return false;
    }

    public void Initialize()
    {
      Clear();
    }

    /// <summary>
    /// The position is found by reference, and the new material goes before it. When the position
    /// material is absent, nothing is inserted.
    /// </summary>
    public void InsertMaterial( Material positionMaterial, Material material )
    {
      var index = Materials.IndexOfByRef( positionMaterial );
      if (index == -1) {
        return;
      }
      Materials.Insert( index, material );
    }

    /// <summary>
    /// Freight is flagged only when TotalTransport is exactly zero.
    /// </summary>
    private bool IsFreightWeird()
    {
      return TotalTransport.Equals( 0 );
    }

    public bool IsModified()
    {
      return Modified || Materials.IsModified();
    }

    public bool IsWeird()
    {
      return Materials.IsMaterialWeird() || IsFreightWeird();
    }

    public bool HasSteelSurchargeWithoutWeight()
    {
      return GetFlatMaterials().Any( x => x.HasSteelSurchargeWithoutWeight() );
    }

    /// <summary>
    /// For example, a discounted price of 299.99 gives 50, and 300 gives 0.
    /// </summary>
    public float MinimumUpCharge()
    {
      if (DiscountedPrice() >= 300.00f) {
        return 0;
      }
      return 50.00f;
    }

    public float NonElectricalDiscount()
    {
      return DiscountValue;
    }

    /// <summary>
    /// Restores the color saved by the matching PushDefaultColor; a pop on an empty stack leaves
    /// DefaultColor unchanged.
    /// </summary>
    public void PopDefaultColor()
    {
      if (DefaultColors.Count <= 0) {
        return;
      }
      DefaultColor = DefaultColors.Pop();
    }

    public void PushDefaultColor( string color )
    {
      DefaultColors.Push( DefaultColor );
      DefaultColor = color;
    }

    public void SetDiscountLevel( string discountLevel )
    {
      DiscountLevel = discountLevel;
    }

    /// <summary>
    /// Replaces any pending labels; the next non-comment request consumes them.
    /// </summary>
    public void SetLabels( params string[] labels )
    {
      Labels.Clear();
      foreach (var label in labels) {
        Labels.Add( label );
      }
    }

    public void SetLastModified( DateTime modified )
    {
      LastModified = modified;
    }

    /// <summary>
    /// Null or empty names are ignored, so the previous system name stays in effect.
    /// </summary>
    public void SetSystemName( string systemName )
    {
      if (string.IsNullOrEmpty( systemName )) {
        return;
      }
      CurrentSystemName = systemName;
    }

    private float TotalElectricAndResaleItems()
    {
      return TotalElectricItems() + TotalBuyoutAndSurcharge();
    }

    public float TotalElectricItems()
    {
      return TotalMaterialTypeItems( Material.MaterialEnum.Electrical );
    }

    /// <summary>
    /// For example, a fixed cost of 100 plus 8 hours at 50 gives 500.
    /// </summary>
    public float TotalInstallCost()
    {
      return InstallationFixedCost + TotalInstallTime() * InstallationHourlyCost;
    }

    public float TotalInstallTime()
    {
      return Materials.TotalInstallTime();
    }

    /// <summary>
    /// The discounted price covers the full list price of all materials, including electrical,
    /// resell and upcharge lines. Those three types are then added again at their total prices,
    /// plus the minimum up charge.
    /// </summary>
    public float TotalItemsPrice()
    {
      return DiscountedPrice() + TotalElectricAndResaleItems() + MinimumUpCharge();
    }

    /// <summary>
    /// Subtracting upcharge items from electrical plus resell plus upcharge leaves electrical plus
    /// resell. For example, 200 + 100 + 30 - 30 = 300. That amount is added to the discounted
    /// manufactured list price, the minimum up charge and SteelSurcharge.
    /// </summary>
    public float GetNetPriceAndSteelSurcharge()
    {
      var manufacturedtListPrice = Materials.TotalManufacturedListPrice();
      var manufacturedDiscountPrice = GetDiscountedPrice(manufacturedtListPrice);
      var discountOfferSurcharges = TotalElectricAndResaleItems() - TotalSurchageItems();
      var minimumUpCharge = MinimumUpCharge();

      return manufacturedDiscountPrice + discountOfferSurcharges + minimumUpCharge + SteelSurcharge;
    }

    public float TotalListLine( string line )
    {
      return Materials.TotalListPrice( line );
    }

    private float TotalMaterialTypeItems( Material.MaterialEnum materialType )
    {
      return Materials.Where( material => material.MaterialType == materialType ).Sum( material => material.TotalPrice() );
    }

    /// <summary>
    /// Adds item price, transport, pickup, packaging, installation, paint up charge, steel
    /// surcharge and storage fees; each fee method recomputes its value on this call.
    /// </summary>
    public float TotalPurchasePrice()
    {
      return TotalItemsPrice() + TotalTransport + PickupFee() +
        PackagingFee() + TotalInstallCost() + GetPaintUpCharge().Sum() + SteelSurcharge + StorageFees;
    }

    private float TotalResellItems()
    {
      return TotalMaterialTypeItems( Material.MaterialEnum.Resell );
    }

    private float TotalSurchageItems()
    {
      return TotalMaterialTypeItems( Material.MaterialEnum.UpCharge );
    }

    public float TotalBuyoutAndSurcharge()
    {
      return TotalResellItems() + TotalSurchageItems();
    }

    public void UpdateNum()
    {
      Materials.ConfigureLineNum( 1, true );
    }

    /// <summary>
    /// Passes every top-level material and its sub-materials to the default UpdateMaterial action.
    /// </summary>
    public void UpdateMaterialFromServer()
    {
      var materials = GetAllMaterials().ToList();
      UpdateMaterialFromServer( materials, UpdateMaterial );
    }

    public void UpdateMaterialFromServer( Action<Material, Material> action )
    {
      var materials = GetAllMaterials().ToList();
      UpdateMaterialFromServer( materials, action );
    }

    /// <summary>
    /// Makes one server call with the distinct product names. Each material is then paired with the
    /// first server material of the same Product. A material without a match reaches the action
    /// with null, which the action must handle; UpdateMaterial does so through CanUpdate.
    /// </summary>
    public void UpdateMaterialFromServer( IList<Material> materials, Action<Material, Material> action )
    {
      var products = materials.Select(x => x.Product).Distinct();;
      var serverMaterials = MoClientProxy.Instance.GenerateMaterials( products );
      foreach (var material in materials) {
        var latestMaterial = serverMaterials.FirstOrDefault( x => x.Product == material.Product );
        action( material, latestMaterial );
      }
    }

    /// <summary>
    /// Comments, CustomEx materials, materials without a server match and the product "TEXTPAINT"
    /// are never refreshed.
    /// </summary>
    public static bool CanUpdate( Material material, Material latestMaterial )
    {
			if (material.IsComment) {
				return false;
			}
			if (material.CustomEx) {
				return false;
			}
			if (latestMaterial == null) {
				return false;
			}
			if (material.Product == "TEXTPAINT") {
				return false;
			}
			return true;
    }

    /// <summary>
    /// Correct runs before the server values are copied, and the material type is handled
    /// separately by UpdateMaterialType.
    /// </summary>
    private static void UpdateMaterial( Material material, Material latestMaterial )
    {
      if (!CanUpdate( material, latestMaterial )) {
        return;
      }

      material.Correct();
      material.SteelSurcharge = latestMaterial.SteelSurcharge;
      material.Product2Id = latestMaterial.Product2Id;
      material.ProductType = latestMaterial.ProductType;
      material.ColorListId = latestMaterial.ColorListId;
      material.DefaultColor = latestMaterial.DefaultColor;
      material.PriceBeforeMultiplier = latestMaterial.PriceBeforeMultiplier;
      material.Time = latestMaterial.Time;
      UpdateMaterialType(material, latestMaterial);
    }

    /// <summary>
    /// CustomEx, NoCharge and Group materials keep their current type; all others take the server's
    /// type.
    /// </summary>
    private static void UpdateMaterialType(Material material, Material latestMaterial)
		{
			if (material.CustomEx) {
				return;
			}
			if (material.MaterialType == Material.MaterialEnum.NoCharge) {
				return;
			}
			if (material.MaterialType == Material.MaterialEnum.Group) {
				return;
			}
			material.MaterialType = latestMaterial.MaterialType;
		}

    /// <summary>
    /// Each product becomes one Com line with quantity 1, and the server explodes the quote. The
    /// result holds the distinct names of lines flagged HasError, so duplicate inputs appear once.
    /// </summary>
    public static IList<string> CheckError( IEnumerable<string> products )
    {
      Quote quote = new Quote();
      foreach (string product in products) {
        quote.Lines.Add( new QuoteLine {
          Com = true,
          Quantity = 1,
          Product = product,
        } );
      }
      quote = MoClientProxy.Instance.Explode( quote );
      var errors = from x in quote.Lines
					   where x.HasError
						select x.Product;
      return errors.Distinct().ToList();
    }

    /// <summary>
    /// Lazily yields each top-level material followed by its direct sub-materials, one level deep.
    /// Deleted entries are not skipped here, unlike in GetFlatMaterials.
    /// </summary>
    public IEnumerable<Material> GetAllMaterials()
    {
      foreach (var material in Materials) {
        yield return material;
        foreach (var subMaterial in material.SubMaterials) {
          yield return subMaterial;
        }
      }
    }

    /// <summary>
    /// Totals TotalOriginalPrice over "CW" product-line materials and gives all of them the same
    /// NewDiscount: 0.39 from 50000 upward, else 0.31. For example, a total of 49999 gives 0.31.
    /// </summary>
    private void CalculateDiscountDalmeto()
		{
			var materials = (from x in Materials where x.ProductLine == "CW" select x).ToList();
      float totalList = materials.Sum(x => x.TotalOriginalPrice());
			var newDiscount = totalList >= 50000.00f ? 0.39f : 0.31f;
			foreach (var material in materials) {
				material.NewDiscount = newDiscount;
			}
		}

    /// <summary>
    /// Comments skip system name, labels and merging. Other requests take the current system name
    /// and consume the pending labels. An equal top-level request absorbs the count, so requests of
    /// 2 and 3 become one of 5.
    /// </summary>
    private void AddRequest( ItemRequest item )
    {
      if (item.IsComment) {
        AddRequestDirect( item );
        return;
      }
      item.SystemName = CurrentSystemName;
      item.Labels = Labels.ToArray();
      Labels.Clear();
      var existing = GetExistingRequest( item );
      if (existing != null) {
        existing.Count += item.Count;
        return;
      }
      AddRequestDirect( item );
    }

    /// <summary>
    /// Inside a master product, the sub-request array is rebuilt with the item appended. Otherwise
    /// the item goes to the top-level list that Finish sends.
    /// </summary>
    private void AddRequestDirect( ItemRequest item )
    {
      if (CurrentRequest != null) {
        var subRequests = new List<ItemRequest>();
        subRequests.AddRange( CurrentRequest.SubRequests );
        subRequests.Add( item );
        CurrentRequest.SubRequests = subRequests.ToArray();
        return;
      }
      Requests.Add( item );
    }

    private void ClearQuote()
    {
      AllQuote = TortatiaUtility.CreateQuote();
    }

    /// <summary>
    /// Only an exact empty string maps to DefaultColor; null is returned as null.
    /// </summary>
    private string GetColor( string color )
    {
      if (color == "") {
        return DefaultColor;
      }
      return color;
    }

    private Material.MaterialEnum GetMaterialType( ProductsNET.QuoteLine quoteLine )
    {
      // Any line type other than "NC", "Electrical" or "Buyout" is treated as Normal.
      switch (quoteLine.LineType) {
      case "NC":
        return Material.MaterialEnum.NoCharge;
      case "Electrical":
        return Material.MaterialEnum.Electrical;
      case "Buyout":
        return Material.MaterialEnum.Resell;
      default:
        return Material.MaterialEnum.Normal;
      }
    }

    /// <summary>
    /// With CustomDiscount set, the manually entered DiscountElectrical and DiscountValue are kept.
    /// Otherwise they come from the discount collection. MoDrawDiscounts then loads from this BOM
    /// and supplies the second-tier discount and steel surcharge values.
    /// </summary>
    private void SetupDiscount()
    {
      if (!CustomDiscount) {
        DiscountElectrical = DiscountCollection.GetCalculatedDiscountElectrical();
        DiscountValue = DiscountCollection.GetCalculatedDiscountOther();
      }
      var discounts = new MoDrawDiscounts( this );
      discounts.Load();
      discounts.Calculate();
      DiscountSecondTier = discounts.SecondTierDiscount;
      SteelSurchargePerLb = discounts.SteelSurchargePerLb;
      SteelSurcharge = discounts.SteelSurcharge;
    }

    private void ValidDiscount()
    {
      if (DiscountCollection.Discounts.Count == 0) {
        CalculateDiscount();
      }
    }

    /// <summary>
    /// Deleted lines are skipped. A group contributes clones of its non-deleted children with
    /// counts multiplied by the group count, for example group 3 × child 2 = 6, and the group line
    /// itself is left out. Other lines are cloned as they are.
    /// </summary>
    public GenericCollection<Material> GetFlatMaterials()
    {
      var result = new GenericCollection<Material>();
      foreach (var material in Materials) {
        if (material.State == Material.StateEnum.Deleted) {
          continue;
        }
        if (material.MaterialType == Material.MaterialEnum.Group) {
          foreach (var subMaterial in material.SubMaterials) {
            if (subMaterial.State == Material.StateEnum.Deleted) {
              continue;
            }
            var flat = subMaterial.Clone();
            flat.Count *= material.Count;
            result.Add( flat );
          }
          continue;
        }
        result.Add( material.Clone() );
      }
      return result;
    }

    public Material CreateEmpty()
    {
      return new Material {
        LineNum = 0,
        Count = 0,
        Product = string.Empty,
        DescriptionEN = string.Empty,
        DescriptionFR = string.Empty,
        Price = 0,
        Weight = 0,
        Color = "-",
        Painted = false,
        MaterialType = Material.MaterialEnum.Normal,
      };
    }

    /// <summary>
    /// Builds the five fee lines as UpCharge materials and drops any whose price is exactly zero.
    /// </summary>
    public IList<Material> GetAllFees()
    {
      var fees = new List<Material> {
        CreateUpCharge( "PICKUP FEE", "FRAIS DE RAMASSAGE", PickupFee() ),
        CreateUpCharge( "PACKAGING FEE", "FRAIS EMBALLAGE", PackagingFee() ),
        CreateUpCharge( "PAINT UPCHARGE", "SURCHARGE PEINTURE", GetPaintUpCharge().Sum() ),
        CreateUpCharge( "STEEL UPCHARGE", "SURCHARGE ACIER", SteelSurcharge ),
        CreateUpCharge( "STORAGE FEE", "FRAIS ENTREPOSAGE", StorageFees ),
      };
      var result = new List<Material>();
      result.AddRange( fees.Where( x => x.Price != 0 ) );
      return result;
    }

    /// <summary>
    /// Upcharge lines always have count 1 and no product code, so their price is the whole fee.
    /// </summary>
    internal static Material CreateUpCharge( string englishDescription, string frenchDescription, float price )
    {
      return new Material {
        LineNum = 0,
        Count = 1,
        Product = string.Empty,
        DescriptionEN = englishDescription,
        DescriptionFR = frenchDescription,
        Price = price,
        Weight = 0,
        Color = "-",
        Painted = false,
        MaterialType = Material.MaterialEnum.UpCharge,
      };
    }

    /// <summary>
    /// Keeps only positive counts, dropping zero and negative lines.
    /// </summary>
    public IList<Material> GetFlatMaterialsNonZero()
    {
      return GetFlatMaterials().Where( x => x.Count > 0 ).ToList();
    }

    public Quote CreateQuote()
    {
      return CreateQuote( GetFlatMaterialsNonZero() );
    }

    /// <summary>
    /// One quote line per material, carrying line number, quantity, product, description and color.
    /// </summary>
    public Quote CreateQuote( IList<Material> materials )
    {
      var quote = new Quote();
      foreach (var material in materials) {
        quote.Lines.Add( new QuoteLine {
          TopLineNum = material.LineNum,
          Quantity = material.Count,
          Product = material.Product,
          Description = material.Description,
          Color = material.Color,
        } );
      }
      return quote;
    }

    public int GetProductType()
    {
      // Returns the highest product type among flattened materials, or 0 when there are none.
      return GetFlatMaterials().Select( x => x.GetProductType() ).DefaultIfEmpty( 0 ).Max();
    }

		/// <summary>
		/// Holds the enclosing requests of nested master products; CurrentRequest is the innermost
		/// one being filled.
		/// </summary>
		protected readonly Stack<ItemRequest> CurrentItemStack = new Stack<ItemRequest>();
    protected readonly Stack<string> DefaultColors = new Stack<string>();
    protected readonly List<string> Labels = new List<string>();
    protected readonly List<ItemRequest> Requests = new List<ItemRequest>();

    /// <summary>
    /// Read only to fill the shipping addresses.
    /// </summary>
    private Project Project;
    protected global::MoDraw.Quote AllQuote;
    protected ItemRequest CurrentRequest;
    protected string DefaultColor;
    /// <summary>
    /// Set while Finish generates materials, so a nested Finish call skips generation.
    /// </summary>
    protected bool Finishing;
    protected global::MoDraw.Quote SectionQuote;

    protected string CurrentSystemName = "";

    public float InstallationFixedCost;
    public float InstallationHourlyCost;
    public bool Modified;
    public float Profit;
    public float TotalTransport;
    public ShippingMethodEnum ShippingMethod;
    public bool CustomFreight = true;
    public float TrailerCost;
    public float StorageFees;
    public string DiscountLevel;
    public bool CustomDiscount;
    public string PANumber;
    public float DiscountValue;
    /// <summary>
    /// Replaced by the calculated electrical discount in SetupDiscount unless CustomDiscount is
    /// set.
    /// </summary>
    public float DiscountElectrical = 0.50f;
    public float DiscountSecondTier;
    public float SteelSurcharge;
    public float SteelSurchargePerLb;
    /// <summary>
    /// Passed to DiscountCollection.Calculate as the date the discounts are calculated for.
    /// </summary>
    public DateTime LastModified = Clock.Now;
    public Materials Materials = new Materials();
    public DiscountCollection DiscountCollection = new DiscountCollection();
    public string ProjectColor = "FOLLOW";
  }
}
