using System.Linq;
using System.Windows.Forms;
using Utils.UI;

namespace Tortatia.MoDraw.Main
{
    partial class ProjectUI
    {
        /// <summary>
        /// Holds components that need disposal with the control; it is null when none were created.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// Disposes owned components only on explicit disposal, then lets the base class release
        /// the control itself.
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
        /// Builds the layout, including a runtime TableLayoutPanel that positions the MoDraw
        /// fields. That panel overrides their Location values.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ProjectUI));
            this.quoteLabel = new System.Windows.Forms.Label();
            this.projectNameTextBox = new System.Windows.Forms.TextBox();
            this.opportunityLabel = new System.Windows.Forms.Label();
            this.leadTextBox = new System.Windows.Forms.TextBox();
            this.leadButton = new System.Windows.Forms.Button();
            this.tabControl1 = new System.Windows.Forms.TabControl();
            this.projectPage = new System.Windows.Forms.TabPage();
            this.modrawGroupBox = new System.Windows.Forms.GroupBox();
            this.dateCreatedLabel = new System.Windows.Forms.Label();
            this.salesPersonLabel = new System.Windows.Forms.Label();
            this.expirationDate = new System.Windows.Forms.DateTimePicker();
            this.plannedShipDate = new global::Utils.UI.OptionalDateTimeUI();
            this.plannedShipDateExpiry = new global::Utils.UI.OptionalDateTimeUI();
            this.requestedDeliveryDate = new System.Windows.Forms.DateTimePicker();
            this.salespersonTextBox = new System.Windows.Forms.TextBox();
            this.createdDate = new System.Windows.Forms.DateTimePicker();
            this.amdPOLabel = new System.Windows.Forms.Label();
            this.lastModifiedDate = new System.Windows.Forms.DateTimePicker();
            this.amdPOTextBox = new System.Windows.Forms.TextBox();
            this.expeditionShipDate = new global::Utils.UI.OptionalDateTimeUI();
            this.languageComboBox = new global::Utils.UI.ComboBoxControl();
            this.estimateOrderDate = new global::Utils.UI.OptionalDateTimeUI();
            this.languageLabel = new System.Windows.Forms.Label();
            this.expirationDateLabel = new System.Windows.Forms.Label();
            this.plannedShipDateLabel = new System.Windows.Forms.Label();
            this.seismicZoneComboBox = new global::Utils.UI.ComboBoxControl();
            this.expeditionShipDateLabel = new System.Windows.Forms.Label();
            this.sismicZoneLabel = new System.Windows.Forms.Label();
            this.estimatedOrderDateLabel = new System.Windows.Forms.Label();
            this.discountComboBox = new global::Utils.UI.ComboBoxControl();
            this.lastModifiedLabel = new System.Windows.Forms.Label();
            this.discountLabel = new System.Windows.Forms.Label();
            this.monetGroupBox = new System.Windows.Forms.GroupBox();
            this.successComboBox = new global::Utils.UI.ComboBoxControl();
            this.marketComboBox = new global::Utils.UI.ComboBoxControl();
            this.marketLabel = new System.Windows.Forms.Label();
            this.countryLabel = new System.Windows.Forms.Label();
            this.stateLabel = new System.Windows.Forms.Label();
            this.cityTextBox = new System.Windows.Forms.TextBox();
            this.clientLabel = new System.Windows.Forms.Label();
            this.cityLabel = new System.Windows.Forms.Label();
            this.clientTextBox = new System.Windows.Forms.TextBox();
            this.zipLabel = new System.Windows.Forms.Label();
            this.addressTextBox = new System.Windows.Forms.TextBox();
            this.zipTextBox = new System.Windows.Forms.TextBox();
            this.addressLabel = new System.Windows.Forms.Label();
            this.countryComboBox = new global::Utils.UI.ComboBoxControl();
            this.stateComboBox = new global::Utils.UI.ComboBoxControl();
            this.successLabel = new System.Windows.Forms.Label();
            this.requestedDeliveryDateLabel = new System.Windows.Forms.Label();
            this.plannedShipDateExpiryLabel = new System.Windows.Forms.Label();
            this.notesPage = new System.Windows.Forms.TabPage();
            this.notesTextBox = new System.Windows.Forms.TextBox();
            this.notesLabel = new System.Windows.Forms.Label();
            this.descriptionTextBox = new System.Windows.Forms.TextBox();
            this.descriptionLabel = new System.Windows.Forms.Label();
            this.resetLeadButton = new System.Windows.Forms.Button();
            this.autoIDTextBox = new System.Windows.Forms.TextBox();
            this.tabControl1.SuspendLayout();
            this.projectPage.SuspendLayout();
            this.modrawGroupBox.SuspendLayout();
            this.monetGroupBox.SuspendLayout();
            this.notesPage.SuspendLayout();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.quoteLabel.Location = new System.Drawing.Point(16, 8);
            this.quoteLabel.Name = "label1";
            this.quoteLabel.Size = new System.Drawing.Size(53, 15);
            this.quoteLabel.TabIndex = 0;
            this.quoteLabel.Text = "Quote # :";
            // 
            // projectNameTextBox
            // 
            this.projectNameTextBox.Location = new System.Drawing.Point(100, 8);
            this.projectNameTextBox.Name = "projectNameTextBox";
            this.projectNameTextBox.ReadOnly = true;
            this.projectNameTextBox.Size = new System.Drawing.Size(332, 20);
            this.projectNameTextBox.TabIndex = 1;
            // 
            // label5
            // 
            this.opportunityLabel.Location = new System.Drawing.Point(16, 33);
            this.opportunityLabel.Name = "label5";
            this.opportunityLabel.Size = new System.Drawing.Size(78, 20);
            this.opportunityLabel.TabIndex = 8;
            this.opportunityLabel.Text = "Opportunity :";
            // 
            // leadTextBox
            // 
            this.leadTextBox.Location = new System.Drawing.Point(438, 31);
            this.leadTextBox.Name = "leadTextBox";
            this.leadTextBox.ReadOnly = true;
            this.leadTextBox.Size = new System.Drawing.Size(74, 20);
            this.leadTextBox.TabIndex = 9;
            this.leadTextBox.Visible = false;
            // 
            // leadButton
            // 
            this.leadButton.Location = new System.Drawing.Point(180, 33);
            this.leadButton.Name = "leadButton";
            this.leadButton.Size = new System.Drawing.Size(49, 20);
            this.leadButton.TabIndex = 10;
            this.leadButton.Text = "...";
            this.leadButton.UseVisualStyleBackColor = true;
            this.leadButton.Click += new System.EventHandler(this.LeadButtonClick);
            // 
            // tabControl1
            // 
            this.tabControl1.Anchor = ((System.Windows.Forms.AnchorStyles)((((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Bottom)
            | System.Windows.Forms.AnchorStyles.Left)
            | System.Windows.Forms.AnchorStyles.Right)));
            this.tabControl1.Controls.Add(this.projectPage);
            this.tabControl1.Controls.Add(this.notesPage);
            this.tabControl1.Location = new System.Drawing.Point(16, 67);
            this.tabControl1.Name = "tabControl1";
            this.tabControl1.SelectedIndex = 0;
            this.tabControl1.Size = new System.Drawing.Size(660, 435);
            this.tabControl1.TabIndex = 21;
            // 
            // projectPage
            // 
            this.projectPage.AutoScroll = true;
            this.projectPage.Controls.Add(this.modrawGroupBox);
            this.projectPage.Controls.Add(this.monetGroupBox);
            this.projectPage.Location = new System.Drawing.Point(4, 22);
            this.projectPage.Name = "projectPage";
            this.projectPage.Padding = new System.Windows.Forms.Padding(3);
            this.projectPage.Size = new System.Drawing.Size(652, 409);
            this.projectPage.TabIndex = 1;
            this.projectPage.Text = "Quote";
            this.projectPage.UseVisualStyleBackColor = true;
            #region TableLayoutPanel

