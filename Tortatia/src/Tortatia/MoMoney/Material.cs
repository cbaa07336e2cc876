/*
 * Represents one bill-of-materials line, possibly a comment or a Group holding SubMaterials, with
 * its price, weight, time and colour data. Totals are unit values times Count. Unit values are
 * zero for Deleted lines, and a Group line takes them from its SubMaterials, so price, time,
 * weight and steel surcharge roll up the tree. UpdateOriginal snapshots the first-seen count,
 * product and state, which MatchOriginal and NearMatchOriginal use. Colour and description lookups
 * take one of two paths, depending on MoClientAccess.HasColorManagement.
 */
using Foundation;
using Tortatia.MoDesigner.WinForms;
using Tortatia.MoMoney.Products;
using System;
using System.Collections.Generic;


using System.Linq;
using Utils.Core;
using Utils.Serializer;

namespace Tortatia.MoMoney
{
	[Serializable]
	public class Material
	{
		public enum MaterialEnum
		{
			Normal,
			Resell,
			Electrical,
			NoCharge,
			Group,
			UpCharge
		}

		public enum StateEnum
		{
			Original,
			Added,
			Deleted,
			Modified,
			Unknown
		}

		public bool AnotherPricing;
		public string Color = "";
		public int CommentLevel;
		public int Count;
		public string Description = "";
		public string DescriptionEN = "";
		public string DescriptionFR = "";
		public bool Custom;
        public bool CustomEx;
		public bool LockedCode;
		public float Discount;
		public bool Generic;
		public bool Invalid;
		[ExcludeField]
		public float NewDiscount;
		public int LineNum;
		public Labels Labels = new Labels();
		public MaterialEnum MaterialType;
		/// <summary>
		/// The values -1 and Unknown mark original values not yet captured. UpdateOriginal fills
		/// only fields still holding these markers, so the first snapshot sticks.
		/// </summary>
		public int OriginalCount = -1;
		public string OriginalProduct = "";
		public StateEnum OriginalState = StateEnum.Unknown;
		/// <summary>
		/// Unpainted materials report "-" as their colour in both colour paths, and IsPainted
		/// returns false for them.
		/// </summary>
		public bool Painted = true;
		public float Price;
		public float PriceBeforeMultiplier;
		public string Product = "";
		public string ProductLine = "";
		public string Product2Id = "";
		public int ProductType;
		public bool SteelSurcharge;
		public Materials SubMaterials = new Materials();
		public string SystemName = "";
		public StateEnum State;
		public float Time;
		public float Weight;
		public int ColorListId;
		public string DefaultColor = "";

		public bool IsComment
		{
			get
			{
				return CommentLevel > 0;
			}
		}

		/// <summary>
		/// Copy does not touch Labels or SubMaterials, so the clone keeps its own new, empty
		/// collections.
		/// </summary>
		public Material Clone()
		{
			var material = new Material();
			material.Copy(this);
			return material;
		}

		/// <summary>
		/// Numbers this line, then its sub-materials. Only Original lines take a number unless
		/// modifyNotOriginal is set. For example, with num 5 an Original line gets 5 and its
		/// children start at 6, while an Added line keeps its LineNum and its children start at 5.
		/// </summary>
		public int ConfigureLineNum(int num, bool modifyNotOriginal)
		{
			if (State == StateEnum.Original || modifyNotOriginal)
			{
				LineNum = num;
				num++;
			}
			return SubMaterials.ConfigureLineNum(num, modifyNotOriginal);
		}

		public bool ContainsLabel(string label)
		{
			foreach (string aLabel in Labels)
			{
				if (aLabel == label)
				{
					return true;
				}
			}
			return false;
		}

		public void Copy(Material Source)
		{
			LineNum = Source.LineNum;
			CommentLevel = Source.CommentLevel;
			SystemName = Source.SystemName;
			Count = Source.Count;
			Product = Source.Product;
			ProductLine = Source.ProductLine;
			Product2Id = Source.Product2Id;
			Description = Source.Description;
			DescriptionEN = Source.DescriptionEN;
			DescriptionFR = Source.DescriptionFR;
			Price = Source.Price;
			PriceBeforeMultiplier = Source.PriceBeforeMultiplier;
			Weight = Source.Weight;
			Time = Source.Time;
			Painted = Source.Painted;
			SteelSurcharge = Source.SteelSurcharge;
			Color = Source.Color;
			MaterialType = Source.MaterialType;
			Discount = Source.Discount;
			NewDiscount = Source.NewDiscount;
			Custom = Source.Custom;
			CustomEx = Source.CustomEx;
			LockedCode = Source.LockedCode;
			Invalid = Source.Invalid;
			Generic = Source.Generic;
			AnotherPricing = Source.AnotherPricing;
			State = Source.State;
			OriginalCount = Source.OriginalCount;
			OriginalProduct = Source.OriginalProduct;
			OriginalState = Source.OriginalState;
			ProductType = Source.ProductType;
			ColorListId = Source.ColorListId;
			DefaultColor = Source.DefaultColor;
		}

