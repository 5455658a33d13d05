/*
 * Walks a FormatTreeStore depth first from Node(1) and hands each node to an overridable method
 * chosen by its ElementKind: a start method before its children and, for most kinds, an end method
 * after them. Register must be called first to set the store, options and comment, which
 * subclasses read back through GetStore, GetFlags and GetComment. HasPending drives one pass and
 * then asks TryEndDocument whether the output is complete. The ended flag keeps later calls from
 * writing again until Register or Restart clears it. Every hook does nothing by default, so a
 * subclass overrides only the kinds it writes.
 */
using System;
using System.Text;

/// <summary>
/// Writes the format tree out: it walks the nodes of the store it is registered with and calls a
/// start method on entering each node and an end method on leaving it. The writers for HTML and
/// RTF override the methods of the node kinds they write.
/// </summary>
internal abstract class FormatTreeWalker : IDisposable
{
	/// <summary>
	/// Set by Register and read by HasPending without a null check, so Register must run before the
	/// first HasPending call or NodeCount is read through a null reference.
	/// </summary>
	private FormatTreeStore store;

	/// <summary>
	/// Handed back unchanged through GetFlags; the walker itself never reads it.
	/// </summary>
	private SinkOptions flags;

	private string comment;

	/// <summary>
	/// True once a pass has finished and TryEndDocument accepted it; HasPending then returns true
	/// without writing anything.
	/// </summary>
	private bool ended;

	/// <summary>
	/// Takes the store whose tree is to be written, with the options of the writer that builds it.
	/// </summary>
	public void Register(FormatTreeStore store, SinkOptions flags, string comment)
	{
		// Register also clears ended, so the same walker can write another store after a finished
		// one.
		this.store = store;
		this.flags = flags;
		this.comment = comment;
		this.ended = false;
	}

	/// <summary>
	/// Writes the tree; true once everything is written.
	/// </summary>
	public bool HasPending()
	{
		if (!this.ended)
		{
			// Writing starts at Node(1) and is skipped when NodeCount is 0 or 1, in which case
			// only TryEndDocument runs.
			if (this.store.NodeCount > 1)
			{
				this.Write(this.store.Node(1));
			}
			// When TryEndDocument returns false, ended stays false, so the next call walks the
			// tree from Node(1) again before asking once more.
			if (!this.TryEndDocument())
			{
				return false;
			}
			this.ended = true;
		}
		return true;
	}

