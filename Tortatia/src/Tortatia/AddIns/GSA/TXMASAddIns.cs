/*
 * Exposes the GSA configuration form and report previews as one shared add-in object that works on
 * the project held by MoDrawMain.
 */
using Utils.RegistryOptions;
using Tortatia.MoDraw.Main;

namespace Tortatia.AddIns.GSA
{
    public class TXMASAddIns
    {
        /// <summary>
        /// The private constructor leaves this field as the only instance.
        /// </summary>
        public static readonly TXMASAddIns Instance = new TXMASAddIns();

        private TXMASAddIns()
        {
        }

        /// <summary>
        /// Opens the same configuration form as the GSA add-in.
        /// </summary>
        public RegistryOptions Configure(RegistryOptions options)
        {
            var form = new GSAForm();
            form.Initialize(options);
            form.ShowDialog();
            // Returns the same options object it was given, after the modal form closes.
            return options;
        }

        public void PreviewCustomerCopy()
        {
            // Passes true here and false in PreviewDealerCopy. Both read the current project when
            // called.
            new GSAReport(MoDrawMain.Instance.Project, true).Preview();
        }

        public void PreviewDealerCopy()
        {
            new GSAReport(MoDrawMain.Instance.Project, false).Preview();
        }
    }
}