            // Créez une instance pour l'élément TableLayoutPanel
            System.Windows.Forms.TableLayoutPanel TableLayout = new System.Windows.Forms.TableLayoutPanel();

            // Définir les propriétés de TableLayoutPanel
            TableLayout.Padding = new System.Windows.Forms.Padding(8);
            TableLayout.Dock = System.Windows.Forms.DockStyle.Fill;
            TableLayout.AutoSize = true;

            // Ajoutez le TableLayoutPanel à modrawGroupBox
            this.modrawGroupBox.Controls.Add(TableLayout);
            TableLayout.Controls.Add(salesPersonLabel, 0, 0);
            TableLayout.Controls.Add(amdPOLabel, 0, 1);
            TableLayout.Controls.Add(languageLabel, 0, 2);
            TableLayout.Controls.Add(sismicZoneLabel, 0, 3);
            TableLayout.Controls.Add(discountLabel, 0, 4);

            TableLayout.Controls.Add(salespersonTextBox, 1, 0);
            TableLayout.Controls.Add(amdPOTextBox, 1, 1);
            TableLayout.Controls.Add(languageComboBox, 1, 2);
            TableLayout.Controls.Add(seismicZoneComboBox, 1, 3);
            TableLayout.Controls.Add(discountComboBox, 1, 4);

