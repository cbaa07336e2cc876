/*
 * Records which accessory, identified by product code, hangs at which column (Row) and slot index,
 * with an optional color. The accessory is looked up again from the code on each GetAccessory
 * call.
 */
using Utils.AddIns;

namespace Tortatia.Products.Shared
{
	/// <summary>
	/// Identifies a mounted accessory by product code.
	/// </summary>
	public class SlatWallAccessoryPlacement : BaseObject
	{
		public string Product;
		public int Row;
		public int Slot;
		public string Color;

		public SlatWallAccessoryPlacement()
		{
		}

		/// <summary>
		/// A null accessory leaves Product null, so GetAccessory returns null and the panel skips
		/// this placement.
		/// </summary>
		public SlatWallAccessoryPlacement(SlatWallAccessory accessory, int row, int slot)
		{
			Product = accessory?.Product;
			Row = row;
			Slot = slot;
		}

		public SlatWallAccessory GetAccessory()
		{
			return SlatWallAccessory.Find(Product);
		}

		/// <summary>
		/// Copies all four fields, Color included.
		/// </summary>
		public void Copy(SlatWallAccessoryPlacement source)
		{
			Product = source.Product;
			Row = source.Row;
			Slot = source.Slot;
			Color = source.Color;
		}

		public override string ToString()
		{
			return $"{Product} rangée {Row} fente {Slot}";
		}
	}
}
