/// <summary>
/// Base for IMAP commands: Fetch runs the command under the given tag and wraps the replies in a
/// JobList.
/// </summary>
internal abstract class ImapCommand : EntityLoader<ImapSession, JobList, Job>
{
  public override JobList Fetch(ImapSession session, string tag)
  {
    return new JobList(tag, AsyncCommandHelper.ExecuteCommand(session, tag));
  }
}
