/*
 * Checks address parsing and formatting, and address lists with encoded display names. It also
 * checks a byte-exact message load and save, and how the license check behaves with no license or
 * an unsigned one.
 */
using System;
using System.IO;
using Valrozo.Networks.Mail;
using Xunit;

public class MailTests
{
    [Fact]
    public void ParsesAddresses()
    {
        var address = new MailAddress("Bob <bob@example.org>");
        Assert.Equal("Bob", address.DisplayName);
        Assert.Equal("bob", address.User);
        Assert.Equal("example.org", address.Host);
        // ToString puts the display name in quotes even when the input had none.
        Assert.Equal("\"Bob\" <bob@example.org>", address.ToString());
        Assert.Equal("bob@example.org", new MailAddress("\"Bob\" <bob@example.org>").Address);
        // Input without an @ throws FormatException, as does quoted text placed between the name
        // and the address.
        Assert.Throws<FormatException>(() => new MailAddress("bob.example.org"));
        Assert.Throws<FormatException>(() => new MailAddress("Bob \"x\" <bob@example.org>"));
    }

    [Fact]
    public void AddressListsDecodeEncodedNames()
    {
        var list = new MailAddressCollection();
        // The five entries are a bare address, a plain name, a UTF-8 Q encoded-word, a quoted name
        // holding a comma and, after a tab, an ISO-8859-1 B encoded-word; the quoted comma does
        // not split its entry.
        list.Add("a@x.org, B <b@y.org>, =?utf-8?Q?J=C3=B6rg_M?= <j@z.org>, \"Smith, Ann\" <ann@z.org>,\t=?iso-8859-1?B?SvZyZw==?= <k@z.org>");
        Assert.Equal(5, list.Count);
        Assert.Equal("a@x.org", list[0].Address);
        Assert.Equal("", list[0].DisplayName);
        Assert.Equal("B", list[1].DisplayName);
        Assert.Equal("Jörg M", list[2].DisplayName);
        Assert.Equal("Smith, Ann", list[3].DisplayName);
        Assert.Equal("Jörg", list[4].DisplayName);
        Assert.Equal("y.org", list[1].Host);
        var stopped = new MailAddressCollection();
        stopped.Add("a@x.org, not an address, c@x.org");
        Assert.Single(stopped);
    }

    [Fact]
    public void EncodesNonAsciiDisplayNames()
    {
        var address = new MailAddress("j@z.org", "Jörg");
        Assert.Equal("Jörg", address.DisplayName);
        var copy = new MailAddressCollection();
        copy.Add(address.GetDisplayAndAddress());
        // A non-ASCII display name is written as a UTF-8 Q encoded-word, and adding that string to
        // a collection decodes it back.
        Assert.Equal("=?utf-8?Q?J=C3=B6rg?= <j@z.org>", address.GetDisplayAndAddress());
        Assert.Equal("Jörg", copy[0].DisplayName);
    }

    [Fact]
    public void MessagesRoundTrip()
    {
        var saved = new MemoryStream();
        // Loading the seed and saving it again must reproduce it exactly.
        MailMessage.Load(new MemoryStream(Dovecot.Seed)).Save(saved);
        Assert.Equal(Dovecot.Seed, saved.ToArray());
    }
}

public class LicenseTests
{
    [Fact]
    public void UnlicensedPathAsWritten()
    {
        var manager = new Valrozo.Networks.MailLicenseManager();
        var missing = Assert.Throws<Exception>(() => manager.ValidateLicense());
        // With no license file, the message names hash.xml.
        Assert.Equal("Cannot find license 'hash.xml'.", missing.Message);
        Assert.Throws<Exception>(() => manager.ValidateLicense("nowhere.xml", typeof(LicenseTests).Assembly));
        string unsigned = "<License><Product>Valrozo.Networks</Product><Subscription>SiteOEM</Subscription>" +
            "<LicenseExpiry>01/01/2100</LicenseExpiry><Hash>" + Convert.ToBase64String(new byte[128]) + "</Hash></License>";
        // An unsigned license read from a stream does not throw here, yet IsLicensed still reports
        // false.
        manager.ValidateLicense(new MemoryStream(System.Text.Encoding.UTF8.GetBytes(unsigned)));
        Assert.False(LicenseManager.IsLicensed());
    }
}
