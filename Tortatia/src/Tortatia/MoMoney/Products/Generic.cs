using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Text.RegularExpressions;
using Tortatia.MoDesigner.Scripting;
using Tortatia.MoDesigner.Serializer;
using Newtonsoft.Json;
using Serilog;
using Utils.Core;

namespace Tortatia.MoMoney.Products
{
	internal class Generic
	{
		/// <summary>
		/// True only when Type is 1; each Material gets a copy.
		/// </summary>
		public bool Resell
		{
			get
			{
				return this.Type == 1;
			}
		}

		/// <summary>
		/// Used by FromFormat and GetVariables, which set only format fields and skip every
		/// database load.
		/// </summary>
		private Generic()
		{
		}

		public Generic(DataRow row, string extensionFormat)
		{
			this.Code = Utility.GetString(row["Code"]);
			this.Lookup = Utility.GetString(row["Lookup"]);
			this.Format = Utility.GetString(row["Format"]);
			this.Unit = (UnitEnum)Utility.GetInteger(row["Unit"]);
			this.Price = Utility.GetSingle(row["Price"]);
			this.Weight = Utility.GetSingle(row["Weight"]);
			this.DescriptionEN = Utility.GetString(row["DescriptionEN"]);
			this.DescriptionFR = Utility.GetString(row["DescriptionFR"]);
			this.Type = Utility.GetInteger(row["Type"]);
			this.SteelSurcharge = Utility.GetBoolean(row["SteelSurcharge"]);
			this.Line = Utility.GetString(row["Line"]);
			this.Product2Id = Utility.GetString(row["Product2Id"]);
			this.Markup = Utility.GetSingle(row["Markup"]);
			this.ExtraPrice = Utility.GetSingle(row["ExtraPrice"]);
			this.Discount = Utility.GetSingle(row["Discount"]);
			this.ExtensionFormat = extensionFormat;
			this.ExtraPricing = Utility.GetString(row["ExtraPricing"]);
			this.Painted = Utility.GetBoolean(row["Painted"]);
			this.Labels = Utility.GetString(row["Labels"]);
			this.Install = Utility.GetString(row["Install"]);
			this.InstFixe = Utility.GetSingle(row["InstFixe"]);
			this.InstVariable = Utility.GetSingle(row["InstVariable"]);
			this.InstallFormula = Utility.GetString(row["InstallFormula"]);
			this.MinimumH = Utility.GetSingle(row["MinimumH"]);
			this.MaximumH = Utility.GetSingle(row["MaximumH"]);
			this.MinimumL = Utility.GetSingle(row["MinimumL"]);
			this.MaximumL = Utility.GetSingle(row["MaximumL"]);
			this.MinimumP = Utility.GetSingle(row["MinimumP"]);
			this.MaximumP = Utility.GetSingle(row["MaximumP"]);
			this.ProductType = Utility.GetInteger(row["ProductType"]);
			this.PriceMultiplierType2 = Utility.GetSingle(row["PriceMultiplierType2"]);
			this.ColorListId = Utility.GetInteger(row["ColorListId"]);
			this.DefaultColor = Utility.GetString(row["DefaultColor"]);

			// These run after all fields are set: pricing reads Lookup and Code, extensions read
			// Code, and the regex reads Format and ExtensionFormat.
			InitializePricing();
			InitializeExtensions();
			InitializeRegex();
		}

		/// <summary>
		/// Pricing and Extensions stay empty here, so the instance is only fit for matching, key
		/// listing and parameter parsing.
		/// </summary>
		public static Generic FromFormat(string format, string extensionFormat)
		{
			var generic = new Generic
			{
				Format = format,
				ExtensionFormat = extensionFormat,
			};

			generic.InitializeRegex();
			return generic;
		}

		public static List<string> GetVariables(string format)
		{
			var generic = new Generic
			{
				Format = format,
			};

			generic.InitializeRegex();
			return generic.GetKeysDictionary().Keys.ToList();
		}

		/// <summary>
		/// Returns the stored row if one under key starts with the first five characters of value;
		/// otherwise inserts a row for this Code and reloads. With Reload false the final lookup
		/// sees only the cached list.
		/// </summary>
		public MoProductDB.ExtensionDTO AddIndex(string key, string value)
		{
			if (IndexExists(key, value))
			{
				return GetIndexRowFromExtension(value);
			}

			MoProductDB.Instance.AddExtension(new MoProductDB.ExtensionDTO() { Code = this.Code, Index = key, Extension = value });

			UpdateExtensions();

			return GetIndexRowFromExtension(value);
		}

