using System;
using System.IO;
using System.Reflection;

namespace Valrozo.Documents.Compression
{
    /// <summary>
    /// Public entry for licence checks; each method builds a new validator and delegates, keeping
    /// no state between calls.
    /// </summary>
    public sealed class CompressionLicenseManager
    {
        /// <summary>
        /// Initializes a new instance of the CompressionLicenseManager class.
        /// </summary>       
        public CompressionLicenseManager() { }

        /// <summary>
        /// Sets the license.
        /// </summary>
        /// <param name="file">The file.</param>
        [Obsolete("Please use ValidateLicense.")]
        public void SetLicense(string file)
        {
            new LicenseValidator().ValidateFile(file);
        }
        
        /// <summary>
        /// Sets the license.
        /// </summary>
        /// <param name="stream">The stream.</param>
        [Obsolete("Please use ValidateLicense.")]
        public void SetLicense(Stream stream)
        {
            new LicenseValidator().ValidateStream(stream);
        }
        
        /// <summary>
        /// Licenses the specified license file.
        /// </summary>
        /// <param name="file">Name of the license file.</param>
        public void ValidateLicense(string file)
        {
            new LicenseValidator().ValidateFile(file);
        }

        /// <summary>
        /// Licenses the specified stream.
        /// </summary>
        /// <param name="stream">The stream for the license file.</param>
        public void ValidateLicense(Stream stream)
        {
            new LicenseValidator().ValidateStream(stream);
        }

        /// <summary>
        /// Licenses this instance.
        /// </summary>
        public void ValidateLicense()
        {
            new LicenseValidator().ValidateEmbeddedLicense();
        }

        /// <summary>
        /// Licenses the specified license file.
        /// </summary>
        /// <param name="licenseFile">Name of the license file.</param>
        /// <param name="assembly"></param>
        public void ValidateLicense(string licenseFile, Assembly assembly)
        {
            new LicenseValidator().ValidateFileInAssembly(licenseFile, assembly);
        }
    }
}
