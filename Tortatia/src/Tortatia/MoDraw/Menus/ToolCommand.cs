/*
 * Defines the Tools menu and the commands behind it: system conversion, PDF downloads, developer
 * import and export tools, multi-project pricing and report windows. The conversion commands share
 * ToolConvertSystem. GetCurrentSystemType classifies the selected system, and each target's
 * CheckEnabled uses that class to decide whether its conversion applies. ConvertTo then copies
 * settings from the selected system into a freshly built template system, and records it as an
 * undoable add only when its property dialog is confirmed. Most other commands open a form or
 * window, or call one service, from OnAction.
 */
using Tortatia.MoClient;
using Utils.UI;
using System.Windows.Forms;
using Foundation;
using Foundation.Canvas;
using Foundation.Platform;
using Foundation.Windows;
using Tortatia.MoDraw.Main;
using Tortatia.MoSystems.Electrical;
using Tortatia.MoSystems.Telletra;
using System;
using System.Text;
using System.IO;
using Tortatia.Products.Shared;

namespace Tortatia.MoDraw.Menus
{
    public class ToolCommand : MenuCommand
    {
        public ToolCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.Tools"));
            Append(new ToolMoMoneyCommand());
            // Each bar break here takes the same access predicates as the item that follows it.
            AppendBarBreak(MoClientAccess.IsTortatia, MoClientAccess.IsTortatia);
            Append(new ToolReportQuoteCommand(), MoClientAccess.IsTortatia, MoClientAccess.IsTortatia);
            AppendBarBreak(MoClientAccess.CanUnlock, MoClientAccess.CanUnlock);
            Append(new CustomMenuCommand("Unlock Quote ...", UnlockQuote), MoClientAccess.CanUnlock, MoClientAccess.CanUnlock);
            AppendBarBreak(MoClientAccess.CanExplode, MoClientAccess.CanExplode);
            // ToolVerifyQuoteCommand sits between two bar breaks, both gated by CanExplode.
            Append(new ToolVerifyQuoteCommand(), MoClientAccess.CanExplode, MoClientAccess.CanExplode);
            AppendBarBreak(MoClientAccess.CanExplode, MoClientAccess.CanExplode);

            Append(new FloorWeightReportCommand());
            Append(ToolSystemEditor.Instance);

            AppendBarBreak();
            Append(new ToolCurrentLeadTimeCommand());
            Append(new ToolElectricalOptionsCommand());

            AppendBarBreak();
            Append(new ToolConvertSystem());
            AppendBarBreak();
            Append(new ToolSprinklerCommand());

            AppendBarBreak(MoClientAccess.IsTortatia, MoClientAccess.IsTortatia);
            Append(new ToolSplitRoomsCommand(), MoClientAccess.IsTortatia);

            AppendBarBreak();
            Append(new ToolPricingMultipleProjectCommand());
            AppendBarBreak();
            Append(new ToolLanguageCommand());


            AppendBarBreak();
            Append(new CustomMenuCommand("Send to MoNet", SendToMoNet), MoClientAccess.IsTortatia, MoClientAccess.IsTortatia);
        }

        /// <summary>
        /// Only opens the locked-projects window; this method changes no project state.
        /// </summary>
        void UnlockQuote()
        {
            UIService.OpenWindow(new LockedProjectsViewModel());
        }

