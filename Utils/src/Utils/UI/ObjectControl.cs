/*
 * Builds an editor for an object of a given Type by reflection. It creates one child editor per
 * field, names it after the field and stacks it inside a group box. Reading Data copies each
 * editor's value back into the held object's field of the same name and returns that object. The
 * Save button passes that result through Data again and raises the saved event.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Foundation;
using Utils.Core;
using Utils.Serializer;

namespace Utils.UI;

public partial class ObjectControl : BaseControl
{
    private IContainer components;
    internal GroupBox grpDescription;
    internal Button cmdSave;

    public ObjectControl() // WindowsFormsDesigner
    {
        InitializeComponent();
        GlobalizationUI.Translate(this);
    }

    public ObjectControl(string Name, Type Type, int EmbeddedLevel) : this()
    {
        grpDescription.Text = Name;
        this.Name = Name;
        this.Type = Type;
        this.EmbeddedLevel = EmbeddedLevel;

        CreateUIControl();
    }

    /// <summary>
    /// One editor per public field of Type, named after the field and stacked in the group box.
    /// </summary>
    private void CreateUIControl()
    {
        // The first control starts 20 pixels down the group box, below its caption, and each later
        // one starts 4 pixels below the previous one. For example, two editors 20 pixels high sit
        // at 20 and 44.
        var top = 20;
        foreach (var Descriptor in new ClassDescriptor(Type).Fields)
        {
            var control = CreateItem(Descriptor.FieldName, Descriptor.Type, EmbeddedLevel);
            // GetFieldControl matches fields to editors by this name.
            control.Name = Descriptor.FieldName;
            control.Left = 10;
            control.Top = top;
            top += control.Height + 4;
            grpDescription.Controls.Add(control);
            FieldControls.Add(control);
        }
        ControlService.ResizeToMinimum(grpDescription);
        // This comes after the resize so the button sits 8 pixels under the group box's final
        // bottom edge.
        cmdSave.Top = grpDescription.Bottom + 8;
    }

    public override object Data
    {
        get
        {
            Save();
            return CurrentObject;
        }
    }

    private void CmdSaveClick(object sender, EventArgs e)
    {
        Data = Data;
        RaiseSaved();
    }

    private BaseControl GetFieldControl(FieldDescriptor FieldDescriptor)
    {
        // Linear search by name. Returns null when no editor exists for the field.
        foreach (BaseControl c in FieldControls)
            if (FieldDescriptor.FieldName == c.Name)
                return c;
        return null;
    }

    private void LoadData(object Value, FieldDescriptor FieldDescriptor)
    {
        if (GetFieldControl(FieldDescriptor) != null)
            GetFieldControl(FieldDescriptor).Data = Value.GetType().GetField(FieldDescriptor.FieldName).GetValue(Value);
    }

    private void Save()
    {
        // Fields without an editor keep their current value in the object.
        foreach (var Descriptor in new ClassDescriptor(Type).Fields)
            if (GetFieldControl(Descriptor) != null)
                CurrentObject.GetType().GetField(Descriptor.FieldName).SetValue(CurrentObject, GetFieldControl(Descriptor).Data);
    }

    protected GenericCollection<object> FieldControls = new GenericCollection<object>();

    private object CurrentObject;

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        grpDescription = new GroupBox();
        cmdSave = new Button();
        SuspendLayout();
        //
        // grpDescription
        //
        grpDescription.Location = new Point(0, 0);
        grpDescription.Name = "grpDescription";
        grpDescription.Size = new Size(272, 152);
        grpDescription.TabIndex = 0;
        grpDescription.TabStop = false;
        //
        // cmdSave
        //
        cmdSave.Location = new Point(0, 160);
        cmdSave.Name = "cmdSave";
        cmdSave.Size = new Size(80, 24);
        cmdSave.TabIndex = 1;
        cmdSave.Text = "Save";
        cmdSave.Click += CmdSaveClick;
        //
        // ObjectControl
        //
        Controls.Add(cmdSave);
        Controls.Add(grpDescription);
        Name = "ObjectControl";
        Size = new Size(312, 216);
        ResumeLayout(false);
    }
}
