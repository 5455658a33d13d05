using System;
using System.Reflection;
using System.Resources;
using System.Runtime.InteropServices;

[assembly: AssemblyVersion("5.9")]
[assembly: AssemblyTitle("Valrozo Barcodes for Reporting Services")]
[assembly: AssemblyDescription("")]
[assembly: AssemblyConfiguration("")]
[assembly: AssemblyCompany("Valrozo (info@vendor.example)")]
[assembly: AssemblyProduct("Valrozo Barcodes for Reporting Services")]
[assembly: AssemblyCopyright("Copyright © by Valrozo, 2009, 2010, 2011, 2012, 2013")]
[assembly: AssemblyTrademark("")]
[assembly: CLSCompliant(true)]
[assembly: ComVisible(false)]
[assembly: Guid("2118D2E3-87B2-4f54-B439-1A1EC881D4DE")]
[assembly: AssemblyFileVersion("5.9")]
[assembly: EmpoweredByAssemblyEditor("5.9")]
[assembly: NeutralResourcesLanguage("en")]