        private void SendToMoNet()
        {
            // Acts on whichever project MoDrawMain currently holds, saving it through
            // SaveMoNetQuote.
            var project = MoDrawMain.Instance.Project;
            project.SaveMoNetQuote();
        }
    }

    public class ToolConvertSystem : MenuCommand
    {
        public ToolConvertSystem()
        {
            // Groups the conversion commands; the Hybria one is appended with the IsTortatia
            // predicate.
            SetTitle(Globalization.GetText("Convert System"));
            Append(new ToolConvertToTelletraSystem());
            Append(new ToolConvertToSafeAisleSystem());
            Append(new ToolConvertToSmartSpaceSystem());
            Append(new ToolConvertToHybria(), MoClientAccess.IsTortatia);
        }

        /// <summary>
        /// Converts the selected system into newSystem, a freshly built template. With nothing
        /// selected it returns before touching newSystem.
        /// </summary>
        public static void ConvertTo(BaseSystem newSystem)
        {
            var selectedSystem = MoDrawMain.Instance.GetSelectedSystem();
            if (selectedSystem == null)
                return;

            // Both electrical option sets are fetched before either CopyConfig call. They are
            // passed to ElectricalOptionsCommand.Copy only after the general and Telletra settings
            // have been copied.
            var electricalOptions = ElectricalOptionsCommand.GetElectricalOptions(newSystem);
            var oldElectroptions = ElectricalOptionsCommand.GetElectricalOptions(selectedSystem.SystemTortatia as BaseSystem);
            (newSystem).CopyConfig(selectedSystem.SystemTortatia as BaseSystem);
            // This second copy handles settings specific to Telletra, since both arguments are cast
            // with "as".
            TelletraSystem.CopyConfig(newSystem as TelletraSystem, selectedSystem.SystemTortatia as TelletraSystem);
            ElectricalOptionsCommand.Copy(electricalOptions, oldElectroptions);

            // newSystem is wrapped and its properties shown. Cancelling leaves the converted
            // system unadded; only OK adds it, through an undo action, so the conversion can be
            // undone.
            var mainSyst = new SystemRef(newSystem);
            if (mainSyst.ShowProperties() != DialogResult.OK)
                return;

            Utils.Core.UndoRedoService.Instance.DoAction(new AddSystemUndoAction(mainSyst));
            MoDrawMain.Instance.Redraw();
            MoDrawMain.Instance.Redraw();
        }

        /// <summary>
        /// Classifies the selected system for the convert commands' enable checks. No selection, or
        /// a system that is not a BaseSystem, gives Unknown.
        /// </summary>
        public static SystemTypeEnum GetCurrentSystemType()
        {
            var system = MoDrawMain.Instance.GetSelectedSystem()?.SystemTortatia as BaseSystem;

            if (system == null)
                return SystemTypeEnum.Unknown;
            // Systems with electrical options map to the powered kinds, all others to the
            // mechanical kinds. Within each branch the type tests run in order and the first match
            // wins, and an unmatched type falls through to Unknown. For example, a
            // TelletraElectricalSystem with electrical options yields SafeAisle.
            if (ElectricalOptionsCommand.HasElectricalOptions(system))
            {
                if (system is Tortatia.MoSystems.QuadraMobile.QuadraMobileElectricalSystem)
                    return SystemTypeEnum.QuadraMobilePowered;
                if (system is Tortatia.MoSystems.Telletra.TelletraElectricalSystem)
                    return SystemTypeEnum.SafeAisle;
            }
            else
            {
                if (system is Tortatia.MoSystems.QuadraMobile.QuadraMobileSystem)
                    return SystemTypeEnum.QuadraMobile;
                if (system is Tortatia.MoSystems.Telletra.TelletraSystem)
                    return SystemTypeEnum.Telletra;
                if (system is Tortatia.Products.SmartSpace.SmartSpaceSystem)
                    return SystemTypeEnum.SmartSpace;
            }

            return SystemTypeEnum.Unknown;
        }

        /// <summary>
        /// The order of these values matters: ToolConvertToTelletraSystem compares with &lt;=, so
        /// Unknown and Telletra disable it and every later value enables it.
        /// </summary>
        public enum SystemTypeEnum
        {
            Unknown, Telletra, SafeAisle, QuadraMobile, QuadraMobilePowered, SmartSpace
        }
    }

    public class ToolConvertToHybria : MenuCommand
    {
        public ToolConvertToHybria()
        {
            SetTitle(Globalization.GetText("Convert To Hybria ..."));
            SetEnabled(MoClientAccess.CanEditDocument);
        }

        /// <summary>
        /// Unlike the other conversions, this acts on every system in the project rather than the
        /// selection. Both Hybria values are set on the core BaseSystem, and Initialize runs only
        /// after both are in place.
        /// </summary>
        protected override void OnAction()
        {
            foreach (var system in MoDrawMain.Instance.Project.GetSystems())
            {
                system.GetCoreSystem<BaseSystem>().GeneralOption.Shelving = "Hybria";
                system.GetCoreSystem<BaseSystem>().DefaultOption.ShelfType = "HYB.260.605";
                system.Initialize();
            }

            MoDrawMain.Instance.Redraw();
        }
    }

    public class ToolConvertToTelletraSystem : MenuCommand
    {
        public ToolConvertToTelletraSystem()
        {
            SetTitle(Globalization.GetText("Convert To Telletra Mechanical ..."));
            SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
        }

        protected override void OnAction()
        {
            // Builds the Telletra template and hands it to ConvertTo, which returns early if
            // nothing is selected.
            ToolConvertSystem.ConvertTo(SystemTemplate.CreateTelletraMechanical_NewCarriageHooked());
        }

        private static bool CheckEnabled()
        {
            var type = ToolConvertSystem.GetCurrentSystemType();
            if (type <= ToolConvertSystem.SystemTypeEnum.Telletra)
                return false;

            return true;
        }
    }

    public class ToolConvertToSafeAisleSystem : MenuCommand
    {
        public ToolConvertToSafeAisleSystem()
        {
            SetTitle(Globalization.GetText("Convert To SafeAisle® ..."));
            SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
        }

        protected override void OnAction()
        {
            // The Safest template is used when the client has that menu product; otherwise the
            // Intermediate one is used.
            if (MoClientAccess.HasMenuProductMobileSafeAisleSafest())
                ToolConvertSystem.ConvertTo(SystemTemplate.CreateSafeAisle_Safest());
            else
                ToolConvertSystem.ConvertTo(SystemTemplate.CreateSafeAisleIntermediate());
        }

        private static bool CheckEnabled()
        {
            // Enabled for every known type except SafeAisle, so Telletra, QuadraMobile,
            // QuadraMobilePowered and SmartSpace systems can convert.
            var type = ToolConvertSystem.GetCurrentSystemType();
            if (type == ToolConvertSystem.SystemTypeEnum.Unknown)
                return false;
            if (type == ToolConvertSystem.SystemTypeEnum.SafeAisle)
                return false;

            return true;
        }
    }

    public class ToolConvertToSmartSpaceSystem : MenuCommand
    {
        public ToolConvertToSmartSpaceSystem()
        {
            SetTitle(Globalization.GetText("Convert To SmartSpace ..."));
            SetEnabled(() => MoClientAccess.CanEditDocument() && CheckEnabled());
        }

        protected override void OnAction()
        {
            ToolConvertSystem.ConvertTo(SystemTemplate.CreateSmartSpaceMechanical());
        }

        private static bool CheckEnabled()
        {
            // Enabled for every known type except SmartSpace itself.
            var type = ToolConvertSystem.GetCurrentSystemType();
            if (type == ToolConvertSystem.SystemTypeEnum.Unknown)
                return false;
            if (type == ToolConvertSystem.SystemTypeEnum.SmartSpace)
                return false;

            return true;
        }
    }

    public class ToolCurrentLeadTimeCommand : MenuCommand
    {
        private const string Source = "http://www.vendor.example/terms/vendor_lt.pdf";

        public ToolCurrentLeadTimeCommand()
        {
            SetTitle(Globalization.GetText("Current Lead Times ..."));
        }

        protected override void OnAction()
        {
            // The PDF is downloaded to a fixed name in the temp folder. It is opened only when
            // Download reports success; otherwise a message is shown.
            string path = Path.Combine(Path.GetTempPath(), "CurrentLeadTimes.pdf");
            if (Utils.Core.NetworkService.Download(Source, path))
            {
                ProcessHelper.OpenFileMaximized(path);
            }
            else
            {
                MessageBox.Show(Globalization.GetText("Unable to download the Current Lead Times"));
            }
        }
    }

    public class ToolDevCommand : MenuCommand
    {
        public ToolDevCommand()
        {
            SetTitle("Developper");
            // Every developer item is appended with IsDeveloper passed twice.
            Append(new ToolImportAutocad2D(), MoClientAccess.IsDeveloper, MoClientAccess.IsDeveloper);
            Append(new ToolImportAutocad3D(), MoClientAccess.IsDeveloper, MoClientAccess.IsDeveloper);
            Append(new ToolExportTargetCommand(), MoClientAccess.IsDeveloper, MoClientAccess.IsDeveloper);

            Append(new CustomMenuCommand("Extract", Extract), MoClientAccess.IsDeveloper, MoClientAccess.IsDeveloper);
            Append(new CustomMenuCommand("Export BOM", ExportBOM), MoClientAccess.IsDeveloper, MoClientAccess.IsDeveloper);
        }

        void Extract()
        {
            TortatiaERP.MoDrawExtract.Extract();
        }

        private void ExportBOM()
        {
            // Calculates the project into a TestQuote and writes one tab-separated line per quote
            // line (system name, count, product). The output goes to an Output folder on the
            // desktop, in a file named after the project with a .txt extension, as UTF-8.
            // CreateDirectory does nothing if the folder already exists, and WriteAllText replaces
            // any existing file.
            Project project = MoDrawMain.Instance.Project;
            var quote = new Tortatia.MoMoney.TestQuote();
            StringBuilder builder = new StringBuilder();
            project.Calculate(quote);
            foreach (var line in quote.Lines)
            {
                builder.AppendLine($"{line.SystemName}\t{line.Count}\t{line.Product}");
            }

            var directory = Path.Combine(Environment.GetFolderPath(Environment.SpecialFolder.Desktop), "Output");
            Directory.CreateDirectory(directory);
            File.WriteAllText(Path.Combine(directory, project.Name + ".txt"), builder.ToString(), Encoding.UTF8);
        }
    }

    public class ToolElectricalOptionsCommand : MenuCommand
    {
        private const string Source = "http://www.vendor.example/terms/vendor_electrical.pdf";

        public ToolElectricalOptionsCommand()
        {
            SetTitle(Globalization.GetText("SafeAisle® Options ..."));
        }

        protected override void OnAction()
        {
            // Same flow as the lead-time command, with its own file name and failure message.
            string path = Path.Combine(Path.GetTempPath(), "ElectricalOptions.pdf");
            if (Utils.Core.NetworkService.Download(Source, path))
            {
                ProcessHelper.OpenFileMaximized(path);
            }
            else
            {
                MessageBox.Show(Globalization.GetText("Unable to download the SafeAisle® Options"));
            }
        }
    }

    public class ToolExportTargetCommand : MenuCommand
    {
        public ToolExportTargetCommand()
        {
            SetTitle("Export Target ...");
        }

        protected override void OnAction()
        {
            Tortatia.Products.Target.TargetExporter.Export();
        }
    }

    public class ToolImportAutocad2D : MenuCommand
    {
        public ToolImportAutocad2D()
        {
            SetTitle(Globalization.GetText("Import DWG (2D) ..."));
        }

        protected override void OnAction()
        {
            // Only .dwg files are offered, and a cancelled dialog ends the command.
            var form = new OpenFileDialog { Filter = "Autodesk DWG (*.dwg)|*.dwg" };
            if (form.ShowDialog() != DialogResult.OK)
                return;

            // The generated source is placed on the clipboard, with a null result turned into an
            // empty string first.
            Clipboard.SetText(Factory.GenerateSource2DFromAutocad(form.FileName) ?? "");
        }
    }

    public class ToolImportAutocad3D : MenuCommand
    {
        public ToolImportAutocad3D()
        {
            SetTitle(Globalization.GetText("Import DWG (3D) ..."));
        }

        protected override void OnAction()
        {
            var form = new OpenFileDialog { Filter = "Autodesk DWG (*.dwg)|*.dwg" };
            if (form.ShowDialog() != DialogResult.OK)
                return;

            // Same as the 2D import, but through the 3D generator and followed by a Finished
            // message.
            Clipboard.SetText(Factory.GenerateSource3DFromAutocad(form.FileName) ?? "");
            System.Windows.Forms.MessageBox.Show("Finished");
        }
    }

    public class ToolLanguageCommand : MenuCommand
    {
        public ToolLanguageCommand()
        {
            SetTitle(Globalization.GetText("MoDrawForm.Tools.Options"));
        }

        protected override void OnAction()
        {
            var form = new OptionsForm();
            form.ShowDialog();
        }
    }

    public class ToolMoMoneyCommand : MenuCommand
    {
        public ToolMoMoneyCommand()
        {
            // The title and tooltip come from localisation keys, while the icon text is fixed.
            SetTitle(Globalization.GetText("MoDrawForm.Tools.MoMoney"));
            SetIcon(MoDrawResources.MoMoney);
            SetIconText("MoMoney");
            SetToolTip(Globalization.GetText("MoDrawForm.Tools.MoMoney.ToolTip"));
        }

        protected override void OnAction()
        {
            // If SaveBeforeMoMoney returns false, the calculator page is not shown.
            if (!FileSaveCommand.SaveBeforeMoMoney())
                return;

            MoDrawMain.Instance.ShowMoMoney(PageEnum.Calculator);
        }
    }

    public class ToolOpenQuoteFolderCommand : MenuCommand
    {
        public ToolOpenQuoteFolderCommand()
        {
            SetTitle(Globalization.GetText("Open Folder ..."));
            SetIcon(MoDrawResources.folder_network_horizontal_open);
            SetIconText(Globalization.GetText("Open Folder ..."));
            SetToolTip(Globalization.GetText("Open Folder ..."));
        }

        protected override void OnAction()
        {
            QuoteProcess.OpenFolder(MoDrawMain.Instance.Project.AutoID);
        }
    }

    public class ToolPricingMultipleProjectCommand : MenuCommand
    {
        public ToolPricingMultipleProjectCommand()
        {
            SetTitle(Globalization.GetText("Pricing Multiple Project ..."));
        }

        protected override void OnAction()
        {
            // Each selected project is opened in turn, replacing MoDrawMain.Instance.Project, and
            // then printed. Afterwards the project held before the loop is put back, reloaded,
            // rebound to the canvas and redrawn. With no selection the loop is skipped, but the
            // restore still runs.
            var projects = GetProjects();

            var currentProject = MoDrawMain.Instance.Project;
            foreach (var project in projects)
            {
                MoDrawMain.Instance.Open(project);

                PrintMoMoney(MoDrawMain.Instance.Project);
            }

            MoDrawMain.Instance.Project = currentProject;
            MoDrawMain.Instance.Project.AfterLoading();
            MoDrawMain.Instance.RebindCanvas();
            MoDrawMain.Instance.Redraw();
        }

        static System.Collections.Generic.IEnumerable<string> GetProjects()
        {
            var form = new ProjectListForm();
            form.SetMultiSelect();
            // Cancelling the list returns an empty list rather than null, so the caller's loop
            // needs no null check.
            if (form.ShowDialog() == DialogResult.OK)
                return form.SelectedProjects;

            return new System.Collections.Generic.List<string>();
        }

        static void PrintMoMoney(Project project)
        {
            // An unmodified BOM is recalculated from its total list price and finished before
            // printing. A modified BOM is printed as it stands, using the BOMPricing.frx report
            // layout.
            if (!project.BOM.IsModified())
            {
                project.CalculateQuote(project.BOM.TotalListPrice);
                project.BOM.Finish();
            }

            Tortatia.MoMoney.MoMoneyReport.Print(project, "BOMPricing.frx");
        }
    }

    public class ToolReloadDBCommand : MenuCommand
    {
        public ToolReloadDBCommand()
        {
            SetTitle(Globalization.GetText("Reload MoMoney Database ..."));
        }

        protected override void OnAction()
        {
            MoClientProxy.Instance.UpdateDb();
        }
    }

    public class ToolReportQuoteCommand : MenuCommand
    {
        public ToolReportQuoteCommand()
        {
            SetTitle(Globalization.GetText("Rapport des soumissions ..."));
        }

        protected override void OnAction()
        {
            var vm = new ReportQuoteViewModel();
            // All quotes are loaded into the view model before its window opens.
            vm.LoadAll();
            UIService.OpenWindow(vm, false);
        }
    }
}
