/*
 * Supplies fixed namespace names and a hash file name as constants, and reads version details and
 * the title from the attributes of the assembly that contains this class, using reflection.
 * GetBuildNumber builds on GetFileVersion, and each lookup returns null when its attribute is
 * absent.
 */
#pragma warning disable 1591

using System;
using System.Reflection;

namespace Valrozo
{
    internal static class BuildInfo
    {
        // Short assembly names
        public const string ComponentsSuiteNamespace = "Valrozo.Components.Suite";
        public const string XlsNamespace = "Valrozo.Documents.Xls";
        public const string SpreadsheetsNamespace = "Valrozo.Documents.Spreadsheets";
        public const string PdfNamespace = "Valrozo.Documents.Pdf";
        public const string TransformNamespace = "Valrozo.Documents.Transform";
        public const string BarcodesNamespace = "Valrozo.Barcodes";
        public const string NetworksNamespace = "Valrozo.Networks";
        public const string HashFileName = "hash.xml";

        /// <summary>Returns the version number, <b>String</b>.</summary>
        public static string GetFileVersion()
        {
#pragma warning restore 1591
            // The lookup targets the assembly that defines BuildInfo, not the calling assembly.
            AssemblyFileVersionAttribute at = (AssemblyFileVersionAttribute)
            Attribute.GetCustomAttribute(Assembly.GetAssembly(typeof(BuildInfo)), typeof(AssemblyFileVersionAttribute));

            if (at != null)
                return at.Version;

            return null;
        }

        /// <summary>Returns the build number, <b>String</b>.</summary>
        public static string GetBuildNumber()
        {
            string ver;

            ver = GetFileVersion();

            return ver.Split('.')[2];
        }

        /// <summary>Returns the name of the assembly, <b>String</b>.</summary>
        public static string GetAssemblyTitle()
        {
            // Reads the title attribute from the same assembly as GetFileVersion.
            AssemblyTitleAttribute at = (AssemblyTitleAttribute)
                Attribute.GetCustomAttribute(Assembly.GetAssembly(typeof(BuildInfo)), typeof(AssemblyTitleAttribute));

            if (at != null)
                return at.Title;

            return null;
        }
    }
}
