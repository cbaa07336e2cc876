/*
 * Holds the inputs for a wall length edit: a Dimension value, which end of CurrentWall moves, and
 * a third-point checkbox that callers in the assembly read directly. Choosing the start or end
 * radio clears point markers on every other wall in the room and puts a green C on the start point
 * of the previous wall or the end point of the next one. Return is turned into an OK click, and no
 * marker is placed until a radio changes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Only collects a length and which end to move. Unlike the angle form, nothing here changes
    /// the wall.
    /// </summary>
    public class WallDimensionForm : Form
    {
        /// <summary>
        /// When null, both marker methods do nothing, and CleanMarkerC clears every wall in the
        /// room since none is skipped.
        /// </summary>
        public Wall CurrentWall;
        internal Utils.UI.ValueControl valDimension;
        internal Label Label1;
        internal Button cmdOK;
        internal Button cmdCancel;
        internal RadioButton radMoveStartPoint;
        internal RadioButton radMoveEndPoint;
        internal CheckBox chkThirdPoint;

        public float Dimension
        {
            get
            {
                // Unboxing requires Value to hold a float. Any other boxed type throws
                // InvalidCastException.
                return (float)valDimension.Value;
            }
            set
            {
                valDimension.Value = value;
            }
        }

        public bool MoveEndPoint
        {
            get
            {
                return radMoveEndPoint.Checked;
            }
            // Only a change of selection raises CheckedChanged, so setting the value already shown
            // leaves the C marker as it is.
            set
            {
                // Both radios share one container, so checking one clears the other. Passing false
                // selects the start point.
                if (value)
                    radMoveEndPoint.Checked = true;
                else
                    radMoveStartPoint.Checked = true;
            }
        }

        public WallDimensionForm()
        {
            InitializeComponent();
            Foundation.GlobalizationUI.Translate(this);
        }

        public void SetNextMarkerC()
        {
            if (CurrentWall != null)
            {
                Wall nextWall = CurrentWall.Operations.GetNextWall();
                // Cleaning here too means a direct call needs no prior cleanup; if there is no
                // next wall, no C remains.
                CleanMarkerC();
                if (nextWall != null)
                {
                    nextWall.MovePtB.SetMarker("C", Color.DarkGreen);
                    Foundation.Canvas.CanvasEnvironment.Redraw(false);
                }
            }
        }

        /// <summary>
        /// Marks the start point of the previous wall as C.
        /// </summary>
        public void SetPrevMarkerC()
        {
            if (CurrentWall != null)
            {
                // nextWall here holds the wall from GetPrevWall.
                Wall nextWall = CurrentWall.Operations.GetPrevWall();
                CleanMarkerC();
                if (nextWall != null)
                {
                    nextWall.MovePtA.SetMarker("C", Color.DarkGreen);
                    Foundation.Canvas.CanvasEnvironment.Redraw(false);
                }
            }
        }

        private void CleanMarkerC()
        {
            foreach (Wall wall in MoDrawMain.Instance.Project.CurrentRoom.Walls)
            {
                // CurrentWall is skipped, so its own point markers survive the cleanup.
                if (wall != CurrentWall)
                {
                    wall.MovePtA.ResetMarker();
                    wall.MovePtB.ResetMarker();
                }
            }
        }

        private void radMoveEndPoint_CheckedChanged(object sender, EventArgs e)
        {
            CleanMarkerC();
            SetNextMarkerC();
        }

        private void radMoveStartPoint_CheckedChanged(object sender, EventArgs e)
        {
            CleanMarkerC();
            SetPrevMarkerC();
        }

        /// <summary>
        /// KeyPreview lets the form see Return before the focused control does. PerformClick
        /// applies the OK button's DialogResult, which closes a modal dialog.
        /// </summary>
        private void WallDimensionForm_KeyDown(object sender, KeyEventArgs e)
        {
            if (e.KeyCode == Keys.Return)
                cmdOK.PerformClick();
        }

        /// <summary>
        /// radMoveEndPoint is checked before its handler is attached, so construction raises no
        /// marker change. Unlike the angle form, the third-point box starts checked, and cmdOK has
        /// no Click handler of its own.
        /// </summary>
        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            valDimension = new Utils.UI.ValueControl();
            Label1 = new Label();
            cmdOK = new Button();
            cmdCancel = new Button();
            radMoveStartPoint = new RadioButton();
            radMoveEndPoint = new RadioButton();
            chkThirdPoint = new CheckBox();
            this.SuspendLayout();
            valDimension.Format = Utils.UI.ValueControl.FormatEnum.Dimension;
            valDimension.Location = new Point(103, 12);
            valDimension.Maximum = 3.402823E+38f;
            valDimension.Minimum = -3.402823E+38f;
            valDimension.Name = "valDimension";
            valDimension.ReadOnly = false;
            valDimension.Single = 0.0f;
            valDimension.Size = new Size(108, 20);
            valDimension.String = "0";
            valDimension.TabIndex = 0;
            valDimension.Type = Utils.UI.ValueControl.TypeEnum.Single;
            valDimension.Value = 0.0f;
            Label1.AutoSize = true;
            Label1.Location = new Point(12, 12);
            Label1.Name = "Label1";
            Label1.Size = new Size(62, 13);
            Label1.TabIndex = 1;
            Label1.Text = "Dimension :";
            cmdOK.DialogResult = DialogResult.OK;
            cmdOK.Location = new Point(38, 138);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new Size(93, 28);
            cmdOK.TabIndex = 2;
            cmdOK.Text = "OK";
            cmdOK.UseVisualStyleBackColor = true;
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new Point(137, 138);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(102, 28);
            cmdCancel.TabIndex = 3;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            radMoveStartPoint.AutoSize = true;
            radMoveStartPoint.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            radMoveStartPoint.ForeColor = Color.Blue;
            radMoveStartPoint.Location = new Point(103, 38);
            radMoveStartPoint.Name = "radMoveStartPoint";
            radMoveStartPoint.Size = new Size(109, 17);
            radMoveStartPoint.TabIndex = 4;
            radMoveStartPoint.Text = "Move Point #A";
            radMoveStartPoint.UseVisualStyleBackColor = true;
            radMoveStartPoint.CheckedChanged += new EventHandler(radMoveStartPoint_CheckedChanged);
            radMoveEndPoint.AutoSize = true;
            radMoveEndPoint.Checked = true;
            radMoveEndPoint.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            radMoveEndPoint.ForeColor = Color.Red;
            radMoveEndPoint.Location = new Point(103, 61);
            radMoveEndPoint.Name = "radMoveEndPoint";
            radMoveEndPoint.Size = new Size(109, 17);
            radMoveEndPoint.TabIndex = 5;
            radMoveEndPoint.TabStop = true;
            radMoveEndPoint.Text = "Move Point #B";
            radMoveEndPoint.UseVisualStyleBackColor = true;
            radMoveEndPoint.CheckedChanged += new EventHandler(radMoveEndPoint_CheckedChanged);
            chkThirdPoint.AutoSize = true;
            chkThirdPoint.Checked = true;
            chkThirdPoint.CheckState = CheckState.Checked;
            chkThirdPoint.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            chkThirdPoint.ForeColor = Color.Green;
            chkThirdPoint.Location = new Point(15, 96);
            chkThirdPoint.Name = "chkThirdPoint";
            chkThirdPoint.Size = new Size(106, 17);
            chkThirdPoint.TabIndex = 10;
            chkThirdPoint.Text = "MovePoint #C";
            chkThirdPoint.UseVisualStyleBackColor = true;
            this.AutoScaleDimensions = new SizeF(6f, 13f);
            this.AutoScaleMode = AutoScaleMode.Font;
            ClientSize = new Size(251, 175);
            this.Controls.Add(chkThirdPoint);
            this.Controls.Add(radMoveEndPoint);
            this.Controls.Add(radMoveStartPoint);
            this.Controls.Add(cmdCancel);
            this.Controls.Add(cmdOK);
            this.Controls.Add(Label1);
            this.Controls.Add(valDimension);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            KeyPreview = true;
            this.Name = "WallDimensionForm";
            Opacity = 0.7;
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Wall Dimension";
            this.KeyDown += new KeyEventHandler(WallDimensionForm_KeyDown);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
