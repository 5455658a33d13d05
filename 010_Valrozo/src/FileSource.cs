using System;

/// <summary>
/// 基于字符缓冲区的文本源。
/// </summary>
class FileSource : ChunkReader, ITextOutput, IDisposable {

private const int DefaultCapacity = 32768;

private int _capacity;
private string _src;
private char[] _chars;

/// <summary>
/// 使用默认的初始容量实例化一个 FileSource 类的新实例。
/// </summary>
public FileSource()
    : this(DefaultCapacity) {
  // do nothing
}

/// <summary>
/// 使用指定的初始容量实例化 FileSource 类的新实例。
/// </summary>
/// <param name="capacity">初始容量。</param>
public FileSource(int capacity) {
  _capacity = capacity;
}

/// <summary>
/// 使用指定的初始化内容实例化 FileSource 类的新实例。
/// </summary>
/// <param name="s">初始化内容。</param>
public FileSource(string s)
    : this(DefaultCapacity, s) {
  // do nothing
}

/// <summary>
/// 使用指定的初始容量和初始化内容实例化 FileSource 类的新实例。
/// </summary>
/// <param name="capacity">初始容量。</param>
/// <param name="s">初始化内容。</param>
public FileSource(int capacity, string s) {
  _capacity = capacity;
  _src = s;

  // The array is one slot longer than the text so a '\0' terminator always fits after the last
  // character. The text is kept whole even when it is longer than the capacity.
  _chars = new char[s.Length + 1];
  s.CopyTo(0, _chars, 0, s.Length);
  _chars[s.Length] = '\0';
  Depth = s.Length;
}

#region Words

protected override void Release() {
  _chars = null;
  base.Release();
}

/// <summary>
/// 将缓冲区清空，并指定为要输出的字符串。
/// </summary>
/// <param name="s">要输出的字符串。</param>
public void SetText(string s) {
  // The buffer and Depth are always rebuilt from the given text, since Clear or an append may have
  // changed them. EndReached is reset so the text can be read again.
  {
    _src = s;

    _chars = new char[s.Length + 1];
    s.CopyTo(0, _chars, 0, s.Length);
    _chars[s.Length] = '\0';
    Depth = s.Length;
  }

  EndReached = false;
}

private int _CheckAppendable(int len) {
  // Clamp to the room left under the capacity. A zero or negative result means nothing may be
  // appended.
  if (Depth + len > _capacity)
    len = _capacity - Depth;

  if (len <= 0)
    return len;

  if (_chars == null) {
    _chars = new char[len + 1];
    return len;
  }

  // One slot past Depth + len must stay free for the terminator.
  if (_chars.Length > Depth + len)
    return len;

  var oldChars = _chars;
  // Grow to twice the needed size, capped at the capacity, plus one slot for the terminator. For
  // example, Depth 10 and len 5 give 30 slots and an array of 31.
  var newLen = (Depth + len) * 2;
  if (newLen > _capacity)
    newLen = _capacity;

  _chars = new char[newLen + 1];

  if (Depth > 0)
    Buffer.BlockCopy(oldChars, 0, _chars, 0, Depth * 2);

  return len;
}

public override bool TryReadChunk(ref char[] chars, ref int start, ref int offset, ref int count) {
  // The first call hands out the internal array itself with a count that excludes the terminator.
  // Any later call, or an empty buffer, only sets EndReached. The result is true either way.
  if (chars == null) {
    chars = _chars;
    start = 0;
    count = Depth;
    offset = 0;

    if (count != 0)
      return true;
  }

  EndReached = true;
  return true;
}

public override int CompareChars(int offset, int count) {
  _chars[offset] = '\0';
  return offset;
}

public override void SkipChars(int length) {
}

/// <summary>
/// 清空缓冲区中的内容。
/// </summary>
public void Clear() {
  // The array is kept. Old characters past Depth remain but are no longer read.
  Depth = 0;
  EndReached = false;
}

/// <summary>
/// 添加单个字符。
/// </summary>
/// <param name="code">字符的 Unicode 编码。</param>
public void AppendCodePoint(int code) {
  // Code points above 0xFFFF are stored as a surrogate pair and use two slots of capacity.
  if (code > 0xFFFF) {
    var len = _CheckAppendable(2);

    if (len <= 0)
      return;

    _chars[Depth] = CharFolding.GetHighSurrogate(code);
    _chars[Depth + 1] = CharFolding.GetLowSurrogate(code);
    Depth += len;
    _chars[Depth] = '\0';
    return;
  }

  if (_CheckAppendable(1) <= 0)
    return;

  _chars[Depth] = (char)code;
  Depth++;
  _chars[Depth] = '\0';
}

/// <summary>
/// 添加指定的字符串。
/// </summary>
/// <param name="s">被添加的字符串。</param>
public void AppendText(string s) {
  var len = _CheckAppendable(s.Length);

  if (len <= 0)
    return;

  // Only the clamped length is copied, so text past the capacity is dropped.
  s.CopyTo(0, _chars, Depth, len);
  Depth += len;
  _chars[Depth] = '\0';
}

/// <summary>
/// 添加新的字符数组。
/// </summary>
/// <param name="chars">字符数组。</param>
/// <param name="start">开始位置。</param>
/// <param name="count">长度。</param>
public void AppendChars(char[] chars, int start, int count) {
  var len = _CheckAppendable(count);

  if (len <= 0)
    return;

  Buffer.BlockCopy(chars, start * 2, _chars, Depth * 2, len * 2);
  Depth += len;
  _chars[Depth] = '\0';
}
void ITextOutput.Write(char[] array, int start, int count) {
  this.AppendChars(array, start, count);
}
#endregion

#region Properties
/// <summary>
/// 确定此字符串是否为空。
/// </summary>
public bool IsEmpty {
  get { return 0 == Depth; }
}

/// <summary>
/// 确定是否已满。
/// </summary>
public bool IsFull {
  get { return _capacity <= Depth; }
}

bool ITextOutput.IsFull {
  get { return this.IsFull; }
}
#endregion
}
