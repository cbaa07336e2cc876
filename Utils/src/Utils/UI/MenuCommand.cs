/*
 * Models one command that appears both as a menu item and as a toolbar button, with child commands
 * forming a drop-down tree. A click on either item calls Run, which executes the overridable
 * OnAction and reports failures. UpdateUI evaluates delegates recursively down the tree to set the
 * enabled, visible and checked states, so direct calls to the setters last only until the next
 * UpdateUI. InitializeMenu builds the drop-downs from the children.
 */
using Foundation;
using Foundation.Windows;
using System;
using System.Drawing;
using System.Windows.Forms;
using Utils.Core;

namespace Utils.UI;

public class MenuCommand
{
    protected ToolStripItem ToolStripMenuItem;
    protected ToolStripItem ToolStripButton;
    /// <summary>
    /// Child commands, whose menu items become this command's drop-down entries in InitializeMenu.
    /// </summary>
    protected GenericCollection<MenuCommand> Commands;
    protected Image Icon;
    /// <summary>
    /// Return value of Run. Only the failure path sets it here; otherwise it keeps whatever
    /// OnAction or an earlier run left, which is false by default.
    /// </summary>
    protected bool Result;

    public bool Checked
    {
        // Reads only the menu item's check mark, and gives false if that field does not hold a
        // ToolStripMenuItem.
        get => GetToolStripMenuChecked();
        set
        {
            SetToolStripButtonChecked(value);
            SetToolStripMenuChecked(value);
        }
    }

    public bool Enabled
    {
        set
        {
            ToolStripButton.Enabled = value;
            ToolStripMenuItem.Enabled = value;
        }
    }

    public bool Visible
    {
        set
        {
            ToolStripButton.Visible = value;
            ToolStripMenuItem.Visible = value;
        }
    }

    private Func<bool> _isEnabled = () => true;
    private Func<bool> _isVisible = () => true;
    /// <summary>
    /// Defaults are enabled, visible and unchecked until SetEnabled, SetVisible or SetChecked
    /// replaces them.
    /// </summary>
    private Func<bool> _isChecked = () => false;

    public MenuCommand()
    {
        ToolStripMenuItem = new ToolStripMenuItem();
        ToolStripButton = new ToolStripButton();
        Commands = new GenericCollection<MenuCommand>();

        ToolStripMenuItem.Click += ToolStripMenuItem_Click;
        ToolStripButton.Click += ToolStripButton_Click;
    }

    public MenuCommand(string title) : this()
    {
        SetTitle(title);
    }

    public void Activate()
    {
        SetToolStripButtonChecked(true);
    }

    public void Append(MenuCommand menuCommand)
    {
        Commands.Add(menuCommand);
    }

    public void Append(MenuCommand menuCommand, Func<bool> isEnabled)
    {
        Append(menuCommand, isEnabled, () => true);
    }

    public void Append(MenuCommand menuCommand, Func<bool> isEnabled, Func<bool> isVisible)
    {
        menuCommand.SetEnabled(isEnabled);
        menuCommand.SetVisible(isVisible);
        Commands.Add(menuCommand);
    }

    public void AppendBreak()
    {
        Append(new BarBreakCommand());
    }

    public void AppendBreak(Func<bool> isVisible)
    {
        // The same delegate drives both the enabled and the visible state of the separator.
        Append(new BarBreakCommand(), isVisible, isVisible);
    }

    public void Clear()
    {
        Commands.Clear();
    }

    public static MenuCommand Create(MenuCommand menuCommand)
    {
        return menuCommand;
    }

    public void Deactivate()
    {
        SetToolStripButtonChecked(false);
    }

    public GenericCollection<MenuCommand> GetCommands()
    {
        return Commands;
    }

    public virtual ToolStripItem GetToolStripButton()
    {
        return ToolStripButton;
    }

    public virtual ToolStripItem GetToolStripItem()
    {
        return ToolStripMenuItem;
    }

    /// <summary>
    /// Replaces the collection's contents with each child's menu item. Each child then fills its
    /// own drop-down and refreshes its state, so the call recurses through the whole tree.
    /// </summary>
    public void InitializeMenu(ToolStripItemCollection items)
    {
        items.Clear();

        foreach (var menuCommand in Commands)
        {
            items.Add(menuCommand.GetToolStripItem());
            menuCommand.InitializeMenu();
        }
    }

    /// <summary>
    /// Exceptions from OnAction are logged and shown in an error box rather than passed on, and
    /// they force a false result.
    /// </summary>
    public bool Run()
    {
        try
        {
            OnAction();
        }
        catch (Exception ex)
        {
            Result = false;
            ErrorService.LogError(ex);
            UIService.ShowError(ex.Message, "Error");
        }

        return Result;
    }

