/*
 * A test fixture that builds a throwaway mail server setup under a fresh temp directory and keeps
 * the server running for a whole test collection. The constructor writes each user's maildir with
 * the seed message, then a passwd-file, a self-signed certificate and the config. It then starts
 * the server in the foreground and waits until it listens. Dispose stops the server and deletes
 * the directory, and Run and Doveadm let tests run commands and read their output.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Xunit;

// Starts Debian's dovecot (dovecot-imapd, dovecot-pop3d) on 127.0.0.1 with a throwaway config, a
// self-signed certificate and one user per test (password "secret", one seeded message each), and
// stops it at the end. Ports: IMAP 10143, IMAPS 10993, POP3 10110, POP3S 10995.
public sealed class Dovecot : IDisposable
{
    public const string Host = "127.0.0.1";
    public const int Imap = 10143, Imaps = 10993, Pop3 = 10110, Pop3s = 10995;
    /// <summary>
    /// All tests share one server, so giving each test its own user keeps their mailboxes apart.
    /// </summary>
    public static readonly string[] Users = { "alice", "bob", "carol", "dave", "erin", "frank", "grace", "heidi", "ivan", "judy", "mike", "nina" };
    /// <summary>
    /// Every user's inbox starts with exactly these bytes, which the tests compare with what the
    /// clients fetch and save.
    /// </summary>
    public static readonly byte[] Seed = Encoding.ASCII.GetBytes(
        "From: \"Bob\" <bob@example.org>\r\nTo: alice@example.org\r\nSubject: =?utf-8?Q?Hello_W=C3=B6rld?=\r\n" +
        "Date: Mon, 1 Jan 2024 10:00:00 +0000\r\nMessage-ID: <1@example.org>\r\n\r\nHi Alice.\r\n..dot\r\n");
    /// <summary>
    /// Eight hex digits of a new GUID make the directory name unique for each fixture.
    /// </summary>
    public readonly string Dir = Path.Combine(Path.GetTempPath(), "vz-dovecot-" + Guid.NewGuid().ToString("N").Substring(0, 8));
    private string Conf => Path.Combine(Dir, "dovecot.conf");
    private readonly Process master;

    public Dovecot()
    {
        Directory.CreateDirectory(Path.Combine(Dir, "run"));
        Directory.CreateDirectory(Path.Combine(Dir, "state"));
        var users = new StringBuilder();
        foreach (var user in Users)
        {
            var maildir = Path.Combine(Dir, "home", user, "Maildir");
            foreach (var sub in new[] { "cur", "new", "tmp" })
                Directory.CreateDirectory(Path.Combine(maildir, sub));
            File.WriteAllBytes(Path.Combine(maildir, "new", "1704103200.M1P1.seed"), Seed);
            // Each line reads user:{PLAIN}secret:uid:gid::home::, where the doubled braces are
            // AppendFormat's escape for a literal brace.
            users.AppendFormat("{0}:{{PLAIN}}secret:65534:65534::{1}::\n", user, Path.Combine(Dir, "home", user));
        }
        File.WriteAllText(Path.Combine(Dir, "users"), users.ToString());
        // The certificate is self-signed for CN=localhost, so a client has to accept it explicitly
        // or its handshake fails.
        Run("openssl", "req -x509 -newkey rsa:2048 -nodes -keyout " + Dir + "/key.pem -out " + Dir + "/cert.pem -days 2 -subj /CN=localhost");
        File.WriteAllText(Conf, string.Join("\n",
            "base_dir = " + Dir + "/run", "state_dir = " + Dir + "/state", "log_path = " + Dir + "/dovecot.log",
            "protocols = imap pop3", "listen = " + Host, "ssl = yes", "ssl_cert = <" + Dir + "/cert.pem",
            "ssl_key = <" + Dir + "/key.pem", "disable_plaintext_auth = no", "auth_mechanisms = plain",
            "first_valid_uid = 1", "mail_location = maildir:~/Maildir", "pop3_uidl_format = %08Xu%08Xv",
            "passdb {", "  driver = passwd-file", "  args = scheme=PLAIN username_format=%u " + Dir + "/users", "}",
            "userdb {", "  driver = passwd-file", "  args = username_format=%u " + Dir + "/users", "}",
            "service imap-login {", "  inet_listener imap {", "    port = " + Imap, "  }",
            "  inet_listener imaps {", "    port = " + Imaps, "    ssl = yes", "  }", "}",
            "service pop3-login {", "  inet_listener pop3 {", "    port = " + Pop3, "  }",
            "  inet_listener pop3s {", "    port = " + Pop3s, "    ssl = yes", "  }", "}", ""));
        // The home directories get the same uid and gid that the users file lists, so the server
        // can write the maildirs as those users.
        Run("chown", "-R 65534:65534 " + Path.Combine(Dir, "home"));
        // -F keeps the server in the foreground, so master is the running server process that
        // Dispose can wait for or kill.
        master = Process.Start(new ProcessStartInfo("dovecot", "-F -c " + Conf) { UseShellExecute = false });
        // Polls up to 100 times, 100 ms apart (about 10 seconds), until the POP3S port accepts a
        // connection; if it never does, the constructor returns anyway.
        for (int i = 0; i < 100 && !Listening(Pop3s); i++)
            Thread.Sleep(100);
    }

    private static bool Listening(int port)
    {
        // A successful connect is all that is checked, and the client is closed right away.
        try { using (new TcpClient(Host, port)) return true; }
        catch (SocketException) { return false; }
    }

    public string Log => File.ReadAllText(Path.Combine(Dir, "dovecot.log"));

    public string Doveadm(string args) => Run("doveadm", "-c " + Conf + " " + args);

    /// <summary>
    /// Runs a program to completion and returns its standard output; standard error is read and
    /// discarded.
    /// </summary>
    public static string Run(string file, string args)
    {
        var info = new ProcessStartInfo(file, args) { UseShellExecute = false, RedirectStandardOutput = true, RedirectStandardError = true };
        using (var process = Process.Start(info))
        {
            string output = process.StandardOutput.ReadToEnd();
            process.StandardError.ReadToEnd();
            process.WaitForExit();
            return output;
        }
    }

    public void Dispose()
    {
        // doveadm stop asks the server to exit, and the master process is killed if it is still
        // running after 5 seconds.
        Doveadm("stop");
        if (!master.WaitForExit(5000))
            master.Kill();
        try { Directory.Delete(Dir, true); } catch (IOException) { }
    }
}

/// <summary>
/// Test classes marked with the "dovecot" collection share one Dovecot instance, created before the
/// first of them runs and disposed after the last.
/// </summary>
[CollectionDefinition("dovecot")]
public class DovecotCollection : ICollectionFixture<Dovecot> { }
