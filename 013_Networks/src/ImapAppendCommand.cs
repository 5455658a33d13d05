/*
 * Sends an IMAP APPEND. ResolveKey formats the folder, flags and literal size into an argument
 * string. LoadResolved writes the tagged command and reads the reply; if that reply allows it to
 * go on, it streams the stored message body and a CRLF, then reads the final reply under the same
 * tag. The mailbox, flags, size and body have to be set through their setters before Load(session)
 * is called.
 */
using System;
using System.IO;

internal class ImapAppendCommand : ImapCommand
{
  private MemoryStream messageBody;
  private string mailbox;
  private string flags;
  private long size;

  internal ImapAppendCommand()
  {
  }

  public MemoryStream MessageBody()
  {
    return this.messageBody;
  }

  public void Load(MemoryStream value)
  {
    this.messageBody = value;
  }

  public override JobList LoadResolved(ImapSession session, string arguments)
  {
    string tag = session.PendingCommands().NextTag();
    session.Buffer().a(tag);
    session.Buffer().a((byte) 32);
    session.Buffer().a("APPEND");
    session.Buffer().a((byte) 32);
    session.Buffer().a(arguments);
    session.Buffer().d();
    Job[] jobs = AsyncCommandHelper.ExecuteCommand(session, tag);
    // Error code 1 together with state d lets the literal be sent. Any other first reply is
    // returned as it is, and the body is never written.
    if (jobs[0].GetErrorCode() == 1 && jobs[0].GetState() == AuthStatus.d)
    {
      Stream stream = session.GetStream();
      // Rewinds the body so that a stream which was already read still sends from its first byte.
      this.MessageBody().Seek(0L, SeekOrigin.Begin);
      StreamExtensions.CopyStreamTo((Stream) this.MessageBody(), stream);
      stream.Write(new byte[2]{ (byte) 13, (byte) 10 }, 0, 2);
      stream.Flush();
      // Reads again under the same tag to collect the completion that follows the literal.
      jobs = AsyncCommandHelper.ExecuteCommand(session, tag);
    }
    return new JobList(tag, jobs);
  }

  /// <summary>
  /// The APPEND arguments from the stored fields: folder, flags and literal size, for example
  /// INBOX (\Seen) {148}.
  /// </summary>
  public override string ResolveKey(ImapSession session, string arguments)
  {
    return string.Format("{0} ({1}) {{{2}}}", this.Mailbox(), this.Flags(), this.Size());
  }

  public override JobList Load(ImapSession session)
  {
    return this.LoadResolved(session, this.ResolveKey(session, null));
  }

  public string Mailbox()
  {
    return this.mailbox;
  }

  public void Mailbox(string value)
  {
    this.mailbox = value;
  }

  public string Flags()
  {
    return this.flags;
  }

  public void Load(string value)
  {
    this.flags = value;
  }

  public long Size()
  {
    return this.size;
  }

  /// <summary>
  /// This value becomes the {n} literal length that ResolveKey writes.
  /// </summary>
  public void Load(long value)
  {
    this.size = value;
  }
}
