/*
 * Plain data describing one column: its header text, kind of cell editor, width, display flags and
 * a list of choices; Visible starts true and the other flags false.
 */
using System;
using System.Collections.Generic;

namespace Utils.UI
{
	/// <summary>
	/// Представляет информацию о типе и формате колонки в TreeBox.
	/// </summary>

	public class ColumnStyle
	{
		public enum ColumnType { TreeBox, TextBox, ComboBox, CheckBox };

		public class Choice
		{
			public string Text;
			public object Value;

			public Choice(object value, string text)
			{
				Value = value;
				Text = text;
			}

			/// <summary>
			/// Makes a list that shows a Choice display its Text rather than the type name.
			/// </summary>
			public override string ToString() => Text;
		}

		public string Header;
		public ColumnType Type;
		public int Width;
		public bool WordWrap;
		public bool ToUpper;
		public bool IsReadOnly;
		public List<Choice> Choices;
		public bool Visible = true;
	}
}
