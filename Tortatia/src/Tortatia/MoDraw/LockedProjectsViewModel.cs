/*
 * Lists project locks from MoClientProxy and lets the user release the selected ones. Construction
 * runs Refresh at once. Refresh fetches the locks inside Progress.Run and hands the collection
 * update to UIService.InvokeMain.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using System.Linq;

namespace Tortatia.MoDraw
{
	public class LockedProjectsViewModel : NotifyObject
	{
		public string Title { get; set; }

		public DataGridViewModel<ProjectLockDTO> Items { get; }

		public DelegateCommand RefreshCommand { get; }

		public DelegateCommand UnlockCommand { get; }

		public ProgressViewModel Progress { get; }


		public LockedProjectsViewModel()
		{
			Title = "Locked Projects";
			Items = new DataGridViewModel<ProjectLockDTO>();
			Progress = new ProgressViewModel();

			RefreshCommand = new DelegateCommand(Refresh);
			UnlockCommand = new DelegateCommand(Unlock);

			Refresh();
		}

		private void Refresh()
		{
			Progress.Run(new System.Action(() =>
			{ 
				var locks = MoClientProxy.Instance.GetProjectLocks().ToList();

				UIService.InvokeMain(() =>
				{
					Items.Clear();

					foreach (var lockItem in locks)
					{
						Items.Add(lockItem);
					}
				});
			}));
		}

		private void Unlock()
		{
			var selectedLocks = Items.Selected.ToArray();
			if (!selectedLocks.Any())
			{
				return;
			}

			var lockItem = selectedLocks.FirstOrDefault();

			// The prompt names only the first selected lock, while every selected lock goes to
			// UnlockProjects.
			if (!UIService.YesNo($"Are you sure you want to unlock\n\nProject: {lockItem.Project}\nFrom: {lockItem.User}\n\nLocked by: {lockItem.ConnectedUser}", "Question"))
			{
				return;
			}

			if (MoClientProxy.Instance.UnlockProjects(selectedLocks))
			{
				UIService.ShowInformation("Success");
			}
			else
			{
				UIService.ShowError("Error");
			}

			// Reloads after both success and failure, so the grid shows what GetProjectLocks now
			// returns.
			Refresh();
		}
	}
}
