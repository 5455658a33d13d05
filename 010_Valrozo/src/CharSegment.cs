using System;

/// <summary>
/// 使用指定的字符数组构建一个新的字符串对象。
/// </summary>
struct CharSegment {

private char[] _chars;
private int start;
private int count;

/// <summary>
/// 空的字符串对象。
/// </summary>
public static readonly CharSegment Empty = default(CharSegment);

public CharSegment(char[] chars, int start, int count) {
  this._chars = chars;
  this.start = start;
  this.count = count;
}

#region Words

/// <summary>
/// 更改当前的字符串内容。
/// </summary>
/// <param name="chars">新的字符数组。</param>
/// <param name="start">开始的索引位置。</param>
/// <param name="count">长度。</param>
public void Reset(char[] chars, int start, int count) {
  this._chars = chars;
  this.start = start;
  this.count = count;
}

/// <summary>
/// 获取此字符串指定位置的字符。
/// </summary>
public char this[int index] {
  // The index is relative to Offset, so Offset 4 and index 2 read array element 6.
  get { return _chars[start + index]; }
}

/// <summary>
/// 获取当前字符数组。
/// </summary>
public char[] Buffer {
  get { return _chars; }
}

/// <summary>
/// 获取当前字符数组的起始位置。
/// </summary>
public int Offset {
  get { return start; }
}

/// <summary>
/// 获取当前字符数组的长度。
/// </summary>
public int Length {
  get { return count; }
}

/// <summary>
/// 取得子字符串。
/// </summary>
/// <param name="startIndex">子字符串的起始位置。</param>
/// <param name="length">子字符串的长度。</param>
/// <returns>内部子字符串。</returns>
public CharSegment Slice(int startIndex, int length) {
  // The slice shares the same array, and startIndex counts from this segment's start.
  return new CharSegment(_chars, start + startIndex, length);
}

/// <summary>
/// 将起始位置向后移动，并重新指定长度。
/// </summary>
/// <param name="offset">起始位置的偏移量。</param>
/// <param name="length">新的长度。</param>
public void Reposition(int offset, int length) {
  // The length replaces count instead of being reduced by offset. Start 2, count 10 and
  // Reposition(3, 4) give start 5, count 4.
  start += offset;
  count = length;
}

/// <summary>
/// 去掉两端的空格或者换行制表等符号。
/// </summary>
public void Trim() {
  // The trailing end is trimmed first, so an all-whitespace segment ends with count 0 and its
  // start unchanged.
  int end = start + count - 1;
  while (0 != count && CharFolding.IsWhiteSpace(_chars[end])) {
    count--;
    end--;
  }

  while (0 != count && CharFolding.IsWhiteSpace(_chars[start])) {
    start++;
    count--;
  }
}

/// <summary>
/// 判断此内部字符串是否以指定字符串开始。
/// </summary>
/// <param name="s">字符串。</param>
/// <returns>如果以此字符串为开始，返回true，否则返回false。</returns>
public bool StartsWithText(string s) {
  int l = s.Length, i = 0;
  if (count < l)
    return false;

  while (l > i) {
    // Only the segment's characters pass through CharFolding.WideToNarrow, while s is compared as
    // given. An empty s always matches.
    if (CharFolding.WideToNarrow(_chars[start + i]) != s[i])
      return false;

    i++;
  }

  return true;
}

/// <summary>
/// 判断此内部字符串是否与指定字符串完全相同。
/// </summary>
/// <param name="s">字符串。</param>
/// <returns>如果与此字符串相同，返回true，否则返回false。</returns>
public bool MatchesExactly(string s) {
  int l = s.Length, i = 0;
  // An empty s matches only a zero-length segment.
  if (count != l)
    return false;

  while (l > i) {
    if (CharFolding.WideToNarrow(_chars[start + i]) != s[i])
      return false;

    i++;
  }

  return true;
}

/// <summary>
/// 将内部字符串转化为标准字符串。
/// </summary>
/// <returns>内部字符串的复制。</returns>
public override string ToString() {
  // A segment with no array, such as Empty, yields null instead of an empty string. Any other
  // segment is copied into a new string.
  if (null == _chars)
    return null;

  if (count == 0)
    return string.Empty;

  return new string(_chars, start, count);
}
#endregion
}
