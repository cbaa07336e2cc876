/*
 * Singleton entry point that exposes the configuration dialog and the two report previews.
 * Configure shows a modal form on the given options and returns that same object. The preview
 * methods build a GSAReport from the current project, passing customer = true or false.
 */
using Utils.RegistryOptions;
using Tortatia.MoDraw.Main;

namespace Tortatia.AddIns.GSA
{
    public class GSAAddIns
    {
        /// <summary>
        /// The constructor is private, so this field is the only instance.
        /// </summary>
        public static readonly GSAAddIns Instance = new GSAAddIns();

        private GSAAddIns()
        {
        }

        public RegistryOptions Configure(RegistryOptions options)
        {
            var form = new GSAForm();
            form.Initialize(options);
            form.ShowDialog();
            return options;
        }

        public void PreviewCustomerCopy()
        {
            var project = MoDrawMain.Instance.Project;
            var invoice = new GSAReport(project, true);
            invoice.Preview();
        }

        public void PreviewDealerCopy()
        {
            var project = MoDrawMain.Instance.Project;
            var invoice = new GSAReport(project, false);
            invoice.Preview();
        }
    }
}
