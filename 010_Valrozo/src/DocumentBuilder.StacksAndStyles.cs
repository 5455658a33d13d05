/*
 * Keeps three layered parse-state stacks (frames, markers and cursors) and the per-side border
 * values of a style. Advance does not copy state when nesting deepens; it raises the Count on the
 * current frame, marker and cursor, which is how many nesting levels share that value. Before a
 * shared value is changed, Begin or TrackMarker pushes a copy onto its array with one fewer sharer
 * and leaves the live value owned by one level. Unwind drops one sharer per level and pops the
 * saved copy once none remain. StyleState sets values by side key and grows its entry array while
 * keeping new slots in their cleared default state.
 */
using System;
using System.Drawing;

internal partial class DocumentBuilder : BaseWriter, IDisposable
{
	internal partial struct ParseState2
	{
		public short Span
		{
			get
			{
				// If the live frame is still shared, or nothing has been pushed, it holds the
				// current span. Otherwise the span comes from the top saved frame.
				if (frame.Count > 1 || frameCount == 0) {
					return frame.Span;
				}
				return frames[frameCount - 1].Span;
			}
			set
			{
				// Writes both copies, so the getter returns this value whichever branch it takes.
				frame.Span = value;
				if (frameCount > 0) {
					frames[frameCount - 1].Span = value;
				}
			}
		}

		public void Reset()
		{
			// Must run before the fields are overwritten, so a frame still shared with outer
			// levels is saved first.
			this.Begin();
			frame.Flags = WideFlags.Default;
			frame.Span = 0;
			frame.FontSize = DocumentBuilder.DefaultFontSize;
			frame.Offset = 0;
			frame.Extra = 0;
			frame.BackColor = 16777215;
		}

		public void Initialize()
		{
			// Same copy-before-write step as Begin, but for the marker.
			this.TrackMarker();
			marker.Flags = ByteFlags.None;
			marker.Compression = Compression.Store;
			marker.Width = 0;
			marker.Height = 0;
			marker.Left = 0;
			marker.Top = 0;
			marker.Level = 0;
			marker.Index = -1;
			marker.Position = 0;
			marker.Kind = ArgKind.Default;
			marker.BackColor = 16777215;
			marker.Values.SetValue(0);
			marker.Indices.SetValue(-1);
			marker.Colors.SetValue(Color.Empty);
		}

		public void Advance()
		{
			// Only the sharer counts rise here; arrays are touched only when a shared value is
			// later modified.
			depth++;
			cursor.Count = (short)(cursor.Count + 1);
			frame.Count = (short)(frame.Count + 1);
			marker.Count = (short)(marker.Count + 1);
		}

		public void Unwind()
		{
			// The outermost level is never unwound, so the bottom entries stay in place.
			if (depth <= 1) {
				return;
			}
			cursor.Count = (short)(cursor.Count - 1);
			if (cursor.Count == 0) {
				cursorCount--;
				cursor = cursors[cursorCount];
			}
			frame.Count = (short)(frame.Count - 1);
			// At zero this level owned the frame alone, so the saved outer frame is restored. For
			// example, Count 1 after a push becomes 0 and frames[frameCount - 1] comes back.
			if (frame.Count == 0) {
				frameCount--;
				frame = frames[frameCount];
				frameTouched = true;
			}
			marker.Count = (short)(marker.Count - 1);
			if (marker.Count == 0) {
				markerCount--;
				marker = markers[markerCount];
			}
			depth--;
		}

		public void Mark()
		{
			markedDepth = depth;
		}

		private void Begin()
		{
			frameTouched = true;
			if (frame.Count <= 1) {
				return;
			}
			this.GrowFrames();
		}

		private void GrowFrames()
		{
			// Nesting is capped at 4096 saved entries per stack; deeper input raises
			// ComplexityException.
			if (frameCount >= 4096) {
				throw new ComplexityException("InputDocumentTooComplex");
			}
			if (frames == null) {
				frames = new Frame[8];
			}
			else if (frameCount == frames.Length) {
				// Doubles the array when it is full, for example 8 slots become 16, copying only
				// the used entries.
				Frame[] grown = new Frame[frameCount * 2];
				System.Array.Copy(frames, 0, grown, 0, frameCount);
				frames = grown;
			}
			ref Frame slot = ref frames[frameCount];
			slot = frame;
			// The saved copy loses the level that now owns the live value. For example, a Count of
			// 3 is saved as 2 and the live Count becomes 1.
			frames[frameCount].Count = (short)(frames[frameCount].Count - 1);
			frameCount++;
			frame.Count = 1;
		}

		private void TrackMarker()
		{
			if (marker.Count <= 1) {
				return;
			}
			this.GrowMarkers();
		}

		private void GrowMarkers()
		{
			if (markerCount >= 4096) {
				throw new ComplexityException("InputDocumentTooComplex");
			}
			if (markers == null) {
				markers = new Marker[4];
			}
			else if (markerCount == markers.Length) {
				Marker[] grown = new Marker[markerCount * 2];
				System.Array.Copy(markers, 0, grown, 0, markerCount);
				markers = grown;
			}
			ref Marker slot = ref markers[markerCount];
			slot = marker;
			markers[markerCount].Count = (short)(markers[markerCount].Count - 1);
			markerCount++;
			marker.Count = 1;
		}