		public Lookup CreateLookup(string productName)
		{
			return new Lookup(ExtractParams(productName));
		}

		/// <summary>
		/// Builds parameters in GetKeysDictionary order, each typed by the format its placeholder
		/// declares in GetFormat().
		/// </summary>
		public Lookup CreateLookup(LookupCode lookupCode)
		{
			var dico = new Dictionary<string, GenericValue>();
			var lookup = new Lookup();

			foreach (string key in GetKeysDictionary().Keys)
			{
				dico.Add(key, new GenericValue(GetFormatFromKey(key), lookupCode.Params[key]));
			}

			lookup.Params = dico;

			return lookup;
		}

		public Material CreateMaterial(string productName)
		{
			return CreateMaterial(CreateLookup(productName));
		}

		public Material CreateMaterial(LookupCode lookupCode)
		{
			return CreateMaterial(CreateLookup(lookupCode));
		}

		public Material CreateMaterial(Lookup lookup)
		{
			var material = new Material
			{
				Product = GetProductName(lookup),
				DescriptionEN = GetDescriptionEnglish(lookup),
				DescriptionFR = GetDescriptionFrench(lookup),
				Resell = Resell,
				Type = Type,
				SteelSurcharge = SteelSurcharge,
				Painted = Painted,
				Labels = Labels,
				Line = Line,
				Product2Id = Product2Id,
				ProductType = ProductType,
				Discount = this.Discount,
				ColorListId = ColorListId,
				DefaultColor = DefaultColor
			};

			// Order matters: base price and dimension limits come first, then time. Extras follow
			// and are added only to a nonzero price, then markup and discount, and the multiplier
			// runs last.
			UpdatePricing(material, lookup);
			UpdateInstallationTime(material, lookup);
			UpdateExtraPricing(material, lookup);
			UpdateMarkupPricing(material);
			UpdatePriceMultiplier(material);

			return material;
		}

		public void DeleteIndex(string extension)
		{
			MoProductDB.ExtensionDTO indexRow = GetIndexRowFromExtension(extension);

			// Index doesn't exist
			if (indexRow == null)
			{
				return;
			}

			MoProductDB.Instance.DeleteExtension(indexRow);

			UpdateExtensions();
		}

		public Dictionary<string, GenericValue> ExtractParams(string productName)
		{
			var result = new Dictionary<string, GenericValue>();
			var dico = new Dictionary<string, GenericValue>();
			var keys = GetKeys();

			// FormatRegex is anchored, so a partial match fails and an empty dictionary is
			// returned.
			Match match = FormatRegex.Match(productName);

			if (!match.Success)
			{
				return result;
			}

			int index = 1;

			foreach (string key in keys)
			{
				// A repeated key keeps its first value, but index still advances because each
				// placeholder in the template adds its own capture group.
				if (!dico.ContainsKey(key))
				{
					dico.Add(key, CreateValue(GetFormatFromKey(key), match.Groups[index].Value));
				}

				index++;
			}

			// Puts keys in GetKeysDictionary order, which FormatDescription numbers by and ToParam
			// walks.
			result = ReorderParams(dico);

			return result;
		}

		public string GetDescriptionEnglish(Lookup lookup)
		{
			return GetDescription(lookup, this.DescriptionEN);
		}

		public string GetDescriptionFrench(Lookup lookup)
		{
			return GetDescription(lookup, this.DescriptionFR);
		}

		public string GetFormat()
		{
			return ReplaceArguments(this.Format, "I", this.ExtensionFormat);
		}

		/// <summary>
		/// Checks stored extension text first, then a stored index, then keeps a 2- or 3-digit
		/// value as is; e.g. unknown "07" gives "07", unknown "7" gives "XX".
		/// </summary>
		public string GetIndexKey(string value)
		{
			MoProductDB.ExtensionDTO indexRow = GetIndexRowFromExtension(value);

			if (indexRow != null)
			{
				return indexRow.Index;
			}

			indexRow = GetIndexRowFromIndex(value);
			if (indexRow != null)
			{
				return indexRow.Index;
			}

			// Not found
			try
			{
				if (Regex.Match(value, @"^\d{2,3}$").Success)
				{
					return value;
				}
			}
			catch (Exception)
			{
			}

			return "XX";
		}

