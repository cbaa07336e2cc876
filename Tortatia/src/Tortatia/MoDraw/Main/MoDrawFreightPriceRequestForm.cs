using System.Windows.Forms;
using Tortatia.MoClient;

namespace Tortatia.MoDraw.Main
{
    /// <summary>
    /// Asks for the delivery of a freight price request (address, contact, delivery conditions,
    /// notes) and sends it to the freight service.
    /// </summary>
    public class MoDrawFreightPriceRequestForm : Form
    {
        private readonly TextBox contactTextBox = new TextBox { Width = 260 };
        private readonly TextBox addressTextBox = new TextBox { Width = 260 };
        private readonly TextBox cityTextBox = new TextBox { Width = 260 };
        private readonly TextBox stateTextBox = new TextBox { Width = 260 };
        private readonly TextBox zipTextBox = new TextBox { Width = 260 };
        private readonly TextBox countryTextBox = new TextBox { Width = 260 };
        private readonly CheckBox tailgateCheckBox = new CheckBox { Text = "Tailgate", AutoSize = true };
        private readonly CheckBox residentialCheckBox = new CheckBox { Text = "Residential address", AutoSize = true };
        private readonly CheckBox specialDeliveryCheckBox = new CheckBox { Text = "Special delivery", AutoSize = true };
        private readonly CheckBox securedAccessCheckBox = new CheckBox { Text = "Secured access", AutoSize = true };
        private readonly CheckBox smallTruckCheckBox = new CheckBox { Text = "Small truck", AutoSize = true };
        private readonly CheckBox outsideOfficeHoursCheckBox = new CheckBox { Text = "Outside office hours", AutoSize = true };
        private readonly TextBox notesTextBox = new TextBox { Width = 260, Height = 60, Multiline = true };
        private Project project;
        private FreightRequest request;

        public MoDrawFreightPriceRequestForm()
        {
            Text = "Freight Price Request";
            StartPosition = FormStartPosition.CenterParent;
            FormBorderStyle = FormBorderStyle.FixedDialog;
            MaximizeBox = false;
            MinimizeBox = false;
            AutoSize = true;
            AutoSizeMode = AutoSizeMode.GrowAndShrink;

            var layout = new TableLayoutPanel { Dock = DockStyle.Fill, AutoSize = true, ColumnCount = 2, Padding = new Padding(12) };
            int row = 0;
            // Rows follow this order: the six text boxes take rows 0-5, then the check boxes,
            // notes and buttons. row always points to the next free row.
            foreach (var (label, box) in new (string, Control)[] { ("Contact", contactTextBox), ("Address", addressTextBox), ("City", cityTextBox), ("State", stateTextBox), ("ZIP", zipTextBox), ("Country", countryTextBox) })
            {
                layout.Controls.Add(new Label { Text = label + ":", AutoSize = true, Anchor = AnchorStyles.Left }, 0, row);
                layout.Controls.Add(box, 1, row++);
            }
            foreach (var box in new[] { tailgateCheckBox, residentialCheckBox, specialDeliveryCheckBox, securedAccessCheckBox, smallTruckCheckBox, outsideOfficeHoursCheckBox })
            {
                // The check boxes carry their own text, so column 0 stays empty on these rows.
                layout.Controls.Add(box, 1, row++);
            }
            layout.Controls.Add(new Label { Text = "Notes:", AutoSize = true }, 0, row);
            layout.Controls.Add(notesTextBox, 1, row++);
            // Send has no DialogResult. The dialog closes only when the request is accepted by the
            // service.
            var send = new Button { Text = "Send", AutoSize = true };
            var cancel = new Button { Text = "Cancel", DialogResult = DialogResult.Cancel, AutoSize = true };
            layout.Controls.Add(send, 0, row);
            layout.Controls.Add(cancel, 1, row);
            Controls.Add(layout);
            CancelButton = cancel;

            send.Click += (sender, args) => Send();
        }

        /// <summary>
        /// Must be called before Send, which writes into this request and reads the project's name.
        /// </summary>
        public void Initialize(Project project, FreightRequest request)
        {
            this.project = project;
            this.request = request;
            contactTextBox.Text = request.Contact;
            addressTextBox.Text = request.Address;
            cityTextBox.Text = request.City;
            stateTextBox.Text = request.State;
            zipTextBox.Text = request.Zip;
            countryTextBox.Text = request.Country;
            // A flag that was never set (null) shows unticked.
            tailgateCheckBox.Checked = request.Tailgate ?? false;
            residentialCheckBox.Checked = request.ResidentialAddress ?? false;
            specialDeliveryCheckBox.Checked = request.SpecialDelivery ?? false;
            securedAccessCheckBox.Checked = request.SecuredAccess ?? false;
            smallTruckCheckBox.Checked = request.SmallTruck ?? false;
            outsideOfficeHoursCheckBox.Checked = request.OutsideOfficeHours ?? false;
            notesTextBox.Text = request.CustomerNotes;
        }

        private void Send()
        {
            // The request is updated before sending. If the send fails, the caller's request still
            // holds the edited values.
            request.Contact = contactTextBox.Text;
            request.Address = addressTextBox.Text;
            request.City = cityTextBox.Text;
            request.State = stateTextBox.Text;
            request.Zip = zipTextBox.Text;
            request.Country = countryTextBox.Text;
            // After a send the flags are never null; untouched ones become false.
            request.Tailgate = tailgateCheckBox.Checked;
            request.ResidentialAddress = residentialCheckBox.Checked;
            request.SpecialDelivery = specialDeliveryCheckBox.Checked;
            request.SecuredAccess = securedAccessCheckBox.Checked;
            request.SmallTruck = smallTruckCheckBox.Checked;
            request.OutsideOfficeHours = outsideOfficeHoursCheckBox.Checked;
            request.CustomerNotes = notesTextBox.Text;

            // With project "P1", the mail is titled "Freight request - P1". Its body gives the
            // project, opportunity and weight, then the address, the city line and the country,
            // then the notes. A null value appears as empty text.
            var message = new EmailMessage
            {
                Subject = "Freight request - " + project.Name,
                Message = $"Project: {project.Name}\nOpportunity: {request.OpportunityId}\nWeight: {request.Weight}\n{request.Address}\n{request.City} {request.State} {request.Zip}\n{request.Country}\n\n{request.CustomerNotes}",
            };
            // On failure the dialog stays open, so the user can send again or cancel.
            if (MoClientProxy.Instance.AddFreightRequest(request, message))
            {
                Foundation.Windows.Platform.ShowInformation($"The freight request has been sent.\n\n{FreightRequestService.GetResponseDelayMessage()}");
                DialogResult = DialogResult.OK;
            }
        }
    }
}
