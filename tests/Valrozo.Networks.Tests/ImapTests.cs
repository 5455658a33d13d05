/*
 * Runs Imap4Client against the shared fixture server, with each test logged in as its own user.
 * Results are checked three ways: by the client's return values, by the raw commands captured
 * through OnDataSent, and by the server's own view through doveadm and its log.
 */
using System;
using System.IO;
using System.Linq;
using System.Security.Authentication;
using System.Text;
using Valrozo.Networks;
using Valrozo.Networks.Imap4;
using Valrozo.Networks.Mail;
using Xunit;

[Collection("dovecot")]
public class ImapTests
{
    private readonly Dovecot server;
    public ImapTests(Dovecot server) { this.server = server; }

    // Records what the client sends, to see which commands a call produced.
    private static Imap4Client Connect(string user, StringBuilder sent, int port = Dovecot.Imap, string password = "secret")
    {
        // The last argument accepts any certificate, so the fixture's self-signed one gets through
        // the TLS handshake.
        var client = new Imap4Client(Dovecot.Host, port, user, password, (s, c, ch, e) => true);
        // Appends every sent buffer as ASCII text, so tests can search the protocol exchange for
        // command names.
        client.OnDataSent = (s, e) => sent.Append(Encoding.ASCII.GetString(e.Buffer, e.Offset, (int)e.Count));
        return client;
    }

    [Fact]
    public void LogsInWithAuthenticatePlainAndReportsWrongPassword()
    {
        var sent = new StringBuilder();
        // Login happens with the first command, and the capture shows AUTHENTICATE PLAIN with no
        // LOGIN command.
        Assert.Contains(Connect("alice", sent).ListFolders(), f => f.Folder == "INBOX");
        Assert.Contains("AUTHENTICATE PLAIN", sent.ToString());
        Assert.DoesNotContain(" LOGIN ", sent.ToString());
        // A wrong password surfaces as an Imap4Exception from the first command.
        Assert.Throws<Imap4Exception>(() => Connect("alice", new StringBuilder(), password: "wrong").ListFolders());
    }

    [Fact]
    public void FolderCommandsReachTheServerAsCalled()
    {
        var sent = new StringBuilder();
        var client = Connect("bob", sent);
        client.CreateFolder("Work");
        client.RenameFolder("Work", "Archive");
        client.SubscribeFolder("Archive");
        // doveadm mailbox list -s shows only subscribed mailboxes, so Archive appears after
        // SubscribeFolder and is gone after UnsubscribeFolder.
        Assert.Contains("Archive", server.Doveadm("mailbox list -s -u bob"));
        client.UnsubscribeFolder("Archive");
        Assert.DoesNotContain("Archive", server.Doveadm("mailbox list -s -u bob"));
        var names = client.ListFolders().Select(f => f.Folder).ToArray();
        Assert.Contains("Archive", names);
        Assert.DoesNotContain("Work", names);
        // The % pattern matches top-level names only, and Archive is top-level.
        Assert.Contains("Archive", client.ListFolders("%").Select(f => f.Folder));
        // ListFolder returns the status of one mailbox, and the seed message makes Exists 1.
        Assert.Equal(1, client.ListFolder("INBOX").Exists);
        Assert.True(client.ExistFolder("Archive"));
        Assert.False(client.ExistFolder("Nowhere"));
        client.DeleteFolder("Archive");
        Assert.DoesNotContain("Archive", server.Doveadm("mailbox list -u bob"));
    }

    [Fact]
    public void SelectCheckpointUnselectAndExpunge()
    {
        var sent = new StringBuilder();
        var client = Connect("carol", sent);
        // ExpungeMessages with no folder selected throws ArgumentNullException.
        Assert.Throws<ArgumentNullException>(() => client.ExpungeMessages());
        client.SelectFolder("INBOX");
        Assert.Equal(1, client.CurrentFolder.Exists);
        Assert.NotEqual(0u, client.CurrentFolder.UIDValidity);
        client.SelectFolder("INBOX");
        client.RequestCheckpoint();
        // DeleteMessage marks message 1 and ExpungeMessages removes it, after which the mailbox
        // holds none.
        client.DeleteMessage(1);
        client.ExpungeMessages();
        Assert.Equal(0, client.ListFolder("INBOX").Exists);
        client.UnselectFolder();
        Assert.Null(client.CurrentFolder);
        // Only INBOX exists for this user.
        Assert.Single(client.ListFolders());
        string log = sent.ToString();
        Assert.Contains("CHECK\r\n", log);
        // Splitting on the tagged form counts exactly two CLOSE commands across these calls, and
        // no LOGOUT appears, so the session stays logged in throughout.
        Assert.Equal(2, log.Split(new[] { " CLOSE\r\n" }, StringSplitOptions.None).Length - 1);
        Assert.DoesNotContain("LOGOUT", log);
    }