		public IEnumerable<string> GetKeys()
		{
			return GetKeys(GetFormat());
		}

		/// <summary>
		/// Returns the text before ':' in each placeholder, in order and with duplicates; e.g.
		/// "A{H:x}B{L:y}" gives H, L.
		/// </summary>
		public List<string> GetKeys(string text)
		{
			var result = new List<string>();
			Match keysMatch = Regex.Match(text, KeysRegex);

			if (!keysMatch.Success)
			{
				return result;
			}

			foreach (Capture value in keysMatch.Groups[2].Captures)
			{
				string[] values = value.Value.Split(':');
				result.Add(values[0]);
			}

			return result;
		}

		public Dictionary<string, FormatEnum> GetKeysDictionary()
		{
			return GetKeysDictionary(GetFormat());
		}

		/// <summary>
		/// First occurrence of each key wins. KeysRegex requires a colon inside every brace, so
		/// values[1], the format name, always exists.
		/// </summary>
		public Dictionary<string, FormatEnum> GetKeysDictionary(string text)
		{
			var result = new Dictionary<string, FormatEnum>();
			Match keysMatch = Regex.Match(text, KeysRegex);

			if (!keysMatch.Success)
			{
				return result;
			}

			foreach (Capture value in keysMatch.Groups[2].Captures)
			{
				string[] values = value.Value.Split(':');
				if (!result.ContainsKey(values[0]))
				{
					result.Add(values[0], GetFormat(values[1]));
				}
			}

			return result;
		}

		public float GetPrice(Dictionary<string, GenericValue> parameters)
		{
			return GetPrice(parameters, this.Unit, this.Price);
		}

		/// <summary>
		/// Example: LinearFeet with a first nonzero value of 96 and a price of 2.5 gives 96/12 ×
		/// 2.5 = 20, rounded to 2 decimals.
		/// </summary>
		public float GetPrice(Dictionary<string, GenericValue> parameters, UnitEnum unit, float price)
		{
			return MathService.Round(CalculateRatio(parameters, unit) * price, 2);
		}

		/// <summary>
		/// Positional values from ToParam fill the {n} slots made by GetProductFormat.
		/// </summary>
		public string GetProductName(Lookup lookup)
		{
			return string.Format(GetProductFormat(), ToParam(lookup.Params));
		}

		public float GetWeight(Dictionary<string, GenericValue> parameters)
		{
			return GetWeight(parameters, this.Unit, this.Weight);
		}

		/// <summary>
		/// Same ratio as GetPrice, but rounded to 1 decimal.
		/// </summary>
		public float GetWeight(Dictionary<string, GenericValue> parameters, UnitEnum unit, float weight)
		{
			return MathService.Round(CalculateRatio(parameters, unit) * weight, 1);
		}

		public bool Match(string productName)
		{
			// Simple Pattern Recognition
			return this.FormatRegex.Match(productName).Success;
		}

		/// <summary>
		/// Keys absent from the base Format come from the extension. Together they are replaced by
		/// one index code built from the concatenated extension values, so the output lines up with
		/// GetProductFormat's positions.
		/// </summary>
		public object[] ToParam(Dictionary<string, GenericValue> values)
		{
			var list = new List<object>();
			bool indexAdded = false;
			foreach (string key in values.Keys)
			{
				if (!GetKeys(this.Format).Contains(key))
				{
					if (indexAdded)
					{
						continue;
					}

					indexAdded = true;
					var indexValue = new StringBuilder();

					foreach (string indexKey in GetKeys(this.ExtensionFormat))
					{
						indexValue.Append(values[indexKey].Text);
					}

					list.Add(GetIndexKey(indexValue.ToString()));
				}
				else
				{
					list.Add(values[key].Text);
				}
			}

			return list.ToArray();
		}

		/// <summary>
		/// Each message goes on its own line after "** ", appended to the existing text.
		/// </summary>
		private static void AppendProductError(Material material, string english, string french)
		{
			material.DescriptionEN += "\n** " + english;
			material.DescriptionFR += "\n** " + french;
		}

		/// <summary>
		/// Example: value 100, Markup 0.25, Discount 0.1 gives 100 × 1.25 × 0.9 = 112.5.
		/// </summary>
		private float CalculateMarkupDiscount(float value)
		{
			// new way for 2023 release: added discount
			return value * (this.Markup + 1) * (1 - this.Discount);
		}

