/*
 * Binds an option's "custom" flag and its value to UI controls. While the flag is off, the value
 * is forced to a default, and the editing control is enabled only while the flag is on. Values
 * come in through Load and go out through Save. SetParent makes a parent view's current value this
 * view's default.
 */
using System.Collections.Generic;
using Foundation.Windows;
using Utils.Core;

namespace Foundation;

public class CustomView<T>
{
    public DataView<bool> Custom = new DataView<bool>();
    public T DefaultValue;
    public DataView<T> Data = new DataView<T>();
    public Label Label;
    public CheckBox CustomCheckBox;
    public Control Control;

    public bool Visible
    {
        set
        {
            if (CustomCheckBox != null)
                CustomCheckBox.Visible = value;
            if (Label != null)
                Label.Visible = value;
            if (Control != null)
                Control.Visible = value;
        }
    }

    public void Update()
    {
        // This still runs when Control is null, so the value still snaps to the default. For
        // example, Load(false, 5, 3) leaves Data at 3.
        if (!Custom.Value)
            Data.Value = DefaultValue;
        if (Control == null)
            return;
        Control.Enabled = Custom.Value;
    }

    public void Load(bool isCustom, T value, T defaultvalue)
    {
        DefaultValue = defaultvalue;
        Data.Value = value;
        Custom.Value = isCustom;
        Update();
    }

    public void Load(CustomOption<T> option)
    {
        Load(option.Custom, option.Value, option.GetParentValue());
    }

    public void Save(CustomOption<T> option)
    {
        option.Custom = Custom.Value;
        option.Value = Data.Value;
    }

    public void SetChoices(IList<IChoice> choices)
    {
        Data.SetChoices(choices);
    }

    public void SetParent(CustomView<T> parent)
    {
        // Each change to the parent's value becomes the new default and is reapplied through
        // Update. A child that is marked custom keeps its own value.
        parent.Data.ValueChanged += () => UpdateFromParent(parent);
    }

    private void UpdateFromParent(CustomView<T> parent)
    {
        DefaultValue = parent.Data.Value;
        Update();
    }
}
