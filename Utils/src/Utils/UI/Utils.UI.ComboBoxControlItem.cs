/*
 * Holders that pair a key with display text. The second form keeps one text per linked combo box,
 * and its keyed constructor builds a single-entry array.
 */
using Utils.Core;

namespace Utils.UI
{
	public class ComboBoxControlItem
	{
		public object Key;
		public string Text;

		public ComboBoxControlItem(object key, string text)
		{
			Key = key;
			Text = text;
		}
	}

	public class ComboBoxControlItem2
	{
		public object Key;
		public string[] Texts;

		public ComboBoxControlItem2() { }

		public ComboBoxControlItem2(object key, string text)
		{
			Texts = new string[1];
			Key = key;
			Texts[0] = text;
		}
	}
}