	private void Write(FormatNode node)
	{
		// The index is read once and handed to both the start and the end method of this node.
		int index = node.Index();
		bool descend;
		// The kinds z, j, w and h are handled by one call and return at once: their children are
		// not walked, no end method runs, and the bool that ProcessFieldCode returns is not used.
		switch (node.Kind())
		{
		case ElementKind.z:
			this.ProcessFieldCode(node, index);
			return;
		case ElementKind.j:
			this.WriteFontName(node, index);
			return;
		case ElementKind.w:
			this.WriteShadingProperties(node, index);
			return;
		case ElementKind.h:
			this.WriteLineBreak(node, index);
			return;
		// For the other listed kinds the start method's result decides whether the children are
		// walked; d and g share one pair of methods, as do e, s and p.
		case ElementKind.d:
		case ElementKind.g:
			descend = this.WriteDocumentHeader(node, index);
			break;
		case ElementKind.c:
			descend = this.WriteCellProperties(node, index);
			break;
		case ElementKind.m:
			descend = this.WriteParagraphSpacing(node, index);
			break;
		case ElementKind.l:
			descend = this.WriteListProperties(node, index);
			break;
		case ElementKind.t:
			descend = this.WriteTableProperties(node, index);
			break;
		case ElementKind.y:
			descend = this.WriteColorRun(node, index);
			break;
		case ElementKind.v:
			descend = this.WriteImageProperties(node, index);
			break;
		case ElementKind.u:
			descend = this.WriteSectionEnd(node, index);
			break;
		case ElementKind.i:
			descend = this.ProcessBookmarkStart(node, index);
			break;
		case ElementKind.k:
			descend = this.WriteBodyStart(node, index);
			break;
		case ElementKind.q:
			descend = this.ProcessTrailingBlock(node, index);
			break;
		case ElementKind.b:
			descend = this.WriteDocumentBody(node, index);
			break;
		case ElementKind.x:
			descend = this.AcceptNode(node, index);
			break;
		case ElementKind.n:
			descend = this.AcceptRun(node, index);
			break;
		case ElementKind.a:
			descend = this.AcceptStyle(node, index);
			break;
		case ElementKind.f:
			descend = this.AcceptField(node, index);
			break;
		case ElementKind.e:
		case ElementKind.s:
		case ElementKind.p:
			descend = this.CanSkip(node, index);
			break;
		// Any kind not listed gets no start or end call, but its children are still walked.
		default:
			descend = true;
			break;
		}
		if (descend)
		{
			// Children are written in sibling order through recursion, so the stack depth grows
			// with the depth of the tree.
			for (FormatNode child = node.FirstChild(); !child.IsNull(); child = child.NextSibling())
			{
				this.Write(child);
			}
		}
		// The end method runs after the children, and also when the start method returned false,
		// so every start call of these kinds is paired with its end call.
		switch (node.Kind())
		{
		case ElementKind.d:
		case ElementKind.g:
			this.WriteSectionProperties(node, index);
			break;
		case ElementKind.c:
			this.WriteListItem(node, index);
			break;
		case ElementKind.m:
			this.ProcessBreakMarker(node, index);
			break;
		case ElementKind.l:
			this.ProcessTableRow(node, index);
			break;
		case ElementKind.t:
			this.ProcessPageNumber(node, index);
			break;
		case ElementKind.y:
			this.ProcessTabCharacter(node, index);
			break;
		case ElementKind.v:
			this.ProcessSymbolRun(node, index);
			break;
		case ElementKind.u:
			this.ProcessHorizontalRule(node, index);
			break;
		case ElementKind.i:
			this.ProcessColumnStack(node, index);
			break;
		case ElementKind.k:
			this.ProcessParagraphEnd(node, index);
			break;
		case ElementKind.q:
			this.ProcessBlockEnd(node, index);
			break;
		case ElementKind.b:
			this.ProcessCellEnd(node, index);
			break;
		case ElementKind.x:
			this.SkipNoteReference(node, index);
			break;
		case ElementKind.n:
			this.SkipGroup(node, index);
			break;
		case ElementKind.a:
			this.SkipDrawing(node, index);
			break;
		case ElementKind.f:
			this.SkipFootnote(node, index);
			break;
		case ElementKind.e:
		case ElementKind.s:
		case ElementKind.p:
			this.ProcessSectionMark(node, index);
			break;
		}
	}

	/// <summary>
	/// The sink can take more output.
	/// </summary>
	public virtual bool CanTakeOutput() { return true; }

	/// <summary>
	/// Starts over, for the next document.
	/// </summary>
	protected void Restart()
	{
		// Leaves store, flags and comment as they are; the next HasPending call writes the tree
		// again.
		this.ended = false;
	}

	/// <summary>
	/// The store being written.
	/// </summary>
	protected FormatTreeStore GetStore()
	{
		return this.store;
	}

	/// <summary>
	/// The comment to write into the head of the output, if any.
	/// </summary>
	protected string GetComment()
	{
		return this.comment;
	}

	protected SinkOptions GetFlags()
	{
		return this.flags;
	}

	/// <summary>
	/// Returning false keeps HasPending reporting unfinished; the base accepts at once.
	/// </summary>
	public virtual bool TryEndDocument()
	{
		return true;
	}

	/// <summary>
	/// Whether the output can follow an encoding the input declares.
	/// </summary>
	public virtual bool SupportsNesting()
	{
		return false;
	}

	public virtual bool CanWriteNext()
	{
		return true;
	}