		private float CalculateRatio(Dictionary<string, GenericValue> parameters)
		{
			return CalculateRatio(parameters, this.Unit);
		}

		/// <summary>
		/// GetValues drops zero values, so values[0] is the first nonzero parameter. Unit returns
		/// it as is, and LinearFeet divides it by 12. Surface multiplies the first two and divides
		/// by 144, e.g. 24 and 36 give 6. Other units, or too few values, give 0.
		/// </summary>
		private float CalculateRatio(Dictionary<string, GenericValue> parameters, UnitEnum unit)
		{
			GenericValue[] values = GenericValue.GetValues(parameters);

			switch (unit)
			{
				case UnitEnum.Unit:
					if (values.Length >= 1)
					{
						return values[0].Value.floatValue;
					}

					break;

				case UnitEnum.LinearFeet:
					if (values.Length >= 1)
					{
						return values[0].Value.floatValue / 12;
					}

					break;

				case UnitEnum.Surface:
					if (values.Length >= 2)
					{
						return values[0].Value.floatValue * values[1].Value.floatValue / 144;
					}

					break;
			}

			return 0;
		}

		/// <summary>
		/// Parses the captured text with the formatter registered for format.
		/// </summary>
		private GenericValue CreateValue(FormatEnum format, string value)
		{
			return new GenericValue(format, FormatProvider.Instance[format].GetValue(value));
		}

		private Pricing FindFirstBigger(Generic generic, Lookup lookup)
		{
			float height = lookup.Height;
			float length = lookup.Length;
			float depth = lookup.Depth;

			// A row qualifies when each dimension is at least the lookup's or is -1. Rows sort
			// ascending by H, L, P and the first is taken, so -1 sorts before any real size.
			// Example: height 30 with rows of 24, 36 and 48 picks 36.
			foreach (MoProductDB.PricingDTO row in this.Pricing.Where(x => x.H >= height || x.H == -1)
					 .Where(x => x.L >= length || x.L == -1)
					 .Where(x => x.P >= depth || x.P == -1)
					 .OrderBy(x => x.H)
					 .ThenBy(x => x.L)
					 .ThenBy(x => x.P))
			{
				var result = new Pricing
				{
					H = row.H,
					L = row.L,
					P = row.P
				};

				// Unit rows carry a fixed price; other rows are scaled by the ratio for their own
				// unit.
				if (row.Unit == (int)UnitEnum.Unit)
				{
					result.Price = row.Price;
					result.Weight = row.Weight;
				}
				else
				{
					result.Price = GetPrice(lookup.Params, (UnitEnum)row.Unit, row.Price);
					result.Weight = GetWeight(lookup.Params, (UnitEnum)row.Unit, row.Weight);
				}

				// Exact needs equal H and P, while L may also be -1. Only an exact row supplies
				// its own ProductType; otherwise the caller's is kept.
				result.Exact = height == result.H && (length == result.L || result.L == -1) && depth == result.P;
				result.ProductType = generic.ProductType;
				if (result.Exact)
				{
					result.ProductType = row.ProductType;
				}

				result.DescriptionEN = row.DescriptionEN;
				result.DescriptionFR = row.DescriptionFR;

				return result;
			}

			return null;
		}


		/// <summary>
		/// Runs on the instance named by Lookup, so its Pricing rows and price math are used, while
		/// the ProductType fallback comes from this one.
		/// </summary>
		private Pricing FindFirstBiggerPricing(Lookup lookup)
		{
			var genericLookup = GetGenericLookup();

			return genericLookup?.FindFirstBigger(this, lookup);
		}

		/// <summary>
		/// Turns "{key" into "{n" in GetKeysDictionary order, keeping whatever follows the name;
		/// e.g. with L as the second key, "{L" becomes "{1".
		/// </summary>
		private string FormatDescription(string description)
		{
			int index = 0;

			foreach (string key in GetKeysDictionary().Keys)
			{
				description = description.Replace("{" + key, string.Format("{{{0}", index));
				index++;
			}

			return description;
		}

