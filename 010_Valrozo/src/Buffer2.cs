using System;

/// <summary>
/// 可增长的字符缓冲区。
/// </summary>
internal struct Buffer2
{
    char[] data; // Lazily initialized when first appended to.
    int    used; // Number of characters currently used.

    /// <summary>
    /// 底层字符数组。
    /// </summary>
    public char[] Buffer
    {
        get { return data; }
    }

    /// <summary>
    /// 缓冲区起始位置。
    /// </summary>
    public int Origin
    {
        get { return 0; }
    }

    /// <summary>
    /// 内部容量。
    /// </summary>
    public int Capacity
    {
        // Before the first append this reports 64, the size Expand allocates first.
        get { return data != null ? data.Length : 64; }
    }

    /// <summary>
    /// 获取或设置字符缓冲区的实际大小。
    /// </summary>
    public int Length
    {
        get
        {
            return used;
        }
        set
        {
            // The value is stored unchecked; callers must keep it within the array.
            used = value;
        }
    }

    /// <summary>
    /// 获取底层字符数组的片段。
    /// </summary>
    public CharSegment AsSegment
    {
        // Covers only the used part, from 0 to used.
        get { return new CharSegment(data, 0, used);  }
    }

    public CharSegment Slice(int i, int j)
    {
        return new CharSegment(data, i, j);
    }

    /// <summary>
    /// 获取或设置指定索引处的字符。
    /// </summary>
    public char this[int index]
    {
        get     { return data[index];  }
        set     { data[index] = value; }
    }

    /// <summary>
    /// 清除当前缓冲区的内容。
    /// </summary>
    public void Clear()
    {
        // Keeps the array, so later appends reuse its capacity.
        used = 0;
    }

    /// <summary>
    /// 从 RTF 解析器的字符读取器复制字符到缓冲区的末尾。
    /// </summary>
    /// <param name="parser">源解析器。</param>
    /// <param name="n">长度上限。</param>
    public bool AppendEncoded(RtfDecoder parser, int n)
    {
        int l, m = 0;

        // Stops when the limit n is reached or the reader returns 0. The result is true only if at
        // least one character was added.
        while ((l = Expand(n)) != 0)
        {
            RtfDecoder.CharReader reader = parser.CreateCharReader();

            if ((l = reader.ReadChars(data, used, l)) == 0)
                break;

            used += l;
            m  += l;
        }

        return m != 0;
    }

    /// <summary>
    /// 从字符分类器复制字符到缓冲区的末尾。
    /// </summary>
    /// <param name="classifier">源分类器。</param>
    /// <param name="n">长度上限。</param>
    public bool AppendDecoded(ParseSource classifier, int n)
    {
        int l, m = 0;

        while ((l = Expand(n)) != 0)
        {
            ParseSource.ChildRef child = classifier.am();

            if ((l = child.Read(data, used, l)) == 0)
                break;

            used += l;
            m  += l;
        }

        return m != 0;
    }

    /// <summary>
    /// 从节点游标复制字符到缓冲区的末尾。
    /// </summary>
    /// <param name="cursor">源游标。</param>
    /// <param name="n">长度上限。</param>
    public bool AppendFromSource(AttributeCursor cursor, int n)
    {
        int l, m = 0;

        while ((l = Expand(n)) != 0)
        {
            HtmlToken.AttributeValue state = cursor.ReaderView();

            if ((l = state.Read(data, used, l)) == 0)
                break;

            used += l;
            m  += l;
        }

        return m != 0;
    }

    /// <summary>
    /// 从元素游标复制值到缓冲区的末尾。
    /// </summary>
    /// <param name="cursor">源游标。</param>
    /// <param name="n">长度上限。</param>
    public bool AppendFromReader(TreeCursor cursor, int n)
    {
        int l, m = 0;

        while ((l = Expand(n)) != 0)
        {
            // The value of a CSS declaration (009: its NameAccessor).
            TokenScanner.NameAccessor value = cursor.Siblings();

            if ((l = value.ReadNameInto(data, used, l)) == 0)
                break;

            used += l;
            m  += l;
        }

        return m != 0;
    }

    /// <summary>
    /// 将一个字符追加到缓冲区的末尾。
    /// </summary>
    /// <param name="c">要追加的字符。</param>
    /// <param name="n">长度上限。</param>
    public int AppendChar(char c, int n)
    {
        if (Expand(n) == 0)
            return 0;

        // A nonzero result from Expand guarantees at least one free slot at used.
        data[used++] = c;
        return 1;
    }

    /// <summary>
    /// 将字符串追加到缓冲区的末尾。
    /// </summary>
    /// <param name="str">要复制的字符串。</param>
    /// <param name="n">长度上限。</param>
    public int AppendString(string str, int n)
    {
        int l, m = 0;

        // Also stops once all of str has been copied. Expand still runs first, so an empty string
        // allocates the array when none exists yet.
        while ((l = Math.Min(Expand(n), str.Length - m)) != 0)
        {
            str.CopyTo(m, data, used, l);

            used += l;
            m  += l;
        }

        return m;
    }

    /// <summary>
    /// 将指定的字符的指定的数目复制到<c>data</c>的末尾。
    /// </summary>
    /// <param name="src">字符数组复制字符。</param>
    /// <param name="srcIndex"><c>src</c>中开始复制的位置的从零开始的索引。</param>
    /// <param name="count">要复制的字符数。</param>
    /// <param name="n">长度上限。</param>
    public int AppendChars(char[] src, int srcIndex, int count, int n)
    {
        int l, m = 0;

        while ((l = Math.Min(Expand(n), count)) != 0)
        {
            // Offsets and counts are in bytes, two per char.
            System.Buffer.BlockCopy(src, srcIndex * 2, data, used * 2, l * 2);

            used       += l;
            srcIndex += l;
            count    -= l;
            m        += l;
        }

        return m;
    }

    /// <summary>
    /// 将指定长度的字符转换为 String。
    /// </summary>
    /// <param name="startIndex">开始字符在缓冲区中的索引。</param>
    /// <param name="length">要转换的长度。</param>
    public string Substring(int startIndex, int length)
    {
        return new string(data, startIndex, length);
    }

    /// <summary>
    /// 释放缓冲区。
    /// </summary>
    public void Release()
    {
        // Drops the array; the next append allocates 64 characters again.
        data = null;
        used = 0;
    }

    /// <summary>
    /// Returns how many characters can be written at used before another call is needed, or 0 once used
    /// has reached n. The first call allocates 64 characters, and a full array doubles, so 64
    /// becomes 128 and the call returns 64. The result is the free space in the array and is not
    /// reduced to n - used.
    /// </summary>
    int Expand(int n)
    {
        if (used >= n)
            return 0;

        if (data == null)
        {
            data = new char[0x40];
        }
        else if (data.Length == used)
        {
            char[] ret = new char[data.Length * 2];
            // BlockCopy counts bytes, so char offsets and counts are doubled.
            System.Buffer.BlockCopy(data, 0, ret, 0, used * 2);
            data = ret;
        }

        return data.Length - used;
    }

    // What the 009 readers use.
    public CharSegment GetSegment()
    {
        return this.AsSegment;
    }

    public int GetLength()
    {
        return this.Length;
    }

    public char[] GetBuffer()
    {
        return this.Buffer;
    }
}
