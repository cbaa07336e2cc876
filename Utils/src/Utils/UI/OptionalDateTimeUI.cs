/*
 * Edits a date that may be present, absent or undefined, using a three-state check box beside a
 * date picker. The check box state selects one of those three cases and controls whether the
 * picker is enabled or blank. A change to either control raises DataChanged. Calling Adjust swaps
 * the fixed designer layout for a table layout.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Diagnostics;
using System.Windows.Forms;
using Foundation;
using Utils.Core;

namespace Utils.UI;

public class OptionalDateTimeUI : UserControl
{
    private IContainer components;
    internal DateTimePicker dtpValue;
    internal CheckBox chkExists;

    public OptionalDateTimeUI()
    {
        InitializeComponent();
        GlobalizationUI.Translate(this);
    }

    public OptionalDateTime Value
    {
        get
        {
            // Checked means present and Indeterminate means undefined. Unchecked gives false for
            // both flags. The picker's date is passed along in every case.
            bool Exists = chkExists.CheckState == CheckState.Checked;
            bool Undefined = chkExists.CheckState == CheckState.Indeterminate;

            return new OptionalDateTime(Exists, Undefined, dtpValue.Value);
        }

        set
        {
            if (value != null)
            {
                if (value.Undefined)
                    chkExists.CheckState = CheckState.Indeterminate;
                else
                    chkExists.CheckState = value.Exists ? CheckState.Checked : CheckState.Unchecked;

                try
                {
                    // Setting these raises the picker's ValueChanged and therefore DataChanged,
                    // just as changing the check state above does.
                    dtpValue.Checked = true;
                    dtpValue.Value = value.Value;
                }
                catch (Exception) // out of range
                {
                    // A date the picker rejects falls back to the absent state, which also
                    // disables the picker.
                    chkExists.CheckState = CheckState.Unchecked;
                }
            }
            else
            {
                // Null is shown as undefined, with the picker reset to the current time.
                chkExists.CheckState = CheckState.Indeterminate;
                dtpValue.Value = Clock.Now;
            }
        }
    }

    private void chkExists_CheckStateChanged(object sender, EventArgs e)
    {
        UpdateState();

        DataChanged?.Invoke();
    }

    public void UpdateState()
    {
        switch (chkExists.CheckState)
        {
            case CheckState.Checked:
                dtpValue.CustomFormat = "";
                dtpValue.Enabled = true;
                break;
            case CheckState.Unchecked:
                // With the Custom format set in InitializeComponent, a single space shows no date
                // text, so absent and undefined values appear blank.
                dtpValue.CustomFormat = " ";
                dtpValue.Enabled = false;
                break;
            case CheckState.Indeterminate:
                dtpValue.CustomFormat = " ";
                dtpValue.Enabled = false;
                break;
        }
    }

    public event DataChangedEventHandler DataChanged;

    public delegate void DataChangedEventHandler();

    private void dtpValue_ValueChanged(object sender, EventArgs e)
    {
        if (DataChanged != null)
            DataChanged();
    }

    public void Adjust()
    {
        // Moves the check box and the picker into one row of a table panel that fills the control,
        // with the check box in column 0 and the picker in column 1.
        Controls.Clear();
        var tb = new TableLayoutPanel();
        tb.Padding = new Padding(0);
        tb.Dock = DockStyle.Fill;
        tb.AutoSize = true;
        dtpValue.Margin = new Padding(0);
        chkExists.Margin = new Padding(0, 0, 6, 0);
        chkExists.Dock = DockStyle.Fill;
        chkExists.AutoSize = true;
        tb.Controls.Add(chkExists, 0, 0);
        tb.Controls.Add(dtpValue, 1, 0);
        Controls.Add(tb);
    }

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
        chkExists = new CheckBox();
        dtpValue = new DateTimePicker();
        SuspendLayout();
        //
        // chkExists
        //
        chkExists.Checked = true;
        chkExists.CheckState = CheckState.Checked;
        chkExists.Location = new Point(0, 0);
        chkExists.Name = "chkExists";
        chkExists.Size = new Size(16, 16);
        chkExists.TabIndex = 0;
        chkExists.ThreeState = true;
        chkExists.CheckStateChanged += chkExists_CheckStateChanged;
        //
        // dtpValue
        //
        dtpValue.Anchor = AnchorStyles.Top | AnchorStyles.Bottom | AnchorStyles.Left | AnchorStyles.Right;
        dtpValue.Format = DateTimePickerFormat.Custom;
        dtpValue.Location = new Point(16, 0);
        dtpValue.Name = "dtpValue";
        dtpValue.Size = new Size(120, 20);
        dtpValue.TabIndex = 1;
        dtpValue.ValueChanged += dtpValue_ValueChanged;
        //
        // OptionalDateTimeUI
        //
        Controls.Add(dtpValue);
        Controls.Add(chkExists);
        Name = "OptionalDateTimeUI";
        Size = new Size(136, 20);
        ResumeLayout(false);
    }
}