		/// <summary>
		/// Renders the lookup's value with the format that the given template declares for key;
		/// empty when the lookup lacks it.
		/// </summary>
		private string FormatParameter(string format, string key, Lookup lookup)
		{
			if (lookup.Params.ContainsKey(key))
			{
				return FormatProvider.Instance[GetFormatFromKey(format, key)].Format(lookup.Params[key].Value);
			}

			return "";
		}

		/// <summary>
		/// One GenericValue is reused, and its Format is switched before Text is read. Float values
		/// render as Format_NumberWithSupNumber and others as Format_Letter. Any exception gives
		/// "".
		/// </summary>
		private string GetDescription(Lookup lookup, string description)
		{
			try
			{
				var paramTexts = new List<string>();
				var value = new GenericValue();

				foreach (var x in lookup.Params.Values)
				{
					value.Value = x.Value;
					value.Format = (value.Value.isFloat())
						? FormatEnum.Format_NumberWithSupNumber
						: FormatEnum.Format_Letter;

					paramTexts.Add(value.Text);
				}

				return string.Format(
					DescriptionFormatter.Provider,
					FormatDescription(description),
					paramTexts.ToArray());
			}
			catch (Exception)
			{
			}

			return "";
		}

		private FormatEnum GetFormat(string format)
		{
			return FormatProvider.Instance.GetFormat(format);
		}

		private FormatEnum GetFormatFromKey(string key)
		{
			return GetFormatFromKey(GetFormat(), key);
		}

		/// <summary>
		/// Keys not in the template fall back to Format_Value.
		/// </summary>
		private FormatEnum GetFormatFromKey(string format, string key)
		{
			if (GetKeysDictionary(format).ContainsKey(key))
			{
				return GetKeysDictionary(format)[key];
			}

			return FormatEnum.Format_Value;
		}

		/// <summary>
		/// Empty Lookup means no pricing source, "$" means this instance, and anything else is
		/// another generic's code.
		/// </summary>
		private Generic GetGenericLookup()
		{
			if (String.IsNullOrEmpty(this.Lookup))
			{
				return null;
			}

			if (this.Lookup == "$")
			{
				return this;
			}

			return MoProduct.FindGenericFromCode(this.Lookup);
		}

		/// <summary>
		/// Reloads first when Reload is true, then searches this Code's rows by extension text;
		/// GetIndexRowFromIndex does the same by index.
		/// </summary>
		private MoProductDB.ExtensionDTO GetIndexRowFromExtension(string extension)
		{
			ReloadExtensions();
			return Extensions.FirstOrDefault(x => x.Code == this.Code && x.Extension == extension);
		}

		private MoProductDB.ExtensionDTO GetIndexRowFromIndex(string index)
		{
			ReloadExtensions();
			return Extensions.FirstOrDefault(x => x.Code == this.Code && x.Index == index);
		}

		private string GetLookupCode()
		{
			return (this.Lookup == "$") ? this.Code : this.Lookup;
		}

		/// <summary>
		/// Each distinct key of Format becomes its position in braces; a template with keys H then
		/// L gets {0} and {1} in their places.
		/// </summary>
		private string GetProductFormat()
		{
			int index = 0;
			string result = this.Format;

			foreach (string key in GetKeysDictionary(this.Format).Keys)
			{
				result = ReplaceArguments(result, key, string.Format("{{{0}}}", index));
				index++;
			}

			return result;
		}

		private string GetRegular(string format)
		{
			return GenericValue.GetRegular(GetFormat(format));
		}

		private string GetRegularExpression()
		{
			string format = GetFormat();
			format = format.Replace("?", "");

			foreach (string key in GetKeysDictionary().Keys)
			{
				if (key != "I")
				{
					format = ReplaceArguments(format, key, GetRegularFromKey(key));
				}
				else if (this.ExtensionFormat == "XXXX")
				{
					format = ReplaceArguments(format, key, GetRegular(this.ExtensionFormat));
				}
			}

			return "^" + format + "$";
		}

		private string GetRegularFromKey(string key)
		{
			return GenericValue.GetRegular(GetFormatFromKey(key));
		}

		/// <summary>
		/// Matches on key and on the first five characters of extension.
		/// </summary>
		private bool IndexExists(string key, string extension)
		{
			ReloadExtensions();
			return Extensions.Any(x => x.Index == key && x.Extension.StartsWith(extension.Substring(0, 5)));
		}

