extern alias barcodes;

using System.IO;
using System.Reflection;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Each overload builds a new LicenseLoader and hands the call straight to it, so no state is
    /// kept between validations.
    /// </summary>
    public sealed class LicenseManager
    {
        public LicenseManager()
        {
        }

        public void ValidateLicense(string file)
        {
            new barcodes::LicenseLoader().LoadLicense(file);
        }

        public void ValidateLicense(Stream stream)
        {
            new barcodes::LicenseLoader().ValidateLicense(stream);
        }

        /// <summary>
        /// The parameterless overload passes no file, stream or assembly to the checker.
        /// </summary>
        public void ValidateLicense()
        {
            new barcodes::LicenseLoader().LoadDefaultLicense();
        }

        public void ValidateLicense(string licenseFile, Assembly assembly)
        {
            new barcodes::LicenseLoader().LoadLicense(licenseFile, assembly);
        }
    }
}
