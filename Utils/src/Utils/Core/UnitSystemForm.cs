/*
 * Dialog for choosing a unit system, a measure unit, a precision and a weight unit, backed by a
 * UnitSystem instance. Callers must invoke Initialize after construction; it fills the combo boxes
 * from the dictionaries that UnitSystem supplies and selects the current values. Choosing a system
 * switches UnitSystem and refills the dependent combo boxes. OK writes the selections back by
 * matching the selected text against the dictionary values. The weight combo box is always shown
 * at key 0, and its selection is not saved.
 */
using Foundation;
using System.Collections.Generic;
using System.ComponentModel;
using System.Windows.Forms;

namespace Utils.Core
{
    public class UnitSystemForm : Form
    {
        public UnitSystem UnitSystem = new UnitSystem();

        /// <summary>
        /// Until Initialize completes, this stays false, so selection changes made while the combos
        /// are being filled do not trigger the handler's reload.
        /// </summary>
        private bool Initialized = false;
        private IContainer components = null;
        public ComboBox cbUnitSystems;
        public Label label1;
        public ComboBox cbWeight;
        public GroupBox groupBox1;
        public ComboBox cbUnit;
        public ComboBox cbUnitPrecision;
        public Label lblPrecision;
        public GroupBox GroupBox2;
        private Button cmdCancel;
        private Button cmdOK;

        public UnitSystemForm()
        {
            InitializeComponent();
            GlobalizationUI.Translate(this);
        }

        public void Initialize()
        {
            InitializeControls();
            LoadData();
            Initialized = true;
        }

        public void LoadData()
        {
            // Setting the system selection here raises SelectedIndexChanged, which the Initialized
            // flag causes the handler to ignore.
            LoadData(cbUnitSystems, UnitSystem.SystemItems(), (int)UnitSystem.SystemUnit);
            LoadData(cbUnit, UnitSystem.MeasureSystem.UnitItems(), UnitSystem.MeasureSystem.Unit);
            LoadData(cbUnitPrecision, UnitSystem.MeasureSystem.PrecisionItems(), UnitSystem.MeasureSystem.Precision);

            // The weight selection is always reset to key 0, whatever was chosen before.
            LoadData(cbWeight, UnitSystem.WeightSystem.UnitItems(), 0);
        }

        public void SaveData()
        {
            UnitSystem.SystemUnit = (UnitSystem.SystemUnitEnum)SaveData(cbUnitSystems, UnitSystem.SystemItems());
            UnitSystem.MeasureSystem.Unit = SaveData(cbUnit, UnitSystem.MeasureSystem.UnitItems());
            UnitSystem.MeasureSystem.Precision = SaveData(cbUnitPrecision, UnitSystem.MeasureSystem.PrecisionItems());
        }

        private void CbUnitSystemsSelectedIndexChanged(object sender, System.EventArgs e)
        {
            if (Initialized)
            {
                // The combo index becomes the enum value directly, so the item order must follow
                // SystemItems keys counting from 0.
                UnitSystem.SetSystemUnit((UnitSystem.SystemUnitEnum)cbUnitSystems.SelectedIndex);

                // The dependent lists differ per system, so they are refilled before the current
                // values are selected in them.
                InitializeData(cbUnit, UnitSystem.MeasureSystem.UnitItems());
                InitializeData(cbUnitPrecision, UnitSystem.MeasureSystem.PrecisionItems());
                InitializeData(cbWeight, UnitSystem.WeightSystem.UnitItems());

                LoadData(cbUnit, UnitSystem.MeasureSystem.UnitItems(), UnitSystem.MeasureSystem.Unit);
                LoadData(cbUnitPrecision, UnitSystem.MeasureSystem.PrecisionItems(), UnitSystem.MeasureSystem.Precision);

                LoadData(cbWeight, UnitSystem.WeightSystem.UnitItems(), 0);
            }
        }
        private void CmdOKClick(object sender, System.EventArgs e)
        {
            // Runs on OK; the button's DialogResult then closes a modal dialog. Cancel writes
            // nothing back.
            SaveData();
        }

        private void InitializeControls()
        {
            InitializeData(cbUnitSystems, UnitSystem.SystemItems());
            InitializeData(cbUnit, UnitSystem.MeasureSystem.UnitItems());
            InitializeData(cbUnitPrecision, UnitSystem.MeasureSystem.PrecisionItems());

            InitializeData(cbWeight, UnitSystem.WeightSystem.UnitItems());
        }

        private void InitializeData(ComboBox combo, Dictionary<int, string> items)
        {
            // The items are added in the dictionary's enumeration order, and each shows only its
            // text.
            combo.Items.Clear();
            foreach (var item in items.Values)
            {
                combo.Items.Add((object)item);
            }
        }

        private void LoadData(ComboBox combo, Dictionary<int, string> items, int value)
        {
            // A key that is not in the dictionary leaves stringValue null, which clears the
            // selection.
            items.TryGetValue(value, out string stringValue);
            combo.SelectedItem = stringValue;
        }

        /// <summary>
        /// Reverse lookup by display text: it returns the first key whose text equals the
        /// selection, or 0 when nothing is selected or nothing matches. Duplicate texts resolve to
        /// the first key.
        /// </summary>
        private int SaveData(ComboBox combo, Dictionary<int, string> items)
        {
            foreach (int key in items.Keys)
            {
                if (items[key] == (string)combo.SelectedItem)
                {
                    return key;
                }
            }
            return 0;
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && this.components != null)
            {
                this.components.Dispose();
            }
            base.Dispose(disposing);
        }