		public override bool Equals(object obj)
		{
			return Equals(obj as Material);
		}

		/// <summary>
		/// Weight and Time are rounded to four decimals before comparing, e.g. 1.23451 and 1.23449
		/// both become 1.2345. Price is compared exactly. Of the descriptions only DescriptionEN
		/// counts, and SubMaterials must match as well.
		/// </summary>
		public bool Equals(Material material)
		{
			if (material == null)
			{
				return false;
			}
			bool itemsAreTheSame = material.CommentLevel == CommentLevel &&
				material.Count == Count &&
				material.ProductLine == ProductLine &&
				material.SystemName == SystemName &&
				material.Product == Product &&
				material.DescriptionEN == DescriptionEN &&
				material.Price == Price &&
				Math.Round((double)material.Weight, 4) == Math.Round((double)Weight, 4) &&
				material.GetCompareColor() == GetCompareColor() &&
				Math.Round((double)material.Time, 4) == Math.Round((double)Time, 4) &&
				material.MaterialType == MaterialType &&
				material.Custom == Custom &&
				material.Invalid == Invalid;
			bool subMaterialsAreTheSame = material.SubMaterials.Equals(SubMaterials);
			return itemsAreTheSame && subMaterialsAreTheSame;
		}

		/// <summary>
		/// Works like Equals but leaves out Price, Weight and DescriptionEN, and compares
		/// sub-materials with EqualsWithoutPrice.
		/// </summary>
		public bool EqualsWithoutPrice(Material material)
		{
			bool itemsAreTheSame = material.CommentLevel == CommentLevel &&
				material.Count == Count &&
				material.ProductLine == ProductLine &&
				material.SystemName == SystemName &&
				material.Product == Product &&
				material.GetColor() == GetColor() &&
				Math.Round((double)material.Time, 4) == Math.Round((double)Time, 4) &&
				material.MaterialType == MaterialType &&
				material.Custom == Custom &&
				material.Invalid == Invalid;
			bool subMaterialsAreTheSame = material.SubMaterials.EqualsWithoutPrice(SubMaterials);
			return itemsAreTheSame && subMaterialsAreTheSame;
		}
        
		/// <summary>
		/// Without colour management every T and P character is removed from the colour, so "123P"
		/// becomes "123".
		/// </summary>
		public string GetBaseColor(string projectColor)
		{
			string color = GetColor(projectColor);

            if (MoClient.MoClientAccess.HasColorManagement)
            { 
                return ColorListService.Instance.GetNormalizedColor(color);

            }
			color = color.Replace("T", ""); //Temporary are not actual colors.
			color = color.Replace("P", ""); //Paint are not actual colors.
			return color;
		}

        public string GetColor()
		{
			return GetColor(null);
		}

		private string GetCompareColor()
		{
			return GetColor(null);
		}

		public string GetColor(string projectColor)
		{
            if (MoClient.MoClientAccess.HasColorManagement)
            {
                return GetColorNew(projectColor);
            }
            else
            {
                return GetColorOriginal();
            }
		}

        /// <summary>
        /// Picks a candidate colour, then lets ColorListService validate it against ColorListId. A
        /// rejected colour yields "FOLLOW" rather than the candidate.
        /// </summary>
        private string GetColorNew(string projectColor)
        {
            if (!Painted)
            {
                return "-";
            }
           
            var candidateColor = GetColorCandidate(projectColor);

            var validationResult = ColorListService.Instance.ValidateColor(ColorListId, candidateColor);
            bool isValidColor = validationResult.Item1;
            string color = validationResult.Item2;
            if (isValidColor)
            {
                return color;
            }
            else
            {
                return "FOLLOW";
            }
        }

        /// <summary>
        /// Ignores DefaultColor and the project colour; an empty or null Color becomes "FOLLOW".
        /// </summary>
        private string GetColorOriginal()
        {
            if (!Painted)
            {
                return "-";
            }
            if (Color == null || Color == "")
            {
                return "FOLLOW";
            }
            return Color;
        }

