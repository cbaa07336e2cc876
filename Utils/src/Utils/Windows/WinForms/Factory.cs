/*
 * Maps each abstract create call to the Windows Forms class of the same name, except
 * CreateControl, which gives an EmptyControl. Button, check box and group box titles pass through
 * Globalization.GetText before construction, and label titles do so only when translate is true.
 * Combo boxes get the translate flag instead and translate their choice texts themselves on each
 * update.
 */
using Foundation;
using Utils.Data;

namespace Utils.Windows.WinForms
{
	/// <summary>
	/// Builds the Windows Forms version of each control; titles are translated, labels only when
	/// asked.
	/// </summary>
	public class Factory : Utils.Windows.Factory
	{
		public override Utils.Windows.Button CreateButton(string title)
		{
			return new Button(Globalization.GetText(title));
		}

		public override Utils.Windows.CheckBox CreateCheckBox(string title, Property<bool> value)
		{
			return new CheckBox(Globalization.GetText(title), value);
		}

		public override Utils.Windows.ComboBox<T> CreateComboBox<T>(Property<T> value, bool translate)
		{
			return new ComboBox<T>(value, translate);
		}

		public override Utils.Windows.ComboBox<T> CreateImageChooser<T>(Property<T> value)
		{
			// An image chooser always translates its choice texts and turns on drawing each
			// choice's image beside its text.
			return new ComboBox<T>(value, true, true);
		}

		public override Utils.Windows.Label CreateLabel(string title, bool translate)
		{
			return new Label(translate ? Globalization.GetText(title) : title);
		}

		public override Utils.Windows.Control CreateControl()
		{
			return new EmptyControl();
		}

		public override Utils.Windows.FlowLayout CreateFlowLayout(Utils.Windows.FlowLayout.DirectionEnum direction)
		{
			return new FlowLayout(direction);
		}

		public override Utils.Windows.GridControl CreateGridControl()
		{
			return new GridControl();
		}

		public override Utils.Windows.GroupBox CreateGroupBox(string title)
		{
			return new GroupBox(Globalization.GetText(title));
		}

		public override Utils.Windows.Notebook CreateNotebook()
		{
			return new Notebook();
		}

		public override Utils.Windows.TableLayout CreateTableLayout(int columnCount, int rowCount)
		{
			return new TableLayout(columnCount, rowCount);
		}
	}
}
