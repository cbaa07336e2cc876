/*
 * A form item that shows read-only text as a padded beige label, optionally tied to a string view
 * model that drives its text and visibility.
 */
using System.Drawing;
using System.Windows.Forms;
using Tortatia.Products.Shared;

namespace MoDraw
{
	public class NoteUIItem : UIItem
	{
		public NoteUIItem(string section, string text)
		{
			Section = section;
			Control = new Label
			{
				Text = text,
				BackColor = System.Drawing.Color.Beige,
				TextAlign = ContentAlignment.MiddleLeft,
				AutoSize = true,
                Padding = new Padding(8)
			};
		}

		public void Initialize(DataViewModel<string> viewModel)
		{
			// A null Visible counts as visible; the change handlers and the data bindings below
			// both keep the label in step.
			Control.Visible = viewModel.Visible ?? true;
			viewModel.VisibilityChanged += () =>
			{
				Control.Visible = viewModel.Visible ?? true;
			};
			viewModel.ValueChanged += () =>
			{
                Control.Text = viewModel.Value ?? "";
			};
			Control.DataBindings.Add("Visible", viewModel, nameof(viewModel.Visible));
			Control.DataBindings.Add("Text", viewModel, nameof(viewModel.Value));
		}
	}
}
