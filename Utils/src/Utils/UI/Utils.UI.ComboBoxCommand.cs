/*
 * Keeps keyed items, each with one display text per linked combo box, and maps between a key and
 * the boxes' selected texts. Initialize must run first, because the fill, get and set methods
 * index ComboBoxes. Store saves the key that GetValue finds, and Restore selects it again through
 * SetValue.
 */
using System.Linq;
using Utils.Core;
using System.Windows.Forms;

namespace Utils.UI
{
	public class ComboBoxCommand
	{
		private readonly GenericCollection<ComboBoxControlItem2> Items = new GenericCollection<ComboBoxControlItem2>();
		private ComboBox[] ComboBoxes;
		private object StoredValue;

		public void Add(object key, string text)
		{
			Items.Add(new ComboBoxControlItem2(key, text));
		}

		public void EnsureItem(object key, string text)
		{
			if (Items.Any(x => KeyEquals(x.Key, key)))
				return;
			Add(key, text);
		}

		public void Clear()
		{
			Items.Clear();
		}

		public static void DefaultSelect(ComboBox combo)
		{
			if (combo.Items.Count > 0) combo.SelectedIndex = 0;
		}

		public void Fill()
		{
			for (int i = 0; i <= ComboBoxes.Length - 1; i++)
				Fill(i, true);
		}

		public void Fill(int i, bool autoSelect)
		{
			ComboBoxes[i].Items.Clear();

			foreach (ComboBoxControlItem2 item in Items)
			{
				// Each text is added once per combo. After the first level, only items whose text
				// at the previous level equals that combo's selection are offered; e.g. Texts
				// [A,x], [A,y], [B,z] with A selected give x and y.
				if (!ComboBoxes[i].Items.Contains(item.Texts[i]))
				{
					if (i > 0)
					{
						if (ComboBoxes[i - 1].SelectedItem.Equals(item.Texts[i - 1]))
							ComboBoxes[i].Items.Add(item.Texts[i]);
					}
					else
						ComboBoxes[i].Items.Add(item.Texts[i]);
				}
			}

			if (autoSelect) DefaultSelect(ComboBoxes[i]);
		}

		public void FillNoSelect()
		{
			for (int i = 0; i <= ComboBoxes.Length - 1; i++)
				Fill(i, false);
		}

		/// <summary>
		/// Returns the key of the first item whose every text equals the selected item of the
		/// matching combo, or null when no item fits.
		/// </summary>
		public object GetValue()
		{
			foreach (ComboBoxControlItem2 item in Items)
			{
				bool fits = true;
				for (int i = 0; i <= ComboBoxes.Length - 1; i++)
				{
					if (!item.Texts[i].Equals(ComboBoxes[i].SelectedItem))
						fits = false;
				}
				if (fits) return item.Key;
			}
			return null;
		}

		public void Initialize(ComboBox combo)
		{
			ComboBoxes = new ComboBox[1];
			ComboBoxes[0] = combo;
		}

		public bool Restore()
		{
			return SetValue(StoredValue);
		}

		public static void SelectValidItem(ComboBox combo)
		{
			if (combo.SelectedIndex == -1) DefaultSelect(combo);
		}

		public bool SetValue(object value)
		{
			foreach (ComboBoxControlItem2 item in Items)
			{
				if (KeyEquals(item.Key, value))
				{
					for (int i = 0; i <= ComboBoxes.Length - 1; i++)
						ComboBoxes[i].SelectedItem = item.Texts[i];
					return true;
				}
			}
			return false;
		}

		public void Store()
		{
			StoredValue = GetValue();
		}

		private bool KeyEquals(object a, object b) => object.Equals(a, b);
	}
}
