/*
 * Shows a modal picker of friends' projects and returns the one chosen. Projects from 100 days
 * back to one day ahead are fetched before the window opens. A background task then fetches older
 * 100-day windows, reaching back ten years, and merges them in as they arrive until the dialog
 * closes and cancels it. The view model keeps every loaded project and mirrors a filtered, capped
 * subset into the grid, making both updates on the UI thread.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using System.Threading.Tasks;
using System.Windows.Input;
using Foundation;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Utils.Core;

namespace Tortatia.MoDraw 
{
    public static class ProjectFinder
    {
        /// <summary>
        /// Width of each fetch window, used for the initial range and for every background range.
        /// </summary>
        private static readonly TimeSpan Span = TimeSpan.FromDays(100);

        public static ProjectDescription Show(string title)
        {
            using (var cts = new CancellationTokenSource())
            {
                var cancellationToken = cts.Token;
                var since = Clock.Now.AddYears(-10);
                var (downTo, upTo) = GetInitialRange(Span);
                var viewModel = new ProjectListViewModel {Title = title};
                viewModel.AddProjects(MoClientProxy.Instance.GetFriendsProjectsFromTo(downTo, upTo));
                viewModel.SelectFirst();
                // Background loading starts at downTo, the lower end of the initial range, and
                // walks back towards since.
                Task.Run(() => LoadRemaining(since, downTo, Span, viewModel, cancellationToken), cancellationToken);
                try
                {
                    // Returns null when the window is not accepted; otherwise the first selected
                    // project, or null if nothing is selected.
                    if (!UIService.OpenWindow(viewModel, true))
                    {
                        return null;
                    }

                    return viewModel.Projects.Selected.FirstOrDefault();
                }
                finally
                {
                    // Stops the background loader once the dialog is gone, whether Show returned
                    // normally or threw.
                    cts.Cancel();
                }
            }
        }

        private static void LoadRemaining(DateTime since, DateTime upTo, TimeSpan span, ProjectListViewModel viewModel, CancellationToken cancellationToken)
        {
            foreach (var (startOn, endOn) in GetRanges(since, upTo, span).ToList())
            {
                // Checked only between fetches, so a request already in progress still completes
                // and its projects are still added.
                if (cancellationToken.IsCancellationRequested)
                {
                    break;
                }

                viewModel.AddProjects(MoClientProxy.Instance.GetFriendsProjectsFromTo(startOn, endOn));
            }
        }

        private static (DateTime downTo, DateTime upTo) GetInitialRange(TimeSpan span)
        {
            var downTo = Clock.Now.Subtract(span);
            var upTo = Clock.Now.AddDays(1);
            return (downTo, upTo);
        }

        /// <summary>
        /// Steps back from to by span; each window ends one day past the next one's start, so
        /// neighbours overlap by a day. With to = now-100d and span = 100d this gives (now-200d,
        /// now-99d), then (now-300d, now-199d), and so on, while the start is still after from.
        /// </summary>
        private static IEnumerable<(DateTime startOn, DateTime endOn)> GetRanges(DateTime from, DateTime to, TimeSpan span)
        {
            var upTo = to.Subtract(span);
            while (upTo>from)
            {
                yield return (upTo, upTo.Add(span).AddDays(1));
                upTo = upTo.Subtract(span);
            }
        }
    }

    public class ProjectListViewModel
    {
        public ProjectListViewModel()
        {
            Title = "Open Project";
            MultiSelect = false;
            Projects = new DataGridViewModel<ProjectDescription>();
            AllProjects = new List<ProjectDescription>();
            AcceptCommand = new DelegateCommand(Accept);
            CancelCommand = new DelegateCommand(Cancel);
            CopyCommand = new DelegateCommand(Copy);
        }

        public string Title { get; set; }

        public bool MultiSelect { get; set; }

        /// <summary>
        /// Caps how many filtered projects appear in the grid; AllProjects itself has no limit.
        /// </summary>
        public int MaximumProjects { get; set; } = 10000;

        public ICommand AcceptCommand { get; }

        public ICommand CancelCommand { get; }

        public ICommand CopyCommand { get; }

        public DataGridViewModel<ProjectDescription> Projects { get; }

        public List<ProjectDescription> AllProjects { get; }

        private string _SearchText { get; set; }

        public string SearchText
        {
            get { return _SearchText; }
            // Setting the text re-filters the grid straight away.
            set { OnFilter(value); }
        }

        public void AddProjects(IEnumerable<ProjectDescription> projects)
        {
            // Runs on the UI thread because the background loader also calls this method, and the
            // filter reads AllProjects there.
            UIService.InvokeMain(() =>
            {
                // Keys are captured before the loop, so the check skips only projects already held
                // before this call.
                var keys = AllProjects.Select(x => GetKey(x)).ToList();
                foreach (var project in projects.OrderByDescending(x => x.LastDate))
                {
                    if (!keys.Contains(GetKey(project)))
                    {
                        AllProjects.Add(project);
                    }
                }
            });
            OnFilter(SearchText);
        }

        private static string GetKey(ProjectDescription x)
        {
            // Dealer plus project is the identity, so a project that comes back from two
            // overlapping windows is kept once.
            return x.Dealer + ":" + x.Project;
        }

        private void Accept()
        {
            UIService.CloseWindow(this, true);
        }

        private void Cancel()
        {
            UIService.CloseWindow(this, false);
        }

        private void Copy()
        {
            try
            {
                System.Windows.Forms.Clipboard.Clear();
                // Copies the grid rows, which are the current filtered set, as tab-separated text
                // under a header line.
                var builder = new System.Text.StringBuilder();
                builder.AppendLine("Project\tLastDate\tDescription\tListPrice\tWeight");
                foreach (var project in Projects)
                {
                    builder.AppendLine($"{project.Project}\t{project.LastDate}\t{project.Description}\t{project.ListPrice}\t{project.Weight}");
                }
                System.Windows.Forms.Clipboard.SetText(builder.ToString());
            }
            catch (Exception e)
            {
                UIService.ShowError(e.Message, "Error");
            }
        }

        private void OnFilter(string value)
        {
            _SearchText = value;
            UIService.InvokeMain(() =>
            {
                // Recomputes the filtered set from AllProjects in its stored order, keeping at
                // most MaximumProjects entries.
                var list = AllProjects.Where(FilteredProject).Take(MaximumProjects).ToList();
                // Only the difference is applied, so rows that stay visible are not removed and
                // re-added; new rows go to the end of the grid.
                var toBeAdded = list.Except(Projects).ToList();
                var toBeRemoved = Projects.Except(list).ToList();
                foreach (var project in toBeAdded)
                {
                    Projects.Add(project);
                }
                foreach (var project in toBeRemoved)
                {
                    Projects.Remove(project);
                }
            });
        }

        /// <summary>
        /// A project matches when any of dealer, project, description, quote name or status name
        /// contains the search text, ignoring case.
        /// </summary>
        private bool FilteredProject(ProjectDescription project)
        {
            if (IsOK(project.Dealer))
            {
                return true;
            }

            if (IsOK(project.Project))
            {
                return true;
            }

            if (IsOK(project.Description))
            {
                return true;
            }

            if (IsOK(project.QuoteName))
            {
                return true;
            }

            if (IsOK(project.StatusName))
            {
                return true;
            }

            return false;
        }

        private bool IsOK(string value)
        {
            // Before any search text is set, everything matches, which is how the first batch
            // fills the grid.
            if (SearchText == null)
            {
                return true;
            }
            if (value == null)
            {
                return false;
            }
            return value.IndexOf(SearchText, StringComparison.OrdinalIgnoreCase) >= 0;
        }

        /// <summary>
        /// Adds the first grid row to the selection; does nothing when the grid is empty.
        /// </summary>
        internal void SelectFirst()
        {
            if (Projects.Any())
            {
                Projects.SelectedItems.Add(Projects.FirstOrDefault());
            }
        }
    }
}
