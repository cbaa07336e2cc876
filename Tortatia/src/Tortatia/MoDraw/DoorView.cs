/*
 * Edits a Door through a form with measure fields for X, Y and width, a number field for angle,
 * and two radio-button pairs for orientation and direction. The constructor builds the inner views
 * and calls Load, which copies the door's values into them. Save writes them back, so the door
 * changes only when Save is called. CreateControl puts a properties group above a row holding the
 * direction and orientation groups. The group builders set the localized radio texts each time
 * they run.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw
{
	public class DoorView : View
	{
		Door Door { get; }

		RadioButton IndoorButton { get; }

		RadioButton OutdoorButton { get; }

		RadioButton ClockwiseButton { get; }

		RadioButton CounterclockwiseButton { get; }


		MeasureView XView { get; }

		MeasureView YView { get; }

		MeasureView WidthView { get; }

		NumberView AngleView { get; }


		public DoorView(Door door)
		{
			Door = door;

			// --------------------

			XView = new MeasureView();
			YView = new MeasureView();
			WidthView = new MeasureView();
			AngleView = new NumberView();

			// --------------------

			IndoorButton = new RadioButton("Indoor");
			OutdoorButton = new RadioButton("Outdoor");

			ClockwiseButton = new RadioButton("Clockwise");
			CounterclockwiseButton = new RadioButton("Counterclockwise");

			// --------------------

			Load();
		}

		public void Load()
		{
			XView.Value = Door.X;
			YView.Value = Door.Y;
			WidthView.Value = Door.Width;
			AngleView.Value = Door.Angle;

			// An orientation outside the two cases leaves both buttons as they were; Load only
			// ever sets a button to checked and never clears one.
			switch (Door.Orientation)
			{
				case Door.DoorOrientation.Indoor:
					IndoorButton.Checked = true;
					break;

				case Door.DoorOrientation.Outdoor:
					OutdoorButton.Checked = true;
					break;
			}

			switch (Door.Direction)
			{
				case Door.DoorDirection.Clockwise:
					ClockwiseButton.Checked = true;
					break;

				case Door.DoorDirection.AntiClockwise:
					CounterclockwiseButton.Checked = true;
					break;
			}
		}

		public void Save()
		{
			Door.X = XView.Value;
			Door.Y = YView.Value;

			Door.Width = WidthView.Value;
			Door.Angle = AngleView.Value;

			// --------------------

			if (IndoorButton.Checked)
			{
				Door.Orientation = Door.DoorOrientation.Indoor;
			}

			if (OutdoorButton.Checked)
			{
				Door.Orientation = Door.DoorOrientation.Outdoor;
			}

			// Direction follows the same rule: no checked button leaves Door.Direction unchanged.
			if (ClockwiseButton.Checked)
			{
				Door.Direction = Door.DoorDirection.Clockwise;
			}

			if (CounterclockwiseButton.Checked)
			{
				Door.Direction = Door.DoorDirection.AntiClockwise;
			}
		}

		/// <summary>
		/// The layout has two rows: the properties group, then a nested table with direction and
		/// orientation side by side.
		/// </summary>
		public override Control CreateControl()
		{
			// ----------------------------- [creating the whole table layout and returning it]

			return new TableLayout(
				new ListOfList<Control>
				{
					new[] { CreatePropertiesView() },

					new Control[]
					{
						new TableLayout(
							new ListOfList<Control>
							{
								new[] { CreateDirectionView(), CreateOrientationView() }
							}
						)
					}
				}
			);
		}

        private GroupBox CreateOrientationView()
        {
			string title = Globalization.GetText("Orientation");

			IndoorButton.Text = Globalization.GetText("Indoor");
			OutdoorButton.Text = Globalization.GetText("Outdoor");

			return new GroupBox(title, new TableLayout(new ListOfList<Control>
			{
				new Control[]{IndoorButton},
				new Control[]{OutdoorButton},
				new Control[]{}
			}));
		}

        private GroupBox CreateDirectionView()
        {
			string title = Globalization.GetText("Direction");

			ClockwiseButton.Text = Globalization.GetText("Clockwise");
			CounterclockwiseButton.Text = Globalization.GetText("Counterclockwise");

			return new GroupBox(title, new TableLayout(new ListOfList<Control>
			{
				new Control[]{ClockwiseButton},
				new Control[]{CounterclockwiseButton},
				new Control[]{}
			}));
		}

        private GroupBox CreatePropertiesView()
        {
			string title = "Door Properties";

			// Each row pairs a fixed label with the control built by the matching inner view.
			return new GroupBox(title, new TableLayout(new ListOfList<Control>
			{
				new Control[]{new Label ("X :"), XView.CreateControl() },
				new Control[]{new Label ("Y :"), YView.CreateControl() },
				new Control[]{new Label ("Width :"), WidthView.CreateControl() },
				new Control[]{new Label ("Angle :"), AngleView.CreateControl()}
			}));
		}

    }
}
