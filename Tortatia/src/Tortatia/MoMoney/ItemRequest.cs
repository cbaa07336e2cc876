/*
 * Holds a serializable description of a material to build later, then turns it into a Material.
 * Static factories fill in a request and set Type to one of a fixed set of strings. CreateMaterial
 * switches on that string to pick the matching MoMoneyService factory and runs the result through
 * ModifyMaterial to copy SystemName and labels. It then recurses into SubRequests to build the
 * child materials. The Equals family compares two requests field by field, treating any comment as
 * unequal.
 */
using System;
using System.Collections.Generic;


using System.Xml.Linq;
using System.Windows.Media.Media3D;
using System.Drawing;
using Utils.Core;
using Tortatia.MoMoney.Products;

namespace Tortatia.MoMoney
{
	[Serializable]
	public class ItemRequest
	{
		public ItemRequest()
		{
			
		}
		public ItemRequest(string type, int count, string code, string extra)
		{
			this.Type = type;
			this.Count = count;
			this.Code = code;
			this.Extra = extra;
		}
		/// <summary>
		/// Fills the dimension fields H, L and P used by "Item" requests; Extra stays null on this
		/// path.
		/// </summary>
		public ItemRequest(string type, int count, string code, float height, float length, float depth, string install, string color)
		{
			this.Type = type;
			this.Count = count;
			this.Code = code;
			this.H = height;
			this.L = length;
			this.P = depth;
			this.Install = install;
			this.Color = color;
		}
		/// <summary>
		/// A CommentLevel above zero is what makes IsComment true for the request.
		/// </summary>
		public ItemRequest(string type, int commentLevel, string description)
		{
			this.Type = type;
			this.CommentLevel = commentLevel;
			this.Description = description;
		}
		/// <summary>
		/// Defaults to an empty array so ModifyMaterial can loop over Labels without a null check.
		/// </summary>
		public string[] Labels = new string[0];
		public string Code;
		public int CommentLevel;
		public int Count;
		public string Description;
		public string Extra;
		public float H;
		public string Install;
		public float L;
		public Material.MaterialEnum MaterialType;
		public float P;
		public string Type;
		public string Color;
		public string Carriage;
		public string Shelving;
		public float Width;
		public float Length;
		public string FirstSection;
		public string Sections;
		public bool IsMetric;
        public bool IsDoubleFace;
        public bool IsDualAccess;
        public int MotorsCount;
		public bool HasRatchet;
		public bool TwoParts;
		/// <summary>
		/// Empty by default, so CreateMaterial and EqualsSubItems work on a request with no
		/// children.
		/// </summary>
		public ItemRequest[] SubRequests = new ItemRequest[0];
		public string ProductLine;
		public string SystemName;

		public bool IsComment
		{
			get
			{
				return CommentLevel > 0;
			}
		}

		/// <summary>
		/// The Type string decides which factory is called and which fields matter. For example, a
		/// "Master" request uses Count, Code and Description, then has ProductLine and Color set on
		/// the result. A Type outside the listed cases leaves m null.
		/// </summary>
		public Material CreateMaterial(MoMoneyService service)
		{
			Material m;
			switch (Type)
			{
				case "Comment":
					// Comments skip ModifyMaterial, so they get no SystemName or labels from the
					// request.
					m = MoMoneyService.CreateComment(CommentLevel, Description);
					break;
				case "Item":
					m = ModifyMaterial(MoMoneyService.CreateItem(Count, Code, H, L, P, Color, Install, MaterialType, Extra));
					break;
				case "Product":
					m = ModifyMaterial(MoMoneyService.CreateProduct(Count, Code, Install, Color, MaterialType));
					break;
				case "Master":
					m = ModifyMaterial(MoMoneyService.CreateMasterProduct(Count, Code, Description));
					m.ProductLine = ProductLine;
					m.Color = Color;
					break;
				case "Direct":
					// For "Direct" requests H and L carry the price and weight set by
					// CreateDirectProduct, not dimensions.
					m = ModifyMaterial(MoMoneyService.CreateDirectProduct(Count, Code, Description, H, L));
					m.ProductLine = ProductLine;
					m.Color = Color;
					break;
				case "TelletraCarriage":
					m = ModifyMaterial(MoMoneyService.CreateTelletraCarriage(Count, Carriage, Shelving, Width, 
									Length, FirstSection, Sections, IsMetric, IsDoubleFace, 
									IsDualAccess, MotorsCount, HasRatchet, TwoParts));
					m.Color = Color;
					break;
				default:
					m = null;
					break;
			}

			// Each child request is built recursively with the same service, so nested SubRequests
			// produce a matching tree of SubMaterials.
			foreach (ItemRequest subMaterial in SubRequests)
			{
				m.SubMaterials.Add(subMaterial.CreateMaterial(service));
			}
			return m;
		}

		public static ItemRequest CreateComment(int commentLevel, string description)
		{
			return new ItemRequest("Comment", commentLevel, description);
		}

