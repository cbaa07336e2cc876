/*
 * Binds a Project to the editing controls of ProjectUI. Initialize stores the project, fills every
 * choice list, wires country-to-state filtering, refreshes lead info and then calls LoadData.
 * LoadData pushes project values into the controls and SaveData pulls them back; the lead buttons
 * save first, change the project, then reload. Country and state changes recompute the default
 * seismic zone and discount. Seismic-zone changes raise RebuildEvent, while language and discount
 * changes raise RefreshEvent.
 */
using Foundation;
using Foundation.Windows;
using Tortatia.MoClient;
using Tortatia.MoMoney;
using System;
using System.Data;
using System.Linq;
using System.Windows.Forms;
using Utils.Core;
using Utils.UI;

namespace Tortatia.MoDraw.Main
{
    public partial class ProjectUI : UserControl
    {
        /// <summary>
        /// Signature for RebuildEvent, raised when the seismic zone selection changes.
        /// </summary>
        public delegate void RebuildEventHandler();

        /// <summary>
        /// Signature for RefreshEvent, raised when the language or discount selection changes.
        /// </summary>
        public delegate void RefreshEventHandler();

        /// <summary>
        /// Set by Initialize and null until then, so LoadData, SaveData and UpdateUI all
        /// dereference it and must not run before Initialize.
        /// </summary>
        protected Project Project;

        public ProjectUI()
        {
            InitializeComponent();
        }

        public void Initialize(Project project)
        {
            Project = project;

            // Choice lists are filled before LoadData so that the SetValue calls there have
            // entries to select.
            MoDrawMain.Instance.MarketEnums.Initialize(marketComboBox);
            InitializeCountries();
            InitializeStates();
            MoDrawMain.Instance.SuccessEnums.InitializeNum(successComboBox);
            MoDrawMain.Instance.CultureEnums.Initialize(languageComboBox);
            seismicZoneComboBox.SetChoices(SeismicZone.GetChoices());
            discountComboBox.SetChoices(DiscountInfo.GetChoices());
            // For users without full discount access the whole discount row is hidden, label
            // included, yet LoadData and SaveData still read and write the combo.
            discountComboBox.Visible = MoClientAccess.AllDiscountLevel();
            discountLabel.Visible = MoClientAccess.AllDiscountLevel();

            // Hooked after the initial fill, so from here on each country DataChanged rebuilds the
            // state list for the newly selected country.
            InitializeInteraction();

            Project.UpdateLeadInfo();
            LoadData();
        }
        public void UpdateUI()
        {
            // Each control is enabled only when the current user may edit the document; the
            // planned ship dates use their own permission instead.
            leadButton.Enabled = MoClientAccess.CanEditDocument();
            resetLeadButton.Enabled = MoClientAccess.CanEditDocument();
            projectNameTextBox.Enabled = MoClientAccess.CanEditDocument();

            leadTextBox.Enabled = MoClientAccess.CanEditDocument();
            autoIDTextBox.Enabled = MoClientAccess.CanEditDocument();
            clientTextBox.Enabled = MoClientAccess.CanEditDocument();
            addressTextBox.Enabled = MoClientAccess.CanEditDocument();
            cityTextBox.Enabled = MoClientAccess.CanEditDocument();
            countryComboBox.Enabled = MoClientAccess.CanEditDocument();
            stateComboBox.Enabled = MoClientAccess.CanEditDocument();
            zipTextBox.Enabled = MoClientAccess.CanEditDocument();
            marketComboBox.Enabled = MoClientAccess.CanEditDocument();
            successComboBox.Enabled = MoClientAccess.CanEditDocument();
            salespersonTextBox.Enabled = MoClientAccess.CanEditDocument();
            amdPOTextBox.Enabled = MoClientAccess.CanEditDocument();
            languageComboBox.Enabled = MoClientAccess.CanEditDocument();
            seismicZoneComboBox.Enabled = MoClientAccess.CanEditDocument();
            discountComboBox.Enabled = MoClientAccess.CanEditDocument();
            descriptionTextBox.Enabled = MoClientAccess.CanEditDocument();
            notesTextBox.Enabled = MoClientAccess.CanEditDocument();
            createdDate.Enabled = MoClientAccess.CanEditDocument();
            lastModifiedDate.Enabled = MoClientAccess.CanEditDocument();
            expirationDate.Enabled = MoClientAccess.CanEditDocument();
            createdDate.Enabled = MoClientAccess.CanEditDocument();
            lastModifiedDate.Enabled = MoClientAccess.CanEditDocument();
            estimateOrderDate.Enabled = MoClientAccess.CanEditDocument();
            expeditionShipDate.Enabled = MoClientAccess.CanEditDocument();
            expirationDate.Enabled = MoClientAccess.CanEditDocument();
            plannedShipDate.Enabled = MoClientAccess.CanEditPlannedShipDate();
            plannedShipDateExpiry.Enabled = MoClientAccess.CanEditPlannedShipDate();

            // A disabled group box disables every child, so when a lead exists the client,
            // address, market and success fields stay locked even for users who may edit.
            monetGroupBox.Enabled = !Project.LeadExists();
        }

