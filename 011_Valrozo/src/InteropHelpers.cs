/*
 * Static helpers with no shared state for spreadsheet code. They cover inclusive rectangle hit and
 * overlap tests, conversion between DateTime and Excel serial dates around Excel's fictitious 29
 * February 1900, and copying one stream into another. They also build a CellAddress from a record
 * kind, pick dictionary and buffer sizes for a serialization context, search arrays linearly, join
 * strings with a separator while guarding against length overflow, and drop the first character of
 * a string. Each method stands alone.
 */
using System;
using System.IO;
using System.Collections.Generic;
using System.Text;

internal sealed class InteropHelpers
{
    /// <summary>
    /// The private constructor stops instances from being created; every member is static.
    /// </summary>
    private InteropHelpers()
    {
    }

    /// <summary>
    /// Both edges are inclusive, unlike Rectangle.Contains. With X=0 and Width=10, the point x=10
    /// counts as inside.
    /// </summary>
    internal static bool IsPointInRectangle(System.Drawing.Rectangle rectangle, int x, int y)
    {
        if (rectangle.X > x)
        {
            return false;
        }
        if (x > rectangle.X + rectangle.Width)
        {
            return false;
        }
        if (rectangle.Y > y)
        {
            return false;
        }
        return y <= rectangle.Y + rectangle.Height;
    }

    internal static double ToExcelDate(DateTime date)
    {
        // Excel treats 1900 as a leap year, so its serials before 1 March 1900 are one lower than
        // OLE Automation dates. For example, 28 Feb 1900 is OA 60 and Excel 59, while 1 March 1900
        // is 61 in both.
        double value = date.ToOADate();
        if (value < 61d)
        {
            value--;
        }
        return value;
    }

    internal static DateTime FromExcelDate(double value)
    {
        // This reverses ToExcelDate. Excel serial 60, the nonexistent 29 Feb 1900, becomes 61 and
        // so maps to 1 March 1900.
        if (value < 61d)
        {
            value++;
        }
        return DateTime.FromOADate(value);
    }

    internal static void CopyStream(Stream source, Stream destination)
    {
        if (source == null)
        {
            throw new ArgumentNullException(Module.Decode("", 5));
        }
        if (destination == null)
        {
            throw new ArgumentNullException(Module.Decode("", 5));
        }
        // Copies from each stream's current position until Read returns 0, in 32 KB chunks.
        // Neither stream is rewound, flushed or closed.
        byte[] buffer = new byte[32768];
        int count;
        while ((count = source.Read(buffer, 0, 32768)) > 0)
        {
            destination.Write(buffer, 0, count);
        }
    }

    internal static CellAddress CreateSizedCoder(int left, int right, RecordKind2 kind)
    {
        // The cast throws InvalidCastException if the factory returns some other type for this
        // kind.
        CellAddress address = (CellAddress)RecordFactory2.Create(kind);
        address.LeftValue(left);
        address.RightValue(right);
        return address;
    }

    internal static void GetDictionarySizes(out int dictionarySize, out int bufferSize, SerializationContext context)
    {
        // Only Long gets the large sizes, 1 MiB and 16 KiB. Every other context value falls
        // through to 64 KiB and 256.
        if (context == SerializationContext.Long)
        {
            dictionarySize = 1048576;
            bufferSize = 16384;
            return;
        }
        dictionarySize = 65536;
        bufferSize = 256;
    }

    /// <summary>
    /// This is a linear scan that returns the first matching index, or -1 for no match or an empty
    /// array; the two helpers below work the same way.
    /// </summary>
    internal static int IndexOfCoderId(RecordKind2[] values, RecordKind2 value)
    {
        if (values == null)
        {
            throw new ArgumentNullException(Module.Decode("", 13));
        }
        int length = values.Length;
        for (int index = 0; index < length; index++)
        {
            if (values[index] == value)
            {
                return index;
            }
        }
        return -1;
    }

    internal static int IndexOfShort(short[] values, short value)
    {
        if (values == null)
        {
            throw new ArgumentNullException(Module.Decode("", 4));
        }
        int length = values.Length;
        for (int index = 0; index < length; index++)
        {
            if (values[index] == value)
            {
                return index;
            }
        }
        return -1;
    }

    internal static int IndexOfInt(int[] values, int value)
    {
        if (values == null)
        {
            throw new ArgumentNullException(Module.Decode("", 17));
        }
        int length = values.Length;
        for (int index = 0; index < length; index++)
        {
            if (values[index] == value)
            {
                return index;
            }
        }
        return -1;
    }

    internal static bool RectanglesOverlap(System.Drawing.Rectangle first, System.Drawing.Rectangle second)
    {
        if (first.X > second.X + second.Width)
        {
            return false;
        }
        if (second.X > first.X + first.Width)
        {
            return false;
        }
        if (first.Y > second.Y + second.Height)
        {
            return false;
        }
        return second.Y <= first.Y + first.Height;
    }

    internal static string JoinWithSeparator(string separator, List<string> items)
    {
        if (separator == null)
        {
            separator = string.Empty;
        }
        if (items == null)
        {
            throw new ArgumentNullException(Module.Decode("", 3));
        }
        int length = 0;
        int count = items.Count;
        for (int index = 0; index < count; index++)
        {
            string item = items[index];
            if (item != null)
            {
                length += item.Length;
            }
        }
        // Counts the separators between items. For example, "a", null and "bc" joined with ","
        // give 1 + 0 + 2 + 2 = 5 characters and the result "a,,bc".
        if (count > 0)
        {
            length += (count - 1) * separator.Length;
        }
        // The sum is unchecked, so an overflow shows up as a negative value. The check on length +
        // 1 also catches a total of exactly int.MaxValue.
        if (length < 0 || length + 1 < 0)
        {
            throw new Valrozo.Documents.Xls.XlsDocumentEngineException(Module.Decode("", 3));
        }
        // Returns at once when every item is null or empty and the separator adds nothing. The
        // total is used only for this shortcut and the overflow check.
        if (length == 0)
        {
            return string.Empty;
        }
        StringBuilder builder = new StringBuilder();
        // A null first item appends nothing; later null items are replaced by the empty string.
        builder.Append(items[0]);
        for (int index = 1; index < count; index++)
        {
            builder.Append(separator);
            string item = items[index];
            if (item == null)
            {
                item = string.Empty;
            }
            builder.Append(item);
        }
        return builder.ToString();
    }

    internal static string TrimFirstCharacter(string value)
    {
        // Returns everything after the first character. An empty string throws
        // ArgumentOutOfRangeException because the count becomes -1.
        return value.Substring(1, value.Length - 1);
    }
}