    public void SetTitle(string title)
    {
        // A single & marks a mnemonic in menu text, so doubling it shows the character literally:
        // "Save & Exit" becomes "Save && Exit".
        var text = title.Replace("&", "&&");

        ToolStripMenuItem.Text = text;
    }

    public void SetTitleAll(string title)
    {
        SetTitle(title);
        // The button text is set without that escaping.
        ToolStripButton.Text = title;
    }

    public virtual void UpdateUI()
    {
        // The menu item goes through the helper so that hiding it also hides its direct children.
        // Each child's own UpdateUI in the loop below then sets that child's visibility from its
        // own delegate.
        SetVisible(ToolStripMenuItem, _isVisible());
        ToolStripButton.Visible = _isVisible();

        ToolStripMenuItem.Enabled = _isEnabled();
        ToolStripButton.Enabled = _isEnabled();

        SetToolStripMenuChecked(_isChecked());
        SetToolStripButtonChecked(_isChecked());

        foreach (var menuCommand in Commands)
        {
            menuCommand.UpdateUI();
        }
    }

    protected void AppendBarBreak()
    {
        Append(new BarBreakCommand());
    }

    protected void AppendBarBreak(Func<bool> isEnabled, Func<bool> isVisible)
    {
        Append(new BarBreakCommand(), isEnabled, isVisible);
    }

    protected virtual void OnAction()
    {
    }

    protected void SetIcon(Image image)
    {
        // A null image leaves the current icons as they are; otherwise the transparent variant is
        // used.
        if (image == null) return;

        SetIcon(image, true);
    }

    protected void SetIcon(Image image, bool transparent)
    {
        if (transparent)
        {
            ToolStripButton.Image = ImageService.MakeTransparent(image);
            ToolStripMenuItem.Image = ImageService.MakeTransparent(image);
        }
        else
        {
            ToolStripButton.Image = image;
            ToolStripMenuItem.Image = image;
        }
    }

    protected void SetIconText(string text)
    {
        ToolStripButton.Text = text;
    }

    protected void SetShortCut(Keys shortcutKeys)
    {
        // Shortcut keys exist only on ToolStripMenuItem, so nothing happens if the field holds
        // another kind of item.
        var item = GetToolStripMenuItem();
        if (item == null) return;
        item.ShortcutKeys = shortcutKeys;
    }

    protected void SetToolTip(string text)
    {
        ToolStripMenuItem.ToolTipText = text;
        ToolStripButton.ToolTipText = text;
    }

    public void SetVisible(Func<bool> isVisible)
    {
        _isVisible = isVisible;
    }

    protected void SetBackgroundColor(Color color)
    {
        ToolStripButton.BackColor = color;
        ToolStripMenuItem.BackColor = color;
    }

    protected void SetForeColor(Color color)
    {
        ToolStripButton.ForeColor = color;
        ToolStripMenuItem.ForeColor = color;
    }

    public void SetEnabled(Func<bool> isEnabled)
    {
        _isEnabled = isEnabled;
    }

    protected void SetChecked(Func<bool> isChecked)
    {
        _isChecked = isChecked;
    }

    private void SetToolStripButtonChecked(bool value)
    {
        // The fields are protected and typed as ToolStripItem, so they may hold items that have no
        // Checked property; those items are skipped.
        if (ToolStripButton is ToolStripButton item)
        {
            item.Checked = value;
        }
    }

    private void SetToolStripMenuChecked(bool value)
    {
        if (ToolStripMenuItem is ToolStripMenuItem item)
        {
            item.Checked = value;
        }
    }

    private ToolStripMenuItem GetToolStripMenuItem()
    {
        if (ToolStripMenuItem is ToolStripMenuItem item)
        {
            return item;
        }
        return null;
    }

    private bool GetToolStripMenuChecked()
    {
        return GetToolStripMenuItem()?.Checked ?? false;
    }

    private void InitializeMenu()
    {
        var item = GetToolStripMenuItem();
        // Ends the recursion for items that cannot host a drop-down. The drop-down is filled
        // before UpdateUI runs, so the children just added also get their state.
        if (item == null) return;

        InitializeMenu(item.DropDownItems);
        UpdateUI();
    }

    private static void SetVisible(ToolStripItem item, bool value)
    {
        item.Visible = value;

        // Only hiding cascades to the children; showing a menu leaves child visibility to the
        // children's own updates.
        if (!(item is ToolStripMenuItem dropDownMenu)) return;
        if (value) return;

        foreach (ToolStripItem childMenu in dropDownMenu.DropDownItems)
            childMenu.Visible = false;
    }

    private void ToolStripButton_Click(object sender, EventArgs e)
    {
        Run();
    }

    private void ToolStripMenuItem_Click(object sender, EventArgs e)
    {
        Run();
    }
}
