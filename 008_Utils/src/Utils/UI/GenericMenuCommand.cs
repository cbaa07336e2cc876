using System;
using System.Drawing;

namespace Utils.UI
{
    /// <summary>
    /// A menu command that runs the given action.
    /// </summary>
    public class GenericMenuCommand : MenuCommand
    {
        private readonly Action Action;

        public GenericMenuCommand(string title, Image icon, string iconText, Action action)
        {
            SetTitle(title);
            if (icon != null)
                SetIcon(icon);
            SetIconText(iconText);
            Action = action;
        }

        protected override void OnAction()
        {
            Action?.Invoke();
        }
    }
}
