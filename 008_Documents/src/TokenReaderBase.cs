/// <summary>
/// Declares an abstract token reader whose subclasses supply reading, position and token retrieval,
/// while the shared helpers pull tokens through NextToken until the cursor index has moved a set
/// distance or an End token appears.
/// </summary>
internal abstract class TokenReaderBase {
    public abstract void Read(object source, System.IO.TextReader reader, ParseContext parseContext, Cursor cursor);
    public abstract object Value { get; }
    public abstract Cursor Position { get; }
    public abstract Token NextToken();
    public abstract bool IsDone { get; }
    public abstract ReaderState Context { get; set; }
    protected TokenReaderBase() {
    }
    public virtual bool HasMoreTokens() {
        // Answering consumes a token, so each call advances the reader.
        return !(this.NextToken().Kind() == ColorIndex2.End);
    }
    public virtual System.Collections.Generic.IEnumerable<Token> ReadTokens(int count) {
        System.Collections.Generic.List<Token> tokens = new System.Collections.Generic.List<Token>();
        Cursor start = this.Position;
        int startIndex = start.Index();
        while (true) {
            // Counts cursor index distance, not tokens: with count 3 and two-unit tokens, two are
            // read.
            if (this.Position.Index() - startIndex >= count) {
                break;
            }
            Token token = this.NextToken();
            // The End token itself is never added.
            if (token.Kind() == ColorIndex2.End) {
                break;
            }
            tokens.Add(token);
        }
        return tokens;
    }
    public bool AdvanceWhile(int count) {
        bool hasMore = false;
        Cursor start = this.Position;
        int startIndex = start.Index();
        while (this.Position.Index() - startIndex < count) {
            if (!(hasMore = this.HasMoreTokens())) {
                break;
            }
        }
        // Returns false if End was reached, or if count is zero or less, because the loop then
        // never runs.
        return hasMore;
    }
}
