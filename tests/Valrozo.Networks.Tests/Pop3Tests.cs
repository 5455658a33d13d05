/*
 * Integration tests that drive a Pop3Client against a shared Dovecot server fixture, covering
 * mailbox reading, the two TLS modes and the data-transfer hooks. Each test connects through a
 * helper that accepts any server certificate and records every outgoing buffer as ASCII text, so
 * the command sequence can be checked after the client is disposed.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Text;
using Valrozo.Networks;
using Valrozo.Networks.Pop3;
using Xunit;

/// <summary>
/// xUnit runs the tests of this collection one after another and gives them the same Dovecot
/// fixture, so its log holds lines from every test.
/// </summary>
[Collection("dovecot")]
public class Pop3Tests
{
    private readonly Dovecot server;
    public Pop3Tests(Dovecot server) { this.server = server; }

    private static Pop3Client Connect(string user, StringBuilder sent, int port = Dovecot.Pop3, string password = "secret")
    {
        // Without this validation callback the server's certificate is rejected, as the last
        // assertion of WorksOverTls shows.
        var client = new Pop3Client(Dovecot.Host, port, user, password, (s, c, ch, e) => true);
        client.OnDataSent = (s, e) => sent.Append(Encoding.ASCII.GetString(e.Buffer, e.Offset, (int)e.Count));
        return client;
    }

    [Fact]
    public void ReadsTheMailbox()
    {
        var sent = new StringBuilder();
        using (var client = Connect("heidi", sent))
        {
            var mailbox = client.GetMailbox();
            Assert.Equal(1, mailbox.Count);
            Assert.Equal(Dovecot.Seed.Length, mailbox.Size);
            // Single fails unless the mailbox holds exactly one message, matching the count
            // asserted above.
            var listed = client.ListMessages(Pop3ListFlags.UniqueId | Pop3ListFlags.Header).Single();
            Assert.Equal(client.GetMessageList().Single().UniqueId, listed.UniqueId);
            Assert.Equal(mailbox.Size, listed.Size);
            Assert.Equal(mailbox.Size, client.GetMessages().Single().Size);
            // The raw text must equal the seeded bytes exactly, so the retrieved content must
            // match them byte for byte.
            Assert.Equal(Encoding.ASCII.GetString(Dovecot.Seed), client.RetrieveRawMessage(1).ToString());
            var saved = new MemoryStream();
            client.RetrieveMessage(1).Save(saved);
            Assert.Equal(Dovecot.Seed, saved.ToArray());
            var top = new MemoryStream();
            // Asking for zero body lines returns only the header block.
            client.RetrieveTopLines(1, 0).Save(top);
            string headers = Encoding.ASCII.GetString(top.ToArray());
            Assert.Contains("Message-ID: <1@example.org>", headers);
            Assert.DoesNotContain("Hi Alice", headers);
            var header = new MemoryStream();
            listed.Header.Save(header);
            Assert.Contains("Hi Alice", Encoding.ASCII.GetString(header.ToArray()));
        }
        // These checks run after disposal, so the last command sent must be the QUIT issued by
        // Dispose.
        Assert.Contains("AUTH PLAIN\r\n", sent.ToString());
        Assert.EndsWith("QUIT\r\n", sent.ToString());
        Assert.Throws<Pop3Exception>(() => Connect("heidi", new StringBuilder(), password: "wrong").GetMailbox());
    }

    [Theory]
    [InlineData(Dovecot.Pop3s, SslSecurityMode.Implicit)]
    [InlineData(Dovecot.Pop3, SslSecurityMode.Explicit)]
    public void WorksOverTls(int port, SslSecurityMode mode)
    {
        var sent = new StringBuilder();
        using (var client = Connect("ivan", sent, port))
        {
            // These settings take effect because they are set before the first command opens the
            // connection.
            client.EnableSsl = true;
            client.SecurityMode = mode;
            // One byte per read, as on a slow link: no reply line is read ahead of its turn.
            client.OnDataReceiving = (s, e) => { e.Read = e.Stream.Read(e.Buffer, e.Offset, 1); e.Hijacking = true; };
            Assert.Equal(1, client.GetMailbox().Count);
        }
        Assert.Equal(mode == SslSecurityMode.Explicit, sent.ToString().StartsWith("STLS\r\n"));
        // The log is filtered by user, so every login by ivan from both cases must report TLS.
        var logins = server.Log.Split('\n').Where(l => l.Contains("pop3-login: Info: Login: user=<ivan>")).ToArray();
        Assert.NotEmpty(logins);
        Assert.All(logins, l => Assert.Contains(", TLS", l));
        var untrusted = new Pop3Client(Dovecot.Host, Dovecot.Pop3s, "ivan", "secret") { EnableSsl = true };
        // With no callback, default validation rejects the server certificate, so the handshake
        // fails.
        Assert.Throws<AuthenticationException>(() => untrusted.GetMailbox());
    }

    [Fact]
    public void DataEventsReportAndCanTakeOverTheTransfer()
    {
        var received = new StringBuilder();
        int hijackedWrites = 0, hijackedReads = 0;
        using (var client = Connect("judy", new StringBuilder()))
        {
            // The handlers do the stream I/O themselves and set Hijacking, so the client uses
            // their result instead of its own transfer.
            client.OnDataSending = (s, e) => { e.Stream.Write(e.Buffer, e.Offset, e.Count); e.Hijacking = true; hijackedWrites++; };
            client.OnDataReceiving = (s, e) => { e.Read = e.Stream.Read(e.Buffer, e.Offset, e.Count); e.Hijacking = true; hijackedReads++; };
            client.OnDataReceived = (s, e) => received.Append(Encoding.ASCII.GetString(e.Buffer, e.Offset, e.Count));
            Assert.Equal(1, client.GetMailbox().Count);
        }
        // The greeting still reaches OnDataReceived, so that event fires for hijacked reads as
        // well.
        Assert.StartsWith("+OK Dovecot", received.ToString());
        Assert.True(hijackedWrites >= 3 && hijackedReads >= 3);
    }
}
