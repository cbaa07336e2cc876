/*
 * A text column that shows cell text with search-term matches marked in black on yellow.
 * GenerateElement moves the column's binding from TextBlock.Text to the private attached
 * SourceText. TextChanged then rebuilds the TextBlock's inlines whenever SourceText or the
 * inherited HighlightText changes, splitting the text around the spans returned by
 * Foundation.TextFilter.GetMatches.
 */
namespace Tortatia.MoDraw.Wpf.Controls
{
	using System.Windows;
	using System.Windows.Controls;
	using System.Windows.Data;
	using System.Windows.Documents;
	using System.Windows.Media;

	public class HighlightTextColumn : DataGridTextColumn
	{
		/// <summary>
		/// Private, so it is set only through the binding added in GenerateElement.
		/// </summary>
		private static readonly DependencyProperty SourceTextProperty =
			DependencyProperty.RegisterAttached(
				"SourceText",
				typeof(string),
				typeof(HighlightTextColumn),
				new PropertyMetadata(null, TextChanged));

		/// <summary>
		/// Inherits, so setting it on the grid or an ancestor reaches every cell TextBlock below
		/// it.
		/// </summary>
		public static readonly DependencyProperty HighlightTextProperty =
			DependencyProperty.RegisterAttached(
				"HighlightText",
				typeof(string),
				typeof(HighlightTextColumn),
				new FrameworkPropertyMetadata(
					null,
					FrameworkPropertyMetadataOptions.Inherits,
					TextChanged));

		public static string GetHighlightText(DependencyObject element)
		{
			return (string)element.GetValue(HighlightTextProperty);
		}

		public static void SetHighlightText(DependencyObject element, string value)
		{
			element.SetValue(HighlightTextProperty, value);
		}

		protected override FrameworkElement GenerateElement(DataGridCell cell, object dataItem)
		{
			var element = base.GenerateElement(cell, dataItem);

			if (element is TextBlock textblock && Binding != null)
			{
				// With the Text binding cleared, updates to the bound value no longer set Text,
				// which would replace the inlines built in TextChanged.
				BindingOperations.ClearBinding(textblock, TextBlock.TextProperty);
				BindingOperations.SetBinding(textblock, SourceTextProperty, Binding);
			}

			return element;
		}

		private static readonly Brush HighlightBackground = Brushes.Yellow;

		private static readonly Brush HighlightForeground = Brushes.Black;

		private static void TextChanged(DependencyObject d, DependencyPropertyChangedEventArgs e)
		{
			// Elements that inherit HighlightText but have no local SourceText, meaning anything
			// other than TextBlocks this column generated, are skipped.
			if (!(d is TextBlock textblock) || textblock.ReadLocalValue(SourceTextProperty) == DependencyProperty.UnsetValue)
			{
				return;
			}

			// A null source is treated as empty, so only the highlight terms affect the result.
			var source = (string)textblock.GetValue(SourceTextProperty) ?? "";
			var terms  = Foundation.TextFilter.GetTerms(GetHighlightText(textblock));

			textblock.Inlines.Clear();

			var pos = 0;
			// Example: source "abcdef" with one match (2, 2) yields the runs "ab", a highlighted
			// "cd", and then "ef" from the tail step.
			foreach ((int start, int length) in Foundation.TextFilter.GetMatches(source, terms))
			{
				if (start > pos)
				{
					textblock.Inlines.Add(new Run(source.Substring(pos, start - pos)));
				}

				textblock.Inlines.Add(
					new Run(source.Substring(start, length))
					{
						Background = HighlightBackground,
						Foreground = HighlightForeground
					});

				pos = start + length;
			}

			if (pos < source.Length)
			{
				textblock.Inlines.Add(new Run(source.Substring(pos)));
			}
		}
	}
}
