/*
 * Shows a field's name as a label next to a button that opens an EditorForm modally on the held
 * object. Data stores and returns that object reference as given, with no conversion.
 */
using System;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using Foundation;

namespace Utils.UI;

public class ObjectItemControl : BaseControl
{
    private IContainer components;
    public Label lblTitle;
    public Button cmdEdit;

    public ObjectItemControl() // WindowsFormsDesigner
    {
        InitializeComponent();
        GlobalizationUI.Translate(this);
    }

    public ObjectItemControl(string Name) : this()
    {
        this.Name = Name;
        // For example, a field named "Color" shows as "Color : ".
        lblTitle.Text = Name + " : ";
    }

    public override object Data
    {
        get => CurrentObject;

        set => CurrentObject = value;
    }

    private void cmdEdit_Click(object sender, EventArgs e)
    {
        EditorForm f = new EditorForm(CurrentObject, Name);
        f.ShowDialog();
    }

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
        cmdEdit = new Button();
        lblTitle = new Label();
        SuspendLayout();
        //
        // cmdEdit
        //
        cmdEdit.Location = new Point(104, 0);
        cmdEdit.Name = "cmdEdit";
        cmdEdit.Size = new Size(64, 20);
        cmdEdit.TabIndex = 4;
        cmdEdit.Text = "...";
        cmdEdit.Click += cmdEdit_Click;
        //
        // lblTitle
        //
        lblTitle.Location = new Point(0, 0);
        lblTitle.Name = "lblTitle";
        lblTitle.Size = new Size(96, 20);
        lblTitle.TabIndex = 3;
        //
        // ObjectItemControl
        //
        Controls.Add(cmdEdit);
        Controls.Add(lblTitle);
        Name = "ObjectItemControl";
        Size = new Size(296, 20);
        ResumeLayout(false);
    }
}
