using System;
using System.IO;

namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// Provides set license for Documents.
	/// </summary>
	public sealed class XlsLicenseManager
	{
		/// <summary>
		/// Constructor.
		/// </summary>
		public XlsLicenseManager()
		{
		}

		/// <summary>
		/// Sets the license of Excel.NET for the AppDomain.
		/// </summary>
		/// <param name="file">The file path of license.lic.</param>
		[Obsolete("Please use ValidateLicense.")]
		public void SetLicense(string file)
		{
			new LicenseValidator().Validate(file);
		}

		/// <summary>
		/// Sets the license of Excel.NET for the AppDomain.
		/// </summary>
		/// <param name="stream">The stream of license.lic.</param>
		[Obsolete("Please use ValidateLicense.")]
		public void SetLicense(Stream stream)
		{
			new LicenseValidator().Validate(stream);
		}

		/// <summary>
		/// Validates the license of Excel.Net for the AppDomain.
		/// </summary>
		/// <param name="file">The file path of license.lic.</param>
		public void ValidateLicense(string file)
		{
			new LicenseValidator().Validate(file);
		}

		/// <summary>
		/// Validates the license of Excel.Net for the AppDomain.
		/// </summary>
		/// <param name="stream">The stream of license.lic.</param>
		public void ValidateLicense(Stream stream)
		{
			new LicenseValidator().Validate(stream);
		}

		/// <summary>
		/// Validates the license of Excel.Net for the AppDomain, and tries to
		/// find the LicenseKey key of license.lic which is embedded in the current Assembly's resource.
		/// </summary>
		public void ValidateLicense()
		{
			new LicenseValidator().Validate();
		}

		/// <summary>
		/// Validate the license.lic File which is Embedded as a Resource in your assembly.
		/// </summary>
		/// <param name="licenseFile">
		/// Filename of the embedded license file.
		/// </param>
		/// <param name="assembly">
		/// The Assembly where the license.lic file is defined as an Embedded Resource.
		/// </param>
		public void ValidateLicense(string licenseFile, System.Reflection.Assembly assembly)
		{
			new LicenseValidator().Validate(licenseFile, assembly);
		}
	}
}
