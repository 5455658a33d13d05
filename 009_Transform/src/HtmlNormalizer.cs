using System;
using System.Collections.Generic;
using System.IO;

/// <summary>
/// The HTML normaliser: passes the tokens of the HTML tokenizer on, with the end tags HTML leaves
/// out put back (a paragraph ended by the next block, a list item by the next item, a cell by the
/// next cell or row, everything still open at the end of input), and with end tags that close
/// nothing open dropped. An end tag that closes an element below others first closes those. So
/// the readers after it see properly nested elements. ctor: (tokenizer, header and footer writer,
/// ensure a head, nesting limit, test mode, trace stream, trace flag, trace value).
/// </summary>
internal class HtmlNormalizer : HtmlTokenSource, IAutoFlushable, IDisposable
{
	private struct Pending
	{
		public ParserEvent Event;

		public TagKind EndTag;

		public bool Synthetic;
	}

	private HtmlTokenizer parser;

	private IAutoFlushable consumer;

	private List<TagKind> open = new List<TagKind>();

	private Queue<Pending> queue = new Queue<Pending>();

	private HtmlToken current;

	private HtmlTokenizer endTags;

	private int maxNesting;

	private bool ended;

	public HtmlNormalizer(HtmlTokenizer parser, ArchiveEntryWriter injection, bool ensureHead, int maxNesting, bool testMode, Stream traceStream, bool traceFlag, int traceValue)
	{
		this.parser = parser;
		this.maxNesting = (maxNesting > 0) ? maxNesting : 4096;
	}

	public override void Initialize(IAutoFlushable consumer)
	{
		this.consumer = consumer;
		this.parser.Initialize(this);
	}

	public override HtmlToken Options()
	{
		return this.current;
	}

	/// <summary>
	/// Starts over on new text (see HtmlTokenizer.Restart).
	/// </summary>
	public void Restart(string text, bool plainText)
	{
		this.parser.Restart(text, plainText);
		this.Reset();
	}

	private void Reset()
	{
		this.open.Clear();
		this.queue.Clear();
		this.ended = false;
		this.current = null;
	}

	public override ParserEvent CreateEncoder()
	{
		while (true)
		{
			if (this.queue.Count != 0)
			{
				Pending next = this.queue.Dequeue();
				if (next.Synthetic)
				{
					this.current = this.BuildEndTag(next.EndTag);
				}
				else
				{
					this.current = this.parser.Options();
				}
				return next.Event;
			}
			if (this.ended)
			{
				this.current = this.parser.Options();
				return ParserEvent.b;
			}
			ParserEvent kind = this.parser.CreateEncoder();
			if (kind == 0)
			{
				return kind;
			}
			HtmlToken token = this.parser.Options();
			if (kind == ParserEvent.b)
			{
				for (int i = this.open.Count - 1; i >= 0; i--)
				{
					this.Enqueue(this.open[i]);
				}
				this.open.Clear();
				this.ended = true;
				this.queue.Enqueue(new Pending { Event = kind });
				continue;
			}
			if (kind == ParserEvent.h)
			{
				this.Reset();
			}
			if (kind != ParserEvent.i || (byte)token.GetTagKind() <= 7 || !token.HasName())
			{
				this.current = token;
				return kind;
			}
			TagKind tag = token.GetTagKind();
			if (!token.IsEndTag())
			{
				int close = -1;
				for (int i = this.open.Count - 1; i >= 0; i--)
				{
					if (HtmlElements.Closes(tag, this.open[i]))
					{
						close = i;
					}
					if (HtmlElements.IsScope(this.open[i], tag))
					{
						break;
					}
				}
				if (close >= 0)
				{
					this.CloseTo(close);
				}
				if (!HtmlElements.Nodes[(byte)tag].Empty && !token.IsSelfClosing() && this.open.Count < this.maxNesting)
				{
					this.open.Add(tag);
				}
				this.queue.Enqueue(new Pending { Event = kind });
				continue;
			}
			int found = -1;
			for (int i = this.open.Count - 1; i >= 0; i--)
			{
				if (this.open[i] == tag)
				{
					found = i;
					break;
				}
				if (HtmlElements.IsScope(this.open[i], tag))
				{
					break;
				}
			}
			if (found < 0)
			{
				// An end tag that closes nothing open is dropped.
				continue;
			}
			for (int i = this.open.Count - 1; i > found; i--)
			{
				this.Enqueue(this.open[i]);
			}
			this.open.RemoveRange(found, this.open.Count - found);
			this.queue.Enqueue(new Pending { Event = kind });
		}
	}

	/// <summary>
	/// Closes the open elements from the top down to index (implied end tags).
	/// </summary>
	private void CloseTo(int index)
	{
		for (int i = this.open.Count - 1; i >= index; i--)
		{
			this.Enqueue(this.open[i]);
		}
		this.open.RemoveRange(index, this.open.Count - index);
	}

	private void Enqueue(TagKind endTag)
	{
		this.queue.Enqueue(new Pending { Event = ParserEvent.i, EndTag = endTag, Synthetic = true });
	}

	/// <summary>
	/// An end tag token for tag, read by a tokenizer of its own.
	/// </summary>
	private HtmlToken BuildEndTag(TagKind tag)
	{
		string name = HtmlNames.Entries[(int)HtmlElements.Nodes[(byte)tag].Name].Name;
		string text = "</" + name + ">";
		if (this.endTags == null)
		{
			this.endTags = new HtmlTokenizer(new TextBuffer(text), false, false, 16, 1, false);
		}
		else
		{
			this.endTags.Restart(text, false);
		}
		this.endTags.CreateEncoder();
		return this.endTags.Options();
	}

	bool IAutoFlushable.IsOpen()
	{
		return this.consumer != null && this.consumer.IsOpen();
	}

	void IAutoFlushable.Release()
	{
		if (this.consumer != null)
		{
			this.consumer.Release();
		}
	}

	/// <summary>
	/// The input starts over (a new encoding): the open elements are forgotten.
	/// </summary>
	void IAutoFlushable.HasMore()
	{
		this.Reset();
		if (this.consumer != null)
		{
			this.consumer.HasMore();
		}
	}

	void IDisposable.Dispose()
	{
		if (this.parser != null)
		{
			((IDisposable)this.parser).Dispose();
		}
		this.parser = null;
	}
}