            TableLayout.Controls.Add(dateCreatedLabel, 2, 0);
            TableLayout.Controls.Add(lastModifiedLabel, 2, 1);
            TableLayout.Controls.Add(estimatedOrderDateLabel, 2, 2);
            TableLayout.Controls.Add(expeditionShipDateLabel, 2, 3);
            TableLayout.Controls.Add(expirationDateLabel, 2, 4);
            TableLayout.Controls.Add(plannedShipDateLabel, 2, 5);
            TableLayout.Controls.Add(plannedShipDateExpiryLabel, 2, 6);


            TableLayout.Controls.Add(createdDate, 3, 0);
            TableLayout.Controls.Add(lastModifiedDate, 3, 1);
            TableLayout.Controls.Add(estimateOrderDate, 3, 2);
            TableLayout.Controls.Add(expeditionShipDate, 3, 3);
            TableLayout.Controls.Add(expirationDate, 3, 4);
            TableLayout.Controls.Add(plannedShipDate, 3, 5);
            TableLayout.Controls.Add(plannedShipDateExpiry, 3, 6);


            foreach (var control in TableLayout.Controls.OfType<Control>())
            {
                control.AutoSize = true;
            }

            foreach (var combobox in TableLayout.Controls.OfType<ComboBoxControl>())
            {
                combobox.Adjust();
            }