	public virtual void SetEncoding(Encoding encoding)
	{
	}

	protected virtual void ReleaseWriter(bool disposing)
	{
	}

	/// <summary>
	/// Declared explicitly, so it is reached through an IDisposable reference or a using statement;
	/// subclasses release their writer by overriding ReleaseWriter, which runs before
	/// SuppressFinalize.
	/// </summary>
	void IDisposable.Dispose()
	{
		this.ReleaseWriter(true);
		GC.SuppressFinalize(this);
	}

	/// <summary>
	/// Start methods return true by default so that, unless overridden, every child is written.
	/// </summary>
	protected virtual bool ProcessFieldCode(FormatNode node, int index) { return true; }

	/// <summary>
	/// End and leaf methods do nothing by default.
	/// </summary>
	protected virtual void WriteFontName(FormatNode node, int index) { }

	protected virtual void WriteShadingProperties(FormatNode node, int index) { }

	protected virtual void WriteLineBreak(FormatNode node, int index) { }

	protected virtual bool WriteDocumentHeader(FormatNode node, int index) { return true; }

	protected virtual void WriteSectionProperties(FormatNode node, int index) { }

	protected virtual bool WriteCellProperties(FormatNode node, int index) { return true; }

	protected virtual void WriteListItem(FormatNode node, int index) { }

	protected virtual bool ProcessRowProperties(FormatNode node, int index) { return true; }

	protected virtual void ProcessListBreak(FormatNode node, int index) { }

	protected virtual bool WriteListProperties(FormatNode node, int index) { return true; }

	protected virtual void ProcessTableRow(FormatNode node, int index) { }

	protected virtual bool WriteTableProperties(FormatNode node, int index) { return true; }

	protected virtual void ProcessPageNumber(FormatNode node, int index) { }

	protected virtual bool WriteColorRun(FormatNode node, int index) { return true; }

	protected virtual void ProcessTabCharacter(FormatNode node, int index) { }

	protected virtual bool WriteImageProperties(FormatNode node, int index) { return true; }

	protected virtual void ProcessSymbolRun(FormatNode node, int index) { }

	protected virtual bool WriteParagraphSpacing(FormatNode node, int index) { return true; }

	protected virtual void ProcessBreakMarker(FormatNode node, int index) { }

	protected virtual bool ProcessBookmarkStart(FormatNode node, int index) { return true; }

	protected virtual void ProcessColumnStack(FormatNode node, int index) { }

	protected virtual bool WriteSectionEnd(FormatNode node, int index) { return true; }

	protected virtual void ProcessHorizontalRule(FormatNode node, int index) { }

	protected virtual bool WriteBodyStart(FormatNode node, int index) { return true; }

	protected virtual void ProcessParagraphEnd(FormatNode node, int index) { }

	protected virtual bool ProcessTrailingBlock(FormatNode node, int index) { return true; }

	protected virtual void ProcessBlockEnd(FormatNode node, int index) { }

	protected virtual bool WriteDocumentBody(FormatNode node, int index) { return true; }

	protected virtual void ProcessCellEnd(FormatNode node, int index) { }

	protected virtual bool AcceptNode(FormatNode node, int index) { return true; }

	protected virtual void SkipNoteReference(FormatNode node, int index) { }

	protected virtual bool AcceptRun(FormatNode node, int index) { return true; }

	protected virtual void SkipGroup(FormatNode node, int index) { }

	protected virtual bool AcceptStyle(FormatNode node, int index) { return true; }

	protected virtual void SkipDrawing(FormatNode node, int index) { }

	protected virtual bool AcceptField(FormatNode node, int index) { return true; }

	protected virtual void SkipFootnote(FormatNode node, int index) { }

	protected virtual bool CanSkip(FormatNode node, int index) { return true; }

	protected virtual void ProcessSectionMark(FormatNode node, int index) { }

	protected virtual void ProcessPageEnd(FormatNode node, int index) { }

	protected virtual void SkipPictureData(FormatNode node, int index) { }
}
