using System;
using System.Collections;

/// <summary>
/// Helpers of the chart model over the BIFF chart records [MS-XLS 2.4]: BEGIN/END brackets, skipping a bracketed block, and
/// little-endian access to the payload of the records the engine keeps as bytes (TICK, VALUERANGE, AXISLINEFORMAT, CATLAB, YMULT …).
/// </summary>
internal static class ChartRecords
{
	internal const int Begin = 0x1033;
	internal const int End = 0x1034;

	internal static int KindOf(object record)
	{
		RecordBase2 r = record as RecordBase2;
		return r == null ? -1 : (int)r.ek();
	}

	internal static RecordBase2 Create(int id)
	{
		return RecordFactory2.Create(id);
	}

	internal static void AddBegin(IList records)
	{
		records.Add(RecordFactory2.Create(Begin));
	}

	internal static void AddEnd(IList records)
	{
		records.Add(RecordFactory2.Create(End));
	}

	/// <summary>From the BEGIN at index, moves index to its matching END.</summary>
	internal static void SkipBlock(IList records, ref int index)
	{
		int depth = 0;
		while (index < records.Count)
		{
			int kind = KindOf(records[index]);
			if (kind == Begin)
				depth++;
			else if (kind == End && --depth <= 0)
				return;
			index++;
		}
	}

	/// <summary>The payload of a kept record, at least size bytes long (zero-filled).</summary>
	internal static byte[] Payload(RecordBase2 record, int size)
	{
		byte[] data = record == null ? null : GetBytes(record);
		if (data == null)
			return new byte[size];
		if (data.Length < size)
		{
			byte[] grown = new byte[size];
			Buffer.BlockCopy(data, 0, grown, 0, data.Length);
			return grown;
		}
		return (byte[])data.Clone();
	}

	/// <summary>A kept record of the given id whose payload is data.</summary>
	internal static RecordBase2 WithPayload(int id, byte[] data)
	{
		return Build(id, data);
	}

	internal static ushort U16(byte[] data, int offset)
	{
		return BitConverter.ToUInt16(data, offset);
	}

	internal static void U16(byte[] data, int offset, int value)
	{
		data[offset] = (byte)value;
		data[offset + 1] = (byte)(value >> 8);
	}

	internal static double F64(byte[] data, int offset)
	{
		return BitConverter.ToDouble(data, offset);
	}

	internal static void F64(byte[] data, int offset, double value)
	{
		Buffer.BlockCopy(BitConverter.GetBytes(value), 0, data, offset, 8);
	}

	internal static bool Bit(byte[] data, int offset, int bit)
	{
		return (U16(data, offset) & (1 << bit)) != 0;
	}

	internal static void Bit(byte[] data, int offset, int bit, bool value)
	{
		int v = U16(data, offset);
		v = value ? v | (1 << bit) : v & ~(1 << bit);
		U16(data, offset, v);
	}

	/// <summary>The payload of any record: the kept bytes, or what the record writes.</summary>
	internal static byte[] GetBytes(RecordBase2 record)
	{
		byte[] raw = record.a4();
		if (raw != null)
			return (byte[])raw.Clone();
		byte[] buffer = new byte[RecordBase2.MaxPayload + 4];
		Valrozo.Documents.Xls.SerializationContext context = Valrozo.Documents.Xls.SerializationContext.Default2;
		record.WriteFields(new ByteBuffer(buffer), 0, context);
		int size = Math.Min(record.GetSize(context), buffer.Length);
		byte[] data = new byte[Math.Max(size, 0)];
		Buffer.BlockCopy(buffer, 0, data, 0, data.Length);
		return data;
	}

	/// <summary>Gives a record the payload data: kept as bytes, or read by the record.</summary>
	internal static void SetBytes(RecordBase2 record, byte[] data)
	{
		if (record.a4() != null)
		{
			record.b(data);
			return;
		}
		record.ReadFields(new ByteBuffer(data), 0, data.Length, Valrozo.Documents.Xls.SerializationContext.Default2);
	}

	/// <summary>A record of the given id with the payload data.</summary>
	internal static RecordBase2 Build(int id, byte[] data)
	{
		RecordBase2 record = RecordFactory2.Create(id);
		if (record.a4() != null || IsKept(record))
			record.b(data);
		else
			record.ReadFields(new ByteBuffer(data), 0, data.Length, Valrozo.Documents.Xls.SerializationContext.Default2);
		return record;
	}

	/// <summary>Whether the record class keeps its payload as bytes (it does not override the field slots).</summary>
	internal static bool IsKept(RecordBase2 record)
	{
		System.Reflection.MethodInfo method = record.GetType().GetMethod("ReadFields", new Type[] { typeof(BinaryAccessor), typeof(int), typeof(int), typeof(Valrozo.Documents.Xls.SerializationContext) });
		return method == null || method.DeclaringType == typeof(RecordBase2);
	}

	internal static object CloneRecord(object record)
	{
		ICloneable c = record as ICloneable;
		return c == null ? null : c.Clone();
	}

	internal static void AddClones(IList target, IList source)
	{
		if (source == null)
			return;
		foreach (object record in source)
			target.Add(CloneRecord(record));
	}

	internal static ArrayList CloneList(IList source)
	{
		if (source == null)
			return null;
		ArrayList copy = new ArrayList(source.Count);
		AddClones(copy, source);
		return copy;
	}
}
