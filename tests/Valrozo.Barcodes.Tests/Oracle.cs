/*
 * Shared test helpers that build barcodes at 300 dpi, save them as PNG files in the temp folder,
 * decode those files with the external zbarimg tool, and classify pixel colors for image checks.
 */
using System.Diagnostics;
using System.Drawing;
using System.IO;
using Valrozo.Barcodes;

/// <summary>Draws barcodes at a readable resolution and checks them with zbarimg.</summary>
internal static class Oracle
{
    internal static BarcodeObject Make(BarcodeTypeEnum type, string code)
    {
        BarcodeObject barcode = new BarcodeObject(code, type);
        // 300 dpi gives the external decoder enough pixels per module to read the symbol.
        barcode.BarcodeStyle.Resolution = new Resolution(300, 300);
        return barcode;
    }

    internal static string SavePng(BarcodeObject barcode, string name)
    {
        // The name is used as part of the file name, so callers pass distinct names to avoid
        // overwriting each other's files.
        string file = Path.Combine(Path.GetTempPath(), "p001-" + name + ".png");
        using (BarcodeImage image = new BarcodeImage(barcode))
            image.Save(file);
        return file;
    }

    /// <summary>zbarimg's "TYPE:data" lines for the file.</summary>
    internal static string Zbar(string file)
    {
        ProcessStartInfo info = new ProcessStartInfo("zbarimg", "-q \"" + file + "\"");
        info.UseShellExecute = false;
        info.RedirectStandardOutput = true;
        using (Process process = Process.Start(info))
        {
            // Reads all output before WaitForExit so a full pipe buffer cannot stall the child
            // process; Trim removes the trailing newline.
            string output = process.StandardOutput.ReadToEnd().Trim();
            process.WaitForExit();
            return output;
        }
    }

    /// <summary>
    /// Dark means a channel sum under 200, so gray (60,60,60) counts and pure red (255,0,0) does
    /// not.
    /// </summary>
    internal static bool IsDark(Color c) { return c.R + c.G + c.B < 200; }

    /// <summary>
    /// Red needs a strong red channel with weak green and blue, which keeps it distinct from
    /// IsDark.
    /// </summary>
    internal static bool IsRed(Color c) { return c.R > 200 && c.G < 80 && c.B < 80; }
}
