/*
 * Builds a fixed-layout WinForms panel: the constructor runs InitializeComponent, which places two
 * repeat-count text boxes, two length value controls and their four labels inside a single group
 * box. No event handlers are wired, so nothing reacts to edits.
 */
using Foundation;
using Foundation.Canvas;
using Tortatia.Products.Shared;
using System;
using System.ComponentModel;
using System.Windows.Forms;
using UserControl = System.Windows.Forms.UserControl;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Panel for duplication repeat counts and spacing. The IProperties load and save methods are
    /// empty, so values are only read directly from the public controls.
    /// </summary>
    public class ObjectDuplicationControl : UserControl, IProperties
    {

        private IContainer components = null;
        public Label LabelXNb;
        public Label LabelYNb;
        public Label LabelXSpace;
        /// <summary>
        /// Captions YSpace with "Y Space :", despite its numbered name.
        /// </summary>
        public Label Label5;
        public GroupBox GroupBox1;
        /// <summary>
        /// Length-formatted values with bounds at about ±float.MaxValue, which in effect makes them
        /// unbounded; both start at 36.
        /// </summary>
        public Utils.UI.ValueControl XSpace;
        public Utils.UI.ValueControl YSpace;
        /// <summary>
        /// Plain text boxes with no numeric check, so the repeat counts arrive as unvalidated
        /// strings that start as "1".
        /// </summary>
        public TextBox valY;
        public TextBox valX;

       public ObjectDuplicationControl()
        {
            InitializeComponent();
        }

        /// <summary>
        /// Loading an Object2D writes nothing here, so the controls keep their initial or
        /// last-typed values.
        /// </summary>
        void IProperties.LoadObject(Object2D object2D)
        {
        }

        void IProperties.SaveObject(Object2D object2D)
        {
        }

        /// <summary>
        /// InitializeComponent never assigns components, so it stays null and base.Dispose alone
        /// disposes the child controls.
        /// </summary>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary>
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            GroupBox1 = new GroupBox();
            valY = new TextBox();
            valX = new TextBox();
            YSpace = new Utils.UI.ValueControl();
            XSpace = new Utils.UI.ValueControl();
            Label5 = new Label();
            LabelXSpace = new Label();
            LabelYNb = new Label();
            LabelXNb = new Label();
            GroupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // GroupBox1
            // 
            GroupBox1.Controls.Add(valY);
            GroupBox1.Controls.Add(valX);
            GroupBox1.Controls.Add(YSpace);
            GroupBox1.Controls.Add(XSpace);
            GroupBox1.Controls.Add(Label5);
            GroupBox1.Controls.Add(LabelXSpace);
            GroupBox1.Controls.Add(LabelYNb);
            GroupBox1.Controls.Add(LabelXNb);
            GroupBox1.Location = new System.Drawing.Point(3, 3);
            GroupBox1.Name = "GroupBox1";
            GroupBox1.Size = new System.Drawing.Size(256, 142);
            GroupBox1.TabIndex = 1;
            GroupBox1.TabStop = false;
            GroupBox1.Text = "Duplication properties";
            // 
            // valY
            // 
            valY.AccessibleName = "";
            valY.Location = new System.Drawing.Point(102, 48);
            valY.Name = "valY";
            valY.Size = new System.Drawing.Size(148, 20);
            valY.TabIndex = 18;
            valY.Text = "1";
            // 
            // valX
            // 
            valX.AccessibleName = "";
            valX.Location = new System.Drawing.Point(102, 25);
            valX.Name = "valX";
            valX.Size = new System.Drawing.Size(148, 20);
            valX.TabIndex = 17;
            valX.Text = "1";
            // 
            // YSpace
            // 
            YSpace.Format = Utils.UI.ValueControl.FormatEnum.Length;
            YSpace.Location = new System.Drawing.Point(102, 107);
            YSpace.Maximum = 3.402823E+38F;
            YSpace.Minimum = -3.402823E+38F;
            YSpace.Name = "YSpace";
            YSpace.ReadOnly = false;
            YSpace.Single = 36F;
            YSpace.Size = new System.Drawing.Size(148, 24);
            YSpace.String = "36";
            YSpace.TabIndex = 16;
            YSpace.Type = Utils.UI.ValueControl.TypeEnum.Single;
            YSpace.Value = 36F;
            // 
            // XSpace
            // 
            XSpace.Format = Utils.UI.ValueControl.FormatEnum.Length;
            XSpace.Location = new System.Drawing.Point(102, 83);
            XSpace.Maximum = 3.402823E+38F;
            XSpace.Minimum = -3.402823E+38F;
            XSpace.Name = "XSpace";
            XSpace.ReadOnly = false;
            XSpace.Single = 36F;
            XSpace.Size = new System.Drawing.Size(148, 24);
            XSpace.String = "36";
            XSpace.TabIndex = 15;
            XSpace.Type = Utils.UI.ValueControl.TypeEnum.Single;
            XSpace.Value = 36F;
            // 
            // Label5
            // 
            Label5.Location = new System.Drawing.Point(16, 104);
            Label5.Name = "Label5";
            Label5.Size = new System.Drawing.Size(56, 21);
            Label5.TabIndex = 8;
            Label5.Text = "Y Space :";
            Label5.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelXSpace
            // 
            LabelXSpace.Location = new System.Drawing.Point(16, 83);
            LabelXSpace.Name = "LabelXSpace";
            LabelXSpace.Size = new System.Drawing.Size(56, 21);
            LabelXSpace.TabIndex = 6;
            LabelXSpace.Text = "X Space :";
            LabelXSpace.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelYNb
            // 
            LabelYNb.Location = new System.Drawing.Point(16, 48);
            LabelYNb.Name = "LabelYNb";
            LabelYNb.Size = new System.Drawing.Size(80, 21);
            LabelYNb.TabIndex = 2;
            LabelYNb.Text = "Y Repetition :";
            LabelYNb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // LabelXNb
            // 
            LabelXNb.Location = new System.Drawing.Point(16, 24);
            LabelXNb.Name = "LabelXNb";
            LabelXNb.Size = new System.Drawing.Size(80, 21);
            LabelXNb.TabIndex = 0;
            LabelXNb.Text = "X Repetition:";
            LabelXNb.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // ObjectDuplicationControl
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = AutoScaleMode.Font;
            Controls.Add(GroupBox1);
            Name = "ObjectDuplicationControl";
            Size = new System.Drawing.Size(262, 149);
            GroupBox1.ResumeLayout(false);
            GroupBox1.PerformLayout();
            ResumeLayout(false);
        }

        #endregion
    }
}