		public static ItemRequest CreateDirectProduct(int count, string product, string description, string productline, float price, float weight, string color)
		{
			var item = new ItemRequest("Direct", count, product, "");
			item.Description = description;
			// Price and weight go into H and L, which CreateMaterial hands to
			// MoMoneyService.CreateDirectProduct in that order.
			item.H = price;
			item.L = weight;
			item.ProductLine = productline;
			item.Color = color;
			return item;
		}

		public static ItemRequest CreateItem(int count, string lookup, float height, float length, float depth, string color, string install, Material.MaterialEnum materialType)
		{
			var item = new ItemRequest("Item", count, lookup, height, length, depth, install, color);
			item.MaterialType = materialType;
			return item;
		}

		public static ItemRequest CreateMasterProduct(int count, string product, string description, string productline, string color)
		{
			var item = new ItemRequest("Master", count, product, "");
			item.Description = description;
			item.ProductLine = productline;
			item.Color = color;
			return item;
		}

		public static ItemRequest CreateTelletraCarriage(int count, string carriage, string shelving, float width, float length, string firstSection, 
			string sections, bool isMetric, bool isDoubleFace, bool isDualAccess, int motorsCount, bool hasRatchet, bool twoParts, string color)
		{
			// Code and Extra are left empty; the carriage is described entirely by the dedicated
			// fields set below.
			var item = new ItemRequest("TelletraCarriage", count, "", "");
			item.Count = count;
			item.Carriage = carriage;
			item.Shelving = shelving;
			item.Width = width;
			item.Length = length;
			item.FirstSection = firstSection;
			item.Sections = sections;
			item.IsMetric = isMetric;
			item.IsDoubleFace = isDoubleFace;
			item.IsDualAccess = isDualAccess;
			item.MotorsCount = motorsCount;
			item.HasRatchet = hasRatchet;
			item.TwoParts = twoParts;
			item.Color = color;
			return item;
		}

		public static ItemRequest CreateProduct(string product)
		{
			// Defaults to one unit with empty install and color and the Normal material type.
			return CreateProduct(1, product, "", "", Material.MaterialEnum.Normal);
		}

		public static ItemRequest CreateProduct(int count, string code, string install, string color, Material.MaterialEnum materialType)
		{
			var item = new ItemRequest("Product", count, code, "");
			item.Install = install;
			item.Color = color;
			item.MaterialType = materialType;
			return item;
		}

		/// <summary>
		/// Two requests are equal when their own fields match and their sub-requests match
		/// pairwise, in order.
		/// </summary>
		public bool Equals(ItemRequest item)
		{
			if (Type == "Master" && item.Type == "Master")
			{
				Type = "Master";
			}
			return EqualsProduct(item) && EqualsSubItems(item);
		}

		public bool EqualsCount(ItemRequest item)
		{
			return Count == item.Count;
		}

		/// <summary>
		/// A comment on either side makes this false, so two comments never compare equal. Count,
		/// Description, ProductLine, TwoParts and Labels are not compared here.
		/// </summary>
		public bool EqualsProduct(ItemRequest item)
		{
			return IsComment == false && !item.IsComment && SystemName == item.SystemName 
				&& Type == item.Type && Code == item.Code && H == item.H && L == item.L && P == item.P 
				&& Install == item.Install && Color == item.Color && Extra == item.Extra 
				&& Length == item.Length && MaterialType == item.MaterialType
				&& Carriage == item.Carriage && Shelving == item.Shelving
				&& Width == item.Width && Length == item.Length && FirstSection == item.FirstSection
				&& Sections == item.Sections && IsMetric == item.IsMetric
				&& IsDoubleFace == item.IsDoubleFace && IsDualAccess == item.IsDualAccess
				&& MotorsCount == item.MotorsCount && HasRatchet == item.HasRatchet;
		}

		/// <summary>
		/// Sub-requests must have the same length and match position by position, so the same
		/// children in a different order compare unequal. Each pair must also have an equal Count,
		/// which EqualsProduct alone ignores. The children's own sub-requests are not checked.
		/// </summary>
		public bool EqualsSubItems(ItemRequest item)
		{
			if (this.SubRequests.Length != item.SubRequests.Length)
			{
				return false;
			}
			for (int i = 0; i < this.SubRequests.Length; i++)
			{
				if (!this.SubRequests[i].EqualsProduct(item.SubRequests[i]) || !this.SubRequests[i].EqualsCount(item.SubRequests[i]))
				{
					return false;
				}
			}
			return true;
		}

		public Material ModifyMaterial(Material material)
		{
			// Applies the request's SystemName and labels to a freshly created material and
			// returns the same instance, so CreateMaterial can wrap factory calls with it.
			material.SystemName = this.SystemName;
			foreach (string label in Labels)
			{
				material.Labels.Add(label);
			}
			// Asks Labels to drop the empty string after the copy, covering blank entries brought
			// in from the request.
			material.Labels.Remove("");
			return material;
		}
	}
}