		/// <summary>
		/// On failure the error is logged and Extensions keeps its previous list.
		/// </summary>
		private void InitializeExtensions()
		{
			try
			{
				Extensions = MoProductDB.Instance.GetExtensions(this.Code).ToList();
			}
			catch (Exception e)
			{
				var message = "Error initializing extensions for " + this.Format + " (" + this.Code + ')';
				Log.Error(e, message);
			}
		}

		private void InitializePricing()
		{
			this.Pricing.Clear();
			// Rows come from the Lookup code, or from this Code when Lookup is "$".
			this.Pricing.AddRange(MoProductDB.Instance.GetPricings(GetLookupCode()));
		}

		private void InitializeRegex()
		{
			this.FormatRegex = new Regex(GetRegularExpression(), RegexOptions.Compiled);
		}

		/// <summary>
		/// With Reload false, neither the database reload nor the re-query happens, and extension
		/// lookups use the cached list.
		/// </summary>
		private void ReloadExtensions()
		{
			if (!this.Reload)
			{
				return;
			}

			MoProductDB.Instance.ReloadExtensions();
			InitializeExtensions();
		}

		private Dictionary<string, GenericValue> ReorderParams(Dictionary<string, GenericValue> values)
		{
			var result = new Dictionary<string, GenericValue>();

			foreach (var key in GetKeysDictionary().Keys)
			{
				if (values.ContainsKey(key))
				{
					result.Add(key, values[key]);
				}
			}

			return result;
		}

		/// <summary>
		/// Finds the key's placeholder through FormatProvider's ValueRegExFormat. string.Replace
		/// then swaps every identical copy of the matched text, and no match leaves format
		/// unchanged.
		/// </summary>
		private string ReplaceArguments(string format, string key, string newText)
		{
			string result = format;
			Match match = Regex.Match(format, string.Format(FormatProvider.Instance.ValueRegExFormat, key));

			if (match.Success)
			{
				result = result.Replace(result.Substring(match.Index, match.Length), newText);
			}

			return result;
		}

		private void UpdateDescription(Material material, Pricing pricing)
		{
			if (pricing == null)
			{
				return;
			}

			// Re-parses the built product name to get parameters, then uses the pricing row's
			// descriptions where they are non-empty.
			var lookup = CreateLookup(material.Product);

			if (lookup == null)
			{
				return;
			}

			if (!string.IsNullOrEmpty(pricing.DescriptionEN))
			{
				material.DescriptionEN = GetDescription(lookup, pricing.DescriptionEN);
			}

			if (!string.IsNullOrEmpty(pricing.DescriptionFR))
			{
				material.DescriptionFR = GetDescription(lookup, pricing.DescriptionFR);
			}
		}

		private void UpdateExtensions()
		{
			ReloadExtensions();
		}

		private void UpdateExtraPricing(Material material, Lookup lookup)
		{
			float extraPrice = this.ExtraPrice;
			float extraWeight = 0;

			if (MoMoneyAPI.HasExtraPricing && !string.IsNullOrEmpty(this.ExtraPricing))
			{
				// ExtraPricing is a product-name template whose H, L and P are filled from this
				// lookup, built by Factory and multiplied by RC. Example: RC 3, extra product
				// price 10 and ExtraPrice 5 add 35.
				string format = this.ExtraPricing;
				format = ReplaceArguments(format, "H", FormatParameter(this.ExtraPricing, "H", lookup));
				format = ReplaceArguments(format, "L", FormatParameter(this.ExtraPricing, "L", lookup));
				format = ReplaceArguments(format, "P", FormatParameter(this.ExtraPricing, "P", lookup));

				Material mat = Products.Factory.Create(format);

				if (mat != null && lookup.Params.ContainsKey("RC"))
				{
					extraPrice += lookup.Params["RC"].Value.floatValue * mat.Price;
					extraWeight = lookup.Params["RC"].Value.floatValue * mat.Weight;
				}
			}

			// A zero price stays zero, so unavailable or invalid products get no extras.
			if (material.Price != 0)
			{
				material.Price += extraPrice;
			}

			if (MoMoneyAPI.HasExtraPricing && material.Weight != 0)
			{
				material.Weight += extraWeight;
			}
		}

		private void UpdateInstallationTime(Material material, Lookup lookup)
		{
			material.Ratio = this.CalculateRatio(lookup.Params);
			material.Time = this.GetInstallationTime(lookup);
		}

