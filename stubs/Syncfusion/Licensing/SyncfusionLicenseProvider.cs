// Stand-in for the Syncfusion licence registration: it keeps the registered key text and checks
// nothing. No key is supplied with MoDraw.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        private static string LicenseKey;

        public static void RegisterLicense(string licenseKey)
        {
            LicenseKey = licenseKey;
        }
    }
}
