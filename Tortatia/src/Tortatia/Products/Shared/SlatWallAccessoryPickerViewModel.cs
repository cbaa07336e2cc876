/*
 * Holds the choice of slat wall accessory for a dialog, offering only accessories whose row span
 * fits the panel's column count. Initialize has to run before the list is filled. Setting Selected
 * notifies the view and re-checks AcceptCommand, which is enabled only while something is
 * selected. Accept and Cancel close the window with a true or false result.
 */
using Foundation;
using Foundation.Windows;
using System;
using System.Collections.Generic;
using System.Linq;

namespace Tortatia.Products.Shared
{
	/// <summary>
	/// Lets the user choose which accessory to mount on a slat wall.
	/// </summary>
	public class SlatWallAccessoryPickerViewModel : NotifyObject
	{
		private SlatWallAccessory _Selected;

		public string Title { get; }

		public IReadOnlyList<SlatWallAccessory> Accessories { get; private set; } = Array.Empty<SlatWallAccessory>();

		public SlatWallAccessory Selected
		{
			get => _Selected;
			set
			{
				_Selected = value;
				NotifyProperties(nameof(Selected));
				AcceptCommand.RaiseCanExecuteChanged();
			}
		}

		public DelegateCommand AcceptCommand { get; }
		public DelegateCommand CancelCommand { get; }

		public SlatWallAccessoryPickerViewModel()
		{
			Title = Globalization.GetText("Slat Wall Accessories");
			AcceptCommand = new DelegateCommand(Accept, () => Selected != null);
			CancelCommand = new DelegateCommand(Cancel);
		}

		public void Initialize(SlatPanel panel, SlatWallAccessory selected)
		{
			// The filter keeps the catalog order.
			Accessories = SlatWallAccessory.All.Where(accessory => accessory.RowSpan <= panel.GetRowCount()).ToList();
			// The backing field is set directly, and NotifyAll follows. A previous choice survives
			// only if the new list still offers it.
			_Selected = Accessories.Contains(selected) ? selected : null;
			NotifyAll();
			AcceptCommand.RaiseCanExecuteChanged();
		}

		private void Accept()
		{
			UIService.CloseWindow(this, true);
		}

		private void Cancel()
		{
			UIService.CloseWindow(this, false);
		}
	}
}
