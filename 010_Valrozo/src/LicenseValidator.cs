/*
 * Validates a license by creating a fresh LicenseManager on each call and loading it from one
 * source: a named entry in an assembly, a file resolved against the calling assembly, an open
 * stream, or a file opened here as a stream.
 */
using System;
using System.IO;
using System.Reflection;

internal sealed class LicenseValidator
{
    public LicenseValidator()
    {
    }

    public void ValidateDefaultLicense()
    {
        LicenseManager license = new LicenseManager();
        // Passes the fixed name hash.xml and LicenseManager's own assembly.
        license.LoadLicense("hash.xml", typeof(LicenseManager).Assembly);
    }

    public void ValidateLicenseFile(string licenseFile)
    {
        // An empty path is rejected like null, both with ArgumentNullException.
        if (string.IsNullOrEmpty(licenseFile))
        {
            throw new ArgumentNullException("licenseFile");
        }

        LicenseManager license = new LicenseManager();
        license.LoadLicense(licenseFile, Assembly.GetCallingAssembly());
    }
        
    public void ValidateLicenseStream(Stream stream)
    {
        if (stream == null)
        {
            throw new ArgumentNullException("stream");
        }

        LicenseManager license = new LicenseManager();
        license.ReadLicense(stream);
    }

    public void ValidateLicenseInAssembly(string licenseFile, Assembly assembly)
    {
        if (assembly == null)
        {
            throw new ArgumentNullException("assembly");
        }

        LicenseManager license = new LicenseManager();
        license.LoadLicense(licenseFile, assembly);
    }

    public void ValidateLicenseFileStream(string licenseFile)
    {
        if (string.IsNullOrEmpty(licenseFile))
        {
            throw new ArgumentNullException("licenseFile");
        }

        LicenseManager license = new LicenseManager();
        // Opened read-only and disposed once ReadLicense returns or throws.
        using (Stream stream = new FileStream(licenseFile, FileMode.Open, FileAccess.Read))
            license.ReadLicense(stream);
    }
}
