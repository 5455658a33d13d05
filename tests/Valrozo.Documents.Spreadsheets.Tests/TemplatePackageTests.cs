/*
 * Opens the workbook template embedded as assembly resources and walks it like any package. The
 * root officeDocument relationship leads to the workbook part, and its worksheet relationships
 * lead to the sheets. The template must hold three worksheets, the third with empty sheetData, and
 * no theme part.
 */
using System;
using System.IO;
using System.IO.Packaging;
using System.Linq;
using Xunit;

public class TemplatePackageTests
{
    [Fact]
    public void TemplateResourcesOpenAsWorkbookPackage()
    {
        var package = new AssemblyResourcePackage(typeof(CellAddress).Assembly, "Valrozo.Documents.Spreadsheets.Resources.Excel2010");
        var office = package.GetRelationships().Single(r => r.RelationshipType.EndsWith("/officeDocument"));
        Assert.Equal("http://schemas.openxmlformats.org/officeDocument/2006/relationships/officeDocument", office.RelationshipType);
        // Root targets resolve against "/", while sheet targets resolve against the workbook's own
        // URI, because relationship targets are relative to their source part.
        var workbookUri = System.IO.Packaging.PackUriHelper.ResolvePartUri(new Uri("/", UriKind.Relative), office.TargetUri);
        var workbook = package.GetPart(workbookUri);
        Assert.Equal("application/vnd.openxmlformats-officedocument.spreadsheetml.sheet.main+xml", workbook.ContentType);
        var sheets = workbook.GetRelationships().Where(r => r.RelationshipType.EndsWith("/worksheet")).ToList();
        Assert.Equal(3, sheets.Count);
        var sheet = package.GetPart(System.IO.Packaging.PackUriHelper.ResolvePartUri(workbookUri, sheets[2].TargetUri));
        using (var reader = new StreamReader(sheet.GetStream()))
            Assert.Contains("<sheetData/>", reader.ReadToEnd());
        Assert.False(package.PartExists(new Uri("/xl/theme/theme1.xml", UriKind.Relative)));
    }
}
