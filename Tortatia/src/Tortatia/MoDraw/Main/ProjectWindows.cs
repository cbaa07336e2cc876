/*
 * Tracks open project windows, each registered once, and matches them to a project by reference
 * identity in order to find, flush pending edits in, or close windows.
 */
using System.Collections.Generic;
using System.Linq;
using Tortatia.MoDraw.Main;

namespace Tortatia.MoDraw.Main
{
    public class ProjectWindows
    {
        public void Add(IProjectWindow window)
        {
            // Duplicate adds are ignored, so each window appears at most once.
            if (!_windows.Contains(window))
            {
                _windows.Add(window);
            }
        }

        public void Remove(IProjectWindow window)
        {
            _windows.Remove(window);
        }

        public IProjectWindow Find(Project project)
        {
            return GetWindows(project).FirstOrDefault();
        }

        public void CommitPendingEdits(Project project)
        {
            foreach (IProjectWindow window in GetWindows(project))
            {
                window.CommitPendingEdits();
            }
        }

        public void CloseAllExcept(Project project)
        {
            // ToList snapshots the matches first, since removing from _windows while enumerating
            // it directly would throw.
            foreach (IProjectWindow window in _windows
                .Where(window => !IsOpenOn(window, project))
                .ToList())
            {
                _windows.Remove(window);
                window.Close();
            }
        }

        public static bool IsOpenOn(IProjectWindow window, Project project)
        {
            // Casting to object forces reference comparison, bypassing any == overload on Project.
            return (object)window.Project == (object)project;
        }

        private List<IProjectWindow> GetWindows(Project project)
        {
            return _windows.Where(window => IsOpenOn(window, project)).ToList();
        }

        readonly List<IProjectWindow> _windows = new List<IProjectWindow>();
    }
}
