using System.IO;
using System.Reflection;

namespace Valrozo.Documents.Spreadsheets
{
    /// <summary>
    /// Each overload builds a new LicenseChecker and hands the call straight to it, so no state is
    /// kept between validations.
    /// </summary>
    public sealed class LicenseManager
    {
        public LicenseManager()
        {
        }

        public void ValidateLicense(string file)
        {
            new LicenseChecker().b(file);
        }

        public void ValidateLicense(Stream stream)
        {
            new LicenseChecker().a(stream);
        }

        /// <summary>
        /// The parameterless overload passes no file, stream or assembly to the checker.
        /// </summary>
        public void ValidateLicense()
        {
            new LicenseChecker().i();
        }

        public void ValidateLicense(string licenseFile, Assembly assembly)
        {
            new LicenseChecker().b(licenseFile, assembly);
        }
    }
}
