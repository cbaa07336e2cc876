/*
 * Builds a labelled editor for one field. The constructor sets the ValueControl's value type and
 * format from the field's Type, and Data then reads and writes that ValueControl's Value directly.
 */
using System;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using Foundation;

namespace Utils.UI;

/// <summary>
/// A labelled editor for one field. Only float gets numeric fixed-format input; every other type,
/// including double and int, is edited as a string.
/// </summary>
public class TextControl : BaseControl
{
    private readonly IContainer components;
    internal Label lblTitle;
    internal ValueControl valData;

    public TextControl() // WindowsFormsDesigner
    {
        InitializeComponent();
        GlobalizationUI.Translate(this);
    }

    /// <summary>
    /// The parameterless constructor runs first, so the designer's string and text defaults are
    /// already in place; here they are replaced for float and set again for every other type.
    /// </summary>
    public TextControl(string Name, Type Type) : this()
    {
        this.Name = Name;
        this.Type = Type;
        lblTitle.Text = Name + " : ";
        if (Type == typeof(float))
        {
            valData.Type = ValueControl.TypeEnum.Single;
            valData.Format = ValueControl.FormatEnum.FloatingPoint;
        }
        else
        {
            valData.Type = ValueControl.TypeEnum.String;
            valData.Format = ValueControl.FormatEnum.Text;
        }
    }

    public override object Data
    {
        // Values pass straight through the ValueControl, so their type follows valData.Type.
        get => valData.Value;
        set => valData.Value = value;
    }

    protected override void Dispose(bool disposing)
    {
        if (disposing && components != null)
        {
            components.Dispose();
        }
        base.Dispose(disposing);
    }

    /// <summary>
    /// Places the label at the left and the editor beside it at x 104; valData's Minimum and
    /// Maximum span the full float range.
    /// </summary>
    [DebuggerStepThrough]
    private void InitializeComponent()
    {
        lblTitle = new Label();
        valData = new ValueControl();
        SuspendLayout();
        //
        // lblTitle
        //
        lblTitle.Location = new Point(0, 0);
        lblTitle.Name = "lblTitle";
        lblTitle.Size = new Size(104, 20);
        lblTitle.TabIndex = 0;
        //
        // valData
        //
        valData.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Right;
        valData.Format = ValueControl.FormatEnum.Text;
        valData.Location = new Point(104, 0);
        valData.Maximum = 3.402823E+38F;
        valData.Minimum = -3.402823E+38F;
        valData.Name = "valData";
        valData.Single = 0F;
        valData.Size = new Size(136, 24);
        valData.String = "";
        valData.TabIndex = 1;
        valData.Type = ValueControl.TypeEnum.String;
        valData.Value = "";
        //
        // TextControl
        //
        Controls.Add(valData);
        Controls.Add(lblTitle);
        Name = "TextControl";
        Size = new Size(240, 20);
        ResumeLayout(false);
    }
}
