/*
 * Joins the four key constants with semicolons and registers the combined string through
 * Syncfusion's license provider when Initialize is called.
 */
using Syncfusion.Licensing;

namespace Foundation
{
    public static class SyncFusionService
    {
        private const string BlazorLicenseKey = "<BLAZOR_LICENSE_KEY>";
        private const string WpfLicenseKey = "<WPF_LICENSE_KEY>";
        private const string WinFormsLicenseKey = "<WINFORMS_LICENSE_KEY>";
        private const string FileFormatLicenseKey = "<FILE_FORMAT_LICENSE_KEY>";

        public static void Initialize()
        {
            SyncfusionLicenseProvider.RegisterLicense(string.Join(";", new[] { BlazorLicenseKey, WpfLicenseKey, WinFormsLicenseKey, FileFormatLicenseKey }));
        }
    }
}
