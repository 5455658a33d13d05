/*
 * Pulls node kinds from the builder one at a time and turns them into output. Pump reads the next
 * kind and HandleState dispatches it: Start opens an element, Content writes the current message's
 * tokens, and End flushes and finishes output. End sets _enabled, after which Pump reads nothing
 * more. Once complete and the destination is flushed, Pump resets instead. ResetTo loads a new
 * path and clears the per-run fields.
 */
using System;
using System.IO;

internal class ConverterPipeline:BaseWriter, IDisposable {
	public ConverterPipeline(DataSource builder, ConverterBase2 destination, OutputSinkBase buffer, Stream source, bool disposeSource, int blockSize) {
		_builder=builder;
		_destination=destination;
		_destination.Register(MemberDefinition(), Flags.None, null);
		_definition=buffer;

		Delay();

		if(_definition!=null)
			_definition.HasTitle();

		Push(Mode.Streaming, false);

		Host().Post(Channel.Status, CharCode.LineFeed, new LineBox(PictureTag.Height, 10));
	}
	public override bool CanContinue() {
		Pump();

		// Pumps one step first, then reports true only while _enabled is set and the run is not
		// yet completed.
		return _enabled&&!IsCompleted();
	}

	private bool TryReset() {
		if(_destination.NeedsReset()) {
			Reset(false);

			return true;
		}
		else
			return false;
	}

	public void ResetTo(string path) {
		_builder.Load(path);
		_enabled=false;
		_delimiter=0;
		_foldedLineLength=0;
		_blockSize=0;
		_position=0;
		_foldable=false;
	}

	private void ProcessMessage(Message message) {
		CharClassifier.GroupState group=message.Group();
		CharClassifier.GroupState items=group.Items();

		while(items.MoveNext()) {
			TokenCursor token=items.Current();

			// Only tokens whose Bits equal exactly this value are written; every other token is
			// skipped.
			if(token.Bits()!=0x1000000u) {
				token.Bits();
				continue;
			}

			// ReadWrite and None copy the raw buffer slice. Append, Share and Execute/Truncate
			// send the integer value to different code writers. Create emits one break, and any
			// other flag writes nothing.
			switch(token.Flags()) {
				case AccessMode.ReadWrite:
				case AccessMode.None:
					Append(token.Buffer(), token.Offset(), token.Length());
					break;
				case AccessMode.Append:
					AppendCode(token.GetIntValue());
					break;
				case AccessMode.Share:
					ShareCode(token.GetIntValue());
					break;
				case AccessMode.Execute:
				case AccessMode.Truncate:
					WriteCode(token.GetIntValue());
					break;
				case AccessMode.Create:
					WriteBreak(1);
					break;
			}
		}
	}
	protected void HandleState(NodeKind command) {
		switch(command) {
			case NodeKind.End:
				// A trailing break is written only when a buffer was supplied and it reports a
				// subject.
				if(_definition!=null&&_definition.HasSubject())
					WriteBreak(1);

				FlushContent();
				EndOutput();
				_enabled=true;
				break;
			case NodeKind.Content:
				ProcessMessage(_builder.CurrentMessage());
				break;
			case NodeKind.Start:
				// The current message id is mapped through ElementMap, and only when the
				// destination accepts elements.
				if(_destination.AcceptsElements()) {
					int id=_builder.CurrentMessage().Id();
					_destination.BeginElement(ElementMap.Lookup(id));
				}
				break;
		}
	}
	public override void Pump() {
		if(!IsCompleted()) {
			if(_enabled)
				return;

			NodeKind command=_builder.NextKind();

			// A zero kind means no node is ready, so nothing is dispatched on this call.
			if(command!=0)
				HandleState(command);
		}
		else if(CanRestart)
			TryReset();
	}

	void IDisposable.Dispose() {
		if(_builder!=null)
			((IDisposable)_builder).Dispose();

		// Clearing the field makes a second Dispose skip the builder.
		_builder=null;
		GC.SuppressFinalize(this);
	}

	private bool CanRestart {
		get {
			return _destination.IsFlushed();
		}
	}
}
