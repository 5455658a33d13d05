/*
 * Maps numeric command ids to prototype records and makes each new record by cloning a prototype.
 * The static constructor fills the table once, before first use. The stream and byte-array Read
 * overloads take the id from bytes 2 and 3 of the record header. They clone the registered
 * prototype, or the one under key 65535 when the id is unknown, and pass the source to the clone.
 * The array overloads move the caller's offset past the record. Create(CommandId) has no fallback.
 */
using System;
using System.Collections;
using System.IO;

namespace Valrozo.Documents.Xls
{
	internal class ElementFactory
	{
		/// <summary>
		/// Prototypes are never handed out themselves, only clones of them.
		/// </summary>
		private static Hashtable prototypes;

		static ElementFactory()
		{
			prototypes = new Hashtable();
			RegisterPrototypes();
		}

		private ElementFactory()
		{
		}

		internal static Record Read(Record A_0, Stream A_1)
		{
			// The stream is rewound by the 4 header bytes it peeks, so it must be seekable, and
			// the record sees its own header.
			byte[] array = new byte[4];
			A_1.Read(array, 0, 4);
			A_1.Position -= 4L;
			CommandId id = (CommandId)BitConverter.ToUInt16(array, 2);
			return Read(A_0, id, A_1);
		}

		internal static Record Read(Record A_0, CommandId A_1, Stream A_2)
		{
			Record record;
			// Unregistered ids fall back to the entry under key 65535.
			if (prototypes.Contains((int)A_1))
			{
				record = (Record)prototypes[(int)A_1];
			}
			else
			{
				record = (Record)prototypes[65535];
			}
			// Cloning keeps the shared prototype unchanged.
			record = (Record)record.Clone();
			record.f(A_2);
			return record;
		}

		internal static Record Read(Record A_0, byte[] A_1, ref int A_2)
		{
			// The id is read at offset+2 without moving the offset; the overload it calls advances
			// it.
			CommandId id = (CommandId)BitConverter.ToUInt16(A_1, A_2 + 2);
			return Read(A_0, id, A_1, ref A_2);
		}

		internal static Record Read(Record A_0, Stream A_1, FrameOptions A_2)
		{
			byte[] array = new byte[4];
			A_1.Read(array, 0, 4);
			A_1.Position -= 4L;
			CommandId id = (CommandId)BitConverter.ToUInt16(array, 2);
			return Read(A_0, id, A_1, A_2);
		}

		internal static Record Read(Record A_0, CommandId A_1, byte[] A_2, ref int A_3)
		{
			Record record;
			if (prototypes.Contains((int)A_1))
			{
				record = (Record)prototypes[(int)A_1];
			}
			else
			{
				record = (Record)prototypes[65535];
			}
			record = (Record)record.Clone();
			record.a(A_2, A_3);
			// The offset moves past the record: starting at 0 with bc() of 20 leaves it at 28.
			A_3 += record.bc() + 8;
			return record;
		}

		internal static Record Read(Record A_0, CommandId A_1, Stream A_2, FrameOptions A_3)
		{
			Record record;
			if (prototypes.Contains((int)A_1))
			{
				record = (Record)prototypes[(int)A_1];
			}
			else
			{
				record = (Record)prototypes[65535];
			}
			record = (Record)record.Clone();
			// Options are applied before the clone reads the stream, and s() runs after.
			record.a(A_3);
			record.f(A_2);
			record.s();
			return record;
		}

		internal static Record Read(Record A_0, byte[] A_1, ref int A_2, FrameOptions A_3)
		{
			CommandId id = (CommandId)BitConverter.ToUInt16(A_1, A_2 + 2);
			return Read(A_0, id, A_1, ref A_2, A_3);
		}

		internal static Record Read(Record A_0, CommandId A_1, byte[] A_2, ref int A_3, FrameOptions A_4)
		{
			Record record;
			if (prototypes.Contains((int)A_1))
			{
				record = (Record)prototypes[(int)A_1];
			}
			else
			{
				record = (Record)prototypes[65535];
			}
			record = (Record)record.Clone();
			record.a(A_4);
			record.a(A_2, A_3);
			record.s();
			A_3 += record.bc() + 8;
			return record;
		}

		internal static Record Create(Record A_0, Stream A_1)
		{
			return Read(A_0, A_1);
		}

		internal static Record a(CommandId A_0)
		{
			return Create(A_0);
		}

		internal static Record Create(CommandId A_0)
		{
			// Unregistered ids give null here rather than the fallback prototype.
			Record result = (Record)prototypes[(int)A_0];
			if (result != null)
			{
				result = (Record)result.Clone();
				result.a(A_0);
			}
			return result;
		}

		/// <summary>The record type of a record made with its constructor: the id its kind is registered under.</summary>
		internal static CommandId GetId(Record record)
		{
			// Compares exact runtime types and skips the fallback key. Each type is registered
			// under one key, so at most one entry can match.
			foreach (DictionaryEntry entry in prototypes)
			{
				if (entry.Value.GetType() == record.GetType() && (int)entry.Key != 65535)
				{
					return (CommandId)(int)entry.Key;
				}
			}
			return record.w();
		}

		/// <summary>
		/// Registers 19 prototypes, each built with a null parent. Hashtable.Add throws on a
		/// repeated key, so each id may appear only once.
		/// </summary>
		private static void RegisterPrototypes()
		{
			Hashtable hashtable = prototypes;
			object value = new RecordList(null);
			hashtable.Add(61453, value);
			hashtable = prototypes;
			value = new BitFlagRecord(null);
			hashtable.Add(61450, value);
			hashtable = prototypes;
			value = new RenderContext(null);
			hashtable.Add(61443, value);
			hashtable = prototypes;
			value = new QuadHeader(null);
			hashtable.Add(61454, value);
			hashtable = prototypes;
			value = new LayoutRecord(null);
			hashtable.Add(61456, value);
			hashtable = prototypes;
			value = new FixedTagBlock(null);
			hashtable.Add(61442, value);
			hashtable = prototypes;
			value = new RawDataBlock(null);
			hashtable.Add(61720, value);
			hashtable = prototypes;
			value = new PairHeader(null);
			hashtable.Add(61448, value);
			hashtable = prototypes;
			value = new SizedTagBlock(null);
			hashtable.Add(61440, value);
			hashtable = prototypes;
			value = new AttributeList(null);
			hashtable.Add(61451, value);
			hashtable = prototypes;
			value = new FrameElement(null);
			hashtable.Add(61444, value);
			hashtable = prototypes;
			value = new BoundsHeader(null);
			hashtable.Add(61726, value);
			hashtable = prototypes;
			value = new IndexTable(null);
			hashtable.Add(61446, value);
			hashtable = prototypes;
			value = new PictureRecord(null);
			hashtable.Add(61447, value);
			hashtable = prototypes;
			value = new GroupRecord(null);
			hashtable.Add(61449, value);
			hashtable = prototypes;
			value = new VariableTagBlock(null);
			hashtable.Add(61441, value);
			hashtable = prototypes;
			value = new ObjectBuilder(null);
			hashtable.Add(61457, value);
			hashtable = prototypes;
			value = new BinaryPayloadBlock(null);
			hashtable.Add(65535, value);
			hashtable = prototypes;
			value = new AnchorRecord(null);
			hashtable.Add(61455, value);
		}
	}
}
