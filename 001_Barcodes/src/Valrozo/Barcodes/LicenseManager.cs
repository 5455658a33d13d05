/*
 * Validates licenses through instance methods that each create a new LicenseLoader and pass it a
 * file path, a stream, a path with an assembly, or nothing for the default license; both
 * SetLicense overloads only forward to ValidateLicense.
 */
using System;
using System.IO;
using System.Reflection;

namespace Valrozo.Barcodes
{
	public class LicenseManager
	{
		public LicenseManager()
		{
		}

		[Obsolete("Please use ValidateLicense.")]
		public void SetLicense(string file)
		{
			this.ValidateLicense(file);
		}

		[Obsolete("Please use ValidateLicense.")]
		public void SetLicense(Stream stream)
		{
			this.ValidateLicense(stream);
		}

		public void ValidateLicense(string file)
		{
			new LicenseLoader().LoadLicense(file);
		}

		public void ValidateLicense(Stream stream)
		{
			new LicenseLoader().ValidateLicense(stream);
		}

		public void ValidateLicense()
		{
			new LicenseLoader().LoadDefaultLicense();
		}

		public void ValidateLicense(string licenseFile, Assembly assembly)
		{
			new LicenseLoader().LoadLicense(licenseFile, assembly);
		}
	}
}
