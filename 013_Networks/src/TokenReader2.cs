global using AuthTokenEnumerator = TokenReader2;
using System.Collections;
using System.Collections.Generic;

internal class TokenReader2 : IEnumerator<string>
{
    private int start;

    private int position;

    private readonly string text;

    public TokenReader2(string text)
    {
        this.start = 0;
        this.position = 0;
        this.text = text;
    }

    public char CurrentChar()
    {
        return this.text[this.position];
    }

    public char PeekChar(int offset)
    {
        // No bounds check, so an offset past the end throws.
        return this.text[this.position + offset];
    }

    /// <summary>
    /// Stops at max tokens or end of text, whichever comes first, and returns how many were
    /// written; items must hold at least max slots.
    /// </summary>
    public int ReadInto(int max, string[] items)
    {
        int num = 0;
        while (max > 0 && this.MoveNext())
        {
            items[num] = ((IEnumerator<string>)this).Current;
            max--;
            num++;
        }
        return num;
    }

    object IEnumerator.Current
    {
        get
        {
            return this.GetToken();
        }
    }

    private string GetToken()
    {
        // The token is the slice from start to position, for example "a b" gives a first token of
        // length 1.
        string token = this.text.Substring(this.start, this.position - this.start);
        // Only quotes that wrap more than one character are stripped. A bare "" of length 2 is
        // returned as is, with its quotes.
        if (token.Length > 2 && token[0] == '"' && token[token.Length - 1] == '"')
        {
            return token.Substring(1, token.Length - 2);
        }
        return token;
    }

    private bool IsDelimiter(char c)
    {
        switch (c)
        {
            case '\n':
            case '\r':
            case ' ':
            case '(':
            case ')':
            case '[':
            case ']':
                return true;
            default:
                return false;
        }
    }

    public bool MoveNext()
    {
        // The post-increment skips one character after the previous token, which is always a
        // delimiter or a closing quote.
        this.start = this.position++;
        while (this.start < this.text.Length && this.IsDelimiter(this.text[this.start]))
        {
            this.start++;
        }
        if (this.start >= this.text.Length)
        {
            return false;
        }
        this.position = this.start + 1;
        // A quoted token runs to the next quote, so delimiters inside it are kept. An unclosed
        // quote runs to the end of the text.
        if (this.text[this.start] == '"')
        {
            while (this.position < this.text.Length)
            {
                if (this.text[this.position] == '"')
                {
                    this.position++;
                    return true;
                }
                this.position++;
            }
            return true;
        }
        while (this.position < this.text.Length && !this.IsDelimiter(this.text[this.position]))
        {
            this.position++;
        }
        return true;
    }

    /// <summary>
    /// Rewinds to the start of the text so the same string can be read again.
    /// </summary>
    public void Reset()
    {
        this.start = 0;
        this.position = 0;
    }

    string IEnumerator<string>.Current
    {
        get
        {
            return this.GetToken();
        }
    }

    public void Dispose()
    {
    }

    /// <summary>
    /// The token MoveNext stopped at, under the names the parsers use.
    /// </summary>
    public string Current => this.GetToken();

    public string CurrentToken => this.GetToken();

    public int ReadTokens(int max, string[] items) => this.ReadInto(max, items);
}
