using System;
using Valrozo.Documents.Spreadsheets;
using Xunit;

public class LicenseTests
{
    [Fact]
    public void MissingLicenseFileIsReported()
    {
        // The licence calls go to the suite's licence loader; a file that is nowhere to be found
        // (beside the assemblies or as a resource) is an error.
        var error = Assert.ThrowsAny<Exception>(() => new LicenseManager().ValidateLicense("none.xml"));
        Assert.Contains("Cannot find license", error.Message);
    }
}
