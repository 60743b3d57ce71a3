// Stand-in for Syncfusion.Licensing (SyncfusionLicenseProvider). The stand-in controls carry no licence check:
// the call is accepted, the key is neither kept nor checked, and nothing depends on it.
namespace Syncfusion.Licensing
{
    public static class SyncfusionLicenseProvider
    {
        public static void RegisterLicense(string licenseKey)
        {
        }
    }
}
