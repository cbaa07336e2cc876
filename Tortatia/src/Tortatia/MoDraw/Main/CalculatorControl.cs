/*
 * Shows a project's bill of materials in a grid above a summary panel of prices, fees,
 * installation costs and profit, and routes toolbar, menu and report commands to the project and
 * its BOM. Initialize must run first: it stores the project, fills the summary controls from the
 * BOM, applies the user's permissions and then decides whether to rebuild the quote. After that,
 * data flows two ways. Grid edits mark the BOM modified and recalculate the totals. Edits to the
 * summary value controls are copied back into the BOM before the totals are recalculated. Several
 * flags shared by these methods set the order of the steps and stop a refresh from starting a
 * second refresh inside it.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Windows.Forms;
using Foundation;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using Utils.UI;
using Tortatia.MoDraw.Menus;
using Tortatia.AddIns.GSA;
using System.Linq;
using Tortatia.MoDraw.Main;
using Tortatia.MoMoney.Products;
using Tortatia.MoDraw.Views.Shared;
using Button = System.Windows.Forms.Button;
using Label = System.Windows.Forms.Label;
using TextBox = System.Windows.Forms.TextBox;
using Material = Tortatia.MoMoney.Material;
using ColumnStyle = System.Windows.Forms.ColumnStyle;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// The control is a WinForms UserControl that holds one project at a time. Almost every handler
    /// reads _currentProject without checking it, so the hosting form calls Initialize before the
    /// user can reach any command.
    /// </summary>
    public class CalculatorControl : UserControl
    {

        /// <summary>
        /// Reports save through this form first, so a report prints only when the form's SaveData
        /// succeeds.
        /// </summary>
        private ProjectForm _projectForm;
        /// <summary>
        /// Set only by Initialize. It is null until then, and the methods that are not guarded by
        /// _initialized would fail on it.
        /// </summary>
        private Project _currentProject;
        /// <summary>
        /// Gates RefreshProject, RefreshSums, RefreshBottomInfos, the grid's DataChanged handler
        /// and the Load handler. Each returns at once while this is false.
        /// </summary>
        private bool _initialized;
        /// <summary>
        /// Becomes true only after LoadData has filled the summary controls. SaveData does nothing
        /// until then.
        /// </summary>
        private bool _loaded;
        /// <summary>
        /// Cleared while RefreshSums writes the summary controls, and set back at the end of that
        /// method. RefreshProject and RefreshBottomInfos return early while it is false.
        /// </summary>
        private bool _refreshEnabled = true;
        /// <summary>
        /// Set once UpdatePrices has pulled server prices, so later calls skip the server round
        /// trip.
        /// </summary>
        private bool _updatedPrice;
        /// <summary>
        /// True only while LoadData writes the value controls. RefreshSums checks it and returns
        /// early.
        /// </summary>
        private bool _disableRefresh;
        /// <summary>
        /// Built with a reference back to this control, so its menu items can call the public click
        /// handlers below. Its tool strip is added to Controls last in InitializeComponent.
        /// </summary>
        public CalculatorControlMenuStrip MoToolsMenu;
        internal System.Windows.Forms.TableLayoutPanel MainTableLayout;
        internal BOMControl BOMControl;
        internal ToolStripLabel QuoteIdLabel;
        internal ToolStripLabel OpportunityIdLabel;
        internal ToolStripLabel OpportunityNameLabel;
        internal ToolStripButton ProjectColorButton;
        internal TableLayoutPanel SummaryTableLayout;
        internal Label TotalListPriceLabel;
        internal TextBox TotalListPriceText;
        internal Button DiscountDetailsButton;
        internal TextBox DiscountText;
        internal Label DiscountedPriceLabel;
        internal TextBox DiscountedPriceText;
        internal Label TotalBuyoutNetLabel;
        internal Utils.UI.ValueControl ResaleItemsValue;
        internal Label MinimumChargeLabel;
        internal TextBox MinimumUpchargeText;
        internal Label TotalItemsLabel;
        internal TextBox TotalItemsText;
        internal Label TotalWeightLabel;
        internal TextBox TotalWeightText;
        internal Button FreightTypeLabel;
        internal TextBox FreightTypeValue;
        internal Button RequestFreightPricingButton;
        internal Utils.UI.ValueControl FreightValue;
        internal Label PickupFeesLabel;
        internal Utils.UI.ValueControl PickupFeesValue;
        internal Label PackagingFeeLabel;
        internal Utils.UI.ValueControl PackagingFeeValue;
        internal Label StorageFeesLabel;
        internal Utils.UI.ValueControl StorageFeesValue;
        internal Label InstallationTimeLabel;
        internal TextBox InstallationTimeText;
        internal Label HourlyRateLabel;
        internal Utils.UI.ValueControl HourlyRateValue;
        internal Label FixedCostsLabel;
        internal Utils.UI.ValueControl FixedCostsValue;
        internal Label InstallationLabel;
        internal TextBox InstallationText;
        internal Button PaintUpChargeButton;
        internal Utils.UI.ValueControl PaintUpChargeValue;
        internal Label SteelSurchageLabel;
        internal TextBox steelSurchargeText;
        internal Label PurchasePriceLabel;
        internal TextBox PurchasePriceText;
        internal Label ProfitLabel;
        internal Utils.UI.ValueControl ProfitValue;
        internal Label GrossProfitLabel;
        internal TextBox GrossProfitText;
        internal Label CustomerPriceLabel;
        internal TextBox CustomerPriceText;
        internal Label CurrencyLabel;
        internal TextBox CurrencyText;
        internal Label LinearDimensionLabel;
        internal TextBox LinearFeetText;
        internal Label OverallCanopyLabel;
        internal TextBox OverallCanopyText;
        internal Label ProductTypeLabel;
        internal TextBox ProductTypeText;
        internal Utils.Core.MessagesControl MessagesControl;

        /// <summary>
        /// The save event takes no arguments; listeners read any state they need from the project.
        /// </summary>
        public delegate void SaveEventHandler();

        /// <summary>
        /// Raised by ToolStripButtonSaveClick before the save command runs, so subscribers can push
        /// their data first.
        /// </summary>
        public event SaveEventHandler SaveEvent;

        public delegate void UpdateInfoEventHandler();

        /// <summary>
        /// Raised by RefreshSums each time it gets past its guards, before the summary controls are
        /// rewritten.
        /// </summary>
        public event UpdateInfoEventHandler UpdateInfoEvent;
        /// <summary>
        /// Holds this control's embedded resources. GetImage reads images from it by name.
        /// </summary>
        internal ComponentResourceManager resources;
        /// <summary>
        /// The resource manager is created before InitializeComponent. GlobalizationUI.Translate is
        /// given the control only after every child control exists.
        /// </summary>
        public CalculatorControl()
        {
            resources = new ComponentResourceManager(typeof(CalculatorControl));
            InitializeComponent();
            Foundation.GlobalizationUI.Translate(this);
        }
        /// <summary>
        /// Builds the layout. The summary table has six columns and ten rows, with each label row
        /// above its value row. The main table puts the BOM grid across both columns in the top
        /// row, which takes all spare height, and puts the summary and the messages side by side
        /// below it. The editable value controls report changes through their ValueChanged
        /// handlers, which all lead to RefreshBottomInfos. The grid reports edits through
        /// DataChanged.
        /// </summary>
        private void InitializeComponent()
        {
            MoToolsMenu = new CalculatorControlMenuStrip(this);
            this.CustomerPriceText = new System.Windows.Forms.TextBox();
            this.GrossProfitText = new System.Windows.Forms.TextBox();
            this.PurchasePriceText = new System.Windows.Forms.TextBox();
            this.InstallationText = new System.Windows.Forms.TextBox();
            this.InstallationTimeText = new System.Windows.Forms.TextBox();
            this.TotalWeightText = new System.Windows.Forms.TextBox();
            this.DiscountedPriceText = new System.Windows.Forms.TextBox();
            this.DiscountText = new System.Windows.Forms.TextBox();
            this.TotalListPriceText = new System.Windows.Forms.TextBox();
            this.CustomerPriceLabel = new System.Windows.Forms.Label();
            this.GrossProfitLabel = new System.Windows.Forms.Label();
            this.ProfitLabel = new System.Windows.Forms.Label();
            this.PurchasePriceLabel = new System.Windows.Forms.Label();
            this.InstallationLabel = new System.Windows.Forms.Label();
            this.FixedCostsLabel = new System.Windows.Forms.Label();
            this.StorageFeesLabel = new System.Windows.Forms.Label();
            this.HourlyRateLabel = new System.Windows.Forms.Label();
            this.InstallationTimeLabel = new System.Windows.Forms.Label();
            this.TotalItemsLabel = new System.Windows.Forms.Label();
            this.TotalWeightLabel = new System.Windows.Forms.Label();
            this.TotalListPriceLabel = new System.Windows.Forms.Label();
            this.TotalBuyoutNetLabel = new System.Windows.Forms.Label();
            this.DiscountDetailsButton = new System.Windows.Forms.Button();
            this.LinearFeetText = new System.Windows.Forms.TextBox();
            this.OverallCanopyText = new System.Windows.Forms.TextBox();
            this.LinearDimensionLabel = new System.Windows.Forms.Label();
            this.OverallCanopyLabel = new System.Windows.Forms.Label();
            this.ProductTypeText = new System.Windows.Forms.TextBox();
            this.ProductTypeLabel = new System.Windows.Forms.Label();
            this.ResaleItemsValue = new Utils.UI.ValueControl();
            this.ProfitValue = new Utils.UI.ValueControl();
            this.FixedCostsValue = new Utils.UI.ValueControl();
            this.HourlyRateValue = new Utils.UI.ValueControl();
            this.StorageFeesValue = new Utils.UI.ValueControl();
            this.PaintUpChargeButton = new System.Windows.Forms.Button();
            this.PaintUpChargeValue = new Utils.UI.ValueControl();
            this.CurrencyText = new System.Windows.Forms.TextBox();
            this.CurrencyLabel = new System.Windows.Forms.Label();
            this.SummaryTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.DiscountedPriceLabel = new System.Windows.Forms.Label();
            this.MinimumUpchargeText = new System.Windows.Forms.TextBox();
            this.TotalItemsText = new System.Windows.Forms.TextBox();
            this.FreightValue = new Utils.UI.ValueControl();
            this.RequestFreightPricingButton = new System.Windows.Forms.Button();
            this.SteelSurchageLabel = new System.Windows.Forms.Label();
            this.steelSurchargeText = new System.Windows.Forms.TextBox();
            this.MinimumChargeLabel = new System.Windows.Forms.Label();
            this.FreightTypeLabel = new System.Windows.Forms.Button();
            this.FreightTypeValue = new System.Windows.Forms.TextBox();
            this.PickupFeesLabel = new System.Windows.Forms.Label();
            this.PickupFeesValue = new Utils.UI.ValueControl();
            this.PackagingFeeLabel = new System.Windows.Forms.Label();
            this.PackagingFeeValue = new Utils.UI.ValueControl();
            this.MainTableLayout = new System.Windows.Forms.TableLayoutPanel();
            this.BOMControl = new BOMControl();
            this.MessagesControl = new Utils.Core.MessagesControl();
            this.SummaryTableLayout.SuspendLayout();
            this.MainTableLayout.SuspendLayout();
            this.SuspendLayout();
            // 
            // txtCustomerPrice
            // 
            this.CustomerPriceText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomerPriceText.Location = new System.Drawing.Point(318, 182);
            this.CustomerPriceText.Name = "txtCustomerPrice";
            this.CustomerPriceText.ReadOnly = true;
            this.CustomerPriceText.Size = new System.Drawing.Size(94, 20);
            this.CustomerPriceText.TabIndex = 80;
            // 
            // txtGrossProfit
            // 
            this.GrossProfitText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GrossProfitText.Location = new System.Drawing.Point(189, 182);
            this.GrossProfitText.Name = "txtGrossProfit";
            this.GrossProfitText.ReadOnly = true;
            this.GrossProfitText.Size = new System.Drawing.Size(123, 20);
            this.GrossProfitText.TabIndex = 79;
            // 
            // txtPurchasePrice
            // 
            this.PurchasePriceText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PurchasePriceText.Location = new System.Drawing.Point(3, 182);
            this.PurchasePriceText.Name = "txtPurchasePrice";
            this.PurchasePriceText.ReadOnly = true;
            this.PurchasePriceText.Size = new System.Drawing.Size(88, 20);
            this.PurchasePriceText.TabIndex = 77;
            // 
            // txtInstallation
            // 
            this.InstallationText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InstallationText.Location = new System.Drawing.Point(318, 136);
            this.InstallationText.Name = "txtInstallation";
            this.InstallationText.ReadOnly = true;
            this.InstallationText.Size = new System.Drawing.Size(94, 20);
            this.InstallationText.TabIndex = 76;
            // 
            // txtInstTime
            // 
            this.InstallationTimeText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InstallationTimeText.Location = new System.Drawing.Point(3, 136);
            this.InstallationTimeText.Name = "txtInstTime";
            this.InstallationTimeText.ReadOnly = true;
            this.InstallationTimeText.Size = new System.Drawing.Size(88, 20);
            this.InstallationTimeText.TabIndex = 73;
            // 
            // txtTotalWeight
            // 
            this.TotalWeightText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TotalWeightText.Location = new System.Drawing.Point(3, 86);
            this.TotalWeightText.Name = "txtTotalWeight";
            this.TotalWeightText.ReadOnly = true;
            this.TotalWeightText.Size = new System.Drawing.Size(88, 20);
            this.TotalWeightText.TabIndex = 68;
            // 
            // txtDiscountedPrice
            // 
            this.DiscountedPriceText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DiscountedPriceText.Location = new System.Drawing.Point(189, 32);
            this.DiscountedPriceText.Name = "txtDiscountedPrice";
            this.DiscountedPriceText.ReadOnly = true;
            this.DiscountedPriceText.Size = new System.Drawing.Size(123, 20);
            this.DiscountedPriceText.TabIndex = 66;
            // 
            // txtDiscount
            // 
            this.DiscountText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DiscountText.Location = new System.Drawing.Point(97, 32);
            this.DiscountText.Name = "discountText";
            this.DiscountText.ReadOnly = true;
            this.DiscountText.Size = new System.Drawing.Size(86, 20);
            this.DiscountText.TabIndex = 64;
            // 
            // txtTotalListPrice
            // 
            this.TotalListPriceText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TotalListPriceText.Location = new System.Drawing.Point(3, 32);
            this.TotalListPriceText.Name = "txtTotalListPrice";
            this.TotalListPriceText.ReadOnly = true;
            this.TotalListPriceText.Size = new System.Drawing.Size(88, 20);
            this.TotalListPriceText.TabIndex = 63;
            // 
            // Label18
            // 
            this.CustomerPriceLabel.AutoSize = true;
            this.CustomerPriceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CustomerPriceLabel.Location = new System.Drawing.Point(318, 159);
            this.CustomerPriceLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.CustomerPriceLabel.Name = "Label18";
            this.CustomerPriceLabel.Size = new System.Drawing.Size(94, 20);
            this.CustomerPriceLabel.TabIndex = 62;
            this.CustomerPriceLabel.Text = "Customer Price";
            this.CustomerPriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label17
            // 
            this.GrossProfitLabel.AutoSize = true;
            this.GrossProfitLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.GrossProfitLabel.Location = new System.Drawing.Point(189, 159);
            this.GrossProfitLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.GrossProfitLabel.Name = "Label17";
            this.GrossProfitLabel.Size = new System.Drawing.Size(123, 20);
            this.GrossProfitLabel.TabIndex = 61;
            this.GrossProfitLabel.Text = "Gross Profit";
            this.GrossProfitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label16
            // 
            this.ProfitLabel.AutoSize = true;
            this.ProfitLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProfitLabel.Location = new System.Drawing.Point(97, 159);
            this.ProfitLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.ProfitLabel.Name = "Label16";
            this.ProfitLabel.Size = new System.Drawing.Size(86, 20);
            this.ProfitLabel.TabIndex = 60;
            this.ProfitLabel.Text = "%Profit";
            this.ProfitLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label15
            // 
            this.PurchasePriceLabel.AutoSize = true;
            this.PurchasePriceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PurchasePriceLabel.Location = new System.Drawing.Point(3, 159);
            this.PurchasePriceLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.PurchasePriceLabel.Name = "Label15";
            this.PurchasePriceLabel.Size = new System.Drawing.Size(88, 20);
            this.PurchasePriceLabel.TabIndex = 59;
            this.PurchasePriceLabel.Text = "Purchase Price :";
            this.PurchasePriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label14
            // 
            this.InstallationLabel.AutoSize = true;
            this.InstallationLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InstallationLabel.Location = new System.Drawing.Point(318, 113);
            this.InstallationLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.InstallationLabel.Name = "Label14";
            this.InstallationLabel.Size = new System.Drawing.Size(94, 20);
            this.InstallationLabel.TabIndex = 58;
            this.InstallationLabel.Text = "Installation";
            this.InstallationLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label13
            // 
            this.FixedCostsLabel.AutoSize = true;
            this.FixedCostsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FixedCostsLabel.Location = new System.Drawing.Point(189, 113);
            this.FixedCostsLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.FixedCostsLabel.Name = "Label13";
            this.FixedCostsLabel.Size = new System.Drawing.Size(123, 20);
            this.FixedCostsLabel.TabIndex = 57;
            this.FixedCostsLabel.Text = "Fixed Costs";
            this.FixedCostsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // StorageFeesLabel
            // 
            this.StorageFeesLabel.AutoSize = true;
            this.StorageFeesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StorageFeesLabel.Location = new System.Drawing.Point(189, 113);
            this.StorageFeesLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.StorageFeesLabel.Name = "StorageFeesLabel";
            this.StorageFeesLabel.Size = new System.Drawing.Size(123, 20);
            this.StorageFeesLabel.TabIndex = 57;
            this.StorageFeesLabel.Text = "Storage Fees";
            this.StorageFeesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label12
            // 
            this.HourlyRateLabel.AutoSize = true;
            this.HourlyRateLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HourlyRateLabel.Location = new System.Drawing.Point(97, 113);
            this.HourlyRateLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.HourlyRateLabel.Name = "Label12";
            this.HourlyRateLabel.Size = new System.Drawing.Size(86, 20);
            this.HourlyRateLabel.TabIndex = 56;
            this.HourlyRateLabel.Text = "Hourly Rate";
            this.HourlyRateLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label11
            // 
            this.InstallationTimeLabel.AutoSize = true;
            this.InstallationTimeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.InstallationTimeLabel.Location = new System.Drawing.Point(3, 113);
            this.InstallationTimeLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.InstallationTimeLabel.Name = "Label11";
            this.InstallationTimeLabel.Size = new System.Drawing.Size(88, 20);
            this.InstallationTimeLabel.TabIndex = 55;
            this.InstallationTimeLabel.Text = "Inst Time";
            this.InstallationTimeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label10
            // 
            this.TotalItemsLabel.AutoSize = true;
            this.TotalItemsLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TotalItemsLabel.Location = new System.Drawing.Point(553, 0);
            this.TotalItemsLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.TotalItemsLabel.Name = "Label10";
            this.TotalItemsLabel.Size = new System.Drawing.Size(118, 29);
            this.TotalItemsLabel.TabIndex = 54;
            this.TotalItemsLabel.Text = "Total Items";
            this.TotalItemsLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // freightTypeLabel
            // 
            this.FreightTypeLabel.AutoSize = true;
            this.FreightTypeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FreightTypeLabel.Location = new System.Drawing.Point(97, 55);
            this.FreightTypeLabel.Name = "FreightTypeLabel";
            this.FreightTypeLabel.Size = new System.Drawing.Size(86, 28);
            this.FreightTypeLabel.TabIndex = 53;
            this.FreightTypeLabel.Text = "Shipping Method";
            this.FreightTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.FreightTypeLabel.Click += new System.EventHandler(ShippingMethodButtonClick);
            // 
            // freightTypeValue
            // 
            this.FreightTypeValue.AutoSize = true;
            this.FreightTypeValue.ReadOnly = true;
            this.FreightTypeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FreightTypeValue.Location = new System.Drawing.Point(97, 55);
            this.FreightTypeValue.Name = "FreightTypeLabel";
            this.FreightTypeValue.Size = new System.Drawing.Size(86, 28);
            this.FreightTypeValue.TabIndex = 53;
            // 
            // pickupFeesLabel
            // 
            this.PickupFeesLabel.AutoSize = true;
            this.PickupFeesLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PickupFeesLabel.Location = new System.Drawing.Point(97, 55);
            this.PickupFeesLabel.Name = "FreightTypeLabel";
            this.PickupFeesLabel.Size = new System.Drawing.Size(86, 28);
            this.PickupFeesLabel.TabIndex = 53;
            this.PickupFeesLabel.Text = "Pickup Fee";
            this.PickupFeesLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // pickupFeesValue
            // 
            this.PickupFeesValue.AutoSize = true;
            this.PickupFeesValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PickupFeesValue.ReadOnly = true;
            this.PickupFeesValue.Location = new System.Drawing.Point(97, 55);
            this.PickupFeesValue.Name = "FreightTypeLabel";
            this.PickupFeesValue.Size = new System.Drawing.Size(86, 28);
            this.PickupFeesValue.TabIndex = 53;
            this.PickupFeesValue.Format = Utils.UI.ValueControl.FormatEnum.Currency;
            this.PickupFeesValue.Type = Utils.UI.ValueControl.TypeEnum.Float;
            // 
            // packagingFeeLabel
            // 
            this.PackagingFeeLabel.AutoSize = true;
            this.PackagingFeeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PackagingFeeLabel.Location = new System.Drawing.Point(97, 55);
            this.PackagingFeeLabel.Name = "FreightTypeLabel";
            this.PackagingFeeLabel.Size = new System.Drawing.Size(86, 28);
            this.PackagingFeeLabel.TabIndex = 53;
            this.PackagingFeeLabel.Text = "Packaging Fee";
            this.PackagingFeeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // packagingFee
            // 
            this.PackagingFeeValue.AutoSize = true;
            this.PackagingFeeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PackagingFeeValue.ReadOnly = true;
            this.PackagingFeeValue.Location = new System.Drawing.Point(97, 55);
            this.PackagingFeeValue.Name = "FreightTypeLabel";
            this.PackagingFeeValue.Size = new System.Drawing.Size(86, 28);
            this.PackagingFeeValue.TabIndex = 53;
            this.PackagingFeeValue.Format = Utils.UI.ValueControl.FormatEnum.Currency;
            this.PackagingFeeValue.Type = Utils.UI.ValueControl.TypeEnum.Float;
            // 
            // Label6
            // 
            this.TotalWeightLabel.AutoSize = true;
            this.TotalWeightLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TotalWeightLabel.Location = new System.Drawing.Point(3, 55);
            this.TotalWeightLabel.Name = "Label6";
            this.TotalWeightLabel.Size = new System.Drawing.Size(88, 28);
            this.TotalWeightLabel.TabIndex = 50;
            this.TotalWeightLabel.Text = "Total Weight";
            this.TotalWeightLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label1
            // 
            this.TotalListPriceLabel.AutoSize = true;
            this.TotalListPriceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TotalListPriceLabel.Location = new System.Drawing.Point(3, 0);
            this.TotalListPriceLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.TotalListPriceLabel.Name = "Label1";
            this.TotalListPriceLabel.Size = new System.Drawing.Size(88, 29);
            this.TotalListPriceLabel.TabIndex = 45;
            this.TotalListPriceLabel.Text = "Total List Price";
            this.TotalListPriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // Label19
            // 
            this.TotalBuyoutNetLabel.AutoSize = true;
            this.TotalBuyoutNetLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TotalBuyoutNetLabel.Location = new System.Drawing.Point(318, 0);
            this.TotalBuyoutNetLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.TotalBuyoutNetLabel.Name = "Label19";
            this.TotalBuyoutNetLabel.Size = new System.Drawing.Size(94, 29);
            this.TotalBuyoutNetLabel.TabIndex = 100;
            this.TotalBuyoutNetLabel.Text = "Total Buyout Net";
            this.TotalBuyoutNetLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // cmdDiscountDetails
            // 
            this.DiscountDetailsButton.AutoSize = true;
            this.DiscountDetailsButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DiscountDetailsButton.Location = new System.Drawing.Point(97, 3);
            this.DiscountDetailsButton.MinimumSize = new System.Drawing.Size(0, 20);
            this.DiscountDetailsButton.Name = "cmdDiscountDetails";
            this.DiscountDetailsButton.Size = new System.Drawing.Size(86, 23);
            this.DiscountDetailsButton.TabIndex = 109;
            this.DiscountDetailsButton.Text = "Discount";
            this.DiscountDetailsButton.Click += new System.EventHandler(CmdDiscountDetails_Click);
            // 
            // txtLinearFeet
            // 
            this.LinearFeetText.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.LinearFeetText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LinearFeetText.Location = new System.Drawing.Point(3, 228);
            this.LinearFeetText.Name = "txtLinearFeet";
            this.LinearFeetText.ReadOnly = true;
            this.LinearFeetText.Size = new System.Drawing.Size(88, 20);
            this.LinearFeetText.TabIndex = 111;
            // 
            // txtOverallCanopy
            // 
            this.OverallCanopyText.BackColor = System.Drawing.Color.FromArgb(192, 192, 255);
            this.OverallCanopyText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OverallCanopyText.Location = new System.Drawing.Point(3, 228);
            this.OverallCanopyText.Name = "txtOverallCanopy";
            this.OverallCanopyText.ReadOnly = true;
            this.OverallCanopyText.Size = new System.Drawing.Size(88, 20);
            this.OverallCanopyText.TabIndex = 111;
            // 
            // txtProductType
            // 
            this.ProductTypeText.BackColor = System.Drawing.Color.FromArgb(192, 255, 192);
            this.ProductTypeText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProductTypeText.Location = new System.Drawing.Point(3, 228);
            this.ProductTypeText.Name = "txtProductType";
            this.ProductTypeText.ReadOnly = true;
            this.ProductTypeText.Size = new System.Drawing.Size(88, 20);
            this.ProductTypeText.TabIndex = 111;
            // 
            // lblLinearDimension
            // 
            this.LinearDimensionLabel.AutoSize = true;
            this.LinearDimensionLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.LinearDimensionLabel.Location = new System.Drawing.Point(3, 205);
            this.LinearDimensionLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.LinearDimensionLabel.Name = "lblLinearDimension";
            this.LinearDimensionLabel.Size = new System.Drawing.Size(88, 20);
            this.LinearDimensionLabel.TabIndex = 110;
            this.LinearDimensionLabel.Text = "Linear Feet :";
            this.LinearDimensionLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblOverallCanopy
            // 
            this.OverallCanopyLabel.AutoSize = true;
            this.OverallCanopyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.OverallCanopyLabel.Location = new System.Drawing.Point(3, 205);
            this.OverallCanopyLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.OverallCanopyLabel.Name = "lblOverallCanopy";
            this.OverallCanopyLabel.Size = new System.Drawing.Size(88, 20);
            this.OverallCanopyLabel.TabIndex = 110;
            this.OverallCanopyLabel.Text = "Overall Canopy :";
            this.OverallCanopyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblProductType
            // 
            this.ProductTypeLabel.AutoSize = true;
            this.ProductTypeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProductTypeLabel.Location = new System.Drawing.Point(3, 205);
            this.ProductTypeLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.ProductTypeLabel.Name = "lblLinearDimension";
            this.ProductTypeLabel.Size = new System.Drawing.Size(88, 20);
            this.ProductTypeLabel.TabIndex = 110;
            this.ProductTypeLabel.Text = "Product Type :";
            this.ProductTypeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // valResaleItems
            // 
            this.ResaleItemsValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ResaleItemsValue.Format = Utils.UI.ValueControl.FormatEnum.Currency;
            this.ResaleItemsValue.Location = new System.Drawing.Point(318, 32);
            this.ResaleItemsValue.Maximum = 3.402823E+38f;
            this.ResaleItemsValue.Minimum = -3.402823E+38f;
            this.ResaleItemsValue.Name = "valResaleItems";
            this.ResaleItemsValue.ReadOnly = true;
            this.ResaleItemsValue.Single = 0f;
            this.ResaleItemsValue.Size = new System.Drawing.Size(94, 20);
            this.ResaleItemsValue.String = "0";
            this.ResaleItemsValue.TabIndex = 103;
            this.ResaleItemsValue.Type = Utils.UI.ValueControl.TypeEnum.Float;
            this.ResaleItemsValue.Value = 0f;
            // 
            // valProfit
            // 
            this.ProfitValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.ProfitValue.Format = Utils.UI.ValueControl.FormatEnum.Percent;
            this.ProfitValue.Location = new System.Drawing.Point(97, 182);
            this.ProfitValue.Maximum = 3.402823E+38f;
            this.ProfitValue.Minimum = -3.402823E+38f;
            this.ProfitValue.Name = "valProfit";
            this.ProfitValue.ReadOnly = false;
            this.ProfitValue.Single = 0f;
            this.ProfitValue.Size = new System.Drawing.Size(86, 20);
            this.ProfitValue.String = "0";
            this.ProfitValue.TabIndex = 96;
            this.ProfitValue.Type = Utils.UI.ValueControl.TypeEnum.Float;
            this.ProfitValue.Value = 0f;
            this.ProfitValue.ValueChanged += ValProfit_ValueChanged;
            // 
            // valFixedCosts
            // 
            this.FixedCostsValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FixedCostsValue.Format = Utils.UI.ValueControl.FormatEnum.Currency;
            this.FixedCostsValue.Location = new System.Drawing.Point(189, 136);
            this.FixedCostsValue.Maximum = 3.402823E+38f;
            this.FixedCostsValue.Minimum = -3.402823E+38f;
            this.FixedCostsValue.Name = "valFixedCosts";
            this.FixedCostsValue.ReadOnly = false;
            this.FixedCostsValue.Single = 0f;
            this.FixedCostsValue.Size = new System.Drawing.Size(123, 20);
            this.FixedCostsValue.String = "0";
            this.FixedCostsValue.TabIndex = 95;
            this.FixedCostsValue.Type = Utils.UI.ValueControl.TypeEnum.Float;
            this.FixedCostsValue.Value = 0f;
            this.FixedCostsValue.ValueChanged += ValFixedCosts_ValueChanged;
            // 
            // valStorageFees
            // 
            this.StorageFeesValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.StorageFeesValue.Format = Utils.UI.ValueControl.FormatEnum.Currency;
            this.StorageFeesValue.Location = new System.Drawing.Point(189, 136);
            this.StorageFeesValue.Maximum = 3.402823E+38f;
            this.StorageFeesValue.Minimum = -3.402823E+38f;
            this.StorageFeesValue.Name = "StorageFeesValue";
            this.StorageFeesValue.ReadOnly = false;
            this.StorageFeesValue.Single = 0f;
            this.StorageFeesValue.Size = new System.Drawing.Size(123, 20);
            this.StorageFeesValue.String = "0";
            this.StorageFeesValue.TabIndex = 95;
            this.StorageFeesValue.Type = Utils.UI.ValueControl.TypeEnum.Float;
            this.StorageFeesValue.Value = 0f;
            this.StorageFeesValue.ValueChanged += StorageFeesValue_ValueChanged;
            // 
            // valHourlyRate
            // 
            this.HourlyRateValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.HourlyRateValue.Format = Utils.UI.ValueControl.FormatEnum.Currency;
            this.HourlyRateValue.Location = new System.Drawing.Point(97, 136);
            this.HourlyRateValue.Maximum = 3.402823E+38f;
            this.HourlyRateValue.Minimum = -3.402823E+38f;
            this.HourlyRateValue.Name = "valHourlyRate";
            this.HourlyRateValue.ReadOnly = false;
            this.HourlyRateValue.Single = 0f;
            this.HourlyRateValue.Size = new System.Drawing.Size(86, 20);
            this.HourlyRateValue.String = "0";
            this.HourlyRateValue.TabIndex = 94;
            this.HourlyRateValue.Type = Utils.UI.ValueControl.TypeEnum.Float;
            this.HourlyRateValue.Value = 0f;
            this.HourlyRateValue.ValueChanged += ValHourlyRate_ValueChanged;
            // 
            // MoToolsMenu
            // 
            MoToolsMenu.InitializeComponents();
            // 
            // PaintUpChargeButton
            // 
            this.PaintUpChargeButton.AutoSize = true;
            this.PaintUpChargeButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PaintUpChargeButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
            this.PaintUpChargeButton.Location = new System.Drawing.Point(318, 58);
            this.PaintUpChargeButton.Name = "paintUpChargeButton";
            this.PaintUpChargeButton.Size = new System.Drawing.Size(94, 22);
            this.PaintUpChargeButton.TabIndex = 123;
            this.PaintUpChargeButton.Text = "Paint Upcharge";
            this.PaintUpChargeButton.Click += new System.EventHandler(PaintUpChargeButtonClick);
            // 
            // valPaintUpCharge
            // 
            this.PaintUpChargeValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.PaintUpChargeValue.Format = Utils.UI.ValueControl.FormatEnum.Currency;
            this.PaintUpChargeValue.Location = new System.Drawing.Point(318, 86);
            this.PaintUpChargeValue.Maximum = 3.402823E+38f;
            this.PaintUpChargeValue.Minimum = -3.402823E+38f;
            this.PaintUpChargeValue.MinimumSize = new System.Drawing.Size(0, 24);
            this.PaintUpChargeValue.Name = "paintUpChargeValue";
            this.PaintUpChargeValue.ReadOnly = true;
            this.PaintUpChargeValue.Single = 0f;
            this.PaintUpChargeValue.Size = new System.Drawing.Size(94, 24);
            this.PaintUpChargeValue.String = "0";
            this.PaintUpChargeValue.TabIndex = 122;
            this.PaintUpChargeValue.Type = Utils.UI.ValueControl.TypeEnum.Float;
            this.PaintUpChargeValue.Value = 0f;
            // 
            // currencyTextBox
            // 
            this.CurrencyText.BackColor = System.Drawing.Color.LightGreen;
            this.CurrencyText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurrencyText.Location = new System.Drawing.Point(418, 182);
            this.CurrencyText.Name = "currencyTextBox";
            this.CurrencyText.ReadOnly = true;
            this.CurrencyText.Size = new System.Drawing.Size(129, 20);
            this.CurrencyText.TabIndex = 124;
            // 
            // label7
            // 
            this.CurrencyLabel.AutoSize = true;
            this.CurrencyLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.CurrencyLabel.Location = new System.Drawing.Point(418, 159);
            this.CurrencyLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.CurrencyLabel.Name = "label7";
            this.CurrencyLabel.Size = new System.Drawing.Size(129, 20);
            this.CurrencyLabel.TabIndex = 125;
            this.CurrencyLabel.Text = "Currency (Customer Price)";
            this.CurrencyLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // summaryTableLayout
            // 
            this.SummaryTableLayout.Dock = DockStyle.Fill;
            this.SummaryTableLayout.AutoSize = true;
            this.SummaryTableLayout.Location = new System.Drawing.Point(3, 299);
            this.SummaryTableLayout.Name = "summaryTableLayout";
            this.SummaryTableLayout.Size = new System.Drawing.Size(674, 248);
            this.SummaryTableLayout.TabIndex = 127;
            this.SummaryTableLayout.RowCount = 10;
            this.SummaryTableLayout.RowStyles.Add(new RowStyle());
            this.SummaryTableLayout.RowStyles.Add(new RowStyle());
            this.SummaryTableLayout.RowStyles.Add(new RowStyle());
            this.SummaryTableLayout.RowStyles.Add(new RowStyle());
            this.SummaryTableLayout.RowStyles.Add(new RowStyle());
            this.SummaryTableLayout.RowStyles.Add(new RowStyle());
            this.SummaryTableLayout.RowStyles.Add(new RowStyle());
            this.SummaryTableLayout.RowStyles.Add(new RowStyle());
            this.SummaryTableLayout.RowStyles.Add(new RowStyle());
            this.SummaryTableLayout.RowStyles.Add(new RowStyle());
            this.SummaryTableLayout.ColumnCount = 6;
            this.SummaryTableLayout.ColumnStyles.Add(new ColumnStyle());
            this.SummaryTableLayout.ColumnStyles.Add(new ColumnStyle());
            this.SummaryTableLayout.ColumnStyles.Add(new ColumnStyle());
            this.SummaryTableLayout.ColumnStyles.Add(new ColumnStyle());
            this.SummaryTableLayout.ColumnStyles.Add(new ColumnStyle());
            this.SummaryTableLayout.ColumnStyles.Add(new ColumnStyle());

            this.SummaryTableLayout.Controls.Add(this.TotalListPriceLabel, 0, 0);
            this.SummaryTableLayout.Controls.Add(this.TotalListPriceText, 0, 1);
            this.SummaryTableLayout.Controls.Add(this.DiscountDetailsButton, 1, 0);
            this.SummaryTableLayout.Controls.Add(this.DiscountText, 1, 1);
            this.SummaryTableLayout.Controls.Add(this.DiscountedPriceLabel, 2, 0);
            this.SummaryTableLayout.Controls.Add(this.DiscountedPriceText, 2, 1);
            this.SummaryTableLayout.Controls.Add(this.TotalBuyoutNetLabel, 3, 0);
            this.SummaryTableLayout.Controls.Add(this.ResaleItemsValue, 3, 1);
            this.SummaryTableLayout.Controls.Add(this.MinimumUpchargeText, 4, 1);
            this.SummaryTableLayout.Controls.Add(this.MinimumChargeLabel, 4, 0);
            this.SummaryTableLayout.Controls.Add(this.TotalItemsLabel, 5, 0);
            this.SummaryTableLayout.Controls.Add(this.TotalItemsText, 5, 1);
            this.SummaryTableLayout.Controls.Add(this.TotalWeightLabel, 0, 2);
            this.SummaryTableLayout.Controls.Add(this.TotalWeightText, 0, 3);
            this.SummaryTableLayout.Controls.Add(this.FreightTypeLabel, 1, 2);
            this.SummaryTableLayout.Controls.Add(this.FreightTypeValue, 1, 3);
            this.SummaryTableLayout.Controls.Add(this.RequestFreightPricingButton, 2, 2);
            this.SummaryTableLayout.Controls.Add(this.FreightValue, 2, 3);
            this.SummaryTableLayout.Controls.Add(this.PickupFeesLabel, 3, 2);
            this.SummaryTableLayout.Controls.Add(this.PickupFeesValue, 3, 3);
            this.SummaryTableLayout.Controls.Add(this.PackagingFeeLabel, 4, 2);
            this.SummaryTableLayout.Controls.Add(this.PackagingFeeValue, 4, 3);
            this.SummaryTableLayout.Controls.Add(this.PaintUpChargeButton, 5, 2);
            this.SummaryTableLayout.Controls.Add(this.PaintUpChargeValue, 5, 3);
            this.SummaryTableLayout.Controls.Add(this.InstallationTimeLabel, 0, 4);
            this.SummaryTableLayout.Controls.Add(this.InstallationTimeText, 0, 5);
            this.SummaryTableLayout.Controls.Add(this.HourlyRateLabel, 1, 4);
            this.SummaryTableLayout.Controls.Add(this.HourlyRateValue, 1, 5);
            this.SummaryTableLayout.Controls.Add(this.FixedCostsLabel, 2, 4);
            this.SummaryTableLayout.Controls.Add(this.FixedCostsValue, 2, 5);
            this.SummaryTableLayout.Controls.Add(this.InstallationLabel, 3, 4);
            this.SummaryTableLayout.Controls.Add(this.InstallationText, 3, 5);
            this.SummaryTableLayout.Controls.Add(this.StorageFeesLabel, 4, 4);
            this.SummaryTableLayout.Controls.Add(this.StorageFeesValue, 4, 5);
            this.SummaryTableLayout.Controls.Add(this.SteelSurchageLabel, 5, 4);
            this.SummaryTableLayout.Controls.Add(this.steelSurchargeText, 5, 5);
            this.SummaryTableLayout.Controls.Add(this.PurchasePriceLabel, 0, 6);
            this.SummaryTableLayout.Controls.Add(this.PurchasePriceText, 0, 7);
            this.SummaryTableLayout.Controls.Add(this.ProfitLabel, 1, 6);
            this.SummaryTableLayout.Controls.Add(this.ProfitValue, 1, 7);
            this.SummaryTableLayout.Controls.Add(this.GrossProfitLabel, 2, 6);
            this.SummaryTableLayout.Controls.Add(this.GrossProfitText, 2, 7);
            this.SummaryTableLayout.Controls.Add(this.CustomerPriceLabel, 3, 6);
            this.SummaryTableLayout.Controls.Add(this.CustomerPriceText, 3, 7);
            this.SummaryTableLayout.Controls.Add(this.CurrencyLabel, 4, 6);
            this.SummaryTableLayout.Controls.Add(this.CurrencyText, 4, 7);
            this.SummaryTableLayout.Controls.Add(this.LinearDimensionLabel, 0, 8);
            this.SummaryTableLayout.Controls.Add(this.LinearFeetText, 0, 9);
            this.SummaryTableLayout.Controls.Add(this.OverallCanopyLabel, 1, 8);
            this.SummaryTableLayout.Controls.Add(this.OverallCanopyText, 1, 9);
            this.SummaryTableLayout.Controls.Add(this.ProductTypeLabel, 2, 8);
            this.SummaryTableLayout.Controls.Add(this.ProductTypeText, 2, 9);
            // 
            // Label4
            // 
            this.DiscountedPriceLabel.AutoSize = true;
            this.DiscountedPriceLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.DiscountedPriceLabel.Location = new System.Drawing.Point(189, 0);
            this.DiscountedPriceLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.DiscountedPriceLabel.Name = "Label4";
            this.DiscountedPriceLabel.Size = new System.Drawing.Size(123, 29);
            this.DiscountedPriceLabel.TabIndex = 138;
            this.DiscountedPriceLabel.Text = "Discounted Price";
            this.DiscountedPriceLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // minUpChargeTextBox
            // 
            this.MinimumUpchargeText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MinimumUpchargeText.Location = new System.Drawing.Point(418, 32);
            this.MinimumUpchargeText.Name = "minUpChargeTextBox";
            this.MinimumUpchargeText.ReadOnly = true;
            this.MinimumUpchargeText.Size = new System.Drawing.Size(129, 20);
            this.MinimumUpchargeText.TabIndex = 136;
            // 
            // txtTotalItems
            // 
            this.TotalItemsText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.TotalItemsText.Location = new System.Drawing.Point(553, 32);
            this.TotalItemsText.Name = "txtTotalItems";
            this.TotalItemsText.ReadOnly = true;
            this.TotalItemsText.Size = new System.Drawing.Size(118, 20);
            this.TotalItemsText.TabIndex = 134;
            // 
            // valFreight
            // 
            this.FreightValue.Dock = System.Windows.Forms.DockStyle.Fill;
            this.FreightValue.Format = Utils.UI.ValueControl.FormatEnum.Currency;
            this.FreightValue.Location = new System.Drawing.Point(97, 86);
            this.FreightValue.Maximum = 3.402823E+38f;
            this.FreightValue.Minimum = -3.402823E+38f;
            this.FreightValue.Name = "valFreight";
            this.FreightValue.ReadOnly = false;
            this.FreightValue.Single = 0f;
            this.FreightValue.Size = new System.Drawing.Size(86, 24);
            this.FreightValue.String = "0";
            this.FreightValue.TabIndex = 131;
            this.FreightValue.Type = Utils.UI.ValueControl.TypeEnum.Float;
            this.FreightValue.Value = 0f;
            this.FreightValue.ValueChanged += ValTransport_ValueChanged;
            // 
            // buttonRequestFreightPricing
            // 
            this.RequestFreightPricingButton.BackColor = System.Drawing.Color.BurlyWood;
            this.RequestFreightPricingButton.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.RequestFreightPricingButton.Font = new System.Drawing.Font("Microsoft Sans Serif", 6F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, Convert.ToByte(0));
            this.RequestFreightPricingButton.Dock = System.Windows.Forms.DockStyle.Fill;
            this.RequestFreightPricingButton.Location = new System.Drawing.Point(189, 86);
            this.RequestFreightPricingButton.Name = "buttonRequestFreightPricing";
            this.RequestFreightPricingButton.Size = new System.Drawing.Size(123, 24);
            this.RequestFreightPricingButton.TabIndex = 106;
            this.RequestFreightPricingButton.Text = "Request Estimated Freight";
            this.RequestFreightPricingButton.UseVisualStyleBackColor = false;
            this.RequestFreightPricingButton.Click += ButtonRequestFreightPricing_Click;
            // 
            // Label2
            // 
            this.SteelSurchageLabel.AutoSize = true;
            this.SteelSurchageLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.SteelSurchageLabel.Location = new System.Drawing.Point(418, 55);
            this.SteelSurchageLabel.Name = "label2";
            this.SteelSurchageLabel.Size = new System.Drawing.Size(129, 28);
            this.SteelSurchageLabel.TabIndex = 132;
            this.SteelSurchageLabel.Text = "Steel Surcharge";
            this.SteelSurchageLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // steelSurchargeText
            // 
            this.steelSurchargeText.Dock = System.Windows.Forms.DockStyle.Fill;
            this.steelSurchargeText.Location = new System.Drawing.Point(418, 86);
            this.steelSurchargeText.MinimumSize = new System.Drawing.Size(4, 20);
            this.steelSurchargeText.Name = "steelSurchargeTextBox";
            this.steelSurchargeText.ReadOnly = true;
            this.steelSurchargeText.Size = new System.Drawing.Size(129, 20);
            this.steelSurchargeText.TabIndex = 133;
            // 
            // minUpChargeLabel
            // 
            this.MinimumChargeLabel.AutoSize = true;
            this.MinimumChargeLabel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MinimumChargeLabel.Location = new System.Drawing.Point(418, 0);
            this.MinimumChargeLabel.MinimumSize = new System.Drawing.Size(0, 20);
            this.MinimumChargeLabel.Name = "minUpChargeLabel";
            this.MinimumChargeLabel.Size = new System.Drawing.Size(129, 29);
            this.MinimumChargeLabel.TabIndex = 55;
            this.MinimumChargeLabel.Text = "Min Ord Upcharge";
            this.MinimumChargeLabel.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // tableLayoutPanel2
            // 
            this.MainTableLayout.ColumnCount = 2;
            this.MainTableLayout.ColumnStyles.Add(new ColumnStyle());
            this.MainTableLayout.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100));
            this.MainTableLayout.Controls.Add(this.BOMControl, 0, 0);
            this.MainTableLayout.Controls.Add(this.SummaryTableLayout, 0, 1);
            this.MainTableLayout.Controls.Add(this.MessagesControl, 1, 1);
            this.MainTableLayout.Dock = DockStyle.Fill;
            this.MainTableLayout.Location = new System.Drawing.Point(0, 25);
            this.MainTableLayout.Name = "tableLayoutPanel2";
            this.MainTableLayout.RowCount = 2;
            this.MainTableLayout.RowStyles.Add(new RowStyle(SizeType.Percent, 100));
            this.MainTableLayout.RowStyles.Add(new RowStyle());
            this.MainTableLayout.Size = new System.Drawing.Size(921, 550);
            this.MainTableLayout.TabIndex = 128;
            // 
            // BOMControl
            // 
            this.MainTableLayout.SetColumnSpan(this.BOMControl, 2);
            this.BOMControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.BOMControl.Location = new System.Drawing.Point(3, 3);
            this.BOMControl.Name = "BOMControl";
            this.BOMControl.Size = new System.Drawing.Size(915, 290);
            this.BOMControl.TabIndex = 92;
            this.BOMControl.DataChanged += BOMControl_DataChanged;
            // 
            // MessagesControl1
            // 
            this.MessagesControl.Dock = System.Windows.Forms.DockStyle.Fill;
            this.MessagesControl.Location = new System.Drawing.Point(683, 299);
            this.MessagesControl.Name = "messagesControl";
            this.MessagesControl.Size = new System.Drawing.Size(235, 248);
            this.MessagesControl.TabIndex = 120;
            // 
            // CalculatorControl
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.MainTableLayout);
            this.Controls.Add(CreateToolStripInfos());
            this.Controls.Add(this.MoToolsMenu.CreateToolStrip());

            this.Name = "CalculatorControl";
            this.Size = new System.Drawing.Size(921, 575);
            this.Load += CalculatorControl_Load;
            this.SummaryTableLayout.ResumeLayout(false);
            this.SummaryTableLayout.PerformLayout();
            this.MainTableLayout.ResumeLayout(false);
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        /// <summary>
        /// Builds the top strip of caption and value labels. The value label fields are created
        /// here, so this must run before UpdateUI writes their text. InitializeComponent calls it
        /// while it builds the control.
        /// </summary>
        private ToolStrip CreateToolStripInfos()
        {
            // This strip is separate from the menu strip, which CalculatorControlMenuStrip
            // creates.
            ToolStrip ToolStrip1 = new ToolStrip();

            // One bold font object is shared by every caption label. The value labels keep the
            // default font.
            System.Drawing.Font fontLabels = new System.Drawing.Font("Tahoma", 8.25f, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            // The value labels are kept in fields so UpdateUI can fill them later. The caption
            // labels below are not kept.
            QuoteIdLabel = new ToolStripLabel();
           
            OpportunityIdLabel = new ToolStripLabel();
            OpportunityNameLabel = new ToolStripLabel();
            ProjectColorButton = new ToolStripButton();

            // Captions and value labels alternate, so each value sits to the right of its caption.
            ToolStrip1.Items.Add(new ToolStripLabel { Text = "Quote # :", Font = fontLabels });
            ToolStrip1.Items.Add(QuoteIdLabel);
            ToolStrip1.Items.Add(new ToolStripLabel { Text = "Opportunity # :", Font = fontLabels });
            ToolStrip1.Items.Add(OpportunityIdLabel);
            ToolStrip1.Items.Add(new ToolStripLabel { Text = "Opportunity :", Font = fontLabels });
            ToolStrip1.Items.Add(OpportunityNameLabel);
            
            // The color button is added and wired only with color management. Without it the
            // button exists but is never shown or clicked.
            if (MoClientAccess.HasColorManagement)
            {
                // The separator and caption are added only with color management, together with
                // the button.
                ToolStrip1.Items.Add(new ToolStripSeparator());
                ToolStrip1.Items.Add(new ToolStripLabel { Text = "Project Color :", Font = fontLabels });
                ProjectColorButton.Click += ProjectColorButtonClick;
                ToolStrip1.Items.Add(ProjectColorButton);
            }
            
            // The finished strip is returned to InitializeComponent, which adds it to Controls.
            ToolStrip1.ResumeLayout(false);
            ToolStrip1.PerformLayout();

            return ToolStrip1;
        }

        /// <summary>
        /// Casts the named resource to Image. A missing resource gives null, and a resource of
        /// another type throws InvalidCastException.
        /// </summary>
        public Image GetImage(string name)
        {
            return (Image)resources.GetObject(name);
        }

        /// <summary>
        /// Runs on the lines selected in the grid rather than on the whole BOM. It passes
        /// MoToolsUpdateAll as the per-line callback.
        /// </summary>
        public void MoToolsUpdateSelected()
        {
            var selectedMaterials = BOMControl.GetSelectedMaterials();
            // Only the selected lines are updated, using the same rules as MoToolsUpdateAll. The
            // summary controls are saved before the totals are recalculated.
            _currentProject.BOM.UpdateMaterialFromServer(selectedMaterials, MoToolsUpdateAll);
            // The grid is redrawn from the project after the lines change, before the summary
            // values are saved.
            BOMControl.RefreshProject();
            SaveData();
            RefreshSums();
        }

        /// <summary>
        /// Asks the project to update its expiration date. RefreshSums then raises UpdateInfoEvent
        /// and re-validates, so listeners and messages see the change.
        /// </summary>
        public void UpdateExpirationDate()
        {
            _currentProject.UpdateExpirationDate();
            RefreshSums();
        }

        public void ShowFreightRequests()
        {
            // Passes straight through to the project; this control keeps no freight request state.
            _currentProject.ShowFreightRequests();
        }

        /// <summary>
        /// Callback used while updating lines from the server. Comments, lines with no valid server
        /// match and TEXTPAINT lines keep their current data. Every other line takes the server's
        /// price, weight, descriptions, discount and classification.
        /// </summary>
        private void MoToolsUpdateAll(Material material, Material latestMaterial)
        {
            // The four guards run in this order, so a comment line returns before its server match
            // is even looked at.
            if (material.IsComment) { return; }
            if (latestMaterial == null) { return; }
            if (latestMaterial.Invalid) { return; }
            if (material.Product == "TEXTPAINT") { return; }

            // Correct runs and CustomEx is cleared before the server values are copied in.
            material.Correct();
            material.CustomEx = false;

            // The ten fields below are replaced with the server's values. Fields not listed, such
            // as Count, Color and State, keep their current values.
            material.Price = latestMaterial.Price;
            material.Weight = latestMaterial.Weight;
            material.ProductLine = latestMaterial.ProductLine;
            material.DescriptionEN = latestMaterial.DescriptionEN;
            material.DescriptionFR = latestMaterial.DescriptionFR;
            material.Discount = latestMaterial.Discount;
            material.SteelSurcharge = latestMaterial.SteelSurcharge;
            material.Product2Id = latestMaterial.Product2Id;
            material.ProductType = latestMaterial.ProductType;
            material.Painted = latestMaterial.Painted;
            // A line the user set to NoCharge keeps that type, even when the server reports
            // another material type.
            if (material.MaterialType != Material.MaterialEnum.NoCharge)
            {
                material.MaterialType = latestMaterial.MaterialType;
            }
        }

        /// <summary>
        /// Must be called once per project before the control is used. The order below matters:
        /// prices are fixed first, then the grid is bound, then the controls are filled, then
        /// permissions are applied, and the rebuild decision comes last.
        /// </summary>
        public void Initialize(ProjectForm form, Project project)
        {
            _projectForm = form;
            _currentProject = project;

            // This is set on the Project type, so it applies to every Project, not only this one.
            // It is set again each time a project is opened.
            Project.ShowDiscountWarning = true;

            // An expired quote first takes the current server prices, then drops its custom
            // discount. The reset is passed a message prefix for the user.
            if (_currentProject.Expired())
            {
                // UpdatePrices also sets _updatedPrice, so later calls to ManuallyModified will
                // not fetch prices a second time for this control.
                UpdatePrices();
                _currentProject.ResetCustomDiscount("Seeing as this quote has expired,");
            }

            // The grid is bound to the project before LoadData and UpdateUI, which both touch
            // controls that show project data.
            BOMControl.Initialize(_currentProject, this);

            // _initialized is set before LoadData but _loaded only after it. During loading the
            // value-changed handlers therefore reach SaveData, which returns early. The BOM is not
            // overwritten with the controls' default zeros.
            _initialized = true;

            LoadData();
            // From here on, SaveData copies the summary controls into the BOM.
            _loaded = true;

            // UpdateUI reads the BOM's shipping method, so it has to run after the project is
            // stored.
            UpdateUI();
            // Build can open the rebuild dialog, and it ends with a full RefreshProject, which
            // saves the controls and recalculates the totals.
            Build();
        }

        /// <summary>
        /// Reads every permission again on each call, so it can be called again after the
        /// permissions or the shipping method change, as ShippingMethodButtonClick does.
        /// </summary>
        public void UpdateUI()
        {
            bool canModify = MoClientAccess.CanSaveDocument();
            bool canModifyDocument = MoClientAccess.CanEditDocument();
            bool canModifyBOM = MoClientAccess.CanEditBOM();
            bool canModifyFreightRequestValue = MoClientAccess.CanEditSummaryPrices();
            bool hasGSA = MoClientAccess.HasGSA();
            bool canSeePrices = MoClientAccess.CanShowPrices();
            bool canModifyDiscount = MoClientAccess.CanEditDiscount();
            // Only the bool of the tuple is used here. The refusal message is shown by
            // CanPrintQuote when a report is asked for.
            bool canPrint = MoClientAccess.CanPrintQuotes().Item1;
            bool canRequestFreightPrice = MoClientAccess.CanRequestFreightPrice();
            bool canEditFreightPrice = MoClientAccess.CanEditFreightPrice();

            // The grid and the menu strip apply their own permissions. The menu receives just the
            // five flags it takes.
            BOMControl.UpdateUI();
            MoToolsMenu.UpdateUI(canModify, canModifyBOM, hasGSA, canSeePrices, canPrint);

            // Hiding the whole summary table already hides every price. The per-control Visible
            // settings below still apply when the table is visible.
            SummaryTableLayout.Visible = canSeePrices;
            // Without discount permission the button stays visible but cannot be clicked, so the
            // discount window cannot open.
            DiscountDetailsButton.Enabled = canModifyDiscount;
            DiscountText.Visible = canSeePrices;

            // Freight can be requested or edited only when the shipping method is
            // ShippedByTortatia.
            bool shipDirect = _currentProject.BOM.ShippingMethod == ShippingMethodEnum.ShippedByTortatia;
            // Either permission alone is enough to edit the hourly rate, fixed costs, storage fees
            // and profit.
            bool canModifySummary = canModifyBOM | canModifyFreightRequestValue;
            // Editing freight needs either BOM or summary-price permission, plus freight-price
            // permission. For example, a user who can edit the BOM but not freight prices gets a
            // read-only freight value.
            bool canUpdateFreightRequestValue = ((canModifyBOM | canModifyFreightRequestValue) & canEditFreightPrice);

            // Needs both freight-request permission and the ShippedByTortatia method. For example,
            // with pickup by the customer the button is disabled even for a user who has that
            // permission.
            RequestFreightPricingButton.Enabled = canRequestFreightPrice & shipDirect;
            // The freight value is editable only when both canUpdateFreightRequestValue and
            // shipDirect are true. In every other case it is read-only.
            FreightValue.ReadOnly = !(canUpdateFreightRequestValue & shipDirect);
            // Without a pickup fee, the shipping method button and its value are both disabled and
            // hidden, so the shipping method cannot be changed from this control.
            FreightTypeLabel.Enabled = MoClientAccess.HasPickupFee;
            FreightTypeValue.Enabled = MoClientAccess.HasPickupFee;
            FreightTypeLabel.Visible = MoClientAccess.HasPickupFee;
            FreightTypeValue.Visible = MoClientAccess.HasPickupFee;
            // Pickup and packaging fees need both permission to see prices and the matching fee to
            // exist.
            PickupFeesLabel.Visible = canSeePrices && MoClientAccess.HasPickupFee;
            PickupFeesValue.Visible = canSeePrices && MoClientAccess.HasPickupFee;

            PackagingFeeLabel.Visible = canSeePrices && MoClientAccess.HasPackagingFee;
            PackagingFeeValue.Visible = canSeePrices && MoClientAccess.HasPackagingFee;

            PaintUpChargeValue.Visible = canSeePrices;
            PaintUpChargeButton.Visible = canSeePrices;

            // These four controls feed SaveData. Making them read-only keeps SaveData writing back
            // the values LoadData put in them.
            HourlyRateValue.ReadOnly = !canModifySummary;
            FixedCostsValue.ReadOnly = !canModifySummary;
            StorageFeesValue.ReadOnly = !canModifySummary;
            ProfitValue.ReadOnly = !canModifySummary;

            // Each price control is hidden separately as well as through the table. The labels
            // stay visible.
            TotalListPriceText.Visible = canSeePrices;
            DiscountedPriceText.Visible = canSeePrices;
            ResaleItemsValue.Visible = canSeePrices;
            TotalItemsText.Visible = canSeePrices;
            FreightValue.Visible = canSeePrices;
            HourlyRateValue.Visible = canSeePrices;
            FixedCostsValue.Visible = canSeePrices;
            InstallationText.Visible = canSeePrices;
            steelSurchargeText.Visible = canSeePrices;
            CustomerPriceText.Visible = canSeePrices;
            PurchasePriceText.Visible = canSeePrices;
            GrossProfitText.Visible = canSeePrices;
            ProfitValue.Visible = canSeePrices;

            // Top ToolStrip

            QuoteIdLabel.Text = _currentProject?.QuoteName;
            // The strip shows AutoID as the opportunity number and Client as the opportunity name.
            OpportunityIdLabel.Text = _currentProject?.AutoID;
            OpportunityNameLabel.Text = _currentProject?.Client;

            // The project color button and its handler exist only when color management is on, as
            // in CreateToolStripInfos. The same check guards both places.
            if (MoClientAccess.HasColorManagement)
            {
                // The button text is refreshed from the BOM's project color each time the UI is
                // updated.
                UpdateProjectColorDisplay();
                // Editing the project color needs BOM edit permission, checked again here rather
                // than through canModifyBOM.
                ProjectColorButton.Enabled = MoClientAccess.CanEditBOM();
            }
        }

        /// <summary>
        /// Both methods below hand the work to the grid. This control keeps no description or edit
        /// state of its own.
        /// </summary>
        public void RefreshDescriptions()
        {
            BOMControl.RefreshDescriptions();
        }

        public void CommitEdit()
        {
            BOMControl.CommitEdit();
        }

        /// <summary>
        /// This does nothing before Initialize or while RefreshSums is running. An automatic call
        /// first rebuilds when that is allowed.
        /// </summary>
        public void RefreshProject(bool automatic)
        {
            if (!_initialized) { return; }

            if (!_refreshEnabled) { return; }

            if (automatic)
            {
                AutoRebuild();
            }

            // Runs after any automatic rebuild, so the rebuilt lines also receive server data.
            // SaveData then copies the summary controls into the BOM before the totals are
            // recalculated.
            _currentProject.BOM.UpdateMaterialFromServer();

            // The grid is redrawn from the BOM after the server update, so it shows the new prices
            // before the totals change.
            BOMControl.RefreshProject();

            // Copies the summary controls into the BOM before RefreshSums computes totals from the
            // BOM.
            SaveData();

            RefreshSums();
        }

        /// <summary>
        /// Recalculates the discount, freight and every displayed total from the BOM, then
        /// validates the project. Its two guards let callers call it freely during setup or
        /// loading.
        /// </summary>
        public void RefreshSums()
        {
            if (!_initialized) { return; }

            if (_disableRefresh) { return; }

            // The discount is calculated first, because the grid's discount column and every total
            // below depend on it.
            _currentProject.BOM.CalculateDiscount();
            BOMControl.UpdateDiscount();
            // UpdateFreight may change the freight value before the summary text fields are
            // written.
            UpdateFreight();
            FireUpdateInfoEvent();

            // While this flag is false, RefreshProject and RefreshBottomInfos return at once.
            // Writing the summary controls below, or validating, therefore cannot start a second
            // save-and-refresh pass inside this one. It is set back to true only at the end of the
            // method.
            _refreshEnabled = false;

            // The discount level is set after CalculateDiscount and UpdateFreight have run.
            _currentProject.BOM.SetDiscountLevel(_currentProject.GetDiscountLevel());

            // The button text gains a "** " prefix while a custom discount is in force, so the
            // override is visible without opening the window.
            DiscountDetailsButton.Text = _currentProject.BOM.CustomDiscount ? "** " + "Discount" : "Discount";

            // The .NET "#,0.00" pattern groups thousands and keeps two decimals. For example,
            // 12345.6 shows as "12,345.60 $".
            TotalListPriceText.Text = $"{_currentProject.BOM.Materials.TotalListPrice():#,0.00} $";
            // The "0.00%" pattern multiplies by 100. For example, a global discount of 0.125 shows
            // as "12.50%".
            DiscountText.Text = $"{_currentProject.BOM.GlobalDiscount():0.00%}";

            // The paint upcharge shown is the sum of every entry GetPaintUpCharge returns.
            PaintUpChargeValue.Value = _currentProject.BOM.GetPaintUpCharge().Sum();
            // Pickup and packaging fees are written even when their controls are hidden, so they
            // are current if the fee later becomes visible.
            PickupFeesValue.Value = _currentProject.BOM.PickupFee();
            PackagingFeeValue.Value = _currentProject.BOM.PackagingFee();

            steelSurchargeText.Text = UnitSystem.FormatCurrency(_currentProject.BOM.SteelSurcharge);

            DiscountedPriceText.Text = UnitSystem.FormatCurrency(_currentProject.BOM.DiscountedPrice());

            FreightTypeValue.Text = ShippingMethodHelper.GetShippingMethodText(_currentProject.BOM.ShippingMethod);
            // Shows the total buyout and surcharge in the control captioned Total Buyout Net.
            ResaleItemsValue.Value = _currentProject.BOM.TotalBuyoutAndSurcharge();
            // The minimum order upcharge row is shown only when the charge is above 0.
            MinimumChargeLabel.Visible = _currentProject.BOM.MinimumUpCharge() > 0;
            MinimumUpchargeText.Visible = _currentProject.BOM.MinimumUpCharge() > 0;
            // The text is written whatever the value, even when the row is hidden for a charge of
            // 0 or less.
            MinimumUpchargeText.Text = UnitSystem.FormatCurrency(_currentProject.BOM.MinimumUpCharge());
            TotalItemsText.Text = UnitSystem.FormatCurrency(_currentProject.BOM.TotalItemsPrice());

            TotalWeightText.Text = UnitSystem.Weight.Format(_currentProject.BOM.Materials.TotalWeight(), 0);

            // The install time uses its default string form followed by " Hours", without unit
            // conversion.
            InstallationTimeText.Text = $"{_currentProject.BOM.TotalInstallTime()} Hours";
            InstallationText.Text = UnitSystem.FormatCurrency(_currentProject.BOM.TotalInstallCost());

            // Purchase price, gross profit and customer price all come from the BOM after the
            // profit, installation and fee values that SaveData stored.
            PurchasePriceText.Text = UnitSystem.FormatCurrency(_currentProject.BOM.TotalPurchasePrice());
            GrossProfitText.Text = UnitSystem.FormatCurrency(_currentProject.BOM.GrossProfit());
            CustomerPriceText.Text = UnitSystem.FormatCurrency(_currentProject.BOM.CustomerPrice());
            CurrencyText.Text = _currentProject.GetCurrency();

            // Only the label switches with the unit system. The value is formatted by FormatBig
            // from GetLinearFeet.
            LinearDimensionLabel.Text = UnitSystem.GetSystemUnit() == UnitSystem.SystemUnitEnum.Metric ? "Linear Meter :" : "Linear Feet :";
            LinearFeetText.Text = Foundation.UnitSystem.Measure.FormatBig(_currentProject.GetLinearFeet());
            OverallCanopyText.Text = _currentProject.GetOverallCanopyText();
            // Product type colors and text are set together from one call on the project.
            RefreshSumsProductType();

            // Validation runs after every total is written, and the messages panel then shows its
            // result.
            _currentProject.Validate();
            MessagesControl.UpdateMessages();

            // Set only here, at the end. An exception above leaves it false, and RefreshProject
            // and RefreshBottomInfos then keep returning early.
            _refreshEnabled = true;
        }

        private void RefreshSumsProductType()
        {
            (Color foreColor, Color backColor, string description) = _currentProject.GetProductTypeInfo();
            // The project chooses both colors and the text, so this box is styled by product type
            // rather than by the designer colors.
            ProductTypeText.ForeColor = foreColor;
            ProductTypeText.BackColor = backColor;
            ProductTypeText.Text = description;
        }
        /// <summary>
        /// Rebuild the BOM if ether the option or project has been modified AND the BOM has not yet been modified.
        /// </summary>
        private void AutoRebuild()
        {
            // GetNeedUpdate is asked before the Modified check below.
            bool needUpdate = _currentProject.GetNeedUpdate();

            // A rebuild happens only when the project needs an update and the user has not
            // modified the BOM, so manual edits are never lost without asking.
            if (!_currentProject.BOM.Modified && needUpdate)
            {
                RebuildQuote(false);
            }
        }

        /// <summary>
        /// Request MoMoney to calculate the BOM.
        /// </summary>
        /// <param name="previousListPrice"></param>
        private void Calculate(float previousListPrice)
        {
            // The wait cursor is restored only if the calculation returns normally.
            Cursor.Current = Cursors.WaitCursor;

            // The list price from before the rebuild is passed on to the project's calculation.
            _currentProject.CalculateQuote(previousListPrice);
            // The BOM is finished with the project name right after the quote is calculated.
            _currentProject.BOM.Finish(_currentProject.Name);

            Cursor.Current = Cursors.Default;
        }

        /// <summary>
        /// Text export has no CanPrintQuote check and no save, unlike the Excel export below.
        /// </summary>
        public void ExportTextToolStripMenuItemClick(object sender, EventArgs e)
        {
            var export = new TextExport();
            export.Export(_currentProject);
        }
        public void ExportExcelToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The print check also sets the project title as a side effect, even when the export
            // is refused.
            if (!CanPrintQuote()) { return; }
            MoMoneyExport export = new ExcelExport();
            export.Export(_currentProject);
        }

        private void FireSaveEvent()
        {
            // With no subscribers the null-conditional call does nothing.
            SaveEvent?.Invoke();
        }

        private void LoadData()
        {
            // Setting the value controls fires their ValueChanged handlers, which lead to
            // RefreshBottomInfos. This flag makes RefreshSums return early, so totals are not
            // recomputed from a half-filled set of controls.
            _disableRefresh = true;
            // Five of these values are read back by SaveData. Pickup, packaging and paint upcharge
            // are computed by the BOM and are only shown here.
            FreightValue.Value = _currentProject.BOM.TotalTransport;
            PickupFeesValue.Value = _currentProject.BOM.PickupFee();
            PackagingFeeValue.Value = _currentProject.BOM.PackagingFee();

            HourlyRateValue.Value = _currentProject.BOM.InstallationHourlyCost;
            FixedCostsValue.Value = _currentProject.BOM.InstallationFixedCost;
            ProfitValue.Value = _currentProject.BOM.Profit;
            PaintUpChargeValue.Value = _currentProject.BOM.GetPaintUpCharge().Sum();
            StorageFeesValue.Value = _currentProject.BOM.StorageFees;
            // The flag is cleared only after all seven controls hold project values.
            _disableRefresh = false;
        }

        public void PreviewElectricalOptionsPricesToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            // Reports run only after the form's save succeeds, so they print the saved state. A
            // failed save cancels the report with no message here.
            if (!_projectForm.SaveData()) { return; }
            // The report is named by its file, which MoMoneyReport loads for this project. Every
            // report handler below follows the same check, save, then report order.
            MoMoneyReport.Preview(_currentProject, "BOMElectricalPrices.frx");
        }
        public void PreviewElectricalOptionsToolStripMenuItem1Click(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // Previews the same electrical options report that the print handler below prints.
            MoMoneyReport.Preview(_currentProject, "BOMElectricalOptions.frx");
        }

        public void PreviewPricingRoomToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // The per-room report has no electrical follow-up report, unlike the customer report.
            MoMoneyReport.Preview(_currentProject, "BOMPricingPerRoom.frx");
        }
        public void PrintCustomerToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // The customer report goes out first, and the electrical report follows only when the
            // project has electrical systems.
            MoMoneyReport.Print(_currentProject, "BOMCustomer.frx");
            // Projects with electrical systems also print the electrical options report after the
            // main one.
            if (_currentProject.HasElectricalSystems())
            {
                MoMoneyReport.Print(_currentProject, "BOMElectricalOptions.frx");
            }
        }

        public void PrintElectricalOptionsPricesToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // Prints only the electrical prices report, with no second report.
            MoMoneyReport.Print(_currentProject, "BOMElectricalPrices.frx");
        }
        public void PrintElectricalOptionsToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            MoMoneyReport.Print(_currentProject, "BOMElectricalOptions.frx");
        }

        /// <summary>
        /// Material reports do not call CanPrintQuote, unlike the pricing and customer reports.
        /// </summary>
        public void PrintMaterialsToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!_projectForm.SaveData()) { return; }
            // Material reports are followed by the electrical options report under the same
            // condition as the customer report.
            MoMoneyReport.Print(_currentProject, "BOMMaterial.frx");
            if (_currentProject.HasElectricalSystems())
            {
                MoMoneyReport.Print(_currentProject, "BOMElectricalOptions.frx");
            }
        }

        public void PrintPreviewCustomerToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // Preview variants follow the same two-report order as their print counterparts.
            MoMoneyReport.Preview(_currentProject, "BOMCustomer.frx");
            if (_currentProject.HasElectricalSystems())
            {
                MoMoneyReport.Preview(_currentProject, "BOMElectricalOptions.frx");
            }
        }

        public void PrintPreviewMaterialsToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!_projectForm.SaveData()) { return; }
            MoMoneyReport.Preview(_currentProject, "BOMMaterial.frx");
            if (_currentProject.HasElectricalSystems())
            {
                MoMoneyReport.Preview(_currentProject, "BOMElectricalOptions.frx");
            }
        }

        public void PrintPreviewPricingToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // The pricing report preview adds the electrical options report after it when the
            // project has electrical systems.
            MoMoneyReport.Preview(_currentProject, "BOMPricing.frx");
            if (_currentProject.HasElectricalSystems())
            {
                MoMoneyReport.Preview(_currentProject, "BOMElectricalOptions.frx");
            }
        }

        public void PrintPricingRoomToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // The per-room pricing report prints on its own.
            MoMoneyReport.Print(_currentProject, "BOMPricingPerRoom.frx");
        }
        public void PrintPricingToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // Pricing prints follow the same rule: pricing first, then electrical options when
            // present.
            MoMoneyReport.Print(_currentProject, "BOMPricing.frx");
            if (_currentProject.HasElectricalSystems())
            {
                MoMoneyReport.Print(_currentProject, "BOMElectricalOptions.frx");
            }
        }

        /// <summary>
        /// Copies the five editable summary values into the BOM. Values the BOM computes itself,
        /// such as pickup, packaging and paint upcharge, are not written back.
        /// </summary>
        private void SaveData()
        {
            // Until LoadData has filled the controls, their values are defaults. Copying them into
            // the BOM would erase the saved freight, installation, profit and storage values.
            if (!_loaded) { return; }

            // Each value is read as a float, so the BOM gets the number the control holds rather
            // than its formatted text.
            _currentProject.BOM.TotalTransport = FreightValue.GetValue<float>();
            _currentProject.BOM.InstallationHourlyCost = HourlyRateValue.GetValue<float>();
            _currentProject.BOM.InstallationFixedCost = FixedCostsValue.GetValue<float>();
            _currentProject.BOM.Profit = ProfitValue.GetValue<float>();
            _currentProject.BOM.StorageFees = StorageFeesValue.GetValue<float>();
        }

        public void ToolStripBuildClick(object sender, EventArgs e)
        {
            // The build button always goes through the rebuild question, even when the BOM is
            // unmodified.
            AskBuildQuote();
        }

        public void ToolStripButtonEditCommentClick(object sender, EventArgs e)
        {
            // The dialog is created before the selection checks, even when it will not be shown.
            var form = new MaterialCommentForm();
            var material = BOMControl.GetSelectedMaterial();

            if (material == null) { return; }
            // Only comment lines open in the comment editor. Any other selection is ignored.
            if (!material.IsComment) { return; }

            form.Initialize(material);

            if (form.ShowDialog() == DialogResult.OK)
            {
                // The grid row is redrawn only when the dialog returns OK. On cancel the material
                // may still hold whatever the dialog changed.
                BOMControl.UpdateMaterial(material);
            }
        }

        public void ToolStripButtonInsertCommentClick(object sender, EventArgs e)
        {
            Material materialToInsert = new Material();
            MaterialCommentForm form = new MaterialCommentForm();

            // A new comment starts at level 1 with empty description and system name. It is
            // inserted only if the dialog is confirmed.
            materialToInsert.CommentLevel = 1;
            materialToInsert.SetDescription("");
            materialToInsert.SystemName = "";

            form.Initialize(materialToInsert);

            if (form.ShowDialog() == DialogResult.OK)
            {
                // The current selection is the insertion point. When nothing is selected,
                // InsertMaterial appends the comment at the end.
                InsertMaterial(BOMControl.GetSelectedMaterial(), materialToInsert);
            }
        }

        public void ToolStripButtonSaveClick(object sender, EventArgs e)
        {
            // Subscribers run before the save command, so anything they push into the project is
            // part of the save.
            FireSaveEvent();
            // The save goes through the shared menu command rather than through this control.
            MenuCommand.Create(new FileSaveCommand()).Run();

            // After saving, the project is refreshed only when the BOM holds no pending manual
            // changes.
            if (!_currentProject.BOM.IsModified())
            {
                // The refresh passes false, so it never triggers an automatic rebuild.
                RefreshProject(false);
            }
        }

        public void ToolStripButtonUnDeleteClick(object sender, EventArgs e)
        {
            var selectedMaterials = BOMControl.GetSelectedMaterials();

            // An empty selection returns before anything is marked modified.
            if (selectedMaterials.Count == 0) { return; }

            foreach (var material in selectedMaterials)
            {
                // Each line goes back to the state recorded when it was generated. UpdateState
                // then recalculates whatever depends on that state.
                material.State = material.OriginalState;
                material.UpdateState();
                // Each row is redrawn with false as the second argument. The whole grid is
                // refreshed once after the loop.
                BOMControl.UpdateMaterial(material, false);
            }
            BOMControl.RefreshMaterials();
            // Restoring lines counts as a manual edit, which also applies server prices once
            // through UpdatePrices.
            ManuallyModified(_currentProject);
            BOMControl.UpdateLineNum();
            // Line numbers are updated before the totals, since a restored line can count again in
            // the sums.
            RefreshSums();
        }

        public void TxMasConfigureToolStripMenuItemClick(object sender, EventArgs e)
        {
            // The options are replaced by what Configure returns. No refresh or save follows here.
            _currentProject.Options = TXMASAddIns.Instance.Configure(_currentProject.Options);
        }
        public void TxMasCustomerCopyToolStripMenuItem1Click(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // TxMas previews take no project argument, but the form is saved first like the other
            // reports.
            TXMASAddIns.Instance.PreviewCustomerCopy();
        }
        public void TxMasDealerCopyToolStripMenuItem1Click(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            TXMASAddIns.Instance.PreviewDealerCopy();
        }

        /// <summary>
        /// Pickup by the customer always forces freight to 0. When freight is editable (not
        /// read-only), the user's entered value is left as it is. When it is read-only, the value
        /// comes only from a completed current freight request, and is 0 if there is none or it is
        /// still pending.
        /// </summary>
        private void UpdateFreight()
        {
            if (_currentProject.BOM.ShippingMethod == ShippingMethodEnum.PickupByCustomer)
            {
                // The freight value is zeroed here for pickup whatever the user entered, and the
                // method stops before any freight request lookup.
                FreightValue.Single = 0;
                return;
            }

            if (!MoClientAccess.IsFreightReadOnly)
            {
                // With editable freight the value is left as the user entered it, and no freight
                // request is looked up.
                return;
            }

            // A request is built from the project, and the matching current request is looked up
            // from it. Null means none exists.
            FreightRequest freightRequestCurrent = FreightRequestHelper.GetCurrentFreightRequest(FreightRequestHelper.CreateRequest(_currentProject));

            if (freightRequestCurrent == null)
            {
                FreightValue.Single = 0;
                return;
            }

            if (!freightRequestCurrent.Completed)
            {
                FreightValue.Single = 0;
                return;
            }

            // The charge is cast to float to fit the value control.
            FreightValue.Single = (float)freightRequestCurrent.FreightCharge;
        }

        private void AskBuildQuote()
        {
            // The BOM is refreshed from the server and saved even when the user chooses DoNothing.
            AskRebuildQuote();
            // Passes false, so no automatic rebuild follows the user's choice.
            RefreshProject(false);
        }

        private void AskRebuildQuote()
        {
            var form = new MoMoneyAskBuildForm();

            // The dialog's own return value is not used. The choice is read from GetResult, so
            // closing the window leads to whatever GetResult returns.
            form.ShowDialog();

            switch (form.GetResult())
            {
                // Both rebuild choices drop the custom discount first. They differ only in whether
                // every line is cleared. DoNothing keeps the current lines and discount.
                case MoMoneyAskBuildForm.ResultEnum.KeepAndRebuild:
                    _currentProject.ResetCustomDiscount();
                    RebuildQuote(false);
                    break;
                case MoMoneyAskBuildForm.ResultEnum.ClearAndRebuild:
                    _currentProject.ResetCustomDiscount();
                    RebuildQuote(true);
                    break;
                case MoMoneyAskBuildForm.ResultEnum.DoNothing:
                    // Keep existing quote modifications
                    break;
            }
        }

        /// <summary>
        /// Any edit in the grid marks the BOM as modified. Later, Build and AutoRebuild treat that
        /// flag as user work that must not be rebuilt silently.
        /// </summary>
        private void BOMControl_DataChanged()
        {
            // Grid events raised while Initialize binds the grid do not count as user edits.
            if (!_initialized) { return; }

            // Setting this makes Build and AutoRebuild skip the automatic rebuild from then on.
            _currentProject.BOM.Modified = true;

            // Only the totals are recalculated. The summary controls are not saved here, since the
            // grid edit did not touch them.
            RefreshSums();
        }

        private void Build()
        {
            // A BOM already modified by the user is never rebuilt automatically. The rebuild
            // question is asked only when the user can edit the document. An unmodified BOM is
            // rebuilt only when the project says it needs an update.
            if (_currentProject.BOM.IsModified())
            {
                // Users who cannot edit the document keep the modified BOM without being asked.
                if (MoClientAccess.CanEditDocument())
                {
                    AskRebuildQuote();
                }
            }
            else
            {
                AutoRebuild();
            }

            // Runs in every branch, so the lines are refreshed from the server and the totals
            // recalculated after opening.
            RefreshProject(false);
        }

        private void ButtonRequestFreightPricing_Click(object sender, EventArgs e)
        {
            // The button's only job is to run the request flow below.
            RequestFreightPriceNew();
        }

        /// <summary>
        /// Three cases. With no current request, a new one is opened with the project's default
        /// source address. With a completed request, the charge is applied: directly when freight
        /// is read-only, otherwise only after the user answers yes. With a pending request, only a
        /// delay message is shown.
        /// </summary>
        private void RequestFreightPriceNew()
        {
            // The form is created on every click but shown only when no current request exists.
            MoDrawFreightPriceRequestForm form = new MoDrawFreightPriceRequestForm();
            FreightRequest freightRequest = FreightRequestHelper.CreateRequest(_currentProject);
            FreightRequest freightRequestCurrent = FreightRequestHelper.GetCurrentFreightRequest(freightRequest);

            if (freightRequestCurrent == null)
            {
                // A new request gets the project's default source address before the form shows
                // it.
                freightRequest.UseDefaultSourceAddress(_currentProject);
                form.Initialize(_currentProject, freightRequest);
                form.ShowDialog();
                return;
            }

            if (freightRequestCurrent.Completed)
            {
                if (MoClientAccess.IsFreightReadOnly)
                {
                    Platform.ShowInformation("The freight cost is available.");
                    // With read-only freight the charge is applied without asking, after an
                    // information message.
                    FreightValue.Single = (float)freightRequestCurrent.FreightCharge;
                    return;
                }

                // When freight is editable the user decides. Answering no leaves the current
                // freight value unchanged.
                bool value = Platform.YesNo("Do you want to retreive the freight cost ?");

                if (value)
                {
                    FreightValue.Single = (float)freightRequestCurrent.FreightCharge;
                    return;
                }
                return;
            }

            // A request that exists but is not completed only gets a message with the service's
            // response delay text.
            Platform.ShowInformation($"The request is still in progress.\n\n{FreightRequestService.GetResponseDelayMessage()}");
        }

        /// <summary>
        /// Load can come before Initialize. In that case there is no project to validate.
        /// </summary>
        private void CalculatorControl_Load(object sender, EventArgs e)
        {
            if (!_initialized) { return; }
            // Validation runs when the control loads, so the messages panel is filled before any
            // edit.
            _currentProject.Validate();
            MessagesControl.UpdateMessages();
        }

        private void CmdDiscountDetails_Click(object sender, EventArgs e)
        {
            // The project is updated only when the discount window returns true. The totals are
            // refreshed in every case.
            if (UIService.OpenWindow(new MoMoney.DiscountViewModel(_currentProject.BOM)))
            {
                // UpdateProject runs only when the window reports a change.
                _currentProject.UpdateProject();
            }
            // The totals are recalculated even when the window was cancelled.
            RefreshSums();
        }

        public void DifferenceToolStripButtonClick(object sender, EventArgs e)
        {
            // The diff window gets a translated title and the project's diff.
            DiffForm.ShowDiff(Foundation.Globalization.GetText("Diff.Title.Generated"), _currentProject.GetDiff());
        }

        private void FireUpdateInfoEvent()
        {
            // Like SaveEvent, this does nothing when no listener is attached.
            UpdateInfoEvent?.Invoke();
        }

        /// <summary>
        /// Updates the BOM and the grid in the same branch, so the two stay in step.
        /// </summary>
        private void InsertMaterial(Material insertionMaterial, Material material)
        {
            // When the insertion point is null or not in the BOM, the new line is appended at the
            // end instead of inserted.
            if (_currentProject.BOM.Materials.Contains(insertionMaterial))
            {
                // Inserts relative to the insertion material in both the BOM and the grid.
                _currentProject.BOM.InsertMaterial(insertionMaterial, material);
                BOMControl.InsertMaterial(insertionMaterial, material);
            }
            else
            {
                _currentProject.BOM.Add(material);
                BOMControl.AddMaterial(material);
            }

            // The insertion counts as a manual edit, which also applies server prices once.
            ManuallyModified(_currentProject);

            // The new line is selected, then line numbers are updated so it shows its final
            // number.
            BOMControl.SelectMaterial(material);
            BOMControl.UpdateLineNum();
        }

        /// <summary>
        /// Moves the selected line one step. Offset +1 comes from the down button and -1 from the
        /// up button.
        /// </summary>
        private void MoveMaterial(int offset)
        {
            Material selected = BOMControl.GetSelectedMaterial();

            if (selected == null)
            {
                return;
            }

            // The selection can hold a line that is no longer in the BOM's list. Moving it would
            // have no index to work from.
            if (!_currentProject.BOM.Materials.Contains(selected))
            {
                return;
            }

            // GetSafe gives no neighbour when index + offset is outside the list. In that case the
            // line goes to the end when moving down, or to the start when moving up. For example,
            // moving the first line (index 0) up with offset -1 calls MoveFirst.
            int index = _currentProject.BOM.Materials.IndexOfByRef(selected);
            Material neighbour = _currentProject.BOM.Materials.GetSafe(index + offset);

            if (neighbour != null)
            {
                // MoveTo is given the neighbour found at index + offset as its target.
                _currentProject.BOM.Materials.MoveTo(selected, neighbour);
            }
            else if (offset > 0)
            {
                _currentProject.BOM.Materials.MoveLast(selected);
            }
            else
            {
                _currentProject.BOM.Materials.MoveFirst(selected);
            }

            // The grid reorders from the BOM list, then renumbers, and then reselects the same
            // line so the user can keep moving it.
            BOMControl.UpdateOrder();
            BOMControl.UpdateLineNum();
            BOMControl.SelectMaterial(selected);
        }

        private void PaintUpChargeButtonClick(object sender, EventArgs e)
        {
            // GetPaintUpCharge returns an object that shows the upcharge breakdown itself.
            _currentProject.BOM.GetPaintUpCharge().Show();
        }

        private void ShippingMethodButtonClick(object sender, EventArgs e)
        {
            // The dialog opens on the current shipping method.
            var viewModel = new SelectChoiceViewModel<ShippingMethodEnum>
            {
                Title = "Select Shipping Method",
                Message = "Please select the shipping method : ",
                SelectedValue = _currentProject.BOM.ShippingMethod,
            };

            foreach (var data in ShippingMethodHelper.GetChoices())
            {
                // Each choice pair from ShippingMethodHelper becomes one dialog item.
                viewModel.AddItem(data.Item1, data.Item2);
            }

            // On cancel the shipping method and the UI stay unchanged.
            if (!UIService.OpenWindow(viewModel, asDialog: true))
            {
                return;
            }

            // The method is stored before UpdateUI runs, because UpdateUI reads it to enable
            // freight editing and requests.
            _currentProject.BOM.ShippingMethod = viewModel.SelectedValue;
            // RefreshSums runs first so that UpdateFreight can zero freight for customer pickup
            // before the controls are re-enabled.
            RefreshSums();
            UpdateUI();
        }

        public void PreviewPricingProductLineToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // The product line reports follow the usual check and save before the report.
            MoMoneyReport.Preview(_currentProject, "BOMPricingProductLine.frx");
        }
        public void PreviewPricingSummaryToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            // The first flag selects the report with prices; the second selects preview rather
            // than print. This path does not save the form first.
            PreviewPricingSummaryCommand command = new PreviewPricingSummaryCommand(_currentProject, true, true);
            // Each summary command is logged under its own method name before it runs.
            MoDrawSession2.LogMethod("BOM.PreviewPricingSummary");
            command.Execute();
        }

        public void PreviewPricingSummaryWoPricesToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            PreviewPricingSummaryCommand command = new PreviewPricingSummaryCommand(_currentProject, false, true);
            // Without prices, preview: both flags false and true, again without saving the form.
            MoDrawSession2.LogMethod("BOM.PreviewPricingSummaryWOPrice");
            command.Execute();
        }
        public void PreviewPricingSystemToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // The project runs the pricing system preview itself. This handler only checks and
            // saves.
            _currentProject.PreviewPricingSystem();
        }
        public void PreviewSafeRakOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // The options report is named by its file, like the other MoMoney reports.
            MoMoneyReport.Preview(_currentProject, "SAFERAKOptions.frx");
        }

        public void PrintPricingProductLineToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            MoMoneyReport.Print(_currentProject, "BOMPricingProductLine.frx");
        }
        public void PrintPricingSummaryToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            // Prints the summary with prices. The second flag false selects print rather than
            // preview.
            PreviewPricingSummaryCommand command = new PreviewPricingSummaryCommand(_currentProject, true, false);
            MoDrawSession2.LogMethod("BOM.PrintPricingSummary");
            command.Execute();
        }

        public void PrintPricingSummaryWoPricesToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            PreviewPricingSummaryCommand command = new PreviewPricingSummaryCommand(_currentProject, false, false);
            // Prints the summary without prices, with no save first.
            MoDrawSession2.LogMethod("BOM.PrintPricingSummaryWOPrice");
            command.Execute();
        }
        public void PrintPricingSystemToolStripMenuItemClick(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // Printing goes through the project, like the preview above.
            _currentProject.PrintPricingSystem();
        }

        public void PrintSafeRakOptionsToolStripMenuItem_Click(object sender, EventArgs e)
        {
            if (!CanPrintQuote()) { return; }
            if (!_projectForm.SaveData()) { return; }
            // Prints the same options report that the preview above shows.
            MoMoneyReport.Print(_currentProject, "SAFERAKOptions.frx");
        }

        private void RebuildQuote(bool clearAll)
        {
            // Refresh user colors
            if (MoClientAccess.HasColorManagement)
            {
                ColorListService.Instance.Reload();
            }
            
            // The list price is read before the lines are cleared, because clearing would change
            // it. Calculate receives the total from before the rebuild.
            float previousListPrice = _currentProject.BOM.TotalListPrice;

            // clearAll removes every line, including manual ones. Otherwise only ClearDefault
            // runs, leaving the lines it does not clear.
            if (clearAll)
            {
                // Clear removes every line, including added lines and comments.
                _currentProject.BOM.Materials.Clear();
            }
            else
            {
                // ClearDefault is used for a keep-and-rebuild, and for every automatic rebuild,
                // since AutoRebuild passes false.
                _currentProject.BOM.Materials.ClearDefault();
            }
            
            // The calculation adds the newly generated lines to the list left by the clearing
            // step.
            Calculate(previousListPrice);
            // Line numbers are renumbered from 1 and duplicate lines merged only after the
            // calculation has added the new lines.
            _currentProject.BOM.Materials.ConfigureLineNum(1, false);
            _currentProject.BOM.Materials.Merge();
            // UpdateProject runs last, after the lines have been renumbered and merged.
            _currentProject.UpdateProject();
        }

        /// <summary>
        /// This is the common handler for edits to the summary values. It writes them to the BOM
        /// and recomputes the totals, unless a refresh is already running.
        /// </summary>
        private void RefreshBottomInfos()
        {
            if (!_initialized) { return; }

            if (!_refreshEnabled) { return; }

            // Saving first means RefreshSums computes the totals with the value the user just
            // typed.
            SaveData();
            RefreshSums();
        }

        public void ToolStripAddClick(object sender, EventArgs e)
        {
            // A manually added line is marked Custom and Added, so deleting it removes it rather
            // than marking it deleted.
            var material = new Material
            {
                SystemName = "+",
                Custom = true,
                State = Material.StateEnum.Added,
                Count = 1,
            };

            // The line goes into the BOM before ManuallyModified and the grid, so both see it.
            _currentProject.BOM.Add(material);

            ManuallyModified(_currentProject);

            // Added at the end of the grid, then selected and numbered like an inserted line.
            BOMControl.AddMaterial(material);
            BOMControl.SelectMaterial(material);
            BOMControl.UpdateLineNum();
        }

        public void ToolStripChangeProductClick(object sender, EventArgs e)
        {
            // The product change is done entirely by the grid on its selected line.
            BOMControl.ChangeProductForSelectedMaterial();
        }

        public void ToolStripFindClick(object sender, EventArgs e)
        {
            // Also reached with Ctrl+F through ProcessCmdKey.
            BOMControl.FindAndSelectQuoteLine();
        }

        protected override bool ProcessCmdKey(ref Message msg, Keys keyData)
        {
            // Ctrl+F is handled here, so it opens the quote line search before child controls get
            // the key. Returning true stops further processing.
            if (keyData == (Keys.Control | Keys.F))
            {
                // Any other key goes on to the base class unchanged.
                ToolStripFindClick(this, EventArgs.Empty);
                return true;
            }

            return base.ProcessCmdKey(ref msg, keyData);
        }

        public void ToolStripButtonRemove_Click(object sender, EventArgs e)
        {
            var selectedMaterials = BOMControl.GetSelectedMaterials();

            if (selectedMaterials.Count == 0) { return; }

            // One confirmation covers all selected lines, whatever their count.
            if (!Platform.YesNo(Foundation.Globalization.GetText("Message.DeleteThisItemYesNo")))
            {
                return;
            }

            // Unlike ToolStripDeleteClick, this removes every selected line from the BOM, whatever
            // its state, so Undelete cannot bring any of them back.
            foreach (var material in selectedMaterials)
            {
                // Each line leaves both the BOM and the grid in the same step.
                _currentProject.BOM.Materials.RemoveMaterial(material);
                BOMControl.Remove(material);
            }

            // Removal counts as a manual edit, then line numbers and totals follow.
            ManuallyModified(_currentProject);
            BOMControl.UpdateLineNum();
            RefreshSums();
        }

        public void ToolStripDeleteClick(object sender, EventArgs e)
        {
            var selectedMaterials = BOMControl.GetSelectedMaterials();

            if (selectedMaterials.Count == 0) { return; }

            // Uses the same confirmation text as ToolStripButtonRemove_Click.
            if (!Platform.YesNo(Foundation.Globalization.GetText("Message.DeleteThisItemYesNo")))
            {
                return;
            }

            foreach (var material in selectedMaterials)
            {
                // Lines added by hand and comments have no original to return to, so they are
                // removed outright. Other lines are only marked deleted and stay in the list,
                // which lets Undelete restore their OriginalState.
                if (material.State == Material.StateEnum.Added || material.IsComment)
                {
                    _currentProject.BOM.Materials.RemoveMaterial(material);
                    BOMControl.Remove(material);
                }
                else
                {
                    // A marked line stays in the grid and is redrawn with its new state.
                    material.MarkDeleted();
                    BOMControl.UpdateMaterial(material, false);
                }
            }
            // The grid is refreshed once after the loop rather than for every line.
            BOMControl.RefreshMaterials();
            ManuallyModified(_currentProject);
            BOMControl.UpdateLineNum();
            RefreshSums();
        }

        public void ToolStripColorClick(object sender, EventArgs e)
        {
            // Only painted lines take part in the rest of this method. Other selected lines are
            // left as they are.
            var selectedMaterials = BOMControl.GetSelectedMaterials();

            // Skip color update if no materials are selected
            if (selectedMaterials.Count == 0) { return; }

            // Filter for painted materials only
            var paintedMaterials = selectedMaterials.Where(m => m.Painted).ToList();
            
            // Skip color update if no painted materials are selected
            if (paintedMaterials.Count == 0) 
            {
                // Shown only when lines were selected but none of them is painted.
                Platform.ShowInformation("No painted materials selected.");
                return; 
            }

            // Get unique color IDs from all painted materials
            var uniqueColorListIds = paintedMaterials.Select(m => m.ColorListId).Distinct().ToList();
            // The first painted line's color is shown as the current value. With mixed colors, the
            // dialog opens on that line's color.
            var currentColor = paintedMaterials.First().GetColor();

            // Open the color selection form with the list of current color list IDs
            var viewModel = new SelectColorViewModel(colorListIds: uniqueColorListIds, currentColorText: currentColor ?? "FOLLOW", allowNoSelection: true)
            {
                Title = "Change Color",
                Message = $"Select a color for {paintedMaterials.Count} item(s):",
            };
            
            // Show message if color lists don't share the same colors
            if (viewModel.HasNoColor && uniqueColorListIds.Count > 1)
            {
                // This is only a notice. The dialog still opens afterwards.
                Platform.ShowInformation(Foundation.Globalization.GetText("Message.Color.NoCommonColor"));
            }

            // Open the window and stop if the user cancels
            if (!UIService.OpenWindow(viewModel, asDialog: true))
            {
                return;
            }

            // Update the color for painted materials
            foreach (var material in paintedMaterials)
            {
                // Check is color is valid for material
                if (material.ColorListId > 0 && viewModel.SelectedValue != "FOLLOW")
                {
                    (bool isValid, string recognizedColor) = ColorListService.Instance.ValidateColor(material.ColorListId, viewModel.SelectedValue);
                    // A rejected line keeps its color, state and Custom flag. The loop goes on to
                    // the next line.
                    if (!isValid)
                    {
                        UIService.ShowWarning($"Color '{recognizedColor}' is not valid for product '{material.Product}'.");
                        continue;
                    }
                }
                
                // "FOLLOW" is stored on the line as an empty color.
                material.Color = viewModel.SelectedValue == "FOLLOW" ? "" : viewModel.SelectedValue;

                // Only Original lines become Modified. Added or Deleted lines keep their state.
                if (material.State == Material.StateEnum.Original)
                {
                    material.State = Material.StateEnum.Modified;
                }

                // Every recolored line is marked Custom, whatever its state.
                material.Custom = true;
            }

            // Refresh the UI
            foreach (var material in paintedMaterials)
            {
                // The grid row of every painted line is redrawn, including lines skipped as
                // invalid.
                BOMControl.UpdateMaterial(material, false);
            }
            // A single full refresh and one manual-edit mark follow the per-row updates.
            BOMControl.RefreshMaterials();
            ManuallyModified(_currentProject);
            RefreshSums();
        }

        private void ProjectColorButtonClick(object sender, EventArgs e)
        {
            // The dialog opens on the current project color, or "FOLLOW" when none is set.
            var viewModel = new SelectColorViewModel(
                colorListIds: new List<int> { 0 }, 
                currentColorText: _currentProject.BOM.ProjectColor ?? "FOLLOW",
                allowNoSelection: true
            )
            {
                Title = "Select Project Color",
                Message = "Select the default color for this project:"
            };

            if (!UIService.OpenWindow(viewModel, asDialog: true))
            {
                return;
            }

            // The project color is stored as the dialog returned it, including "FOLLOW". The grid
            // is refreshed because lines can display the project color.
            _currentProject.BOM.ProjectColor = viewModel.SelectedValue;
            // The button text is updated from the new value before the grid redraws.
            UpdateProjectColorDisplay();
            BOMControl.RefreshProject();
            ManuallyModified(_currentProject);
            RefreshSums();
        }

        private void UpdateProjectColorDisplay()
        {
            // A missing project, BOM or color shows as "FOLLOW".
            string colorText = _currentProject?.BOM?.ProjectColor ?? "FOLLOW";
            ProjectColorButton.Text = colorText;
            ProjectColorButton.ToolTipText = "Project Color: " + colorText;
        }

        public void ToolStripDownClick(object sender, EventArgs e)
        {
            // Moves the selected line one step toward the end.
            MoveMaterial(+1);
        }

        public void ToolStripInsertClick(object sender, EventArgs e)
        {
            // The new line takes the selected line's system name, or "+" when nothing is selected.
            var selectedMaterial = BOMControl.GetSelectedMaterial();

            var material = new Material
            {
                SystemName = (selectedMaterial != null) ? selectedMaterial.SystemName : "+",
                State = Material.StateEnum.Added,
                Custom = true,
                Count = 1
            };
            // The selection is read again here as the insertion point. InsertMaterial appends when
            // it is null.
            InsertMaterial(BOMControl.GetSelectedMaterial(), material);
        }

        public void ToolStripUpClick(object sender, EventArgs e)
        {
            MoveMaterial(-1);
        }

        private void ValFixedCosts_ValueChanged()
        {
            // Each editable summary value uses the same handler path, so a change to any of them
            // saves all five before recalculating.
            RefreshBottomInfos();
        }

        private void StorageFeesValue_ValueChanged()
        {
            RefreshBottomInfos();
        }

        private void ValHourlyRate_ValueChanged()
        {
            RefreshBottomInfos();
        }

        private void ValProfit_ValueChanged()
        {
            RefreshBottomInfos();
        }

        private void ValTransport_ValueChanged()
        {
            // Despite its name, this handler is wired to FreightValue.
            RefreshBottomInfos();
        }

        public void ExportPricingPerSystemClick(object sender, EventArgs e)
        {
            // The per-system export is refused without print permission, like the reports.
            if (!CanPrintQuote()) { return; }
            // The eight header titles must stay in the same order as the eight values built for
            // each item.
            ExcelExport.Export(MoMoneySystemsData.FromProject(_currentProject),
                new string[]
                {
                    "System", "Weight", "List Price", "Net Price", "Discount", "Discounted Price", "Steel Surcharge", "Total"
                },
                item =>
                {
                    // Each value carries its own Excel number format string.
                    return new[]
                    {
                        ExcelExport.NewValue(item.SystemName),
                        ExcelExport.NewValue(item.Weight, "$ ###,###,##0"),
                        ExcelExport.NewValue(item.ListPrice, "$ ###,###,##0.00"),
                        ExcelExport.NewValue(item.NetPrice, "$ ###,###,##0.00"),
                        ExcelExport.NewValue(item.Discount, @"#0\.00%"),
                        ExcelExport.NewValue(item.DiscountedPrice, "$ ###,###,##0.00"),
                        ExcelExport.NewValue(item.SteelSurcharge, "$ ###,###,##0.00"),
                        ExcelExport.NewValue(item.Total, "$ ###,###,##0.00"),
                    };
                });
        }

        private bool CanPrintQuote()
        {
            // Each print check also sets the project title from its stage name, or an empty title
            // when the stage name is null, even when printing is then refused.
            _currentProject.SetTitle(_currentProject?.StageName ?? "");

            (bool canAccess, string message) = MoClientAccess.CanPrintQuotes();
            // The caller stops when this returns false, after the error below has been shown.
            if (canAccess)
            {
                return true;
            }

            // The message comes from the same permission check that refused the print.
            UIService.ShowError(message);
            return false;
        }

        /// <summary>
        /// Server prices are applied first, at most once, so the project is flagged as manually
        /// modified on current prices.
        /// </summary>
        public void ManuallyModified(Project project)
        {
            UpdatePrices();
            // The project records the manual change only after the server prices have been
            // applied.
            project.ManuallyModified();
        }

        private void UpdatePrices()
        {
            // Server prices are applied at most once for the life of this control. Later manual
            // edits do not fetch them again.
            if (_updatedPrice) { return; }

            // A local callback used only by this method. It updates prices and nothing else.
            void Update(Material material, Material latestMaterial)
            {
                // BOM.CanUpdate decides which pairs of lines are skipped.
                if (!BOM.CanUpdate(material, latestMaterial)) { return; }

                // The price is replaced only when it differs by more than 0.001. For example,
                // 10.0004 against 10.0 is left alone, but 10.01 is replaced. This avoids redrawing
                // rows for float noise.
                if (!material.Price.AlmostEqualsTo(latestMaterial.Price, 0.001f))
                {
                    material.Price = latestMaterial.Price;
                    // Only rows whose price changed are redrawn.
                    BOMControl.UpdateMaterial(material);
                }
            }

            _currentProject.BOM.UpdateMaterialFromServer(Update);
            // Set only after the update returns. If it throws, the next call tries again.
            _updatedPrice = true;
        }

        internal void GSA2ConfigureClick(object sender, EventArgs e)
        {
            // A new module is made for each click, so no GSA state is kept between clicks.
            GSA2Module module = new GSA2Module(_currentProject);
            module.Edit();
        }

        internal void GSA2DealerCopyClick(object sender, EventArgs e)
        {
            GSA2Module module = new GSA2Module(_currentProject);
            // Dealer and customer reports are previews made by the module for this project.
            module.PreviewDealerReport();
        }

        internal void GSA2CustomerCopyClick(object sender, EventArgs e)
        {
            GSA2Module module = new GSA2Module(_currentProject);
            // Unlike the reports above, the GSA previews do not save the form or check print
            // permission.
            module.PreviewCustomerReport();
        }
    }
}