        /// <summary>
        /// Builds and places the controls, wires the OK click and the unit-system change handler,
        /// and uses drop-down lists so that only listed items can be chosen.
        /// </summary>
        private void InitializeComponent()
        {
            cmdOK = new System.Windows.Forms.Button();
            cmdCancel = new System.Windows.Forms.Button();
            GroupBox2 = new System.Windows.Forms.GroupBox();
            lblPrecision = new System.Windows.Forms.Label();
            cbUnitPrecision = new System.Windows.Forms.ComboBox();
            cbUnit = new System.Windows.Forms.ComboBox();
            groupBox1 = new System.Windows.Forms.GroupBox();
            cbWeight = new System.Windows.Forms.ComboBox();
            cbUnitSystems = new System.Windows.Forms.ComboBox();
            label1 = new System.Windows.Forms.Label();
            GroupBox2.SuspendLayout();
            groupBox1.SuspendLayout();
            SuspendLayout();
            // 
            // cmdOK
            // 
            cmdOK.DialogResult = System.Windows.Forms.DialogResult.OK;
            cmdOK.Location = new System.Drawing.Point(12, 238);
            cmdOK.Name = "cmdOK";
            cmdOK.Size = new System.Drawing.Size(80, 23);
            cmdOK.TabIndex = 0;
            cmdOK.Text = "OK";
            cmdOK.UseVisualStyleBackColor = true;
            cmdOK.Click += new System.EventHandler(CmdOKClick);
            // 
            // cmdCancel
            // 
            cmdCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            cmdCancel.Location = new System.Drawing.Point(125, 238);
            cmdCancel.Name = "cmdCancel";
            cmdCancel.Size = new System.Drawing.Size(80, 23);
            cmdCancel.TabIndex = 1;
            cmdCancel.Text = "Cancel";
            cmdCancel.UseVisualStyleBackColor = true;
            // 
            // GroupBox2
            // 
            GroupBox2.Controls.Add(lblPrecision);
            GroupBox2.Controls.Add(cbUnitPrecision);
            GroupBox2.Controls.Add(cbUnit);
            GroupBox2.Location = new System.Drawing.Point(12, 38);
            GroupBox2.Name = "GroupBox2";
            GroupBox2.Size = new System.Drawing.Size(193, 94);
            GroupBox2.TabIndex = 18;
            GroupBox2.TabStop = false;
            GroupBox2.Text = "Measure";
            // 
            // lblPrecision
            // 
            lblPrecision.Location = new System.Drawing.Point(16, 56);
            lblPrecision.Name = "lblPrecision";
            lblPrecision.Size = new System.Drawing.Size(64, 16);
            lblPrecision.TabIndex = 5;
            lblPrecision.Text = "Precision :";
            // 
            // cbUnitPrecision
            // 
            cbUnitPrecision.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbUnitPrecision.Location = new System.Drawing.Point(88, 56);
            cbUnitPrecision.Name = "cbUnitPrecision";
            cbUnitPrecision.Size = new System.Drawing.Size(92, 21);
            cbUnitPrecision.TabIndex = 1;
            // 
            // cbUnit
            // 
            cbUnit.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbUnit.Location = new System.Drawing.Point(16, 24);
            cbUnit.Name = "cbUnit";
            cbUnit.Size = new System.Drawing.Size(164, 21);
            cbUnit.TabIndex = 0;
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(cbWeight);
            groupBox1.Location = new System.Drawing.Point(12, 138);
            groupBox1.Name = "groupBox1";
            groupBox1.Size = new System.Drawing.Size(193, 94);
            groupBox1.TabIndex = 19;
            groupBox1.TabStop = false;
            groupBox1.Text = "Weight";
            // 
            // cbWeight
            // 
            cbWeight.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbWeight.Location = new System.Drawing.Point(16, 24);
            cbWeight.Name = "cbWeight";
            cbWeight.Size = new System.Drawing.Size(164, 21);
            cbWeight.TabIndex = 0;
            // 
            // cbUnitSystems
            // 
            cbUnitSystems.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            cbUnitSystems.Location = new System.Drawing.Point(100, 9);
            cbUnitSystems.Name = "cbUnitSystems";
            cbUnitSystems.Size = new System.Drawing.Size(105, 21);
            cbUnitSystems.TabIndex = 6;
            cbUnitSystems.SelectedIndexChanged += new System.EventHandler(CbUnitSystemsSelectedIndexChanged);
            // 
            // label1
            // 
            label1.Location = new System.Drawing.Point(12, 9);
            label1.Name = "label1";
            label1.Size = new System.Drawing.Size(80, 21);
            label1.TabIndex = 6;
            label1.Text = "Unit System :";
            // 
            // UnitSystemForm
            // 
            AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            ClientSize = new System.Drawing.Size(224, 273);
            Controls.Add(label1);
            Controls.Add(cbUnitSystems);
            Controls.Add(groupBox1);
            Controls.Add(GroupBox2);
            Controls.Add(cmdCancel);
            Controls.Add(cmdOK);
            FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            Name = "UnitSystemForm";
            StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            Text = "Unit System";
            GroupBox2.ResumeLayout(false);
            groupBox1.ResumeLayout(false);
            ResumeLayout(false);
        }
    }
}
