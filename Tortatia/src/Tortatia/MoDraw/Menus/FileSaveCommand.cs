/*
 * Saves the open project through MoDrawMain and offers static helpers that either ask the user to
 * save before going on or save ahead of the MoMoney step. Save checks write permission, then
 * ForceFields, then an optional rename that subclasses turn on through NeedNewName. It then marks
 * the project as not new, calls the BeforeSave hook, saves, and stores the outcome in Result. The
 * _beforeMoMoney flag changes two outcomes: a user who cannot save counts as success, and a failed
 * save still sets Result to true. Suggested names come from the server's project list, so the
 * suggestion is not already taken.
 */
using System;
using Tortatia.MoClient;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney;
using Utils.UI;
using Foundation;
using Foundation.Windows;
using System.Text.RegularExpressions;

namespace Tortatia.MoDraw.Menus
{
    public class FileSaveCommand : MenuCommand
    {
        protected Project CurrentProject => MoDrawMain.Instance.Project;

        /// <summary>
        /// Set only by SaveBeforeMoMoney through the object initializer. When true, Save reports
        /// success even if the user cannot save or SaveProject fails, and it passes false as
        /// SaveProject's second argument.
        /// </summary>
        private bool _beforeMoMoney;
        public FileSaveCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.File.Save"));
            SetIcon(MoDrawResources.Icons_16x16_SaveIcon);
            SetToolTip(Globalization.GetText("MoDrawForm.File.Save.ToolTip"));
            // Passes the permission check as a method group rather than as a fixed true or false
            // value.
            SetEnabled(MoClientAccess.CanSaveDocument);
        }

        public override void UpdateUI()
        {
            base.UpdateUI();
        }

        public static void AskToSaveCurrentProject()
        {
            AskToSaveCurrentProject(false);
        }

        /// <summary>
        /// Returns false only when the user picks Cancel, so callers should stop.
        /// Yes and No both return true.
        /// </summary>
        public static bool AskToSaveCurrentProject(bool canCancel)
        {
            Project project = MoDrawMain.Instance.Project;
            ProjectWindows projectWindows = MoDrawMain.Instance.ProjectWindows;

            // Pending edits are committed first, so the prompt and any save that follows see the
            // latest state.
            projectWindows.CommitPendingEdits(project);

            string projectName = project.GetDisplayName();
            string message = string.Format(Globalization.GetText("Message.SaveProjectYesNo.Format"), projectName);

            // When Find returns a window for the project, the message starts with a notice that
            // the window will close, and it is shown as a warning instead of a question.
            if (projectWindows.Find(project) != null)
            {
                message = string.Format(Globalization.GetText("MoMoney.OpenWillClose.Format"), projectName) + "\n\n" + message;
            }

            UIServiceResult result =
                projectWindows.Find(project) != null ?
                UIService.ShowWarning(message, "MoDraw", canCancel ? UIServiceButtons.YesNoCancel : UIServiceButtons.YesNo) :
                UIService.ShowQuestion(message, "MoDraw", canCancel ? UIServiceButtons.YesNoCancel : UIServiceButtons.YesNo);

            switch (result)
            {
                case UIServiceResult.Yes:
                    {
                        // Runs a full Save through a new command, so Yes returns true even if that
                        // save is refused or fails.
                        Create(new FileSaveCommand()).Run();
                        return true;
                    }
                case UIServiceResult.Cancel:
                    {
                        return false;
                    }
                default:
                    {
                        // No lets the caller go on without saving, so this returns
                        // true.
                        return true;
                    }
            }
        }

        public static bool SaveBeforeMoMoney()
        {
            // In this mode Save leaves Result false only when ForceFields or the rename step stops
            // it.
            return Create(new FileSaveCommand { _beforeMoMoney = true }).Run();
        }

        /// <summary>
        /// Hook for subclasses, called after IsNew is cleared and just before SaveProject.
        /// </summary>
        protected virtual void BeforeSave()
        {
        }

        /// <summary>
        /// Proposes the next free name and lets the user edit it. Returns false if the input comes
        /// back null or empty, and then leaves the project name unchanged.
        /// </summary>
        protected bool ConfigureFileName()
        {
            string name = GetNextName();

            name = InputForm.Show(Globalization.GetText("Project"), Globalization.GetText("Name :"), name);
            if (string.IsNullOrEmpty(name))
            {
                return false;
            }

            CurrentProject.Name = name;
            return true;
        }

        /// <summary>
        /// Subclasses return true here when Save must ask for a name; the base class never asks.
        /// </summary>
        protected virtual bool NeedNewName()
        {
            return false;
        }

        protected override void OnAction()
        {
            Save();
        }

        protected void Save()
        {
            // Result starts false, so each early return below reports failure unless it sets
            // Result itself.
            Result = false;
            if (!MoClientAccess.CanSaveDocument())
            {
                if (_beforeMoMoney)
                {
                    Result = true;
                    return;
                }
                CurrentProject.ShowReadOnlyWarning(Globalization.GetText("Message.ProjectNotSaved.ReadOnly"));
                return;
            }

            // If ForceFields returns false, the save stops with Result still false.
            if (!CurrentProject.ForceFields())
            {
                return;
            }

            if (NeedNewName() && !ConfigureFileName())
            {
                return;
            }

            // IsNew is cleared before BeforeSave and SaveProject, and it stays cleared even if the
            // save then fails.
            CurrentProject.IsNew = false;
            BeforeSave();

            bool result = MoDrawMain.Instance.SaveProject(CurrentProject, !_beforeMoMoney);
            // For example, a failed save normally leaves Result false, but in the pre-MoMoney mode
            // Result becomes true. The caption is refreshed either way.
            Result = result || _beforeMoMoney;
            CurrentProject.InitializeCaption();
        }

        private string GetNextName()
        {
            var projects = GetProjects();

            string name = MoDrawMain.Instance.Project.Name;

            // Strips a trailing dash-number suffix: "Kitchen-3" gives the prefix "Kitchen", while
            // "Kitchen" or "Kitchen-a" is used whole.
            var match = Regex.Match(name, "^(.*)-[0-9]+$");
            var prefix = match.Success ? match.Groups[1].Value : name;

            // Tries suffixes 1 through 9999 and returns the first name not in the server list;
            // with "Kitchen-1" and "Kitchen-2" taken, it returns "Kitchen-3". If all are taken it
            // returns an empty string, which becomes the starting text of the input form.
            for (int count = 1; count < 10000; count++)
            {
                name = $"{prefix}-{count}";

                if (!projects.Contains(name))
                {
                    return name;
                }
            }
            return "";
        }

        /// <summary>
        /// Collects the non-empty project names that MoClientProxy reports. Contains on this List
        /// scans it once for each candidate name.
        /// </summary>
        private System.Collections.Generic.List<string> GetProjects()
        {
            var results = new System.Collections.Generic.List<string>();

            foreach (ProjectDescription description in MoClientProxy.Instance.GetProjects())
            {
                if (!string.IsNullOrEmpty(description.Project))
                {
                    results.Add(description.Project);
                }
            }
            return results;
        }
    }
}
