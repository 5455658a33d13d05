using System.IO;
using System.Reflection;
using System;

namespace Valrozo.Barcodes
{
    /// <summary>
    /// <b>LicenseManager</b> class provides the license validation functions.
    /// </summary>
    public class LicenseManager
    {
        /// <summary>
        /// Initializes a new <see cref="LicenseManager"/> object.
        /// </summary>
        public LicenseManager()
        {}

        /// <summary>
        /// Sets the license by specifying the license file.
        /// </summary>
        /// <param name="file">The license file.</param>
        [Obsolete("Please use ValidateLicense.")]
        public void SetLicense( string file )
        {
            // Each call creates a new LicenseValidator, and the value IsValid returns is ignored.
            // Any effect of validation must come from the validator itself, such as an exception.
            LicenseValidator validator = new LicenseValidator();
            validator.IsValid( file ); 
        }

        /// <summary>
        /// Sets the license by specifying the stream containing the license file.
        /// </summary>
        /// <param name="stream">The stream containing license file.</param>
        [Obsolete("Please use ValidateLicense.")]
        public void SetLicense( Stream stream )
        {
            LicenseValidator validator = new LicenseValidator();
            validator.IsValid( stream ); 
        }

        /// <summary>
        /// Validates the license by specifying the license file.
        /// </summary>
        /// <param name="file">The license file.</param>
        public void ValidateLicense(string file)
        {
            // The result of IsValid is ignored here too. Callers learn about a failure only
            // through what the validator does, not through a return value.
            LicenseValidator validator = new LicenseValidator();
            validator.IsValid(file);
        }
       
        /// <summary>
        /// Validates the license by specifying the stream containing the license file.
        /// </summary>
        /// <param name="stream">The stream containing license file.</param>
        public void ValidateLicense(Stream stream)
        {
            LicenseValidator validator = new LicenseValidator();
            validator.IsValid(stream); 
        }

        /// <summary>
        /// Validates the license by using the license.xml file located in the bin folder.
        /// </summary>
        public void ValidateLicense()
        {
            LicenseValidator validator = new LicenseValidator();
            // This overload takes no file name. Per the summary, it uses license.xml in the bin
            // folder.
            validator.IsValid(); 
        }
		
		/// <summary>
        /// Validates the license by specifying the license file.
        /// </summary>
        /// <param name="licenseFile">The license file.</param>
        /// <param name="assembly">The assembly containing the license information</param>
        public void ValidateLicense(string licenseFile, Assembly assembly)
        {
            LicenseValidator validator = new LicenseValidator();
            // The assembly argument is passed to the validator along with the file name.
            validator.IsValid(licenseFile, assembly);
        }		
    }
}
