using System.Windows.Forms;
using Foundation.Canvas;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// The front view page: a list of the project's systems and the canvas that draws the front
    /// of the chosen one.
    /// </summary>
    public class FrontView : UserControl
    {
        public delegate void UpdateFormEventEventHandler();

        public event UpdateFormEventEventHandler UpdateFormEvent;

        public Canvas2D CanvasFront;
        private readonly ComboBox systemsComboBox;
        private bool initializing;

        public FrontView()
        {
            CanvasFront = new Canvas2D { Dock = DockStyle.Fill };
            systemsComboBox = new ComboBox { Dock = DockStyle.Top, DropDownStyle = ComboBoxStyle.DropDownList };
            systemsComboBox.SelectedIndexChanged += (sender, args) =>
            {
                if (initializing) return;
                ShowSystem((systemsComboBox.SelectedItem as SystemItem)?.SystemRef);
            };
            Controls.Add(CanvasFront);
            Controls.Add(systemsComboBox);
        }

        /// <summary>
        /// Fills the list with the systems of the current project.
        /// </summary>
        public void InitFrontSystem()
        {
            initializing = true;
            systemsComboBox.Items.Clear();
            foreach (SystemRef systemRef in MoDrawMain.Instance.Project.GetMainSystems())
            {
                systemsComboBox.Items.Add(new SystemItem { SystemRef = systemRef });
            }
            initializing = false;
        }

        /// <summary>
        /// Shows the front of the given system (the first of the list when it is null).
        /// </summary>
        public void SelectSystem(SystemRef systemRef)
        {
            SystemItem selected = null;
            foreach (SystemItem item in systemsComboBox.Items)
            {
                if (item.SystemRef == systemRef) selected = item;
            }
            if (selected == null && systemsComboBox.Items.Count > 0)
            {
                selected = (SystemItem)systemsComboBox.Items[0];
            }
            initializing = true;
            systemsComboBox.SelectedItem = selected;
            initializing = false;
            ShowSystem(selected?.SystemRef);
        }

        private void ShowSystem(SystemRef systemRef)
        {
            CanvasFront.Viewer.MainObject = systemRef;
            CanvasFront.Viewer.ZoomFit();
            UpdateFormEvent?.Invoke();
            CanvasEnvironment.Redraw(false);
        }

        private class SystemItem
        {
            public SystemRef SystemRef;

            public override string ToString()
            {
                return SystemRef.GetName();
            }
        }
    }
}