		public float GetInstallationTimeDefault()
		{
			return GetInstallationTime(12, 12, 12);
		}

		private float GetInstallationTime(Lookup lookup)
		{
			return GetInstallationTime(lookup.Height, lookup.Length, lookup.Depth);
		}

		private float GetInstallationTime(float height, float length, float depth)
		{
			// The engine is shared; the lock keeps H, L, P, PL and S from being overwritten
			// between setting and evaluating. The formula result is divided by 60, and errors are
			// logged and give 0.
			lock (EngineContext.Current)
			{
				try
				{
					// Set required variables for  script
					EngineContext.Current.SetVariableValue("H", height);
					EngineContext.Current.SetVariableValue("L", length);
					EngineContext.Current.SetVariableValue("P", depth);
					// Example: 24, 36, 12 sort to 36, 24, 12, giving PL = 36/12 = 3 and S =
					// 36×24/144 = 6.
					EngineContext.Current.SetVariableValue("PL", GetLinearFeet(height, length, depth));
					EngineContext.Current.SetVariableValue("S", GetSurface(height, length, depth));

					// Evaluate time formula
					return EngineContext.Current.Evaluate<float>(this.InstallFormula) / 60f;
				}
				catch (Exception e)
				{
					Log.Error(e, "Erreur lors de l'évaluation du temps d'installation pour {Format}", Format);
				}

				return 0.0f;
			}
		}

		/// <summary>
		/// Uses the two largest dimensions, in square inches divided by 144.
		/// </summary>
		private float GetSurface(float height, float length, float depth)
		{
			var sorted = GetHighestValues(height, length, depth);
			var surface = sorted[0] * sorted[1] / 144;
			return surface;
		}

		private float GetLinearFeet(float height, float length, float depth)
		{
			var sorted = GetHighestValues(height, length, depth);
			var linearFeet = sorted[0] / 12;
			return linearFeet;
		}

		private static List<float> GetHighestValues(float height, float length, float depth)
		{
			var list = new List<float>
			{
				height,
				length,
				depth
			};

			return list.OrderByDescending(x => x).ToList();
		}

		private void UpdateMarkupPricing(Material material)
		{
			// Negative results from markup or discount are clamped to 0.
			material.Price = Math.Max(0, CalculateMarkupDiscount(material.Price));
			material.Weight = Math.Max(0, material.Weight);
		}

		private void UpdatePriceMultiplier(Material material)
		{
			// Stored after markup and discount; only ProductType 2 is multiplied.
			material.PriceBeforeMultiplier = material.Price;
			if (material.ProductType == 2) material.Price *= this.PriceMultiplierType2;
		}

		private void UpdatePricing(Material material, Lookup lookup)
		{
			switch (this.Unit)
			{
				case UnitEnum.Exact:
					UpdatePricingExact(material, lookup);
					break;

				case UnitEnum.FirstBigger:
					UpdatePricingFirstBigger(material, lookup);
					break;

				case UnitEnum.LinearFeet:
					UpdatePricingLinearFeet(material, lookup);
					break;

				case UnitEnum.Surface:
					UpdatePricingSurface(material, lookup);
					break;

				case UnitEnum.Unit:
					UpdatePricingUnit(material);
					break;

				// Parent leaves price and weight unset here; the limit check still runs after
				// every branch.
				case UnitEnum.Parent:
					break;
			}

			UpdatePricingLimits(material, lookup);
		}

		private void UpdatePricingExact(Material material, Lookup lookup)
		{
			Pricing pair = FindFirstBiggerPricing(lookup);

			if (pair == null)
			{
				UpdatePricingNotAvailable(material);
				return;
			}

			UpdateDescription(material, pair);

			if (pair.Exact)
			{
				material.Price = pair.Price;
				material.Weight = pair.Weight;
				material.ProductType = pair.ProductType;
				material.AnotherPricing = false;
				return;
			}

			// A larger row was found but it is not exact, so the product is marked invalid with no
			// price.
			material.Price = 0;
			material.Weight = 0;
			material.Invalid = true;

			UpdatePricingNotAvailable(material);
		}

		private void UpdatePricingFirstBigger(Material material, Lookup lookup)
		{
			Pricing pair = FindFirstBiggerPricing(lookup);

			// not found
			if (pair == null)
			{
				UpdatePricingNotAvailable(material);
				return;
			}

			UpdateDescription(material, pair);

			material.Price = pair.Price;
			material.Weight = pair.Weight;
			// AnotherPricing marks that a larger size's price was used.
			material.AnotherPricing = !pair.Exact;
			material.ProductType = pair.ProductType;
		}

