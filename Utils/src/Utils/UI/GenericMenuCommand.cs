using System;
using System.Drawing;

namespace Utils.UI;

/// <summary>
/// A menu command that runs the given action: the title is shown on the menu item, the icon text
/// on the toolbar button.
/// </summary>
public class GenericMenuCommand : MenuCommand
{
    private readonly Action Action;

    public GenericMenuCommand(string title, Image image, string iconText, Action action) : base(title)
    {
        SetIcon(image);
        SetIconText(iconText);
        Action = action;
    }

    protected override void OnAction()
    {
        Action?.Invoke();
    }
}
