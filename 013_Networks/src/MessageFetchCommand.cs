/*
 * Fetches one whole message in RFC822 form, by UID or by sequence number, and returns it parsed as
 * a MailMessage or as raw text. FetchMessage and FetchBody build the argument string, write the
 * tagged FETCH line through ResolveKey and run it. They then collect reply batches with
 * CollectResponses and pass the jobs to ParseMessage or ParseBody.
 */
using System;
using System.Collections;
using Valrozo.Networks.Imap4;
using Valrozo.Networks.Mail;

internal class MessageFetchCommand : ImapFetchCommand
{
    private int sequenceNumber;
    private string uniqueId;

    public MessageFetchCommand()
    {
    }

    /// <summary>
    /// Every Data job's note is loaded into a MailMessage, and a failed load is swallowed, keeping
    /// the previous result. The last Data job that parses therefore wins, and null means none did.
    /// </summary>
    private static MailMessage ParseMessage(Job[] jobs, string tag)
    {
        MailMessage message = null;

        for (int index = 0; index < jobs.Length; index++)
        {
            switch (jobs[index].GetState())
            {
                case AuthStatus.Data:
                    try
                    {
                        string text = jobs[index].GetNote();

                        using (StringBackedStream stream = new StringBackedStream(ref text))
                        {
                            message = MailMessage.Load(stream);
                        }
                    }
                    catch { }

                    break;
                case AuthStatus.Status:
                    if (0 == jobs[index].GetErrorCode())
                    {
                        throw new Imap4Exception((ImapErrorCode)jobs[index].GetErrorCode(), jobs[index].GetText());
                    }
                    break;
            }
        }
        return message;
    }

    /// <summary>
    /// Returns the note of the first Data job. A Status job with error code 0 met before it raises
    /// Imap4Exception, and null is returned when there is no Data job.
    /// </summary>
    private static string ParseBody(Job[] jobs, string tag)
    {
        for (int index = 0; index < jobs.Length; index++)
        {
            switch (jobs[index].GetState())
            {
                case AuthStatus.Data:
                    return jobs[index].GetNote();
                case AuthStatus.Status:
                    if (jobs[index].GetErrorCode() == 0)
                    {
                        throw new Imap4Exception((ImapErrorCode)jobs[index].GetErrorCode(), jobs[index].GetText());
                    }
                    break;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the first batch unchanged when it passes the tag check. Otherwise each failing batch
    /// is added to the list while ExecuteCommandSync reads the next one, and the list is returned.
    /// </summary>
    private static Job[] CollectResponses(ImapSession session, Job[] jobs, string tag)
    {
        if (ImapFetchCommand.ResolveKey(jobs, tag))
        {
            return jobs;
        }

        ArrayList collected = new ArrayList();

        do
        {
            collected.AddRange(jobs);
            jobs = AsyncCommandHelper.ExecuteCommandSync(session, tag);
        }
        while (!ImapFetchCommand.ResolveKey(jobs, tag));

        jobs = (Job[])collected.ToArray(typeof(Job));
        return jobs;
    }

    public override string ResolveKey(ImapSession session, string arguments)
    {
        string tag = session.PendingCommands().NextTag();

        session.Buffer().a(tag);
        session.Buffer().a((byte)' ');

        // A non-empty UniqueId adds the UID prefix. This matches FetchMessage and FetchBody, which
        // in that case put the UID rather than the sequence number in the arguments.
        if (!string.IsNullOrEmpty(this.UniqueId()))
        {
            session.Buffer().a("UID");
            session.Buffer().a((byte)' ');
        }

        session.Buffer().a("FETCH");
        session.Buffer().a((byte)' ');
        session.Buffer().a(arguments);
        session.Buffer().d();

        return tag;
    }

    public Job[] FetchMessage(ImapSession session, string arguments, out MailMessage message)
    {
        // The id is chosen by the same test as in ResolveKey. A null or empty UniqueId with
        // SequenceNumber 3 gives "tag FETCH 3 (RFC822)", while UniqueId "42" gives "tag UID FETCH
        // 42 (RFC822)".
        if (string.IsNullOrEmpty(this.UniqueId()))
        {
            arguments = string.Format("{0} (RFC822)", this.SequenceNumber());
        }
        else
        {
            arguments = string.Format("{0} (RFC822)", this.UniqueId());
        }

        string tag = this.ResolveKey(session, arguments);
        Job[] jobs = AsyncCommandHelper.ExecuteCommand(session, tag);
        jobs = CollectResponses(session, jobs, tag);
        message = ParseMessage(jobs, tag);
        return jobs;
    }

    public Job[] FetchBody(ImapSession session, string arguments, out string body)
    {
        if (string.IsNullOrEmpty(this.UniqueId()))
        {
            arguments = string.Format("{0} (RFC822)", this.SequenceNumber());
        }
        else
        {
            arguments = string.Format("{0} (RFC822)", this.UniqueId());
        }

        string tag = this.ResolveKey(session, arguments);
        Job[] jobs = AsyncCommandHelper.ExecuteCommand(session, tag);
        jobs = CollectResponses(session, jobs, tag);
        body = ParseBody(jobs, tag);
        return jobs;
    }

    public int SequenceNumber()
    {
        return this.sequenceNumber;
    }

    public void Load(int value)
    {
        this.sequenceNumber = value;
    }

    public string UniqueId()
    {
        return this.uniqueId;
    }

    public void Load(string value)
    {
        this.uniqueId = value;
    }
}
