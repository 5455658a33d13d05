/*
 * Fetches envelope data for every message in the selected mailbox and turns the untagged replies
 * into an Imap4MessageCollection. FetchEnvelopes writes the tagged FETCH line through ResolveKey
 * and runs it. It then gathers reply batches with CollectResponses until
 * ImapFetchCommand.ResolveKey accepts one. Finally it hands the jobs to ParseEnvelopes, which
 * reads each data line token by token.
 */
using System;
using System.Collections;
using Valrozo.Networks.Imap4;
using Valrozo.Networks.Mail;

internal class EnvelopeFetchCommand : ImapFetchCommand
{
    private int? lowerBound;
    private int? upperBound;

    public EnvelopeFetchCommand()
    {
    }

    /// <summary>
    /// Each Data job is read by position: sequence number, UID, size, a discarded pair, a scan up
    /// to the ENVELOPE token, then date and subject, then the sender address. A job whose sequence
    /// number or size is not an integer is skipped whole by continue, so no partial message is
    /// added for it.
    /// </summary>
    private static Imap4MessageCollection ParseEnvelopes(Job[] jobs, string tag)
    {
        Imap4MessageCollection messages = new Imap4MessageCollection();

        for (int index = 0; index < jobs.Length; index++)
        {
            Imap4Message message = null;

            switch (jobs[index].GetState())
            {
                case AuthStatus.Data:
                    TokenReader2 reader = new TokenReader2(jobs[index].GetText());
                    string[] tokens = new string[4];

                    // One four-slot array is reused by every ReadInto call, and each step reads
                    // its slots only after checking the count that ReadInto returned.
                    if (3 == reader.ReadInto(3, tokens))
                    {
                        int sequenceNumber = 0;

                        if (!int.TryParse(tokens[1], out sequenceNumber))
                        {
                            continue;
                        }

                        Imap4Message msg = new Imap4Message();
                        msg.SequenceNumber = sequenceNumber;
                        message = msg;
                    }

                    if (2 == reader.ReadInto(2, tokens))
                    {
                        message.UniqueId = tokens[1];
                    }

                    if (2 == reader.ReadInto(2, tokens))
                    {
                        int length = 0;

                        if (!int.TryParse(tokens[1], out length))
                        {
                            continue;
                        }

                        message.Length = length;
                    }

                    reader.ReadInto(2, tokens);

                    if (1 == reader.ReadInto(1, tokens))
                    {
                        while (reader.MoveNext())
                        {
                            string token = reader.Current;

                            if (token == "ENVELOPE")
                            {
                                break;
                            }
                        }
                    }

                    // Subject is assigned before the date is parsed, so a date that DateParser
                    // rejects leaves the message with a subject but no date, and the exception is
                    // swallowed.
                    if (2 == reader.ReadInto(2, tokens))
                    {
                        try
                        {
                            message.Subject = SecureString.EncodeToString(tokens[1]);
                            DateTime date = DateParser.Parse(tokens[0]);
                            message.Date = date;
                        }
                        catch { }
                    }

                    if (4 == reader.ReadInto(4, tokens))
                    {
                        try
                        {
                            // A first token of NIL means no display name is passed. The address is
                            // built from tokens[2] + "@" + tokens[3] either way, and a MailAddress
                            // failure leaves From unset.
                            if (tokens[0] == "NIL")
                            {
                                message.From = new MailAddress(string.Concat(tokens[2], @"@", tokens[3]));
                            }
                            else
                            {
                                message.From = new MailAddress(string.Concat(tokens[2], @"@", tokens[3]), tokens[0]);
                            }
                        }
                        catch { }
                    }
                    break;
                // A Status job whose error code is 0 raises Imap4Exception carrying that code and
                // the job's text; other codes fall through.
                case AuthStatus.Status:
                    if (jobs[index].GetErrorCode() == 0)
                    {
                        throw new Imap4Exception((ImapErrorCode)jobs[index].GetErrorCode(), jobs[index].GetText());
                    }
                    break;
            }

            if (message != null)
            {
                messages.Add(message);
            }
        }
        return messages;
    }

    /// <summary>
    /// If the first batch already passes the tag check, it is returned unchanged. Otherwise each
    /// batch that fails the check is added to the list while ExecuteCommandSync reads the next one,
    /// and that list is what gets returned.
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
        session.Buffer().a("FETCH");
        session.Buffer().a((byte)' ');
        session.Buffer().a(arguments);
        session.Buffer().d();

        return tag;
    }

    public Job[] FetchEnvelopes(ImapSession session, string arguments, out Imap4MessageCollection messages)
    {
        string tag = this.ResolveKey(session, "1:* (UID RFC822.SIZE FLAGS INTERNALDATE ENVELOPE)");
        Job[] jobs = AsyncCommandHelper.ExecuteCommand(session, tag);
        jobs = CollectResponses(session, jobs, tag);
        messages = ParseEnvelopes(jobs, tag);
        return jobs;
    }

    public int? LowerBound()
    {
        return this.lowerBound;
    }

    public void SetLowerBound(int? value)
    {
        this.lowerBound = value;
    }

    public int? UpperBound()
    {
        return this.upperBound;
    }

    public void Load(int? value)
    {
        this.upperBound = value;
    }
}
