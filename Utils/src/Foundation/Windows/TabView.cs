/*
 * TabView forwards pages, each a title and a control, to a platform handler from
 * Platform.Instance; TabViewStyleEnum has one member, Text.
 */
using System.Drawing;

namespace Foundation.Windows
{
    public enum TabViewStyleEnum
    {
        Text
    }

    public class TabView : Control, TabView.ITabView
    {
        internal ITabView Handler { get; }
        public override bool Visible { get => Handler.Visible; set => Handler.Visible = value; }
        public override bool Enabled { get => Handler.Enabled; set => Handler.Enabled = value; }
        public override System.Drawing.Size MinimumSize { get => Handler.MinimumSize; set => Handler.MinimumSize = value; }

        /// <summary>
        /// How the page tabs are shown; the pages show their titles as text.
        /// </summary>
        public TabViewStyleEnum TabViewStyle { get; set; }

        /// <summary>
        /// TabViewStyle is left at Text, the enum's only and zero value, because the constructor
        /// does not set it.
        /// </summary>
        public TabView()
        {
            Handler = Platform.Instance.CreateHandler<ITabView>();
        }

        /// <summary>
        /// Hands the title and control to the handler; TabViewStyle is not passed along.
        /// </summary>
        public void AddPage(string title, Control control)
        {
            Handler.AddPage(title, control);
        }

        internal interface ITabView : IControl
        {
            void AddPage(string title, Control control);
        }
    }
}
