using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// The MoMoney window of one project: the project page (ProjectUI) and the calculator page
    /// (CalculatorControl, the BOM and the prices).
    /// </summary>
    public class ProjectForm : Form, IProjectWindow
    {
        private readonly TabControl pagesTabControl;
        private readonly TabPage projectTabPage;
        private readonly TabPage calculatorTabPage;
        private readonly ProjectUI projectUI;
        private readonly CalculatorControl calculatorControl;

        public Project Project { get; private set; }

        public ProjectForm()
        {
            StartPosition = FormStartPosition.CenterParent;
            Size = new System.Drawing.Size(1100, 760);

            projectUI = new ProjectUI { Dock = DockStyle.Fill };
            calculatorControl = new CalculatorControl { Dock = DockStyle.Fill };
            projectTabPage = new TabPage("Project");
            calculatorTabPage = new TabPage("MoMoney");
            projectTabPage.Controls.Add(projectUI);
            calculatorTabPage.Controls.Add(calculatorControl);
            pagesTabControl = new TabControl { Dock = DockStyle.Fill };
            pagesTabControl.TabPages.Add(projectTabPage);
            pagesTabControl.TabPages.Add(calculatorTabPage);
            Controls.Add(pagesTabControl);

            // The project page is written back to the project before the calculator shows it, and
            // before a save started from the calculator.
            pagesTabControl.Selected += (sender, args) =>
            {
                if (args.TabPage == calculatorTabPage) projectUI.SaveData();
            };
            calculatorControl.SaveEvent += () => projectUI.SaveData();
            calculatorControl.UpdateInfoEvent += () => projectUI.UpdateInfos();
            FormClosing += (sender, args) => CommitPendingEdits();
        }

        public void Initialize(Project project, PageEnum page)
        {
            Project = project;
            Text = "MoMoney - " + project.Name;
            projectUI.Initialize(project);
            calculatorControl.Initialize(this, project);
            ShowPage(page);
        }

        public void ShowPage(PageEnum page)
        {
            pagesTabControl.SelectedTab = page == PageEnum.Calculator ? calculatorTabPage : projectTabPage;
        }

        /// <summary>
        /// Writes the project page back to the project; the calculator calls it before printing
        /// and exporting.
        /// </summary>
        public bool SaveData()
        {
            projectUI.SaveData();
            return true;
        }

        public void CommitPendingEdits()
        {
            calculatorControl.CommitEdit();
            projectUI.SaveData();
        }
    }
}
