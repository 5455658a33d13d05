using System;
using Valrozo.Networks.Imap4;
using Valrozo.Networks.Pop3;

// Lists the folders and the INBOX messages of a mailbox over IMAP, then counts it over POP3.
// Usage: Valrozo.Networks.Example.exe host imap-port pop3-port user password
static class Program
{
    static int Main(string[] args)
    {
        if (args.Length != 5)
        {
            Console.WriteLine("usage: Valrozo.Networks.Example host imap-port pop3-port user password");
            return 2;
        }
        string host = args[0], user = args[3], password = args[4];

        var imap = new Imap4Client(host, int.Parse(args[1]), user, password);
        foreach (Imap4Folder folder in imap.ListFolders())
            Console.WriteLine("folder {0}", folder.Folder);
        imap.SelectFolder("INBOX");
        Console.WriteLine("INBOX: {0} messages", imap.CurrentFolder.Exists);
        foreach (Imap4Message message in imap.ListMessages())
            Console.WriteLine("  {0} {1:yyyy-MM-dd HH:mm} {2} \"{3}\"", message.SequenceNumber, message.Date, message.From, message.Subject);

        using (var pop3 = new Pop3Client(host, int.Parse(args[2]), user, password))
        {
            Pop3Mailbox mailbox = pop3.GetMailbox();
            Console.WriteLine("POP3: {0} messages, {1} bytes", mailbox.Count, mailbox.Size);
        }
        return 0;
    }
}