        /// <summary>
        /// Priority runs from the material's own Color to DefaultColor to projectColor, skipping
        /// values that are empty or "FOLLOW". For example, Color "FOLLOW" with DefaultColor "12"
        /// yields "12".
        /// </summary>
        private string GetColorCandidate(string projectColor)
        {
            if (IsSpecificColor(Color))
            {
                return Color;
            }
            if (IsSpecificColor(DefaultColor))
            {
                return DefaultColor;
            }
            if (IsSpecificColor(projectColor))
            {
                return projectColor;
            }

            return "FOLLOW";
        }

        private static bool IsSpecificColor(string color)
        {
            return !string.IsNullOrEmpty(color) && color != "FOLLOW";
        }

        public string GetDescriptionWithColor(Tortatia.MoDraw.Main.Project project)
        {
            if (MoClient.MoClientAccess.HasColorManagement)
            {
                return GetDescriptionWithColorNew(project);

            }
            return GetDescription(project.Culture);
        }

        /// <summary>
        /// Comments and unpainted materials get the plain description; others get the description
        /// with the colour text on a second line.
        /// </summary>
        private string GetDescriptionWithColorNew(Tortatia.MoDraw.Main.Project project)
        {
            var description = GetDescription(project.Culture);
            if (IsComment)
            {
                return description;
            }
            if (!Painted)
            {
                return description;
            }

            var color = GetColorWithDescription(project);

            return GetDescription(project.Culture) + "\n" + color;
        }

        public string GetColorWithDescription(Tortatia.MoDraw.Main.Project project)
        {
            if (MoClient.MoClientAccess.HasColorManagement)
            {
                return GetColorWithDescriptionNew(project);

            }
            return GetColor();
        }

        /// <summary>
        /// Uses the BOM's project colour as the last fallback and appends the colour description in
        /// brackets when the service returns one, e.g. "12 [desc]".
        /// </summary>
        private string GetColorWithDescriptionNew(Tortatia.MoDraw.Main.Project project)
        {
            string color = GetColor(project.BOM.ProjectColor);

            var colorDescription = ColorListService.Instance.GetColorDescription(color, project.Culture);

            if (string.IsNullOrEmpty(colorDescription))
            {
                return color ?? "";
            }
            return color + " [" + colorDescription + "]";
        }

        public string GetColorDescription(Tortatia.MoDraw.Main.Project project)
        {

            string color = GetColor(project.BOM.ProjectColor);
            return ColorListService.Instance.GetColorDescription(color, project.Culture);

        }


        /// <summary>
        /// Picks the culture-specific text through GetCultureDescription, then runs it through
        /// DescriptionFormat.Format.
        /// </summary>
        public string GetDescription (string culture)
		{
            return DescriptionFormat.Format(GetCultureDescription(culture));
		}

		public bool Incomplete()
		{
			// Because & binds tighter than |, this is true for a product starting with "?". It is
			// also true for a non-empty product with a zero discounted unit price that is not
			// NoCharge. These operators don't short-circuit, so every operand is evaluated.
			return Product.StartsWith("?") | !string.IsNullOrEmpty(Product) & UnitPrice() == 0.0 & !(MaterialType == MaterialEnum.NoCharge);
		}

		public bool IsPainted()
		{
			return Painted && IsComment == false;
		}

		public bool IsResell()
		{
			return MaterialType == MaterialEnum.Resell | MaterialType == MaterialEnum.Electrical;
		}

		public bool IsSurchage()
		{
			return MaterialType == MaterialEnum.UpCharge;
		}

		/// <summary>
		/// Checks children first and returns true as soon as any is weird. Otherwise a non-custom,
		/// non-comment line with a zero unit price that isn't NoCharge counts as weird.
		/// </summary>
		public bool IsWeird()
		{
			foreach (Material subMaterial in SubMaterials)
			{
				if (subMaterial.IsWeird())
				{
					return true;
				}
			}

			return Custom == false & UnitPrice() == 0.0 & !(MaterialType == MaterialEnum.NoCharge) & IsComment == false;
		}

		/// <summary>
		/// Captures the original values before switching to Deleted, so OriginalState still records
		/// the state from before deletion.
		/// </summary>
		public void MarkDeleted()
		{
			UpdateOriginal();

            if ((OriginalState == Material.StateEnum.Original))
            {
                UpdateOriginal();
            }

			State = StateEnum.Deleted;
		}

		public bool MatchOriginal(Material original)
		{
			return SystemName == original.SystemName & OriginalCount == original.Count & OriginalProduct == original.Product;
		}

