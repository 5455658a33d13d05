/*
 * Holds the fixed product names and the license file name, and reads the title and file version
 * attributes of the assembly containing this class. LicenseManager compares the title with
 * licensed product names and reads a build date from the file version.
 */
using System;
using System.Reflection;

static class ProductInfo
{
    public const String SuiteProductName = "Valrozo.Components.Suite";
    public const String XlsProductName = "Valrozo.Documents.Xls";
    public const String SpreadsheetsProductName = "Valrozo.Documents.Spreadsheets";
    public const String PdfProductName = "Valrozo.Documents.Pdf";
    public const String TransformProductName = "Valrozo.Documents.Transform";
    public const String BarcodesProductName = "Valrozo.Barcodes";
    public const String NetworksProductName = "Valrozo.Networks";
    public const String HashFileName = "hash.xml";

    public static String GetFileVersion()
    {
        AssemblyFileVersionAttribute version = Attribute.GetCustomAttribute(Assembly.GetAssembly(typeof(ProductInfo)), typeof(AssemblyFileVersionAttribute)) as AssemblyFileVersionAttribute;
        return version != null ? version.Version : null;
    }

    public static String GetBuildNumber()
    {
        return ProductInfo.GetFileVersion().Split('.')[2];
    }

    public static String GetTitle()
    {
        // Returns null when the assembly has no title attribute.
        AssemblyTitleAttribute title = Attribute.GetCustomAttribute(Assembly.GetAssembly(typeof(ProductInfo)), typeof(AssemblyTitleAttribute)) as AssemblyTitleAttribute;
        return title != null ? title.Title : null;
    }
}