            foreach (var optionalDate in TableLayout.Controls.OfType<OptionalDateTimeUI>())
            {
                optionalDate.Adjust();
            }
            #endregion
            // 
            // modrawGroupBox
            // 
            this.modrawGroupBox.Location = new System.Drawing.Point(6, 185);
            this.modrawGroupBox.Name = "modrawGroupBox";
            this.modrawGroupBox.Size = new System.Drawing.Size(617, 240);
            this.modrawGroupBox.TabIndex = 23;
            this.modrawGroupBox.TabStop = false;
            this.modrawGroupBox.AutoSize = true;
            this.modrawGroupBox.Text = "MoDraw Information";
            // 
            // dateCreatedLabel
            // 
            this.dateCreatedLabel.Location = new System.Drawing.Point(343, 27);
            this.dateCreatedLabel.Name = "label18";
            this.dateCreatedLabel.Size = new System.Drawing.Size(129, 15);
            this.dateCreatedLabel.TabIndex = 73;
            this.dateCreatedLabel.Text = "Date Created :";
            // 
            // label10
            // 
            this.salesPersonLabel.Location = new System.Drawing.Point(9, 26);
            this.salesPersonLabel.Name = "label10";
            this.salesPersonLabel.Size = new System.Drawing.Size(84, 15);
            this.salesPersonLabel.TabIndex = 59;
            this.salesPersonLabel.Text = "Salesperson :";
            // 
            // expirationDate
            // 
            this.expirationDate.Enabled = false;
            this.expirationDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.expirationDate.Location = new System.Drawing.Point(478, 126);
            this.expirationDate.Name = "expirationDate";
            this.expirationDate.Size = new System.Drawing.Size(115, 20);
            this.expirationDate.TabIndex = 82;
            // 
            // plannedShipDate
            // 
            this.plannedShipDate.Enabled = false;
            this.plannedShipDate.Location = new System.Drawing.Point(478, 174);
            this.plannedShipDate.Name = "plannedShipDate";
            this.plannedShipDate.Size = new System.Drawing.Size(115, 20);
            this.plannedShipDate.TabIndex = 83;
            // 
            // salespersonTextBox
            // 
            this.salespersonTextBox.Location = new System.Drawing.Point(115, 24);
            this.salespersonTextBox.Name = "salespersonTextBox";
            this.salespersonTextBox.Size = new System.Drawing.Size(188, 20);
            this.salespersonTextBox.TabIndex = 60;
            // 
            // createdDate
            // 
            this.createdDate.Enabled = false;
            this.createdDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.createdDate.Location = new System.Drawing.Point(478, 24);
            this.createdDate.Name = "createdDate";
            this.createdDate.Size = new System.Drawing.Size(115, 20);
            this.createdDate.TabIndex = 81;
            // 
            // amdPOLabel
            // 
            this.amdPOLabel.Location = new System.Drawing.Point(9, 52);
            this.amdPOLabel.Name = "label11";
            this.amdPOLabel.Size = new System.Drawing.Size(84, 15);
            this.amdPOLabel.TabIndex = 61;
            this.amdPOLabel.Text = "AMD PO# :";
            // lastModifiedDate
            // 
            this.lastModifiedDate.Enabled = false;
            this.lastModifiedDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.lastModifiedDate.Location = new System.Drawing.Point(478, 50);
            this.lastModifiedDate.Name = "lastModifiedDate";
            this.lastModifiedDate.Size = new System.Drawing.Size(115, 20);
            this.lastModifiedDate.TabIndex = 80;
            // 
            // amdPOTextBox
            // 
            this.amdPOTextBox.Location = new System.Drawing.Point(115, 50);
            this.amdPOTextBox.Name = "amdPOTextBox";
            this.amdPOTextBox.Size = new System.Drawing.Size(188, 20);
            this.amdPOTextBox.TabIndex = 62;
            // 
            // expeditionShipDate
            // 
            this.expeditionShipDate.Location = new System.Drawing.Point(478, 100);
            this.expeditionShipDate.Name = "expeditionShipDate";
            this.expeditionShipDate.Size = new System.Drawing.Size(115, 20);
            this.expeditionShipDate.TabIndex = 79;
            this.expeditionShipDate.Value = ((global::Utils.Core.OptionalDateTime)(resources.GetObject("expeditionShipDate.Value")));
            // 
            // languageComboBox
            // 
            this.languageComboBox.Location = new System.Drawing.Point(115, 76);
            this.languageComboBox.Name = "languageComboBox";
            this.languageComboBox.Size = new System.Drawing.Size(188, 24);
            this.languageComboBox.TabIndex = 67;
            this.languageComboBox.Value = null;
            this.languageComboBox.DataChanged += new global::Utils.UI.ComboBoxControl.DataChangedEventHandler(this.LanguageComboBoxDataChanged);
            // 
            // estimateOrderDate
            //
            this.estimateOrderDate.Location = new System.Drawing.Point(478, 76);
            this.estimateOrderDate.Name = "estimateOrderDate";
            this.estimateOrderDate.Size = new System.Drawing.Size(115, 20);
            this.estimateOrderDate.TabIndex = 78;
            this.estimateOrderDate.Value = ((global::Utils.Core.OptionalDateTime)(resources.GetObject("estimateOrderDate.Value")));
            // 
            // label15
            // 
            this.languageLabel.Location = new System.Drawing.Point(9, 79);
            this.languageLabel.Name = "label15";
            this.languageLabel.Size = new System.Drawing.Size(67, 15);
            this.languageLabel.TabIndex = 68;
            this.languageLabel.Text = "Language :";
            // 
            // label22
            // 
            this.expirationDateLabel.Location = new System.Drawing.Point(343, 126);
            this.expirationDateLabel.Name = "label22";
            this.expirationDateLabel.Size = new System.Drawing.Size(129, 15);
            this.expirationDateLabel.TabIndex = 77;
            this.expirationDateLabel.Text = "Expiration Date :";
            // 
            // label23
            // 
            this.plannedShipDateLabel.Location = new System.Drawing.Point(338, 174);
            this.plannedShipDateLabel.Name = "label23";
            this.plannedShipDateLabel.Size = new System.Drawing.Size(136, 15);
            this.plannedShipDateLabel.TabIndex = 78;
            this.plannedShipDateLabel.Text = "Planned Ship Date :";
            // label25
            // 
            this.plannedShipDateExpiryLabel.Name = "label25";
            this.plannedShipDateExpiryLabel.TabIndex = 78;
            this.plannedShipDateExpiryLabel.Text = "Planned Ship Date Expiry :";
            // 
            // plannedShipDateExpiry
            // 
            this.plannedShipDateExpiry.Enabled = false;
            this.plannedShipDateExpiry.Location = new System.Drawing.Point(478, 200);
            this.plannedShipDateExpiry.Name = "expiryDate";
            this.plannedShipDateExpiry.Size = new System.Drawing.Size(115, 20);
            this.plannedShipDateExpiry.TabIndex = 84;
            // 
            // seismicZoneComboBox
            // 
            this.seismicZoneComboBox.Location = new System.Drawing.Point(115, 101);
            this.seismicZoneComboBox.Name = "seismicZoneComboBox";
            this.seismicZoneComboBox.Size = new System.Drawing.Size(188, 24);
            this.seismicZoneComboBox.TabIndex = 69;
            this.seismicZoneComboBox.Value = null;
            this.seismicZoneComboBox.DataChanged += new global::Utils.UI.ComboBoxControl.DataChangedEventHandler(this.SeismicZoneComboBoxDataChanged);
            // 
            // label21
            // 
            this.expeditionShipDateLabel.Location = new System.Drawing.Point(343, 102);
            this.expeditionShipDateLabel.Name = "label21";
            this.expeditionShipDateLabel.Size = new System.Drawing.Size(129, 15);
            this.expeditionShipDateLabel.TabIndex = 76;
            this.expeditionShipDateLabel.Text = "Expedition Ship Date :";
            // 
            // label16
            // 
            this.sismicZoneLabel.Location = new System.Drawing.Point(9, 102);
            this.sismicZoneLabel.Name = "label16";
            this.sismicZoneLabel.Size = new System.Drawing.Size(67, 15);
            this.sismicZoneLabel.TabIndex = 70;
            this.sismicZoneLabel.Text = "Seismic Zone :";
            // 
            // label20
            // 
            this.estimatedOrderDateLabel.Location = new System.Drawing.Point(343, 76);
            this.estimatedOrderDateLabel.Name = "label20";
            this.estimatedOrderDateLabel.Size = new System.Drawing.Size(129, 15);
            this.estimatedOrderDateLabel.TabIndex = 75;
            this.estimatedOrderDateLabel.Text = "Estimated Order Date :";
            // 
            // discountComboBox
            // 
            this.discountComboBox.Location = new System.Drawing.Point(115, 126);
            this.discountComboBox.Name = "discountComboBox";
            this.discountComboBox.Size = new System.Drawing.Size(188, 24);
            this.discountComboBox.TabIndex = 71;
            this.discountComboBox.Value = null;
            this.discountComboBox.DataChanged += new global::Utils.UI.ComboBoxControl.DataChangedEventHandler(this.DiscountComboBoxDataChanged);
            // 
            // label19
            // 
            this.lastModifiedLabel.Location = new System.Drawing.Point(343, 53);
            this.lastModifiedLabel.Name = "label19";
            this.lastModifiedLabel.Size = new System.Drawing.Size(129, 15);
            this.lastModifiedLabel.TabIndex = 74;
            this.lastModifiedLabel.Text = "Last Modified :";
            // 
            // discountLabel
            // 
            this.discountLabel.Location = new System.Drawing.Point(9, 126);
            this.discountLabel.Name = "discountLabel";
            this.discountLabel.Size = new System.Drawing.Size(67, 15);
            this.discountLabel.TabIndex = 72;
            this.discountLabel.Text = "Discount :";
            // 
            // monetGroupBox
            // 
            this.monetGroupBox.Controls.Add(this.successComboBox);
            this.monetGroupBox.Controls.Add(this.marketComboBox);
            this.monetGroupBox.Controls.Add(this.marketLabel);
            this.monetGroupBox.Controls.Add(this.countryLabel);
            this.monetGroupBox.Controls.Add(this.stateLabel);
            this.monetGroupBox.Controls.Add(this.cityTextBox);
            this.monetGroupBox.Controls.Add(this.clientLabel);
            this.monetGroupBox.Controls.Add(this.cityLabel);
            this.monetGroupBox.Controls.Add(this.clientTextBox);
            this.monetGroupBox.Controls.Add(this.zipLabel);
            this.monetGroupBox.Controls.Add(this.addressTextBox);
            this.monetGroupBox.Controls.Add(this.zipTextBox);
            this.monetGroupBox.Controls.Add(this.addressLabel);

