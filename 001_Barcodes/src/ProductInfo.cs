/*
 * Reads version and title metadata from this assembly's attributes and holds the product names and
 * the default license file name that the license checks use. GetBuildNumber takes the build stamp
 * from the file version, and LicenseLoader parses that stamp as a date.
 */
using System;
using System.Reflection;

internal static class ProductInfo
{
    public const string ComponentsSuiteName = "Valrozo.Components.Suite";

    public const string XlsProductName = "Valrozo.Documents.Xls";

    public const string SpreadsheetsProductName = "Valrozo.Documents.Spreadsheets";

    public const string PdfProductName = "Valrozo.Documents.Pdf";

    public const string TransformProductName = "Valrozo.Documents.Transform";

    public const string BarcodesProductName = "Valrozo.Barcodes";

    public const string NetworksProductName = "Valrozo.Networks";

    public const string HashFileName = "hash.xml";

    public static string GetFileVersion()
    {
        // Returns null when the assembly carries no file version attribute.
        AssemblyFileVersionAttribute customAttribute = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(Assembly.GetAssembly(typeof(ProductInfo)), typeof(AssemblyFileVersionAttribute));
        if (customAttribute == null)
        {
            return null;
        }
        else
        {
            return customAttribute.Version;
        }
    }

    public static string GetBuildNumber()
    {
        string str = ProductInfo.GetFileVersion();
        char[] chrArray = new char[] { '.' };
        return str.Split(chrArray)[2];
    }

    public static string GetProductTitle()
    {
        // This title is what LicenseLoader compares with the license's Product entries.
        AssemblyTitleAttribute customAttribute = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetAssembly(typeof(ProductInfo)), typeof(AssemblyTitleAttribute));
        if (customAttribute != null)
        {
            return customAttribute.Title;
        }
        return null;
    }
}