		private void TrackCursor()
		{
			if (cursor.Count <= 1) {
				return;
			}
			this.GrowCursors();
		}

		private void GrowCursors()
		{
			if (cursorCount >= 4096) {
				throw new ComplexityException("InputDocumentTooComplex");
			}
			if (cursors == null) {
				cursors = new Cursor[16];
			}
			else if (cursorCount == cursors.Length) {
				Cursor[] grown = new Cursor[cursorCount * 2];
				System.Array.Copy(cursors, 0, grown, 0, cursorCount);
				cursors = grown;
			}
			ref Cursor slot = ref cursors[cursorCount];
			slot = cursor;
			cursors[cursorCount].Count = (short)(cursors[cursorCount].Count - 1);
			cursorCount++;
			cursor.Count = 1;
		}
	}

	internal partial struct StyleState
	{
		public void SetColor(PropertyKey key, Color value)
		{
			// Keys other than the six sides are ignored without an error.
			switch (key)
			{
				case PropertyKey.Top:
					this.sideColors.Top = value;
					break;
				case PropertyKey.Horizontal:
					this.sideColors.Horizontal = value;
					break;
				case PropertyKey.Left:
					this.sideColors.Left = value;
					break;
				case PropertyKey.Bottom:
					this.sideColors.Bottom = value;
					break;
				case PropertyKey.Right:
					this.sideColors.Right = value;
					break;
				case PropertyKey.Vertical:
					this.sideColors.Vertical = value;
					break;
			}
		}

		public void SetFlag(PropertyKey key, byte value)
		{
			switch (key)
			{
				case PropertyKey.Top:
					sideStyles.Top = value;
					break;
				case PropertyKey.Horizontal:
					sideStyles.Horizontal = value;
					break;
				case PropertyKey.Left:
					sideStyles.Left = value;
					break;
				case PropertyKey.Bottom:
					sideStyles.Bottom = value;
					break;
				case PropertyKey.Right:
					sideStyles.Right = value;
					break;
				case PropertyKey.Vertical:
					sideStyles.Vertical = value;
					break;
			}
		}

		public void SetValue(PropertyKey key, int value)
		{
			switch (key)
			{
				case PropertyKey.Top:
					this.sideWidths.Top = value;
					break;
				case PropertyKey.Horizontal:
					this.sideWidths.Horizontal = value;
					break;
				case PropertyKey.Left:
					this.sideWidths.Left = value;
					break;
				case PropertyKey.Bottom:
					this.sideWidths.Bottom = value;
					break;
				case PropertyKey.Right:
					this.sideWidths.Right = value;
					break;
				case PropertyKey.Vertical:
					this.sideWidths.Vertical = value;
					break;
			}
		}

		public void Reset()
		{
			enabled = true;
			inherited = false;
			width = 0;
			space = 0;
			offset = 0;
			backColor = 16777215;
			sideStyles.SetValue(0);
			this.sideWidths.SetValue(0);
			this.sideColors.SetValue(Color.Empty);
			this.entryCount = 0;
			// The array is only cleared, not released, so its capacity is kept for reuse.
			if (this.entries != null) {
				this.ClearRange(0);
			}
		}

		public void EnsureCapacity(int capacity)
		{
			if (this.entries == null) {
				// The first allocation holds at least 4 entries. It is cleared because a new array
				// would otherwise have a zero back color instead of the default.
				this.entries = new StyleEntry[System.Math.Max(capacity, 4)];
				this.ClearRange(0);
				return;
			}
			if (this.entries.Length >= capacity) {
				return;
			}
			// With no live entries, nothing needs copying, so a fresh array is cleared in full.
			if (this.entryCount == 0) {
				this.entries = new StyleEntry[System.Math.Max(capacity, this.entries.Length * 2)];
				this.ClearRange(0);
				return;
			}
			// For example, with length 4, three entries and a request for 5, the new length is
			// max(5, 8) = 8. Entries 0 to 2 are copied and slots 3 to 7 are cleared.
			StyleEntry[] grown = new StyleEntry[System.Math.Max(capacity, this.entries.Length * 2)];
			System.Array.Copy(this.entries, 0, grown, 0, this.entryCount);
			this.entries = grown;
			this.ClearRange(this.entryCount);
		}

		private void ClearRange(int start)
		{
			for (int i = start; i < this.entries.Length; i++) {
				this.entries[i].Clear();
			}
		}
	}

	internal partial struct StyleEntry
	{
		public void Clear()
		{
			// Restores the same defaults that StyleState.Reset gives a style, so cleared slots
			// look unused.
			Kind = 0;
			this.Start = 0;
			this.Length = 0;
			this.BackColor = 16777215;
			this.Font = FontInfo.Empty;
		}
	}
}
