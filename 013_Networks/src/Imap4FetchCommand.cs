/*
 * Builds IMAP FETCH commands, sends them over an ImapSession, and turns the replies into message
 * summaries, a full MailMessage or raw body text. Each public fetch follows one path. SendCommand
 * or ResolveKey writes '<tag> [UID ]FETCH <condition>' to the session buffer and returns the tag.
 * AsyncCommandHelper.ExecuteCommand reads a first batch of Job responses, CollectResponses keeps
 * reading until a response carries that tag, and a Parse method walks the gathered responses.
 * ImapUidFetchCommand holds a sequence number or UID set and builds its own fixed summary request
 * from them.
 */
using System;
using System.IO;
using System.Collections;
using Valrozo.Networks.Mail;
using Valrozo.Networks.Imap4;

internal class ImapFetchCommand : ImapCommand
{
	internal ImapFetchCommand()
	{
	}
	/// <summary>
	/// Builds one Imap4Message per data response by reading tokens in a fixed order: three leading
	/// tokens (buf[1] is the sequence number), a UID pair, an RFC822.SIZE pair, a skip past FLAGS
	/// to the ENVELOPE token, then the envelope's date, subject and first address. Each ReadInto
	/// call consumes tokens, so reordering any step shifts every later field.
	/// </summary>
	private static Imap4MessageCollection ParseEnvelope(Job[] responses, string tag)
	{
		Imap4Message envs = null;
		AuthStatus status;
		TokenReader2 lex;
		string[] buf;
		Imap4MessageCollection envc = new Imap4MessageCollection();
		for (int i = 0; i < responses.Length; i++)
		{
			envs = null;
			status = responses[i].GetState();
			switch(status)
			{
				case AuthStatus.Data:
					lex = new TokenReader2(responses[i].GetText());
					buf = new string[4];
					/* SequenceNumber */
					if(lex.ReadInto(3, buf) == 3)
					{
						int seqn = 0;
						// An unparsable sequence number skips the whole response before any
						// message is created.
						if(!int.TryParse(buf[1], out seqn))
						{
							continue;
						}
						envs = new Imap4Message();
						envs.SequenceNumber = seqn;
					}
					/* UID */
					if(lex.ReadInto(2, buf) == 2)
					{
						envs.UniqueId = buf[1];
					}
					/* RFC822.SIZE */
					if(lex.ReadInto(2, buf) == 2)
					{
						int size = 0;
						// A bad size also leaves through continue, so the message already built
						// for this response is dropped rather than added.
						if(!int.TryParse(buf[1], out size))
						{
							continue;
						}
						envs.Length = size;
					}
					/* FLAGS */
					lex.ReadInto(2, buf);
					// Two tokens were consumed for FLAGS; after one more token, tokens are skipped
					// until the current one is ENVELOPE, so the reads below start at the envelope
					// fields.
					if(lex.ReadInto(1, buf) == 1)
					{
						while(lex.MoveNext())
						{
							if(lex.CurrentToken == "ENVELOPE")
							{
								break;
							}
						}
					}
					/* Subject */
					if(lex.ReadInto(2, buf) == 2)
					{
						try
						{
							// buf[0] holds the envelope date and buf[1] the subject; a failure in
							// either is only traced, and the message is still added with whatever
							// fields were already set.
							envs.Subject = SecureString.EncodeToString(buf[1]);
							DateTime date = DateParser.Parse(buf[0]);
							envs.Date = date;
						}
						catch(Exception e)
						{
							if(TraceLog<ImapInfo>.IsEnabled())
							{
								TraceLog<ImapInfo>.Write("{80092A85-3244-41C8-8451-2ACACDB55EDB}#0", "Parse", e);
							}
						}
					}
					/* From */
					if(lex.ReadInto(4, buf) == 4)
					{
						try
						{
							if(buf[0] == "NIL")
							{
								envs.From = new MailAddress(buf[2] + "@" + buf[3]);
							}
							else
							{
								envs.From = new MailAddress(buf[2] + "@" + buf[3], buf[0]);
							}
						}
						catch(Exception e)
						{
							if(TraceLog<ImapInfo>.IsEnabled())
							{
								TraceLog<ImapInfo>.Write("{80092A85-3244-41C8-8451-2ACACDB55EDB}#0", "Parse", e);
							}
						}
					}
					break;
				case AuthStatus.Status:
					if(responses[i].GetErrorCode() == 0)
					{
						throw new Imap4Exception((ImapErrorCode)responses[i].GetErrorCode(), responses[i].GetText());
					}
					break;
			}
			// Status responses, and data responses too short to yield a sequence number, leave
			// envs null and add nothing.
			if(envs == null)
			{
				continue;
			}
			envc.Add(envs);
		}
		return envc;
	}
	/// <summary>
	/// Takes the next tag from the session's pending-command tracker, writes '&lt;tag&gt; FETCH
	/// &lt;condition&gt;', or '&lt;tag&gt; UID FETCH &lt;condition&gt;' when uid is true, and
	/// flushes. The condition is written unchanged, so it must already hold the message set and
	/// item list; the returned tag is how this command's replies are recognised later.
	/// </summary>
	private static string SendCommand(ImapSession imap, bool uid, string condition)
	{
		string tag = imap.PendingCommands().NextTag();
		imap.Buffer().Write(tag);
		imap.Buffer().Write((byte)' ');
		if(uid)
		{
			imap.Buffer().Write("UID");
			imap.Buffer().Write((byte)' ');
		}
		imap.Buffer().Write("FETCH");
		imap.Buffer().Write((byte)' ');
		imap.Buffer().Write(condition);
		imap.Buffer().Flush();
		return tag;
	}
	/// <summary>
	/// True when any response in the batch carries the tag, meaning the tagged completion has
	/// arrived; an empty array gives false.
	/// </summary>
	public static bool ResolveKey(Job[] responses, string tag)
	{
		for(int i = 0; i < responses.Length; i++)
		{
			if(responses[i].GetTag() == tag)
			{
				return true;
			}
		}
		return false;
	}
	/// <summary>
	/// Returns the first batch as is when it already holds the tagged reply. Otherwise it calls
	/// ExecuteCommandSync again and again, appending each batch in arrival order until one contains
	/// the tag, so untagged data received before the completion is kept.
	/// </summary>
	private static Job[] CollectResponses(ImapSession imap, Job[] responses, string tag)
	{
		ArrayList buf = null;
		if(ResolveKey(responses, tag))
		{
			return responses;
		}
		buf = new ArrayList();
		do
		{
			buf.AddRange(responses);
			responses = AsyncCommandHelper.ExecuteCommandSync(imap, tag);
		}
		while(!ResolveKey(responses, tag));
		buf.AddRange(responses);
		responses = (Job[])buf.ToArray(typeof(Job));
		return responses;
	}
	/// <summary>
	/// Sends a plain, non-UID FETCH and returns its tag without reading any reply.
	/// </summary>
	public override string ResolveKey(ImapSession imap, string condition)
	{
		return SendCommand(imap, false, condition);
	}
	/// <summary>
	/// Replies go through ParseEnvelope, whose token reads line up only when the condition requests
	/// UID, RFC822.SIZE, FLAGS and ENVELOPE in that order.
	/// </summary>
	public Imap4MessageCollection LoadResolved(ImapSession imap, string condition)
	{
		string tag = SendCommand(imap, false, condition);
		Job[] rcs = AsyncCommandHelper.ExecuteCommand(imap, tag);
		rcs = CollectResponses(imap, rcs, tag);
		return ParseEnvelope(rcs, tag);
	}
	/// <summary>
	/// Uses the same token steps as ParseEnvelope for sequence number, UID and size, but takes the
	/// headers from the response's note and loads them with LoadHeaders. A load failure is traced,
	/// and the message is still added.
	/// </summary>
	private static Imap4MessageCollection ParseHeaders(Job[] responses, string tag)
	{
		Imap4Message envs = null;
		AuthStatus status;
		TokenReader2 lex;
		string[] buf;
		Imap4MessageCollection envc = new Imap4MessageCollection();
		for (int i = 0; i < responses.Length; i++)
		{
			envs = null;
			status = responses[i].GetState();
			switch(status)
			{
				case AuthStatus.Data:
					lex = new TokenReader2(responses[i].GetText());
					buf = new string[4];
					/* SequenceNumber */
					if(lex.ReadInto(3, buf) == 3)
					{
						int seqn = 0;
						if(!int.TryParse(buf[1], out seqn))
						{
							continue;
						}
						envs = new Imap4Message();
						envs.SequenceNumber = seqn;
					}
					/* UID */
					if(lex.ReadInto(2, buf) == 2)
					{
						envs.UniqueId = buf[1];
					}
					/* RFC822.SIZE */
					if(lex.ReadInto(2, buf) == 2)
					{
						int size = 0;
						if(!int.TryParse(buf[1], out size))
						{
							continue;
						}
						envs.Length = size;
					}
					/* RFC822.HEADER */
					try
					{
						string header = responses[i].GetNote();
						envs.LoadHeaders(header);
					}
					catch(Exception e)
					{
						if(TraceLog<ImapInfo>.IsEnabled())
						{
							TraceLog<ImapInfo>.Write("{80092A85-3244-41C8-8451-2ACACDB55EDB}#0", "Parse", e);
						}
					}
					break;
				case AuthStatus.Status:
					if(responses[i].GetErrorCode() == 0)
					{
						throw new Imap4Exception((ImapErrorCode)responses[i].GetErrorCode(), responses[i].GetText());
					}
					break;
			}
			if(envs == null)
			{
				continue;
			}
			envc.Add(envs);
		}
		return envc;
	}
	/// <summary>
	/// Loads a MailMessage from the note of each data response; each successful load replaces the
	/// previous one, so the last loadable one is returned, or null when none loaded.
	/// </summary>
	private static MailMessage ParseFetch(Job[] responses, string tag)
	{
		AuthStatus status;
		MailMessage msg = null;
		for (int i = 0; i < responses.Length; i++)
		{
			status = responses[i].GetState();
			switch(status)
			{
				case AuthStatus.Data:
					try
					{
						string text = responses[i].GetNote();
						// MailMessage.Load takes a Stream here, so the note text is wrapped in one
						// and disposed after each load.
						using(Stream stm = new StringBackedStream(ref text))
						{
							msg = MailMessage.Load(stm);
						}
					}
					catch (Exception ex)
					{
						if(TraceLog<ImapInfo>.IsEnabled())
						{
							TraceLog<ImapInfo>.Write("{80092A85-3244-41C8-8451-2ACACDB55EDB}#0", "Parse", ex);
						}
					}
					break;
				case AuthStatus.Status:
					if(responses[i].GetErrorCode() == 0)
					{
						throw new Imap4Exception((ImapErrorCode)responses[i].GetErrorCode(), responses[i].GetText());
					}
					break;
			}
		}
		return msg;
	}
	/// <summary>
	/// Returns the note of the first data response and stops; later responses are not examined, and
	/// null comes back when there is no data response.
	/// </summary>
	private static string ParseText(Job[] responses, string tag)
	{
		AuthStatus status;
		for (int i = 0; i < responses.Length; i++)
		{
			status = responses[i].GetState();
			switch(status)
			{
				case AuthStatus.Data:
					return responses[i].GetNote();
				case AuthStatus.Status:
					if(responses[i].GetErrorCode() == 0)
					{
						throw new Imap4Exception((ImapErrorCode)responses[i].GetErrorCode(), responses[i].GetText());
					}
					break;
			}
		}
		return null;
	}
	/// <summary>
	/// The replies are parsed as header summaries, so the condition should ask for UID, RFC822.SIZE
	/// and RFC822.HEADER, as FetchUidSummaries does.
	/// </summary>
	public Imap4MessageCollection FetchMessageSummaries(ImapSession imap, bool uid, string condition)
	{
		string tag = SendCommand(imap, uid, condition);
		Job[] rcs = AsyncCommandHelper.ExecuteCommand(imap, tag);
		rcs = CollectResponses(imap, rcs, tag);
		return ParseHeaders(rcs, tag);
	}
	/// <summary>
	/// Same send-and-collect path, with the replies loaded as a full MailMessage.
	/// </summary>
	public MailMessage FetchMailMessage(ImapSession imap, bool uid, string condition)
	{
		string tag = SendCommand(imap, uid, condition);
		Job[] rcs = AsyncCommandHelper.ExecuteCommand(imap, tag);
		rcs = CollectResponses(imap, rcs, tag);
		return ParseFetch(rcs, tag);
	}
	public string FetchBodyText(ImapSession imap, bool uid, string condition)
	{
		string tag = SendCommand(imap, uid, condition);
		Job[] rcs = AsyncCommandHelper.ExecuteCommand(imap, tag);
		rcs = CollectResponses(imap, rcs, tag);
		return ParseText(rcs, tag);
	}
}

