/*
 * Groups one row of three cells: an optional custom toggle, a label and the edited control. The
 * constructors fill missing cells with blank controls from Factory.Current, so they never leave a
 * cell null and layouts keep their columns aligned. Visible and Enabled apply to all three cells
 * but are read back from the custom cell alone. CreateLayout flows the cells left to right;
 * LabeledControlCollection.CreateTable places them in table columns 0, 1 and 2.
 */
namespace Utils.Windows {
	public class CustomLabeledControl {
		public Control Control;
		public Control Custom;
		public Control Label;

		public bool Visible {
			get {
				return Custom.Visible;
			}
			set {
				Custom.Visible = value;
				Label.Visible = value;
				Control.Visible = value;
			}
		}

		public bool Enabled {
			get {
				return Custom.Enabled;
			}
			set {
				Custom.Enabled = value;
				Label.Enabled = value;
				Control.Enabled = value;
			}
		}

		public CustomLabeledControl (Control custom, Control label, Control control) {
			Custom = CreateValid (custom);
			Label = CreateValid (label);
			Control = CreateValid (control);
		}

		public CustomLabeledControl (Control label, Control control) {
			Custom = CreateValid (null);
			Label = CreateValid (label);
			Control = CreateValid (control);
		}

		/// <summary>
		/// A control that carries its own text (a check box): the custom and label cells are blank.
		/// </summary>
		public CustomLabeledControl (Control control) {
			Custom = CreateValid (null);
			Label = CreateValid (null);
			Control = CreateValid (control);
		}

		private Control CreateValid (Control control) {
			return control == null ? Factory.Current.CreateControl () : control;
		}

		public Control CreateLayout () {
			var layout = Factory.Current.CreateFlowLayout (FlowLayout.DirectionEnum.LeftRight);
			layout.Add (Custom);
			layout.Add (Label);
			layout.Add (Control);
			return layout;
		}
	}
}