    [Fact]
    public void ListsSavesFlagsAndCopiesMessages()
    {
        var client = Connect("dave", new StringBuilder());
        client.SelectFolder("INBOX");
        var message = client.ListMessages().Single();
        // The subject comes back decoded from its encoded-word form, and From is split into
        // address and display name.
        Assert.Equal("Hello Wörld", message.Subject);
        Assert.Equal("bob@example.org", message.From.Address);
        Assert.Equal("Bob", message.From.DisplayName);
        Assert.Equal(new DateTime(2024, 1, 1, 10, 0, 0, DateTimeKind.Utc), message.Date.ToUniversalTime());
        // Length is the seed's full byte count.
        Assert.Equal(Dovecot.Seed.Length, message.Length);
        var headers = client.ListMessage(1);
        Assert.Equal("Hello Wörld", headers.Subject);
        // ListMessage accepts either the sequence number 1 or the message's UniqueId.
        Assert.Equal("bob@example.org", client.ListMessage(message.UniqueId).From.Address);
        var saved = new MemoryStream();
        client.SaveMessage(1, saved);
        // SaveMessage gives back the seed byte for byte, the doubled-dot line included.
        Assert.Equal(Dovecot.Seed, saved.ToArray());
        // Readed is set as \Seen and Flagged as \Flagged, and doveadm reports both.
        client.SetMessageFlags(1, Imap4MessageFlags.Readed | Imap4MessageFlags.Flagged);
        Assert.Contains("\\Flagged", server.Doveadm("fetch -u dave flags mailbox INBOX"));
        Assert.Contains("\\Seen", server.Doveadm("fetch -u dave flags mailbox INBOX"));
        client.DeleteMessage(message.UniqueId);
        Assert.Contains("\\Deleted", server.Doveadm("fetch -u dave flags mailbox INBOX"));
        client.UndeleteMessage(1);
        client.RemoveMessageFlags(1, Imap4MessageFlags.Flagged);
        Assert.DoesNotContain("Deleted", server.Doveadm("fetch -u dave flags mailbox INBOX"));
        client.ChangeMessageFlags(message.UniqueId, Imap4MessageFlags.Answered);
        // ChangeMessageFlags replaces the whole set, so only \Answered remains and \Seen is gone.
        Assert.Equal("flags: \\Answered", server.Doveadm("fetch -u dave flags mailbox INBOX").Trim());
        client.CreateFolder("Kept");
        client.CopyMessage(1, "Kept");
        // Copying once by sequence number and once by UniqueId puts two messages in Kept.
        client.CopyMessage(message.UniqueId, "Kept");
        Assert.Equal(2, client.ListFolder("Kept").Exists);
    }

    [Fact]
    public void AppendsAMessageLoadedFromAFile()
    {
        string file = Path.Combine(server.Dir, "seed.eml");
        File.WriteAllBytes(file, Dovecot.Seed);
        var client = Connect("erin", new StringBuilder());
        using (var stream = File.OpenRead(file))
            client.AppendMessage("INBOX", MailMessage.Load(stream));
        client.SelectFolder("INBOX");
        Assert.Equal(2, client.CurrentFolder.Exists);
        string copy = Path.Combine(server.Dir, "copy.eml");
        client.SaveMessage(2, copy);
        Assert.Equal(Dovecot.Seed, File.ReadAllBytes(copy));
        // The appended message, UID 2, carries \Seen.
        Assert.Contains("\\Seen", server.Doveadm("fetch -u erin flags mailbox INBOX uid 2"));
    }

    [Theory]
    [InlineData(Dovecot.Imaps, SslSecurityMode.Implicit)]
    [InlineData(Dovecot.Imap, SslSecurityMode.Explicit)]
    public void WorksOverTls(int port, SslSecurityMode mode)
    {
        var sent = new StringBuilder();
        var client = Connect("frank", sent, port);
        // Implicit starts TLS at once on the IMAPS port, while Explicit connects in plain text and
        // upgrades with STARTTLS, which only then shows up in the capture.
        client.EnableSsl = true;
        client.SecurityMode = mode;
        client.SelectFolder("INBOX");
        Assert.Equal(1, client.CurrentFolder.Exists);
        Assert.Equal(mode == SslSecurityMode.Explicit, sent.ToString().Contains("STARTTLS"));
        // The server log marks each of this user's logins with TLS, so both modes really encrypted
        // the session.
        var logins = server.Log.Split('\n').Where(l => l.Contains("Login: user=<frank>")).ToArray();
        Assert.NotEmpty(logins);
        Assert.All(logins, l => Assert.Contains(", TLS", l));
        // Without the accept-all callback, the self-signed certificate fails validation and
        // ListFolders throws AuthenticationException.
        var untrusted = new Imap4Client(Dovecot.Host, Dovecot.Imaps, "frank", "secret") { EnableSsl = true };
        Assert.Throws<AuthenticationException>(() => untrusted.ListFolders());
    }

    [Fact]
    public void DataEventsReportAndCanTakeOverTheTransfer()
    {
        var received = new StringBuilder();
        int hijackedWrites = 0, hijackedReads = 0;
        var client = Connect("grace", new StringBuilder());
        // Each handler does the transfer on e.Stream itself and sets Hijacking, and the read
        // handler reports its byte count through e.Read; the select must still succeed this way.
        client.OnDataSending = (s, e) => { e.Stream.Write(e.Buffer, e.Offset, e.Count); e.Hijacking = true; hijackedWrites++; };
        client.OnDataReceiving = (s, e) => { e.Read = e.Stream.Read(e.Buffer, e.Offset, e.Count); e.Hijacking = true; hijackedReads++; };
        // OnDataReceived still sees the server's text, starting with its greeting.
        client.OnDataReceived = (s, e) => received.Append(Encoding.ASCII.GetString(e.Buffer, e.Offset, e.Count));
        client.SelectFolder("INBOX");
        Assert.Equal(1, client.CurrentFolder.Exists);
        Assert.StartsWith("* OK", received.ToString());
        Assert.Contains("Select completed", received.ToString());
        // Both handlers must have run at least three times.
        Assert.True(hijackedWrites >= 3 && hijackedReads >= 3);
    }
}
