/// <summary>
/// 用于工具
/// </summary>
internal class PdfHelpers
{
    /// <summary>
    /// 构造函数
    /// </summary>
    private PdfHelpers() { }

    /// <summary>
    /// 验证该byte是否是ASCII可打印字符
    /// </summary>
    public static bool IsPrintableByte(byte value)
    {
        // Accepts only the bytes from space (0x20) through tilde (0x7E), so tab, newline and every
        // byte above 0x7E count as unprintable.
        return (value >= 0x20 && value <= 0x7E);
    }

    /// <summary>
    /// 验证该字节流是否为ASCII可打印字符，如果是则可直接使用ToString调用
    /// </summary>
    public static bool TryDecodeAscii(byte[] data, out string text)
    {
        bool result = true;

        // The scan stops at the first unprintable byte. An empty array skips the loop, so it
        // returns true with an empty string.
        foreach (byte temp in data)
        {
            if (temp < 0x20 || temp > 0x7E) //非Print Char
            {
                result = false;
                break;
            }
        }

        if (result)
        {
            // ASCII decoding only runs once every byte is known to be printable, so each byte maps
            // to exactly one character.
            text = System.Text.Encoding.ASCII.GetString(data);
        }
        else
        {
            // The out parameter must be assigned on every path, so failure sets it to null rather
            // than returning partly decoded text.
            text = null;
        }

        return result;
    }

    /// <summary>
    /// 转换文件路径为绝对路径
    /// </summary>
    public static string ResolveExistingFile(string path)
    {
        if (path == null)
        {
            throw new System.ArgumentNullException("path");
        }

        // A relative path is resolved against the process's current directory before the existence
        // check, so the error reports the full path that was tried.
        string result = System.IO.Path.GetFullPath(path);

        // File.Exists is false for a directory, so a folder path also throws here.
        if (!System.IO.File.Exists(result))
        {
            throw new System.IO.FileNotFoundException("File can't be found", result);
        }

        return result;
    }

    /// <summary>
    /// 解引用获取对象
    /// </summary>
    public static T CastAs<T>(ContentEntry entry) where T : class
    {
        T result = default(T);

        if (entry != null)
        {
            // If the entry is already a T, it is returned directly without dereferencing.
            result = entry as T;

            if (result == null)
            {
                PdfReference temp = entry as PdfReference;

                if (PdfReference.a(temp, null))
                {
                    // When the entry is not a T but is a PdfReference, the object it resolves to
                    // through Target() is cast instead. A target of another type still yields
                    // null.
                    result = temp.Target() as T;
                }
            }
        }

        return result;
    }

    /// <summary>
    /// 验证该对象是否为空
    /// </summary>
    public static bool IsEmpty(PdfInteger value)
    {
        // A null value and a value whose Size is zero are both treated as empty.
        return (value == null || value.Size == 0);
    }

    /// <summary>
    /// 判别该整数是否为数字
    /// </summary>
    public static bool IsNumericChar(int value)
    {
        bool result = false;

        switch (value)
        {
            case 0x2B://+
            case 0x2D://-
            // Signs and the decimal point are accepted along with digits, so each character of a
            // token such as "-1.5" passes. Exponent letters do not.
            case 0x2E://.
                {
                    result = true;
                }
                break;
            default:
                {
                    if (value >= 0x30 && value <= 0x39) //数字
                    {
                        result = true;
                    }
                }
                break;
        }

        return result;
    }

    /// <summary>
    /// 判断该输入字符是否为字母字符
    /// </summary>
    public static bool IsAsciiLetter(int value)
    {
        bool result = false;

        // Only unaccented A–Z and a–z pass. Digits and bytes above 0x7A are rejected.
        if ((value >= 0x41 && value <= 0x5A) || (value >= 0x61 && value <= 0x7A))
        {
            result = true;
        }

        return result;
    }

    /// <summary>
    /// 判断是否为空白字符
    /// </summary>
    public static bool IsWhiteSpace(int value)
    {
        bool result = false;

        switch (value)
        {
            case 0x00:
            case 0x09:
            case 0x0A:
            case 0x0C:
            case 0x0D:
            // These six codes are NUL, tab, line feed, form feed, carriage return and space, the
            // white-space set that PDF syntax defines.
            case 0x20:
                {
                    result = true;
                }
                break;
            default:
                break;
        }

        return result;
    }

    /// <summary>
    /// 判断是否是换行符
    /// </summary>
    public static bool IsNewLine(int value)
    {
        bool result = false;

        // Carriage return and line feed are tested one byte at a time, so a CR LF pair reports two
        // newline bytes.
        if (value == 0x0A || value == 0x0D)
        {
            result = true;
        }

        return result;
    }

    /// <summary>
    /// 得到页码
    /// </summary>
    public static int[] PageRange(int startPage, int endPage)
    {
        if (startPage < 0)
        {
            throw new System.ArgumentOutOfRangeException("startPage can't less than 0");
        }

        if (endPage < startPage)
        {
            throw new System.ArgumentOutOfRangeException("endPage can't less than startPage");
        }

        // Both ends are inclusive: startPage 3 and endPage 5 give a length of 5 - 3 + 1 = 3 and
        // the array {3, 4, 5}.
        int[] result = new int[endPage - startPage + 1];

        for (int i = 0; i < result.Length; i++)
        {
            result[i] = startPage + i;
        }

        return result;
    }

    /// <summary>
    /// 将Stream流数据拷贝至另外一个流中
    /// </summary>
    public static void CopyStream(System.IO.Stream source, System.IO.Stream target)
    {
        const int bufferSize = 256;
        byte[] buffers = new byte[bufferSize];
        // Copying starts at each stream's current position and keeps going until Read returns 0.
        // Neither stream is rewound, flushed or closed.
        int length = source.Read(buffers, 0, bufferSize);
        while (length > 0)
        {
            target.Write(buffers, 0, length);
            length = source.Read(buffers, 0, bufferSize);
        }
    }

    /// <summary>
    /// 条件不成立时抛出指定类型的异常
    /// </summary>
    public static void ThrowIfNot<TERROR>(bool condition, params object[] args) where TERROR : System.Exception, new()
    {
        if (!condition)
        {
            // The args choose which TERROR constructor is called. If no constructor matches them,
            // CreateInstance throws its own exception instead of TERROR.
            TERROR exception = (TERROR)System.Activator.CreateInstance(typeof(TERROR), args);

            throw exception;
        }
    }
}
