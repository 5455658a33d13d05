/*
 * Holds three values for a node, a short kind code, a short start value and a ByteSegment payload,
 * each read and written through its own get and set method.
 */
namespace Valrozo.Documents.Spreadsheets
{
    class NodeInfo
    {
        private short kind;
        public short GetKind() { return this.kind; }
        public void SetKind(short value) { this.kind = value; }

        private short start;
        public short GetStart() { return this.start; }
        public void SetStart(short value) { this.start = value; }

        private ByteSegment payload;
        public ByteSegment GetPayload() { return this.payload; }
        public void SetPayload(ByteSegment value) { this.payload = value; }

        public NodeInfo() { }
        /// <summary>
        /// Sets the three values through their setters in the order kind, start, payload.
        /// </summary>
        public NodeInfo(short kind, short start, ByteSegment payload)
        {
            this.SetKind(kind);
            this.SetStart(start);
            this.SetPayload(payload);
        }
    }
}