		private void UpdatePricingLimits(Material material, Lookup lookup)
		{
			if (ValidateProductDimension(lookup.OptionalHeight, this.MinimumH, this.MaximumH)
				&& ValidateProductDimension(lookup.OptionalLength, this.MinimumL, this.MaximumL)
				&& ValidateProductDimension(lookup.OptionalDepth, this.MinimumP, this.MaximumP))
			{
				return;
			}

			material.Invalid = true;
			material.Price = 0;
			material.Weight = 0;
			// Failed dimensions also force ProductType 3.
			material.ProductType = 3;

			AppendProductError(
				material,
				"THIS PRODUCT IS NOT AVAILABLE IN THOSE DIMENSIONS",
				"CE PRODUIT N'EST PAS DISPONIBLE DANS CES DIMENSIONS");
		}

		private void UpdatePricingLinearFeet(Material material, Lookup lookup)
		{
			// Generic marks ratio-priced materials; Surface does the same.
			material.Generic = true;
			material.Price = GetPrice(lookup.Params);
			material.Weight = GetWeight(lookup.Params);
		}

		private static void UpdatePricingNotAvailable(Material material)
		{
			AppendProductError(
				material,
				Products.Factory.NO_PRICE_AVAILABLE_EN,
				Products.Factory.NO_PRICE_AVAILABLE_FR);
		}

		private void UpdatePricingSurface(Material material, Lookup lookup)
		{
			material.Generic = true;
			material.Price = GetPrice(lookup.Params);
			material.Weight = GetWeight(lookup.Params);
		}

		private void UpdatePricingUnit(Material material)
		{
			material.Price = this.Price;
			material.Weight = this.Weight;
		}

		/// <summary>
		/// A missing value passes, and a bound of 0 or less is ignored; e.g. minimum 12 and maximum
		/// 0 rejects 10 but accepts 500.
		/// </summary>
		private static bool ValidateProductDimension(float? value, float minimum, float maximum)
		{
			if (value == null)
			{
				return true;
			}

			if (minimum > 0 && value < minimum)
			{
				return false;
			}

			if (maximum > 0 && value > maximum)
			{
				return false;
			}

			return true;
		}

		#region Properties

		/// <summary>
		/// Extension rows for Code, replaced on each reload.
		/// </summary>
		public List<MoProductDB.ExtensionDTO> Extensions = new();

		public List<MoProductDB.PricingDTO> Pricing = new();

		/// <summary>
		/// Defaults to true, so every extension lookup reloads from the database first.
		/// </summary>
		public bool Reload = true;

		/// <summary>
		/// Group 2 captures each "key:format" inside braces, one capture per placeholder.
		/// </summary>
		private const string KeysRegex = @"^([^\{]*\{(([\w]*)?\:[^\}]*)\})*(.)*$";

		public string Code;

		public string DescriptionEN;

		public string DescriptionFR;

		/// <summary>
		/// Fraction taken off after markup; 0.1 keeps 90%.
		/// </summary>
		public float Discount;

		public string ExtensionFormat;

		public float ExtraPrice;

		public string ExtraPricing;

		public string Format;

		public Regex FormatRegex;

		public string Install;

		public float InstFixe;

		public float InstVariable;

		public string InstallFormula;

		public string Labels;

		public string Line;

		public string Product2Id;

		/// <summary>
		/// Empty, "$" for this generic, or the code of the generic whose pricing rows are used.
		/// </summary>
		public string Lookup;

		public float Markup;

		/// <summary>
		/// Maximum and Minimum bounds of 0 or less disable that check.
		/// </summary>
		public float MaximumH;

		public float MaximumL;

		public float MaximumP;

		public float MinimumH;

		public float MinimumL;

		public float MinimumP;

		public bool Painted;

		public float Price;

		public int Type;
		
		public bool SteelSurcharge;

		public UnitEnum Unit;

		public float Weight;
		public int ProductType;
		/// <summary>
		/// Applied only to materials whose ProductType ends up as 2.
		/// </summary>
		public float PriceMultiplierType2;

		public int ColorListId;
		public string DefaultColor;

		#endregion
	}
}
