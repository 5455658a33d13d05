/*
 * Exposes read-only views of an RtfDecoder's source bytes, data start and the run at its current
 * run index. Each property re-reads the decoder, so values follow its current state.
 */
using System;
using System.Drawing;
using System.Drawing.Drawing2D;

internal struct ChunkCursor
{
    private RtfDecoder decoder;
    internal ChunkCursor(RtfDecoder pContext) { this.decoder = pContext; }
    internal byte[] Data { get { return decoder.GetSource(); } }
    internal int Position { get { return decoder.GetDataStart(); } }
    /// <summary>
    /// Offset reports the current run's length, not a position.
    /// </summary>
    internal int Offset { get { return decoder.GetRuns()[decoder.GetRunIndex()].GetLength(); } }
    internal short Flags { get { return decoder.GetRuns()[decoder.GetRunIndex()].GetKeyword(); } }
    internal int Size { get { return decoder.GetRuns()[decoder.GetRunIndex()].GetValue(); } }
    internal bool IsCompressed { get { return decoder.GetRuns()[decoder.GetRunIndex()].IsLeadPending(); } }
    internal Boolean IsValid { get { return decoder.GetRuns()[decoder.GetRunIndex()].IsAfterGroupStart(); } }
}
