/*
 * Builds the View menu from display toggles, print-region items, the zoom submenu, snap options
 * and the unit-system dialog, separated by bars. The two print-region toggles are kept in fields
 * so their check marks can follow the static PrintRegion.Visible and PrintRegion.Editable flags,
 * which apply to all regions at once.
 */
using System;
using Foundation;
using Foundation.Canvas;
using Tortatia.MoDraw.Main;
using Utils.UI;

namespace Tortatia.MoDraw.Menus
{
	public class ViewCommand : MenuCommand
	{
		private readonly CustomMenuCommand TogglePrintRegionVisibleCommand;
		private readonly CustomMenuCommand TogglePrintRegionEditableCommand;
		public ViewCommand()
		{
			// Create runs the update action before this assignment completes, so the field is
			// still null at that point. The null-conditional calls in the update methods keep that
			// first run from throwing.
			TogglePrintRegionVisibleCommand = Create("Toggle Visible Print Region", TogglePrintRegionVisibility, TogglePrintRegionVisibilityUpdate);
			TogglePrintRegionEditableCommand = Create("Toggle Edit Print Region", TogglePrintRegionEditability, TogglePrintRegionEditabilityUpdate);


			SetTitle(Globalization.GetText("MoDrawForm.View"));
			Append(new ViewGridCommand());
			Append(new ViewSnapCommand());
			Append(new ViewShowColorsCommand());
			Append(new BarBreakCommand());
			Append(new CustomMenuCommand("Add Print Region", AddPrintRegion));
			Append(TogglePrintRegionVisibleCommand);
			Append(TogglePrintRegionEditableCommand);
			Append(new BarBreakCommand());
			Append(new ViewZoomCommand());
			Append(new ViewSnapOnWallsCommand());
			Append(new ViewSnapOnSystemsCommand());
			Append(new ViewShowCollisionsCommand());
			Append(new ViewShowErrorsCommand());
			Append(new ViewShowSystemsOnRoomCommand());
			// This item is added only when the client is Tortatia.
			Append(new ViewShowNotForInstallationCommand(), MoClient.MoClientAccess.IsTortatia);
			Append(new BarBreakCommand());
			Append(new ViewUnitSystemCommand());
		}

		private void TogglePrintRegionEditabilityUpdate() => TogglePrintRegionEditableCommand?.SetChecked(PrintRegion.Editable);

		private void TogglePrintRegionVisibilityUpdate() => TogglePrintRegionVisibleCommand?.SetChecked(PrintRegion.Visible);

		private void AddPrintRegion()
		{
			// The new region covers the canvas's current view area and is numbered one past the
			// room's region count, so a room with two regions gets "Region 3".
			var room = MoDrawMain.Instance.Project.CurrentRoom;
			var area = CanvasEnvironment.Canvas.ViewArea;
			var count = room.PrintRegions.Count + 1;
			var printRegion = new PrintRegion
			{
				Name = $"Region {count}",
				X = area.X,
				Y = area.Y,
				Width = area.Width,
				Height = area.Height
			};
			// The region is added only if its property dialog is confirmed. The canvas is redrawn
			// either way.
			if (printRegion.ShowProperties() == System.Windows.Forms.DialogResult.OK)
			{
				MoDrawMain.Instance.AddObject(printRegion);
			}

			MoDrawMain.Instance.Redraw();
		}

		private void TogglePrintRegionVisibility()
		{
			PrintRegion.Visible = !PrintRegion.Visible;
			TogglePrintRegionVisibleCommand.Checked = PrintRegion.Visible;
			MoDrawMain.Instance.Redraw();
		}

		private void TogglePrintRegionEditability()
		{
			PrintRegion.Editable = !PrintRegion.Editable;
			TogglePrintRegionEditableCommand.Checked = PrintRegion.Editable;
			MoDrawMain.Instance.Redraw();
		}

		/// <summary>
		/// Builds a toggle item: it starts with an empty title, then gets its real title through
		/// SetTitleAll. The update action is stored for later UI refreshes and also run once right
		/// away.
		/// </summary>
		private static CustomMenuCommand Create(string title, Action action, Action updateUI)
		{
			var result = new CustomMenuCommand(string.Empty, action);
			result.SetTitleAll(title);
			result.UpdateUIAction = updateUI;
			updateUI?.Invoke();
			return result;
		}
	}
}