        public void LoadData()
        {
            Country country = Country.FromCode(Project.Country);
            // Makes sure the project's country is among the choices so that SetValue below can
            // select it.
            countryComboBox.EnsureChoice(new Choice(country.Code, country.Description));

            projectNameTextBox.Text = Project.Name;
            leadTextBox.Text = Project.Lead;
            autoIDTextBox.Text = Project.AutoID;
            clientTextBox.Text = Project.Client;
            addressTextBox.Text = Project.Address;
            cityTextBox.Text = Project.City;
            countryComboBox.SetValue(Project.Country);
            stateComboBox.SetValue(Project.State);
            zipTextBox.Text = Project.ZIP;
            // Goes through SetDateTimePicker because the requested delivery date may be absent;
            // the other pickers below take their values directly.
            SetDateTimePicker(requestedDeliveryDate, Project.RequestedDeliveryDate);
            marketComboBox.SetValue(Project.Market);
            successComboBox.SetValue(Project.Success);
            salespersonTextBox.Text = Project.Salesperson;
            amdPOTextBox.Text = Project.AMDPO;
            languageComboBox.SetValue(Project.Culture);
            seismicZoneComboBox.SetValue(Project.SeismicZone.Value);
            discountComboBox.SetValue(Project.GetDiscountLevel());
            descriptionTextBox.Text = Project.Description;
            notesTextBox.Text = Project.Notes;
            createdDate.Checked = true;
            lastModifiedDate.Checked = true;
            expirationDate.Checked = true;
            createdDate.Value = Project.DateCreated.Value;
            // Only the calendar date is shown, so a modification at 14:30 on a given day displays
            // as that day and the time of day is dropped.
            lastModifiedDate.Value = Project.DateModified.Value.Date;
            estimateOrderDate.Value = Project.DateOrdered;
            expeditionShipDate.Value = Project.DateShipped;
            expirationDate.Value = Project.GetExpirationDate();
            plannedShipDate.Value = Project.PlannedShipDate;
            plannedShipDate.UpdateState();
            plannedShipDateExpiry.Value = Project.PlannedShipDateExpiry;
            plannedShipDateExpiry.UpdateState();

            // Repeated here so that a reload after linking or resetting a lead immediately locks
            // or unlocks the client group.
            monetGroupBox.Enabled = !Project.LeadExists();
        }

        public void UpdateInfos()
        {
            // Refreshes only the created, modified and expiration dates, leaving every other
            // control, and any unsaved edits in them, untouched.
            createdDate.Checked = true;
            lastModifiedDate.Checked = true;
            expirationDate.Checked = true;
            createdDate.Value = Project.DateCreated.Value;
            lastModifiedDate.Value = Project.DateModified.Value.Date;
            expirationDate.Value = Project.GetExpirationDate();
        }

