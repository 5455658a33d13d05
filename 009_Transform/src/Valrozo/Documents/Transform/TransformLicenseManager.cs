using System;
using System.Reflection;
using System.IO;
using System.Linq;

namespace Valrozo.Documents.Transform
{
    /// <summary>
    /// Manages license.
    /// </summary>
    /// <example>
    /// <code language="C#">
    /// using System;
    /// using System.IO;
    /// using System.Linq;
    /// using Valrozo.Documents.Transform;
    /// class Program
    /// {
    ///     static void Main(string[] args)
    ///     {
    ///         TransformLicenseManager manager = new TransformLicenseManager();
    ///         manager.ValidateLicense("Convert.NET.Converter.lic");
    ///         RtfToHtmlTransform transform = new RtfToHtmlTransform("Example.Rtf");
    ///         transform.Transform("Example.htm");
    ///     }
    /// }
    /// </code>
    /// </example>
    public sealed class TransformLicenseManager
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="TransformLicenseManager" /> class.
        /// </summary>
        public TransformLicenseManager()
        {

        }
        /// <summary>
        /// The method is obsolete.
        /// </summary>
        /// <param name="file">The license file.</param>
        [Obsolete("Please use ValidateLicense.")]
        public void SetLicense(string file)
        {
            // Each call validates with a new LicenseManager. Failures surface as exceptions from
            // that object.
            LicenseManager hf = new LicenseManager();
            hf.Load(file);
        }
        /// <summary>
        /// The method is obsolete.
        /// </summary>
        /// <param name="stream">The license stream.</param>
        [Obsolete("Please use ValidateLicense.")]
        public void SetLicense(Stream stream)
        {
            LicenseManager hf = new LicenseManager();
            hf.Validate(stream);
        }
        /// <summary>
        /// Validates the license with the specified licensed file.
        /// </summary>
        /// <param name="file">The licensed file.</param>
        /// <exception cref="LicenseException">The license is invalid.</exception>
        public void ValidateLicense(string file)
        {
            LicenseManager hf = new LicenseManager();
            hf.Load(file);
        }
        /// <summary>
        /// Validates the license with the specified licensed stream.
        /// </summary>
        /// <param name="stream">The licensed stream.</param>
        /// <exception cref="LicenseException">The license is invalid.</exception>
        public void ValidateLicense(Stream stream)
        {
            // The stream is read by LicenseManager.Validate. This class neither rewinds nor
            // disposes it.
            LicenseManager hh = new LicenseManager();
            hh.Validate(stream);

        }
        /// <summary>
        /// Validates the license found in the application folder or embedded in the application.
        /// </summary>
        public void ValidateLicense()
        {
            // Looks for a license in the application folder or embedded in the application, as the
            // summary states. The caller gives no file.
            LicenseManager hf = new LicenseManager();
            hf.LoadDefaultLicense();
        }

        /// <summary>
        /// Validates license from specified file and assemby.
        /// </summary>
        /// <param name="licenseFile">The license file.</param>
        /// <param name="assembly">The assemby loading license file, default value is the library itself.</param>
        /// <exception cref="LicenseException">The license is invalid.</exception>
        /// <exception cref="LicenseProductException">Unmatch license code.</exception>
        public void ValidateLicense(string licenseFile, Assembly assembly)
        {
            // The assembly tells LicenseManager where to resolve the license file from. A license
            // for another product raises LicenseProductException.
            LicenseManager hf = new LicenseManager();
            hf.Load(licenseFile, assembly);
        }
    }

}
