/*
 * Menu item whose click runs a caller-supplied delegate and whose UI refresh runs an optional
 * second delegate after the base refresh.
 */
using static Foundation.Globalization;
using System;
using System.Drawing;
using Utils.UI;

namespace Tortatia.MoDraw.Menus;

public class CustomMenuCommand : MenuCommand
{
    public System.Action Action;
    public System.Action UpdateUIAction;

    public CustomMenuCommand(string title, System.Action action)
    {
        // Every title gets a trailing " ..." appended, so callers pass the bare name.
        this.SetTitleAll(title + " ...");
        this.Action += action;
    }

    public CustomMenuCommand(string title, Image image, System.Action action) : this(title, action)
    {
        SetIcon(image);
    }

    protected override void OnAction()
    {
        this.Action?.Invoke();
    }

    public void SetChecked(bool isChecked)
    {
        this.Checked = isChecked;
    }

    public override void UpdateUI()
    {
        base.UpdateUI();

        this.UpdateUIAction?.Invoke();
    }
}
