/*
 * Reads product identity from this assembly's attributes and defines the product names and license
 * file name that LicenseManager checks against. The file version supplies the build date, and the
 * title names the running product.
 */
using System;
using System.Reflection;

internal static class ProductInfo
{
	public const string SuiteProductName = "Valrozo.Components.Suite";
	public const string XlsProductName = "Valrozo.Documents.Xls";
	public const string SpreadsheetsProductName = "Valrozo.Documents.Spreadsheets";
	public const string PdfProductName = "Valrozo.Documents.Pdf";
	public const string TransformProductName = "Valrozo.Documents.Transform";
	public const string BarcodesProductName = "Valrozo.Barcodes";
	public const string NetworksProductName = "Valrozo.Networks";
	public const string LicenseFileName = "hash.xml";
	public static string GetFileVersion()
	{
		// Returns null when the assembly has no file version attribute.
		AssemblyFileVersionAttribute assemblyFileVersionAttribute = (AssemblyFileVersionAttribute)Attribute.GetCustomAttribute(Assembly.GetAssembly(typeof (ProductInfo)), typeof (AssemblyFileVersionAttribute));
		if (assemblyFileVersionAttribute != null)
		{
			return assemblyFileVersionAttribute.Version;
		}
		return null;
	}
	/// <summary>
	/// For a version shaped like major.minor.yyMMdd.revision, this returns the yyMMdd part; a
	/// missing attribute or fewer than three parts makes it throw.
	/// </summary>
	public static string GetBuildNumber()
	{
		string text = ProductInfo.GetFileVersion();
		string[] array = text.Split(new char[]
		{
			'.'
		});
		return array[2];
	}
	public static string GetTitle()
	{
		// Returns null when no title attribute is present, so the product name check in
		// LicenseManager then fails.
		AssemblyTitleAttribute assemblyTitleAttribute = (AssemblyTitleAttribute)Attribute.GetCustomAttribute(Assembly.GetAssembly(typeof (ProductInfo)), typeof (AssemblyTitleAttribute));
		if (assemblyTitleAttribute != null)
		{
			return assemblyTitleAttribute.Title;
		}
		return null;
	}
}
