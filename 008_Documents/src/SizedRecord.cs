using System;
using System.Collections.Generic;
using System.IO;
using Valrozo.Documents.Spreadsheets;

namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// Base of the binary records and structures: where the record starts in its stream, how many
/// bytes it took, how it reads its fields and how it writes them. The record classes override
/// one spelling of each step (ReadBody/Read/ReadFields, Render/Write/WriteFields,
/// InitializeDefaults/DefineFields/DescribeFields); the first spelling calls the next.
/// </summary>
internal abstract class SizedRecord : IRenderer
{
    private ulong offset;
    private ulong size;

    protected SizedRecord()
    {
        this.InitializeDefaults();
    }

    /// <summary>Reads the record at the reader's position.</summary>
    protected SizedRecord(RecordReader reader)
    {
        this.InitializeDefaults();
        this.SetOffset(reader.GetPosition());
        this.ReadBody(reader);
        this.SetSize(reader.GetPosition() - this.GetOffset());
    }

    public virtual void ReadBody(RecordReader reader)
    {
        this.Read(reader);
    }

    public virtual void Read(RecordReader reader)
    {
        this.ReadFields(reader);
    }

    public virtual void ReadFields(RecordReader reader)
    {
    }

    public virtual void Render(RecordStreamWriter writer)
    {
        this.Write(writer);
    }

    public virtual void Write(RecordStreamWriter writer)
    {
        this.WriteFields(writer);
    }

    public virtual void WriteFields(RecordStreamWriter writer)
    {
    }

    /// <summary>Sets up the field descriptors.</summary>
    public virtual void InitializeDefaults()
    {
        this.DefineFields();
    }

    public virtual void DefineFields()
    {
        this.DescribeFields();
    }

    public virtual void DescribeFields()
    {
    }

    public virtual bool IsValid()
    {
        return true;
    }

    public ulong GetOffset()
    {
        return this.offset;
    }

    public void SetOffset(ulong value)
    {
        this.offset = value;
    }

    public ulong GetSize()
    {
        return this.size;
    }

    public void SetSize(ulong value)
    {
        this.size = value;
    }
}

/// <summary>Writes trace lines for a log source when logging is on; it is off unless switched on.</summary>
internal static class Logger<T>
{
    public static bool Enabled;

    public static bool IsEnabled()
    {
        return Enabled;
    }

    public static bool d()
    {
        return Enabled;
    }

    public static bool g()
    {
        return Enabled;
    }

    public static void Write(string message)
    {
        if (Enabled)
        {
            System.Diagnostics.Trace.WriteLine(message, typeof(T).Name);
        }
    }

    /// <summary>Writes a message of a source id and an operation.</summary>
    public static void a(string sourceId, string operation, string message)
    {
        Write(sourceId + "::" + operation + " - " + message);
    }

    /// <summary>A short id of an object for the log lines.</summary>
    public static string GetId(object value)
    {
        return value == null ? "null" : value.GetHashCode().ToString("X8");
    }
}

/// <summary>The log source of the binary record layer.</summary>
internal sealed class OfficeArtLogSource
{
}

/// <summary>A field or annotation of a record that cannot be read or found.</summary>
internal class AnnotationException : Exception
{
    public AnnotationException()
    {
    }

    public AnnotationException(string message)
        : base(message)
    {
    }

    public AnnotationException(string message, Exception innerException)
        : base(message, innerException)
    {
    }
}

/// <summary>A record sequence that does not follow its grammar.</summary>
internal class ParseException2 : Exception
{
    public ParseException2()
    {
    }

    public ParseException2(string message)
        : base(message)
    {
    }
}

/// <summary>A record that does not hold what its type asks for.</summary>
internal class InvalidRecordException : Exception
{
    public InvalidRecordException()
    {
    }

    public InvalidRecordException(string message)
        : base(message)
    {
    }
}

/// <summary>A map in key order whose ranges are read with a(...); also the base of storage directories.</summary>
internal class BlockMap<TKey, TValue> : RowMap<TKey, TValue> where TKey : IComparable<TKey>
{
    /// <summary>The entries between two keys, each bound included when asked.</summary>
    public IEnumerable<KeyValuePair<TKey, TValue>> a(TKey first, bool includeFirst, TKey last, bool includeLast)
    {
        return this.GetRange(first, includeFirst, last, includeLast);
    }

    /// <summary>The entries from the key on.</summary>
    public IEnumerable<KeyValuePair<TKey, TValue>> a(TKey first, bool includeFirst)
    {
        return this.Subsequent(first, includeFirst);
    }
}

/// <summary>A list of items, the base of sector chains and directory entry lists.</summary>
internal class ItemList<T> : List<T>
{
}

/// <summary>Copies a stream to another.</summary>
internal static class StreamCopier
{
    public static void Copy(Stream input, Stream output)
    {
        input.CopyTo(output);
    }
}
}