        #region Event Handling

        private void CountryComboBoxDataChanged()
        {
            SetRegionalInfos();
        }

        private void DiscountComboBoxDataChanged()
        {
            FireRefreshEvent();
        }

        private void FireRebuildEvent()
        {
            // The null-conditional call means raising the event with no subscribers does nothing.
            RebuildEvent?.Invoke();
        }

        private void FireRefreshEvent()
        {
            RefreshEvent?.Invoke();
        }

        private void InitializeCountries()
        {
            countryComboBox.SetChoices(Country.GetChoices());
        }

        private void InitializeInteraction()
        {
            // Adds a second handler to the same event that the designer already bound to
            // CountryComboBoxDataChanged.
            countryComboBox.DataChanged += InitializeStates;
        }

        private void InitializeStates()
        {
            // States are matched to the country by exact code; a country with no entries in
            // ProvinceState.All yields an empty state list.
            string country = countryComboBox.GetValue<string>();

            var choices =
                ProvinceState.All
                    .Where(x => x.Country == country)
                    .Select(x => new Choice(x.Code, x.Description))
                    .ToList();

            stateComboBox.SetChoices(choices);
        }

        private void LanguageComboBoxDataChanged()
        {
            FireRefreshEvent();
        }

        private void LeadButtonClick(object sender, EventArgs e)
        {
            // An empty or null result means no lead was chosen, so nothing is saved or changed.
            string easylinxProject = Project.ShowLeadForm();

            if (string.IsNullOrEmpty(easylinxProject))
            {
                return;
            }

            // Control values are saved first because LoadData below overwrites every control from
            // Project, which would otherwise discard unsaved edits.
            SaveData();
            Project.Lead = easylinxProject;
            Project.UpdateLeadInfo();
            LoadData();
        }

        private void ResetLeadButtonClick(object sender, EventArgs e)
        {
            // Same save-then-reload order as LeadButtonClick, so edits made before the reset
            // survive it.
            SaveData();
            Project.ResetOpportunity();
            LoadData();
        }

        private void SeismicZoneComboBoxDataChanged()
        {
            FireRebuildEvent();
        }

        private void SetDefaultDiscountLevel()
        {
            string country = countryComboBox.GetValue<string>();
            string state = stateComboBox.GetValue<string>();

            var discount = DiscountInfo.GetDiscount(country, state);

            // Get list of choices given the current sales discount selected
            discountComboBox.SetChoices(DiscountInfo.GetChoices(discount));
            // SetChoices runs first so that discount.Code is among the entries when it is selected
            // here.
            discountComboBox.SetValue(discount.Code);
        }

        private void SetDefaultSeismicZone()
        {
            string country = countryComboBox.GetValue<string>();
            string state = stateComboBox.GetValue<string>();

            // Assigns the default zone for the selected country and state, replacing any zone the
            // user had picked.
            seismicZoneComboBox.Value = MoDrawMain.Instance.GetDefaultSeismicZone(country, state);
        }

        private void SetRegionalInfos()
        {
            // Called on both country and state changes, so a country change recomputes both
            // defaults using whatever state is selected at that moment.
            SetDefaultSeismicZone();
            SetDefaultDiscountLevel();
        }

        private void StateComboBoxDataChanged()
        {
            SetRegionalInfos();
        }

        private void SetDateTimePicker(DateTimePicker dateTimePicker, DateTime? date)
        {
            // With no date the format becomes a single space so the picker shows blank text; Value
            // itself keeps whatever it held before.
            if (!date.HasValue)
            {
                dateTimePicker.Format = DateTimePickerFormat.Custom;
                dateTimePicker.CustomFormat = " "; // Can't be Empty because Text property is the writted format

                return;
            }
            else
            {
                // Format is set back to Short here because an earlier call with a null date may
                // have left the blank custom format in place.
                dateTimePicker.Value = date.Value;
                dateTimePicker.Format = DateTimePickerFormat.Short;
            }
        }
        #endregion Event Handling
    }
}