/// <summary>
/// Targets a fetch at either a sequence number or a UID set, and the UID set wins whenever it is
/// non-empty.
/// </summary>
internal class ImapUidFetchCommand : ImapFetchCommand
{
	/// <summary>
	/// Used only when uidSet is null or empty.
	/// </summary>
	private int sequenceNumber;
	private string uidSet;
	/// <summary>
	/// Hides the base ParseHeaders with the same steps, except that a failed header load is ignored
	/// without tracing.
	/// </summary>
	private static Imap4MessageCollection ParseHeaders(Job[] responses, string tag)
	{
		Imap4Message envs = null;
		AuthStatus status;
		TokenReader2 lex;
		string[] buf;
		Imap4MessageCollection envc = new Imap4MessageCollection();
		for (int i = 0; i < responses.Length; i++)
		{
			envs = null;
			status = responses[i].GetState();
			switch(status)
			{
				case AuthStatus.Data:
					lex = new TokenReader2(responses[i].GetText());
					buf = new string[4];
					/* SequenceNumber */
					if(lex.ReadInto(3, buf) == 3)
					{
						int seqn = 0;
						if(!int.TryParse(buf[1], out seqn))
						{
							continue;
						}
						envs = new Imap4Message();
						envs.SequenceNumber = seqn;
					}
					/* UID */
					if(lex.ReadInto(2, buf) == 2)
					{
						envs.UniqueId = buf[1];
					}
					/* RFC822.SIZE */
					if(lex.ReadInto(2, buf) == 2)
					{
						int size = 0;
						if(!int.TryParse(buf[1], out size))
						{
							continue;
						}
						envs.Length = size;
					}
					/* RFC822.HEADER */
					try
					{
						string header = responses[i].GetNote();
						envs.LoadHeaders(header);
					}
					catch
					{
					}
					break;
				case AuthStatus.Status:
					if(responses[i].GetErrorCode() == 0)
					{
						throw new Imap4Exception((ImapErrorCode)responses[i].GetErrorCode(), responses[i].GetText());
					}
					break;
			}
			if(envs == null)
			{
				continue;
			}
			envc.Add(envs);
		}
		return envc;
	}
	/// <summary>
	/// Same accumulation as the base CollectResponses; its ResolveKey(responses, tag) call binds to
	/// the inherited static overload.
	/// </summary>
	private static Job[] CollectResponses(ImapSession imap, Job[] responses, string tag)
	{
		ArrayList buf = null;
		if(ResolveKey(responses, tag))
		{
			return responses;
		}
		buf = new ArrayList();
		do
		{
			buf.AddRange(responses);
			responses = AsyncCommandHelper.ExecuteCommandSync(imap, tag);
		}
		while(!ResolveKey(responses, tag));
		buf.AddRange(responses);
		responses = (Job[])buf.ToArray(typeof(Job));
		return responses;
	}
	/// <summary>
	/// Picks the UID prefix from UidSet rather than a flag, so the prefix matches the target
	/// FetchUidSummaries put into the condition.
	/// </summary>
	public override string ResolveKey(ImapSession imap, string condition)
	{
		string tag = imap.PendingCommands().NextTag();
		imap.Buffer().Write(tag);
		imap.Buffer().Write((byte)' ');
		if(!string.IsNullOrEmpty(UidSet))
		{
			imap.Buffer().Write("UID");
			imap.Buffer().Write((byte)' ');
		}
		imap.Buffer().Write("FETCH");
		imap.Buffer().Write((byte)' ');
		imap.Buffer().Write(condition);
		imap.Buffer().Flush();
		return tag;
	}
	/// <summary>
	/// The condition argument is replaced before use. With UidSet "5:9" the command becomes
	/// '&lt;tag&gt; UID FETCH 5:9 (UID RFC822.SIZE RFC822.HEADER)'; with no UidSet and
	/// SequenceNumber 3 it becomes '&lt;tag&gt; FETCH 3 (...)'. Parsed summaries go out through
	/// streams, and the raw gathered responses are returned.
	/// </summary>
	public Job[] FetchUidSummaries(ImapSession imap, string condition, out Imap4MessageCollection streams)
	{
		if(string.IsNullOrEmpty(UidSet))
		{
			condition = String.Format("{0} (UID RFC822.SIZE RFC822.HEADER)", SequenceNumber);
		}
		else
		{
			condition = String.Format("{0} (UID RFC822.SIZE RFC822.HEADER)", UidSet);
		}
		string tag = ResolveKey(imap, condition);
		Job[] rcs = AsyncCommandHelper.ExecuteCommand(imap, tag);
		rcs = CollectResponses(imap, rcs, tag);
		streams = ParseHeaders(rcs, tag);
		return rcs;
	}
	public int SequenceNumber
	{
		get
		{
			return sequenceNumber;
		}
		set
		{
			sequenceNumber = value;
		}
	}
	public string UidSet
	{
		get
		{
			return uidSet;
		}
		set
		{
			uidSet = value;
		}
	}
}
