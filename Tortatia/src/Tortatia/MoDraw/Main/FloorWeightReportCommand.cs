/*
 * Opens a floor weight report window for the selected system, but only when that system's Tortatia
 * object implements ILoadComputation. The same lookup decides whether the command is enabled and
 * is done again when the command runs.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.LoadComputation;
using Utils.UI;

namespace Tortatia.MoDraw.Main
{
    public class FloorWeightReportCommand : MenuCommand
    {
        public FloorWeightReportCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.Tools.LoadComputation"));
            SetEnabled(() => GetILoadComputation() != null);
        }

        #region ==================== Methods - MenuCommand ====================

        protected override void OnAction()
        {
            ILoadComputation iLoadComputation = GetILoadComputation();
            // The selection may have changed since the enabled check, so a missing computation
            // ends the action quietly.
            if (iLoadComputation == null) return;

            var loadComputation = iLoadComputation.CreateLoadComputation();
            loadComputation.SetProjectName(MoDrawMain.Instance.Project.Name);

            var loadComputationReport = new FloorWeightReportViewModel();

            loadComputationReport.Initialize(loadComputation);
            UIService.OpenWindow(loadComputationReport);
        }

        #endregion ==================== Methods - MenuCommand ====================

        #region ==================== Static Methods ====================

        private static ILoadComputation GetILoadComputation()
        {
            SystemRef systemRef = MoDrawMain.Instance.GetSelectedSystem();
            if (systemRef == null) return null;

            // The as cast yields null when SystemTortatia doesn't implement ILoadComputation, just
            // like having no selected system.
            return systemRef.SystemTortatia as ILoadComputation;
        }

        #endregion ==================== Static Methods ====================
    }
}
