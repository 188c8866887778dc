// Stand-in for the maker's licence library (Encryption.License), which can't be had here.
// It always refuses: no licence is ever verified or created.
namespace Encryption
{
    public static class License
    {
        public static bool VerifyLicense()
        {
            return false;
        }

        public static bool CreateLicense(System.Windows.Forms.IWin32Window owner)
        {
            return false;
        }
    }
}