            this.monetGroupBox.Controls.Add(this.countryComboBox);
            this.monetGroupBox.Controls.Add(this.stateComboBox);
            this.monetGroupBox.Controls.Add(this.successLabel);
            this.monetGroupBox.Controls.Add(this.requestedDeliveryDateLabel);
            this.monetGroupBox.Controls.Add(this.requestedDeliveryDate);

            this.monetGroupBox.Location = new System.Drawing.Point(6, 6);
            this.monetGroupBox.Name = "monetGroupBox";
            this.monetGroupBox.Size = new System.Drawing.Size(817, 173);
            this.monetGroupBox.TabIndex = 83;
            this.monetGroupBox.TabStop = false;
            this.monetGroupBox.Text = "MoNet Information";
            // 
            // successComboBox
            // 
            this.successComboBox.Location = new System.Drawing.Point(491, 44);
            this.successComboBox.Name = "successComboBox";
            this.successComboBox.Size = new System.Drawing.Size(202, 24);
            this.successComboBox.TabIndex = 45;
            this.successComboBox.Value = null;
            // 
            // marketComboBox
            // 
            this.marketComboBox.Location = new System.Drawing.Point(491, 19);
            this.marketComboBox.Name = "marketComboBox";
            this.marketComboBox.Size = new System.Drawing.Size(202, 24);
            this.marketComboBox.TabIndex = 8;
            this.marketComboBox.Value = null;
            // 
            // label4
            // 
            this.marketLabel.Location = new System.Drawing.Point(315, 23);
            this.marketLabel.Name = "label4";
            this.marketLabel.Size = new System.Drawing.Size(67, 15);
            this.marketLabel.TabIndex = 9;
            this.marketLabel.Text = "Market :";
            // 
            // label7
            // 
            this.countryLabel.Location = new System.Drawing.Point(13, 92);
            this.countryLabel.Name = "label7";
            this.countryLabel.Size = new System.Drawing.Size(66, 15);
            this.countryLabel.TabIndex = 39;
            this.countryLabel.Text = "Country :";
            // 
            // label8
            // 
            this.stateLabel.Location = new System.Drawing.Point(13, 119);
            this.stateLabel.Name = "label8";
            this.stateLabel.Size = new System.Drawing.Size(101, 19);
            this.stateLabel.TabIndex = 40;
            this.stateLabel.Text = "State / Province :";
            // 
            // cityTextBox
            // 
            this.cityTextBox.Location = new System.Drawing.Point(120, 67);
            this.cityTextBox.Name = "cityTextBox";
            this.cityTextBox.Size = new System.Drawing.Size(128, 20);
            this.cityTextBox.TabIndex = 38;
            // 
            // label2
            // 
            this.clientLabel.Location = new System.Drawing.Point(15, 23);
            this.clientLabel.Name = "label2";
            this.clientLabel.Size = new System.Drawing.Size(99, 18);
            this.clientLabel.TabIndex = 33;
            this.clientLabel.Text = "Client :";
            // 
            // label6
            // 
            this.cityLabel.Location = new System.Drawing.Point(15, 69);
            this.cityLabel.Name = "label6";
            this.cityLabel.Size = new System.Drawing.Size(64, 15);
            this.cityLabel.TabIndex = 37;
            this.cityLabel.Text = "City :";
            // 
            // clientTextBox
            // 
            this.clientTextBox.Location = new System.Drawing.Point(121, 21);
            this.clientTextBox.Name = "clientTextBox";
            this.clientTextBox.Size = new System.Drawing.Size(188, 20);
            this.clientTextBox.TabIndex = 34;
            // 
            // label9
            // 
            this.zipLabel.Location = new System.Drawing.Point(15, 146);
            this.zipLabel.Name = "label9";
            this.zipLabel.Size = new System.Drawing.Size(99, 15);
            this.zipLabel.TabIndex = 41;
            this.zipLabel.Text = "Zip / Postal Code :";
            // 
            // addressTextBox
            // 
            this.addressTextBox.Location = new System.Drawing.Point(121, 44);
            this.addressTextBox.Name = "addressTextBox";
            this.addressTextBox.Size = new System.Drawing.Size(188, 20);
            this.addressTextBox.TabIndex = 36;
            // 
            // zipTextBox
            // 
            this.zipTextBox.Location = new System.Drawing.Point(120, 144);
            this.zipTextBox.Name = "zipTextBox";
            this.zipTextBox.Size = new System.Drawing.Size(128, 20);
            this.zipTextBox.TabIndex = 42;
            // 
            // label3
            // 
            this.addressLabel.Location = new System.Drawing.Point(13, 46);
            this.addressLabel.Name = "label3";
            this.addressLabel.Size = new System.Drawing.Size(66, 15);
            this.addressLabel.TabIndex = 35;
            this.addressLabel.Text = "Address :";
            // 
            // countryComboBox
            // 
            this.countryComboBox.Location = new System.Drawing.Point(120, 90);
            this.countryComboBox.Name = "countryComboBox";
            this.countryComboBox.Size = new System.Drawing.Size(189, 24);
            this.countryComboBox.TabIndex = 43;
            this.countryComboBox.Value = null;
            this.countryComboBox.DataChanged += new global::Utils.UI.ComboBoxControl.DataChangedEventHandler(CountryComboBoxDataChanged);
            // 
            // stateComboBox
            // 
            this.stateComboBox.Location = new System.Drawing.Point(120, 117);
            this.stateComboBox.Name = "stateComboBox";
            this.stateComboBox.Size = new System.Drawing.Size(189, 24);
            this.stateComboBox.TabIndex = 44;
            this.stateComboBox.Value = null;
            this.stateComboBox.DataChanged += new global::Utils.UI.ComboBoxControl.DataChangedEventHandler(this.StateComboBoxDataChanged);
            // 
            // label14
            // 
            this.successLabel.Location = new System.Drawing.Point(315, 46);
            this.successLabel.Name = "label14";
            this.successLabel.Size = new System.Drawing.Size(67, 15);
            this.successLabel.TabIndex = 46;
            this.successLabel.Text = "Success % :";
            // 
            // requestedDeliveryDateLabel
            // 
            this.requestedDeliveryDateLabel.Location = new System.Drawing.Point(315, 69);
            this.requestedDeliveryDateLabel.Name = "label24";
            this.requestedDeliveryDateLabel.Size = new System.Drawing.Size(167, 15);
            this.requestedDeliveryDateLabel.TabIndex = 46;
            this.requestedDeliveryDateLabel.Text = "Requested Delivery Date :";
            // 
            // requestedDeliveryDate
            // 
            this.requestedDeliveryDate.Enabled = false;
            this.requestedDeliveryDate.Format = System.Windows.Forms.DateTimePickerFormat.Short;
            this.requestedDeliveryDate.Location = new System.Drawing.Point(491, 69);
            this.requestedDeliveryDate.Name = "requestedDeliveryDate";
            this.requestedDeliveryDate.Size = new System.Drawing.Size(115, 15);
            this.requestedDeliveryDate.TabIndex = 83;
            // 
            // notesPage
            // 
            this.notesPage.Controls.Add(this.notesTextBox);
            this.notesPage.Controls.Add(this.notesLabel);
            this.notesPage.Controls.Add(this.descriptionTextBox);
            this.notesPage.Controls.Add(this.descriptionLabel);
            this.notesPage.Location = new System.Drawing.Point(4, 22);
            this.notesPage.Name = "notesPage";
            this.notesPage.Padding = new System.Windows.Forms.Padding(3);
            this.notesPage.Size = new System.Drawing.Size(652, 409);
            this.notesPage.TabIndex = 2;
            this.notesPage.Text = "Notes";
            this.notesPage.UseVisualStyleBackColor = true;
            // 
            // notesTextBox
            // 
            this.notesTextBox.Location = new System.Drawing.Point(112, 132);
            this.notesTextBox.Multiline = true;
            this.notesTextBox.Name = "notesTextBox";
            this.notesTextBox.Size = new System.Drawing.Size(357, 115);
            this.notesTextBox.TabIndex = 70;
            // 
            // label13
            // 
            this.notesLabel.Location = new System.Drawing.Point(6, 134);
            this.notesLabel.Name = "label13";
            this.notesLabel.Size = new System.Drawing.Size(84, 15);
            this.notesLabel.TabIndex = 69;
            this.notesLabel.Text = "Notes :";
            // 
            // descriptionTextBox
            // 
            this.descriptionTextBox.Location = new System.Drawing.Point(112, 11);
            this.descriptionTextBox.Multiline = true;
            this.descriptionTextBox.Name = "descriptionTextBox";
            this.descriptionTextBox.Size = new System.Drawing.Size(357, 115);
            this.descriptionTextBox.TabIndex = 68;
            // 
            // label12
            // 
            this.descriptionLabel.Location = new System.Drawing.Point(6, 13);
            this.descriptionLabel.Name = "label12";
            this.descriptionLabel.Size = new System.Drawing.Size(84, 15);
            this.descriptionLabel.TabIndex = 67;
            this.descriptionLabel.Text = "Description :";
            // 
            // resetLeadButton
            // 
            this.resetLeadButton.Location = new System.Drawing.Point(235, 34);
            this.resetLeadButton.Name = "resetLeadButton";
            this.resetLeadButton.Size = new System.Drawing.Size(61, 20);
            this.resetLeadButton.TabIndex = 22;
            this.resetLeadButton.Text = "Reset";
            this.resetLeadButton.UseVisualStyleBackColor = true;
            this.resetLeadButton.Click += new System.EventHandler(this.ResetLeadButtonClick);
            // 
            // autoIDTextBox
            // 
            this.autoIDTextBox.Location = new System.Drawing.Point(100, 31);
            this.autoIDTextBox.Name = "autoIDTextBox";
            this.autoIDTextBox.ReadOnly = true;
            this.autoIDTextBox.Size = new System.Drawing.Size(74, 20);
            this.autoIDTextBox.TabIndex = 24;
            // 
            // ProjectUI
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.Controls.Add(this.autoIDTextBox);
            this.Controls.Add(this.resetLeadButton);
            this.Controls.Add(this.tabControl1);
            this.Controls.Add(this.leadButton);
            this.Controls.Add(this.leadTextBox);
            this.Controls.Add(this.opportunityLabel);
            this.Controls.Add(this.projectNameTextBox);
            this.Controls.Add(this.quoteLabel);
            this.Name = "ProjectUI";
            this.Size = new System.Drawing.Size(690, 517);
            this.tabControl1.ResumeLayout(false);
            this.projectPage.ResumeLayout(false);
            this.modrawGroupBox.ResumeLayout(false);
            this.modrawGroupBox.PerformLayout();
            this.monetGroupBox.ResumeLayout(false);
            this.monetGroupBox.PerformLayout();
            this.notesPage.ResumeLayout(false);
            this.notesPage.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
        #endregion

