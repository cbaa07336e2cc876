/*
 * Lets the user change the angle between two walls, applying each new value at once. On load the
 * measured angle is cached and shown, FirstWall is marked A and SecondWall B, and a green C goes
 * on the end point of the wall after SecondWall. Every spinner change passes the angle and the two
 * move options to FirstWall.ChangeAngle, then rewrites the spinner with the re-measured angle
 * under the Updating flag and redraws. The radio buttons move C between the wall after SecondWall
 * and the wall before FirstWall, and OK only closes, since the walls already carry the new angle.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Applies angle changes to the walls live as the spinner moves. FirstWall and SecondWall must
    /// be set before the form loads.
    /// </summary>
    public class WallAngleForm : System.Windows.Forms.Form
    {
        /// <summary>
        /// Holds the angle at load. Cancel writes it back to the spinner, which applies it to the
        /// walls again.
        /// </summary>
        public float AngleCache;
        public Wall FirstWall;
        public Wall SecondWall;
        /// <summary>
        /// True while UpdateAngle writes the measured angle back, so the ValueChanged event it
        /// raises doesn't apply an angle again.
        /// </summary>
        public bool Updating;
        public System.Windows.Forms.Label Label1;
        public System.Windows.Forms.Button cmdCancel;
        public System.Windows.Forms.Button cmdOk;
        public System.Windows.Forms.NumericUpDown udAngleA;
        internal System.Windows.Forms.RadioButton radMoveSelectedWall;
        internal System.Windows.Forms.RadioButton radMoveNextWall;
        internal System.Windows.Forms.CheckBox chkThirdPoint;

        public WallAngleForm()
        {
            InitializeComponent();
            Foundation.GlobalizationUI.Translate(this);
        }

        /// <summary>
        /// Puts C on the end point of the wall after SecondWall; nothing happens when SecondWall or
        /// that wall is null. Earlier markers are not cleared here, so the radio handler cleans
        /// first.
        /// </summary>
        public void SetNextMarkerC()
        {
            if (SecondWall != null)
            {
                Wall next = SecondWall.Operations.GetNextWall();
                if (next != null)
                {
                    next.MovePtB.SetMarker("C", Color.DarkGreen);
                    Foundation.Canvas.CanvasEnvironment.Redraw(false);
                }
            }
        }

        /// <summary>
        /// Marks the start point of the wall before FirstWall as C.
        /// </summary>
        public void SetSelectedMarkerC()
        {
            if (FirstWall != null)
            {
                Wall nextWall = FirstWall.Operations.GetPrevWall();
                if (nextWall != null)
                {
                    nextWall.MovePtA.SetMarker("C", Color.DarkGreen);
                    Foundation.Canvas.CanvasEnvironment.Redraw(false);
                }
            }
        }

        private void AngleForm_Load(object sender, System.EventArgs e)
        {
            // ValueChanged is already wired when Load runs, so if the measured angle isn't 0 the
            // spinner assignment below passes it to ChangeAngle, setting the walls to their own
            // angle before the markers are placed.
            AngleCache = FirstWall.Operations.GetWallAngle(SecondWall);
            // The spinner accepts 0 to 360. A measured angle outside that range makes this
            // assignment throw.
            udAngleA.Value = (decimal)FirstWall.Operations.GetWallAngle(SecondWall);
            FirstWall.MoveAll.SetMarker("A", Color.Blue);
            SecondWall.MoveAll.SetMarker("B", Color.Red);
            SetNextMarkerC();
            Foundation.Canvas.CanvasEnvironment.Redraw(false);
        }

        private void ChangeAngle(float Angle)
        {
            if (!Updating)
            {
                // The two options travel as bools: whether the Move Wall #B radio is checked and
                // whether the Move Point #C box is checked.
                FirstWall.ChangeAngle(SecondWall, Angle, radMoveNextWall.Checked, chkThirdPoint.Checked);
            }
        }

        private void CleanMarkerC()
        {
            // Clears both point markers on every wall of the current room, not only the one marked
            // C.
            foreach (Wall wall in MoDrawMain.Instance.Project.CurrentRoom.Walls)
            {
                wall.MovePtA.ResetMarker();
                wall.MovePtB.ResetMarker();
            }
        }

        private void cmdCancel_Click(object sender, System.EventArgs e)
        {
            // Setting Value raises ValueChanged, which applies the cached angle to the walls. If
            // the spinner already shows that angle, no event fires.
            udAngleA.Value = (decimal)AngleCache;
        }

        private void radMoveNextWall_CheckedChanged(object sender, System.EventArgs e)
        {
            // Switching radios raises CheckedChanged on both, because unchecking also counts as a
            // change, so both handlers run and the markers left afterwards come from whichever
            // runs last.
            CleanMarkerC();
            SetNextMarkerC();
        }

        private void radMoveSelectedWall_CheckedChanged(object sender, System.EventArgs e)
        {
            CleanMarkerC();
            SetSelectedMarkerC();
        }

        private void udAngleA_ValueChanged(object sender, System.EventArgs e)
        {
            // Example: the user enters 90 and the walls measure 88 afterwards; UpdateAngle sets
            // 88, which raises ValueChanged again, but with Updating true that nested call skips
            // ChangeAngle, re-reads 88 without a further event and redraws.
            ChangeAngle((float)udAngleA.Value);
            // Shows the angle measured after the change rather than the one entered.
            UpdateAngle();
            MoDrawMain.Instance.Redraw();
        }

        private void UpdateAngle()
        {
            Updating = true;
            udAngleA.Value = (decimal)FirstWall.Operations.GetWallAngle(SecondWall);
            Updating = false;
        }

        [System.Diagnostics.DebuggerStepThrough]
        private void InitializeComponent()
        {
            Label1 = new System.Windows.Forms.Label();
            cmdCancel = new System.Windows.Forms.Button();
            cmdOk = new System.Windows.Forms.Button();
            udAngleA = new System.Windows.Forms.NumericUpDown();
            radMoveSelectedWall = new System.Windows.Forms.RadioButton();
            radMoveNextWall = new System.Windows.Forms.RadioButton();
            chkThirdPoint = new System.Windows.Forms.CheckBox();
            ((ISupportInitialize)udAngleA).BeginInit();
            this.SuspendLayout();
            Label1.Location = new Point(16, 16);
            Label1.Name = "Label1";
            Label1.Size = new Size(80, 16);
            Label1.TabIndex = 0;
            Label1.Text = "Angle :";
            cmdCancel.DialogResult = DialogResult.Cancel;
            cmdCancel.Location = new Point(125, 135);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new Size(83, 24);
            cmdCancel.TabIndex = 5;
            cmdCancel.Text = "Cancel";
            cmdCancel.Click += new System.EventHandler(cmdCancel_Click);
            cmdOk.DialogResult = DialogResult.OK;
            cmdOk.Location = new Point(19, 135);
            cmdOk.Name = "cmdOk";
            cmdOk.Size = new Size(83, 24);
            cmdOk.TabIndex = 4;
            cmdOk.Text = "OK";
            udAngleA.Location = new Point(79, 16);
            udAngleA.Maximum = new decimal(new int[] { 360, 0, 0, 0 });
            udAngleA.Name = "udAngleA";
            udAngleA.Size = new Size(129, 20);
            udAngleA.TabIndex = 6;
            udAngleA.ValueChanged += new System.EventHandler(udAngleA_ValueChanged);
            radMoveSelectedWall.AutoSize = true;
            radMoveSelectedWall.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            radMoveSelectedWall.ForeColor = Color.Blue;
            radMoveSelectedWall.Location = new Point(79, 42);
            radMoveSelectedWall.Name = "radMoveSelectedWall";
            radMoveSelectedWall.Size = new Size(105, 17);
            radMoveSelectedWall.TabIndex = 7;
            radMoveSelectedWall.Text = "Move Wall #A";
            radMoveSelectedWall.UseVisualStyleBackColor = true;
            radMoveSelectedWall.CheckedChanged += new System.EventHandler(radMoveSelectedWall_CheckedChanged);
            radMoveNextWall.AutoSize = true;
            radMoveNextWall.Checked = true;
            radMoveNextWall.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            radMoveNextWall.ForeColor = Color.Red;
            radMoveNextWall.Location = new Point(79, 65);
            radMoveNextWall.Name = "radMoveNextWall";
            radMoveNextWall.Size = new Size(105, 17);
            radMoveNextWall.TabIndex = 8;
            radMoveNextWall.TabStop = true;
            radMoveNextWall.Text = "Move Wall #B";
            radMoveNextWall.UseVisualStyleBackColor = true;
            radMoveNextWall.CheckedChanged += new System.EventHandler(radMoveNextWall_CheckedChanged);
            chkThirdPoint.AutoSize = true;
            chkThirdPoint.Font = new Font("Microsoft Sans Serif", 8.25f, FontStyle.Bold, GraphicsUnit.Point, (byte)0);
            chkThirdPoint.ForeColor = Color.Green;
            chkThirdPoint.Location = new Point(19, 98);
            chkThirdPoint.Name = "chkThirdPoint";
            chkThirdPoint.Size = new Size(110, 17);
            chkThirdPoint.TabIndex = 9;
            chkThirdPoint.Text = "Move Point #C";
            chkThirdPoint.UseVisualStyleBackColor = true;
            ClientSize = new Size(223, 171);
            this.Controls.Add(chkThirdPoint);
            this.Controls.Add(radMoveNextWall);
            this.Controls.Add(radMoveSelectedWall);
            this.Controls.Add(udAngleA);
            this.Controls.Add(cmdCancel);
            this.Controls.Add(cmdOk);
            this.Controls.Add(Label1);
            FormBorderStyle = FormBorderStyle.FixedToolWindow;
            this.Name = "WallAngleForm";
            Opacity = 0.7;
            StartPosition = FormStartPosition.CenterScreen;
            this.Text = "Edit Angle";
            Load += new System.EventHandler(AngleForm_Load);
            ((ISupportInitialize)udAngleA).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