		/// <summary>
		/// Scores how closely this line matches another line's original values. Exact original
		/// product gives int.MaxValue. With equal counts, the StringService.Compare result counts
		/// only above 70% of Product's length, so a 10-character product needs more than 7. Every
		/// other case, including a different SystemName, gives 0.
		/// </summary>
		public int NearMatchOriginal(Material material)
		{
			if (material.SystemName == SystemName)
			{
				if (material.OriginalProduct == Product)
				{
					return 2147483647;
				}
				else if (material.OriginalCount == Count)
				{
					int diff = Utils.Core.StringService.Compare(material.OriginalProduct, Product);
					if (diff > Product.Length * 0.7f)
					{
						return diff;
					}
					else
					{
						return 0;
					}
				}
				else
				{
					return 0;
				}
			}
			return 0;
		}

		public bool NoPrice()
		{
			return MaterialType != MaterialEnum.NoCharge && UnitPrice() == 0.0;
		}

		/// <summary>
		/// One-letter code for the material type; Normal, Group and any other value give an empty
		/// string.
		/// </summary>
		public string S()
		{
			switch (MaterialType)
			{
				case MaterialEnum.NoCharge:
					return "N";
				case MaterialEnum.Electrical:
					return "E";
				case MaterialEnum.Resell:
					return "R";
				case MaterialEnum.UpCharge:
					return "S";
				case MaterialEnum.Group:
					return "";
                case MaterialEnum.Normal:
                default:
					return "";
			}
		}

		public void SetDescription(string description)
		{
			Description = description;
			DescriptionEN = description;
			DescriptionFR = description;
		}

		/// <summary>
		/// Comma-separated labels are split and added one by one, so "A,B" adds "A" and "B"; null
		/// is ignored.
		/// </summary>
		public void SetLabel(string label)
		{
			if (label == null)
			{
				return;
			}
			Labels.AddRange(label.Split(','));
		}

		public float TotalPrice()
		{
			return UnitPrice() * Count;
		}

		public float TotalOriginalPrice()
		{
			return OriginalUnitPrice() * Count;
		}

		public float TotalTime()
		{
			return (float)Count * UnitTime();
		}

		public float TotalWeight()
		{
			return UnitWeight() * (float)Count;
		}

		/// <summary>
		/// List unit price before NewDiscount. It is zero for Deleted and NoCharge lines, converted
		/// by PriceConverterService for Resell and Electrical, and summed from sub-material list
		/// prices for Group. Otherwise it is Price.
		/// </summary>
		public float OriginalUnitPrice()
		{
			if (State != StateEnum.Deleted)
			{
				switch (MaterialType)
				{
					case MaterialEnum.NoCharge:
						return 0;
					case MaterialEnum.Resell:
					case MaterialEnum.Electrical:
						return PriceConverterService.ConvertPrice(Price);
					case MaterialEnum.Group:
						return SubMaterials.TotalListPrice();
                    case MaterialEnum.Normal:
                    case MaterialEnum.UpCharge:
                    default:
						return Price;
				}
			}

			return 0;
		}

		/// <summary>
		/// Applies NewDiscount through DiscountService, so TotalPrice, NoPrice, Incomplete and
		/// IsWeird all work on the discounted figure.
		/// </summary>
		public float UnitPrice()
		{
			return DiscountService.GetDiscountedPrice(OriginalUnitPrice(), NewDiscount);
		}

		public float UnitTime()
		{
			if (State == StateEnum.Deleted)
			{
				return 0;
			}
			if (MaterialType == MaterialEnum.Group)
			{
				return SubMaterials.TotalInstallTime();
			}
			return Time;
		}

		public float UnitWeight()
		{
			if (State != StateEnum.Deleted)
			{
				if (MaterialType == MaterialEnum.Group)
				{
					return SubMaterials.TotalWeight();
				}
				else
				{
					return Weight;
                }
			}
			return 0;
		}

		public void UpdateInvalid()
		{
			if (IsWeird())
			{
				Invalid = true;
			}
		}

		/// <summary>
		/// Recurses into children first. Each field is set only while it still holds its unset
		/// marker, so repeated calls keep the first snapshot.
		/// </summary>
		public void UpdateOriginal()
		{
			foreach (Material material in SubMaterials)
			{
				material.UpdateOriginal();
			}

			if (OriginalCount == -1)
			{
				OriginalCount = Count;
			}
			if (string.IsNullOrEmpty(OriginalProduct))
			{
				OriginalProduct = Product;
			}
			if (OriginalState == StateEnum.Unknown)
			{
				OriginalState = State;
			}
		}

