/*
 * Validates a license taken from one of several sources: a resource named hash.xml, a file path, a
 * file within a given assembly, a stream, or license text held in a string. Each method makes a
 * new LicenseLoader and hands the source to it, so no state carries over between calls.
 */
using System;
using System.Text;
using System.IO;
using System.Reflection;

internal sealed class LicenseValidator
{
    public LicenseValidator()
    {
    }

    /// <summary>
    /// Validate embedded license file
    /// </summary>
    public void ValidateEmbeddedLicense()
    {
        LicenseLoader loader = new LicenseLoader();
        // The resource is looked up in the assembly that defines LicenseLoader.
        loader.LoadLicense("hash.xml", typeof(LicenseLoader).Assembly);
    }

    /// <summary>
    /// Validate license at path
    /// </summary>
    /// <param name="licenseFile">License file path</param>
    public void ValidateFile(string licenseFile)
    {
        if (string.IsNullOrEmpty(licenseFile))
            throw new ArgumentNullException("licenseFile");

        LicenseLoader loader = new LicenseLoader();
        // GetCallingAssembly resolves to the assembly of the code that called this method.
        loader.LoadLicense(licenseFile, Assembly.GetCallingAssembly());
    }
    
    /// <summary>
    /// Validate license from stream
    /// </summary>
    /// <param name="stream">License Stream</param>
    public void ValidateStream(Stream stream)
    {
        if (stream == null)
            throw new ArgumentNullException("stream");

        LicenseLoader loader = new LicenseLoader();
        loader.ValidateLicense(stream);
    }

    public void ValidateFileInAssembly(string licenseFile, Assembly assembly) 
    {
        if (assembly == null)
            throw new ArgumentNullException("assembly");

        LicenseLoader loader = new LicenseLoader();
        loader.LoadLicense(licenseFile, assembly);   
    }

    /// <summary>
    /// Validate license from the given license text
    /// </summary>
    public void ValidateFileContents(string licenseText)
    {
        if (string.IsNullOrEmpty(licenseText))
            throw new ArgumentNullException("licenseFile");

        LicenseLoader loader = new LicenseLoader();
        // The text is read as UTF-8, and the stream is disposed in the finally block even when
        // validation throws.
        EncodedTextStream stream = new EncodedTextStream(licenseText, Encoding.UTF8);
        try
        {
            loader.ValidateLicense(stream);
        }
        finally
        {
            if (stream != null)
                stream.Dispose();
        }
    }
}
