/*
 * Runs XmlMarkerPatcher's backup and restore on a fresh temporary folder that holds only
 * addon.dll, and collects every reported error through errors.Add. One test gives it an empty
 * folder and a missing one, and expects each run to report its own error and write nothing. The
 * other builds the two XML files and checks the copy, the backups and the reported errors.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Xunit;

// Headless: the patch step of page 3, run on folders laid out as MainForm hands them over (no separator added).
public class PatcherTests : IDisposable
{
    readonly string dir = Path.Combine(Path.GetTempPath(), "patcher-" + Guid.NewGuid().ToString("N"));
    readonly List<string> errors = new List<string>();

    public PatcherTests()
    {
        Directory.CreateDirectory(dir);
        File.WriteAllText(Path.Combine(dir, "addon.dll"), "addon");
    }

    public void Dispose()
    {
        Directory.Delete(dir, true);
    }

    XmlMarkerPatcher Patcher(string addonDir, string officeDir)
    {
        return new XmlMarkerPatcher(Path.Combine(dir, "addon.dll"), addonDir, officeDir, errors.Add, null, null, null);
    }

    [Fact]
    public void EmptyOrMissingFoldersAreReportedAsErrors()
    {
        var patcher = Patcher("", dir + "/none");
        patcher.RunBackup();
        patcher.RunRestore();
        Assert.Equal(2, errors.Count);
        Assert.NotEqual(errors[0], errors[1]);   // "no folder" and "no sub-folder"
        // Only addon.dll is left in the folder, so neither run created a file.
        Assert.Single(Directory.GetFiles(dir));
    }

    [Fact]
    public void PatchCopiesAndBacksUpButHiddenBlocksLeaveXmlUnchanged()
    {
        var patcher = Patcher(dir + "/a", "");
        // The file names are read from the patcher's private fields, and every piece is appended
        // without a separator.
        string sub = dir + "/a" + Ui.Get<string>(patcher, "javaFileName");
        string java = sub + Ui.Get<string>(patcher, "javaFileName");
        string bfs = sub + Ui.Get<string>(patcher, "bfsFileName");
        Directory.CreateDirectory(sub);
        File.WriteAllText(java, "<ibcconfig><barcodeproject><javafiles><f/></javafiles></barcodeproject></ibcconfig>");
        File.WriteAllText(bfs, "<c><bfs/></c>");
        patcher.RunBackup();
        Assert.Equal("addon", File.ReadAllText(sub + Ui.Get<string>(patcher, "configFileName")));
        // Each XML must have exactly one other file in dir itself whose path begins with its own
        // and whose content equals it.
        foreach (string xml in new[] { java, bfs })
            Assert.Single(Directory.GetFiles(dir).Where(f => f.StartsWith(xml) && f != xml && File.ReadAllText(f) == File.ReadAllText(xml)));
        Assert.Equal(2, errors.Count);
        Assert.All(errors, e => Assert.Contains("0x0E", e));   // the appended block holds control characters
        Assert.Equal("<c><bfs/></c>", File.ReadAllText(bfs));
    }
}
