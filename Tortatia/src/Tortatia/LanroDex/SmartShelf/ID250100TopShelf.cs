/*
 * Quotes a locking industrial drawer top shelf as one product. Its sizes, hidden options and 2"
 * thickness match the unlocked top shelf. Its product code differs in two ways: it uses a
 * different number format, and it takes 1.25" off the width.
 */
using Tortatia.MoMoney;
using static Tortatia.MoMoney.Material;
using Tortatia.Products.Shared;
using System.Collections.Generic;
using ProductsNET;
using Utils.Core;

namespace Tortatia.MoSystems.SmartShelf
{
	/// <summary>
	/// Locking top shelf; its ID holds the full product code prefix instead of a short name.
	/// </summary>
	public class ID250100TopShelf : QSSmartShelfShelf
	{
		/// <summary>
		/// This value also serves as the short name, and it is the same text that starts the code
		/// in ProductCode.
		/// </summary>
		public const string ID = "ID.250.100";
		public ID250100TopShelf()
		{
			PrivateName = "INDUSTRIAL DRAWER TOP SHELF (WITH LOCK)";
			PrivateShortName = ID;
			PrivateDescription = "INDUSTRIAL DRAWER TOP SHELF (WITH LOCK)";
			ImageLink = "Tortatia/Resources/Shelves/QS.png";
			PrivatePositionOffset = (float)0.0f;
			PrivateThickness = (float)2.0f;
		}

		public override IEnumerable<float> GetAvailableDepths()
		{
			yield return 18;
			yield return 24;
			yield return 30;
		}
		public override GenericCollection<float> GetAvailableWidths()
		{
			return new GenericCollection<float> { 30, 36, 42, 48 };
		}
		#region hide options
		public override bool HasBookSupportOption()
		{
			return false;
		}
		public override bool HasCenterBackStopOption()
		{
			return false;
		}
		public override bool HasDifferentKey()
		{
			return false;
		}
		public override bool HasDividerOption()
		{
			return false;
		}
		/// <summary>
		/// No drawer height is asked for, because the code depends only on width and depth.
		/// </summary>
		public override bool HasDrawerHeight()
		{
			return false;
		}
		public override bool HasDropPanelOption()
		{
			return false;
		}
		public override bool HasFrontStopHeight()
		{
			return false;
		}
		public override bool HasFrontStopOption()
		{
			return false;
		}
		public override bool HasLightingOption()
		{
			return false;
		}
		public override bool HasLoopAirOption()
		{
			return false;
		}
		public override bool HasPlantOption()
		{
			return false;
		}
		public override bool HasPotOption()
		{
			return false;
		}
		public override bool HasReferenceShelfOption()
		{
			return false;
		}
		public override bool HasWireBookSupportOption()
		{
			return false;
		}
		public override bool HasWireMeshDeckingOption()
		{
			return false;
		}
		public override bool HasXRayDividerOption()
		{
			return false;
		}
		#endregion
		public override bool HasIndustrialDividers()
		{
			return false;
		}

		/// <summary>
		/// Adds one product with an empty description. The section supplies only the color.
		/// </summary>
		public override void Calculate(BOM quote, Tortatia.Products.Shared.Section section)
		{
			var color = section.GetSystem().GetShelvingColor();
			quote.AddProduct(1, ProductCode(), "", color);
		}

		/// <summary>
		/// Only the width is reduced before formatting. For example, a 48 x 24 shelf passes 46.75
		/// and 24, and a 30" wide shelf passes 28.75.
		/// </summary>
		protected override string ProductCode()
		{
			return ProductAPI.Format(
				"ID.250.100.{0:NNDDD}.{1:NNDDD}",
				Shelf.Width - 1.25f,
				Shelf.Depth);
		}
	}
}