        #region Components

        private Label amdPOLabel;
        private TextBox amdPOTextBox;
        private Label dateCreatedLabel;
        private Button leadButton;
        private TextBox leadTextBox;
        private Label lastModifiedLabel;
        private Label opportunityLabel;
        private ComboBoxControl languageComboBox;
        private Label languageLabel;
        private Label marketLabel;
        private ComboBoxControl marketComboBox;
        private Label notesLabel;
        private TabPage notesPage;
        private TextBox notesTextBox;
        private TabPage projectPage;
        private Label quoteLabel;
        private Label salesPersonLabel;
        private Button resetLeadButton;
        private TextBox salespersonTextBox;
        private Label expeditionShipDateLabel;
        private Label estimatedOrderDateLabel;
        private ComboBoxControl seismicZoneComboBox;

        private Label successLabel;
        private ComboBoxControl discountComboBox;
        private Label discountLabel;
        private Label sismicZoneLabel;
        private Label plannedShipDateLabel;
        private Label expirationDateLabel;
        private ComboBoxControl successComboBox;
        private ComboBoxControl countryComboBox;
        private ComboBoxControl stateComboBox;
        private Label zipLabel;
        private TextBox zipTextBox;
        private TextBox addressTextBox;
        private Label stateLabel;
        private Label countryLabel;
        private Label addressLabel;
        private TextBox cityTextBox;
        private Label cityLabel;
        private TextBox clientTextBox;
        private Label clientLabel;
        private DateTimePicker requestedDeliveryDate;
        private Label requestedDeliveryDateLabel;
        private Label plannedShipDateExpiryLabel;
        private TextBox descriptionTextBox;
        private Label descriptionLabel;

        /// <summary>
        /// MoDraw fields are placed by the table layout; MoNet fields are placed absolutely inside
        /// this group box.
        /// </summary>
        private GroupBox modrawGroupBox;
        private GroupBox monetGroupBox;
        private TabControl tabControl1;
        private TextBox autoIDTextBox;
        private TextBox projectNameTextBox;
        private OptionalDateTimeUI plannedShipDate;
        private OptionalDateTimeUI plannedShipDateExpiry;
        private DateTimePicker createdDate;

        #endregion

        /// <summary>
        /// The expiration date is always derived from Project.GetExpirationDate and never saved
        /// from this picker.
        /// </summary>
        private DateTimePicker expirationDate;
        private OptionalDateTimeUI expeditionShipDate;
        private DateTimePicker lastModifiedDate;
        private OptionalDateTimeUI estimateOrderDate;
        #region Events

        /// <summary>
        ///     Raised when the document needs to be rebuilt
        /// </summary>
        public event RebuildEventHandler RebuildEvent;

        /// <summary>
        ///     Raised when the document needs to be refreshed
        /// </summary>
        public event RefreshEventHandler RefreshEvent;

        #endregion
    }
}
