/*
 * Public entry point for license validation. Each method builds a new LicenseValidator and
 * forwards its argument, so no state is kept between calls. The obsolete SetLicense overloads
 * reach the same validator methods as the matching ValidateLicense overloads. The parameterless
 * overload checks the default license named inside the validator.
 */
using System;
using System.IO;
using System.Reflection;
using System.Diagnostics.CodeAnalysis;

namespace Valrozo.Documents.Transform
{
    /// <summary>
    /// Manages a document transform license. This class cannot be inherited.
    /// </summary>
    public sealed class TransformLicenseManager
    {
        /// <include file='../Include/Doc/XLicenseManager.doc.xml' path='API/MemberDoc[@sig="M:Valrozo.Documents.Transform.TransformLicenseManager.#ctor"]/*' />
        public TransformLicenseManager()
        {
        }

        /// <include file='../Include/Doc/XLicenseManager.doc.xml' path='API/MemberDoc[@sig="M:Valrozo.Documents.Transform.TransformLicenseManager.SetLicense(System.String)"]/*' />
        [Obsolete("Please use ValidateLicense.")]
        public void SetLicense(string file)
        {
            LicenseValidator manager = new LicenseValidator();
            // Forwards to the same validator call as ValidateLicense(string).
            manager.ValidateLicenseFile(file);
        }

        /// <include file='../Include/Doc/XLicenseManager.doc.xml' path='API/MemberDoc[@sig="M:Valrozo.Documents.Transform.TransformLicenseManager.SetLicense(System.IO.Stream)"]/*' />
        [Obsolete("Please use ValidateLicense.")]
        public void SetLicense(Stream stream)
        {
            LicenseValidator manager = new LicenseValidator();
            // Forwards to the same validator call as ValidateLicense(Stream); a null stream throws
            // ArgumentNullException.
            manager.ValidateLicenseStream(stream);
        }

        /// <include file='../Include/Doc/XLicenseManager.doc.xml' path='API/MemberDoc[@sig="M:Valrozo.Documents.Transform.TransformLicenseManager.ValidateLicense(System.String)"]/*' />
        public void ValidateLicense(string file)
        {
            LicenseValidator manager = new LicenseValidator();
            // A null or empty path throws ArgumentNullException before any LicenseManager is
            // created.
            manager.ValidateLicenseFile(file);
        }

        /// <include file='../Include/Doc/XLicenseManager.doc.xml' path='API/MemberDoc[@sig="M:Valrozo.Documents.Transform.TransformLicenseManager.ValidateLicense(System.IO.Stream)"]/*' />
        public void ValidateLicense(Stream stream)
        {
            LicenseValidator manager = new LicenseValidator();
            manager.ValidateLicenseStream(stream);
        }

        /// <include file='../Include/Doc/XLicenseManager.doc.xml' path='API/MemberDoc[@sig="M:Valrozo.Documents.Transform.TransformLicenseManager.ValidateLicense"]/*' />
        public void ValidateLicense()
        {
            LicenseValidator manager = new LicenseValidator();
            // Uses the fixed hash.xml name and LicenseManager's assembly instead of a
            // caller-supplied source.
            manager.ValidateDefaultLicense();
        }

        /// <include file='../Include/Doc/XLicenseManager.doc.xml' path='API/MemberDoc[@sig="M:Valrozo.Documents.Transform.TransformLicenseManager.ValidateLicense(System.String,System.Reflection.Assembly)"]/*' />
        public void ValidateLicense(string licenseFile, Assembly assembly)
        {
            LicenseValidator manager = new LicenseValidator();
            // Only the assembly is null-checked on this path; licenseFile is passed through as
            // given.
            manager.ValidateLicenseInAssembly(licenseFile, assembly);
        }
    }
}