		/// <summary>
		/// A Modified child marks this line Modified, overriding its own state. A Custom line still
		/// in Original also becomes Modified; other states are left as they are.
		/// </summary>
		public void UpdateState()
		{
			foreach (Material material in SubMaterials)
			{
				material.UpdateState();

				if (material.State == StateEnum.Modified)
				{
					State = StateEnum.Modified;
				}
            }

			if (Custom & State == StateEnum.Original)
			{
				State = StateEnum.Modified;
			}

            return;
		}

		/// <summary>
		/// Group lines sum their children's surcharges, each computed from that child's own weight,
		/// and multiply by Count. For example, Count 2 with children at 3 and 4 gives 14. Other
		/// lines charge only when SteelSurcharge is set, based on TotalWeight.
		/// </summary>
		public float GetSteelSurcharge(float steelSurchargePerLb)
		{
			if (State == StateEnum.Deleted)
			{
				return 0;
			}
			if (MaterialType == MaterialEnum.Group)
			{
				float steelSurcharge = SubMaterials.Sum(x =>
				{
					return x.GetSteelSurcharge(steelSurchargePerLb);
				});
				return this.Count * steelSurcharge;
			}
			else
			{
				return SteelSurcharge ? MoDrawDiscounts.GetSteelSurcharge(TotalWeight(), steelSurchargePerLb) : 0;
			}
		}

		/// <summary>
		/// Only empty names or "+" are replaced, so names already set anywhere in the tree survive.
		/// </summary>
		public void UpdateSystemName(string name)
		{
			foreach (Material material in SubMaterials)
			{
				material.UpdateSystemName(name);
			}

			if (string.IsNullOrEmpty(SystemName) | SystemName == "+")
			{
				SystemName = name;
			}
		}

		public override int GetHashCode()
		{
			return base.GetHashCode();
		}

		/// <summary>
		/// Replaces a null Description with "" as a side effect, then uses it when the en or fr
		/// text is empty. Any other culture gets Description directly.
		/// </summary>
		private string GetCultureDescription(string culture)
		{
            Description = string.IsNullOrEmpty(Description) ? "" : Description;

            switch (culture)
			{
				case "en":
                    return string.IsNullOrEmpty(DescriptionEN) ? Description : DescriptionEN;
				case "fr":
					return string.IsNullOrEmpty(DescriptionFR) ? Description : DescriptionFR;
				default:
					return Description;
			}
		}

		/// <summary>
		/// An empty or null Product2Id comes back as null.
		/// </summary>
		public string GetProduct2Id()
		{
			if (string.IsNullOrEmpty(Product2Id))
			{
				return null;
			}
			return Product2Id;
		}

		public bool HasSteelSurchargeWithoutWeight()
		{
			return SteelSurcharge && UnitWeight() == 0;
		}

		/// <summary>
		/// Checks run in order, so a comment returns 0 even without a price. An unpriced or
		/// CustomEx line returns 3 before the TEXTPAINT and Group checks.
		/// </summary>
		public int GetProductType()
		{
			if (IsComment)
			{
				return 0;
			}
			if (NoPrice() || CustomEx)
			{
				return 3;
			}
			if (Product == "TEXTPAINT")
			{
				return 1;
			}
			if (MaterialType == MaterialEnum.Group)
			{
				return -1;
			}

			return GetProductType(ProductType);
			
		}

		private int GetProductType(int productType)
		{
           return productType;
		}
		
	
		/// <summary>
		/// Group lines (-1) get an empty name; others read as "Type n", e.g. "Type 3".
		/// </summary>
		public string GetProductTypeName()
		{
			int productType = GetProductType();
			if (productType == -1)
			{
				return "";
			}
			return string.Format("Type {0}", productType);
		}

		/// <summary>
		/// Lines with a zero Price are skipped. A corrected line has its Price set to 0, so this
		/// check keeps it from getting the DISCONTINUED prefix twice.
		/// </summary>
		public void Correct()
		{
			if (Price == 0)
			{
				return;
			}
			if (System.Text.RegularExpressions.Regex.Match(Product, "^QS\\.(TM|TP).*130\\.130$").Success)
			{
				Description = "DISCONTINUED: " + Description;
				DescriptionEN = "DISCONTINUED: " + DescriptionEN;
				DescriptionFR = "DISCONTINUED: " + DescriptionFR;
				Price = 0;
			}
		}

		/// <summary>
		/// True unless the line is Resell, Electrical or UpCharge.
		/// </summary>
		public bool IsManufacturedProduct()
		{
			if (IsResell())
			{
				return false;
			}
			if (IsSurchage())
			{
				return false;
			}
			return true;
		}
	}
}
