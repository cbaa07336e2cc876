/*
 * Copies every editable control back into the bound Project, the inverse of LoadData; callers run
 * it before any step that reloads the controls from the project.
 */
using Foundation.Windows;
using Tortatia.MoMoney;
using System.Data;

using Utils.Core;

namespace Tortatia.MoDraw.Main
{
    public partial class ProjectUI
    {
        public void SaveData()
        {
            Project.Name = projectNameTextBox.Text;
            Project.Lead = leadTextBox.Text;
            Project.AutoID = autoIDTextBox.Text;
            Project.Client = clientTextBox.Text;
            Project.Address = addressTextBox.Text;
            Project.City = cityTextBox.Text;
            Project.Country = countryComboBox.GetValue<string>();
            Project.State = stateComboBox.GetValue<string>();
            Project.ZIP = zipTextBox.Text;
            Project.Market = marketComboBox.GetValue<string>();
            // Success and seismic zone are read as integers, while the other combos return string
            // codes.
            Project.Success = successComboBox.GetValue<int>();
            Project.Salesperson = salespersonTextBox.Text;
            Project.AMDPO = amdPOTextBox.Text;
            Project.SetCulture(languageComboBox.GetValue<string>());
            Project.SeismicZone.Value = seismicZoneComboBox.GetValue<int>();
            Project.SetDiscountLevel(discountComboBox.GetValue<string>());
            Project.Description = descriptionTextBox.Text;
            Project.Notes = notesTextBox.Text;
            // The requested delivery and expiration dates are not written back; those pickers only
            // display values taken from Project.
            Project.DateCreated.Value = createdDate.Value;
            Project.DateModified.Value = lastModifiedDate.Value;
            Project.DateOrdered = estimateOrderDate.Value;
            Project.DateShipped = expeditionShipDate.Value;
            Project.PlannedShipDate = plannedShipDate.Value;
            Project.PlannedShipDateExpiry = plannedShipDateExpiry.Value;
        }

    }
}
