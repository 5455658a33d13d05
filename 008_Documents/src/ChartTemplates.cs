using System;
using System.Collections;
using System.Collections.Generic;
using System.Threading;
using Record = Valrozo.Documents.Spreadsheets.Formats.BiffRecord;

/// <summary>
/// The record sequences the chart lists start from (the chart templates) and the series template,
/// and the enumerators that hand out their records: each record is stored as its bytes (type,
/// size, body) and made anew for every enumeration, so a chart changes its own copies.
/// </summary>
internal static partial class SequenceHelpers
{
	private sealed partial class ChunkEnumerator2
	{
		private int position;

		[System.Diagnostics.DebuggerHidden]
		public ChunkEnumerator2(int state)
		{
			this.initialState = state;
			this.initialThreadId = Thread.CurrentThread.ManagedThreadId;
		}

		/// <summary>The byte blocks in order; the ones not filled are skipped.</summary>
		private byte[][] Chunks()
		{
			return new byte[][]
			{
				this.DataChunk1, this.DataChunk2, this.DataChunk3, this.DataChunk4, this.DataChunk5, this.DataChunk6,
				this.DataChunk7, this.DataChunk8, this.DataChunk9, this.DataChunk10, this.DataChunk11, this.DataChunk12,
				this.DataChunk13, this.DataChunk14, this.DataChunk15, this.DataChunk16, this.DataChunk17,
				this.DataChunk18, this.DataChunk19, this.DataChunk20, this.DataChunk21, this.DataChunk22,
				this.DataChunk23, this.DataChunk24, this.DataChunk25, this.DataChunk26, this.DataChunk27,
				this.DataChunk28, this.DataChunk29, this.DataChunk30, this.DataChunk31, this.DataChunk32,
				this.DataChunk33, this.DataChunk34, this.DataChunk35, this.DataChunk36, this.DataChunk37,
				this.DataChunk38, this.DataChunk39, this.DataChunk40, this.DataChunk41, this.DataChunk42,
				this.DataChunk43, this.DataChunk44, this.DataChunk45, this.DataChunk46, this.DataChunk47,
				this.DataChunk48, this.DataChunk49, this.DataChunk50, this.DataChunk51, this.DataChunk52,
				this.DataChunk53, this.DataChunk54, this.DataChunk55, this.DataChunk56, this.DataChunk57,
				this.DataChunk58, this.DataChunk59, this.DataChunk60, this.DataChunk61, this.DataChunk62,
				this.DataChunk63, this.DataChunk64, this.DataChunk65, this.DataChunk66, this.DataChunk67,
				this.DataChunk68, this.DataChunk69, this.DataChunk70, this.DataChunk71, this.DataChunk72,
				this.DataChunk73, this.DataChunk74, this.DataChunk75, this.DataChunk76, this.DataChunk77,
				this.DataChunk78, this.DataChunk79, this.DataChunk80, this.DataChunk81, this.DataChunk82,
				this.DataChunk83, this.DataChunk84, this.DataChunk85, this.DataChunk86, this.DataChunk87,
				this.DataChunk88, this.DataChunk89, this.DataChunk90, this.DataChunk91, this.DataChunk92,
				this.DataChunk93, this.DataChunk94, this.DataChunk95, this.DataChunk96, this.DataChunk97,
				this.DataChunk98, this.DataChunk99, this.DataChunk100, this.DataChunk101, this.DataChunk102,
				this.DataChunk103, this.DataChunk104, this.DataChunk105, this.DataChunk106, this.DataChunk107,
				this.DataChunk108, this.DataChunk109, this.DataChunk110, this.DataChunk111, this.DataChunk112,
				this.DataChunk113, this.DataChunk114, this.DataChunk115, this.DataChunk116, this.DataChunk117,
				this.DataChunk118, this.DataChunk119, this.DataChunk120, this.DataChunk121, this.DataChunk122,
				this.DataChunk123, this.DataChunk124, this.DataChunk125, this.DataChunk126, this.DataChunk127,
				this.DataChunk128, this.DataChunk129, this.DataChunk130, this.DataChunk131, this.DataChunk132,
				this.DataChunk133, this.DataChunk134, this.DataChunk135, this.DataChunk136, this.DataChunk137,
				this.DataChunk138, this.DataChunk139, this.DataChunk140, this.DataChunk141, this.DataChunk142,
				this.DataChunk143, this.DataChunk144, this.DataChunk145, this.DataChunk146, this.DataChunk147,
				this.DataChunk148, this.DataChunk149, this.DataChunk150, this.DataChunk151, this.DataChunk152,
				this.DataChunk153, this.DataChunk154, this.DataChunk155, this.DataChunk156, this.DataChunk157,
				this.DataChunk158, this.DataChunk159, this.DataChunk160, this.DataChunk161, this.DataChunk162,
				this.DataChunk163, this.DataChunk164, this.DataChunk165, this.DataChunk166, this.DataChunk167,
				this.DataChunk168, this.DataChunk169, this.DataChunk170, this.DataChunk171, this.DataChunk172,
				this.DataChunk173, this.DataChunk174, this.DataChunk175, this.DataChunk176, this.DataChunk177,
				this.DataChunk178, this.DataChunk179, this.DataChunk180, this.DataChunk181, this.DataChunk182,
				this.DataChunk183, this.DataChunk184, this.DataChunk185, this.DataChunk186, this.DataChunk187,
				this.DataChunk188, this.DataChunk189, this.DataChunk190, this.DataChunk191, this.DataChunk192,
				this.DataChunk193, this.DataChunk194, this.DataChunk195, this.DataChunk196, this.DataChunk197,
				this.DataChunk198, this.DataChunk199, this.DataChunk200, this.DataChunk201, this.DataChunk202,
				this.DataChunk203, this.DataChunk204, this.DataChunk205, this.DataChunk206, this.DataChunk207,
				this.DataChunk208, this.DataChunk209, this.DataChunk210, this.DataChunk211, this.DataChunk212,
				this.DataChunk213
			};
		}

		bool IEnumerator.MoveNext()
		{
			byte[][] chunks = this.Chunks();
			while (this.position < chunks.Length)
			{
				byte[] chunk = chunks[this.position++];
				if (chunk != null)
				{
					this.currentItem = MakeRecord(chunk);
					return true;
				}
			}
			return false;
		}

		Record IEnumerator<Record>.Current
		{
			get { return this.currentItem; }
		}

		object IEnumerator.Current
		{
			get { return this.currentItem; }
		}

		void IEnumerator.Reset()
		{
			throw new NotSupportedException();
		}

		void IDisposable.Dispose()
		{
		}
	}

	private sealed partial class ChunkSequence
	{
		private int state;
		private Record currentChunk;
		private int creatorThreadId;

		/// <summary>The records of the sequence, as bytes.</summary>
		public List<byte[]> Chunks;

		bool IEnumerator.MoveNext()
		{
			if (this.state < 0 || this.Chunks == null || this.state >= this.Chunks.Count)
			{
				return false;
			}
			this.currentChunk = MakeRecord(this.Chunks[this.state++]);
			return true;
		}

		IEnumerator<Record> IEnumerable<Record>.GetEnumerator()
		{
			if (Thread.CurrentThread.ManagedThreadId == this.creatorThreadId && this.state == -2)
			{
				this.state = 0;
				return this;
			}
			ChunkSequence copy = new ChunkSequence(0);
			copy.Chunks = this.Chunks;
			return copy;
		}

		IEnumerator IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<Record>)this).GetEnumerator();
		}
	}

	private static Record MakeRecord(byte[] chunk)
	{
		return new Record((short)BitConverter.ToUInt16(chunk, 0), BitConverter.ToUInt16(chunk, 2), chunk, 0L, 0L, chunk.Length);
	}

	/// <summary>Records from "type:body" hex texts.</summary>
	private static IEnumerable<Record> Sequence(params string[] records)
	{
		List<byte[]> chunks = new List<byte[]>();
		foreach (string text in records)
		{
			string[] parts = text.Split(':');
			int type = Convert.ToInt32(parts[0], 16);
			string body = parts[1].Replace(" ", string.Empty);
			byte[] chunk = new byte[4 + body.Length / 2];
			chunk[0] = (byte)type;
			chunk[1] = (byte)(type >> 8);
			chunk[2] = (byte)(body.Length / 2);
			chunk[3] = (byte)(body.Length / 2 >> 8);
			for (int i = 0; i < body.Length / 2; i++)
			{
				chunk[4 + i] = Convert.ToByte(body.Substring(2 * i, 2), 16);
			}
			chunks.Add(chunk);
		}
		ChunkSequence sequence = new ChunkSequence(-2);
		sequence.Chunks = chunks;
		return sequence;
	}

	// The parts of the chart templates (MS-XLS CHARTFORMATS): the chart with its scale, plot
	// growth and frame; the sheet properties and axes used; the axis group with its position;
	// the category, value and series axes; the chart group with its link; the layout record and
	// the end.
	private static readonly string[] Head =
	{
		"1002:00000000 00000000 00002101 0000b300", "1033:", "00A0:01000100", "1064:00000100 00000100",
		"1032:00000300", "1033:", "1007:d9d9d900 0000 0000 0100 1f00", "100A:ffffff00 00000000 0100 0100 4e00 4d00", "1034:",
		"1044:0a000100", "1046:0100",
		"1041:0000 18010000 d9030000 8e0a0000 b2090000", "1033:", "104F:0200 0200 00000000 4f030000 b90b0000 f80b0000"
	};

	private const string AxisLine = "1007:00000000 0500 ffff 0400 4d00";

	private const string Ticks = "101E:03 03 03 01 00000000 00000000 00000000 00000000 ffffff00 0100 ff7f 0000";

	private static readonly string[] CategoryAxis =
	{
		"101D:0000 00000000 00000000 00000000 00000000", "1033:", "1020:0100 0100 0100 0100", "1062:0000 0000 0000 0000 0000 0000 0000 0000 6f00",
		Ticks, "1026:0000", "1021:0000", AxisLine, "1034:"
	};

	private static string[] ValueAxis(int type)
	{
		return new[]
		{
			"101D:0" + type + "00 00000000 00000000 00000000 00000000", "1033:",
			"101F:0000000000000000 0000000000000000 0000000000000000 0000000000000000 0000000000000000 1f01",
			Ticks, "1026:0000", "1021:0000", AxisLine, "1034:"
		};
	}

	private static readonly string[] SeriesAxis =
	{
		"101D:0200 00000000 00000000 00000000 00000000", "1033:", "1020:0100 0100 0100 0100",
		Ticks, "1026:0000", "1021:0000", AxisLine, "1034:"
	};

	private static readonly string[] Tail = { "1034:", "08A7:a7080000 0000000000000000 00000000 0000 0000 0000 0000 0000 0000 0000 0000 0000 0000000000000000 0000000000000000 0000000000000000 0000000000000000 0000", "1034:" };

	/// <summary>
	/// A chart template: the head, the axes, one chart group (the type record, the link, the
	/// type's other records), the tail.
	/// </summary>
	private static IEnumerable<Record> Chart(string[] axes, bool varied, params string[] type)
	{
		List<string> records = new List<string>(Head);
		records.AddRange(axes);
		records.Add("1014:00000000 00000000 00000000 00000000 " + (varied ? "0100" : "0000") + " 0000");
		records.Add("1033:");
		records.Add(type[0]);
		records.Add("1022:00000000 00000000 0000");
		for (int i = 1; i < type.Length; i++)
		{
			records.Add(type[i]);
		}
		records.Add("1034:");
		records.AddRange(Tail);
		return Sequence(records.ToArray());
	}

	private static string[] Axes(params string[][] parts)
	{
		List<string> records = new List<string>();
		foreach (string[] part in parts)
		{
			records.AddRange(part);
		}
		return records.ToArray();
	}

	/// <summary>
	/// The series template: Series, Begin, the four AI parts (name and categories automatic,
	/// values from a reference set later, no bubble sizes), a data format for the whole series,
	/// the link to the first chart group, End.
	/// </summary>
	public static IEnumerable<Record> ChunkSetB()
	{
		return Sequence("1003:0100 0100 0000 0000 0100 0000", "1033:", "1051:00 00 0000 0000 0000", "1051:01 02 0000 0000 0000",
			"1051:02 00 0000 0000 0000", "1051:03 00 0000 0000 0000", "1006:ffff 0000 0000 0000", "1033:", "1034:", "1045:0000", "1034:");
	}

	/// <summary>The series template of scatter charts (x values as categories).</summary>
	public static IEnumerable<Record> ChunkSetT()
	{
		return ChunkSetB();
	}

	/// <summary>The series template of bubble charts (the sizes in the fourth AI part).</summary>
	public static IEnumerable<Record> ChunkSetR()
	{
		return Sequence("1003:0100 0100 0000 0000 0100 0000", "1033:", "1051:00 00 0000 0000 0000", "1051:01 02 0000 0000 0000",
			"1051:02 00 0000 0000 0000", "1051:03 00 0000 0000 0000", "1006:ffff 0000 0000 0000", "1033:", "1034:", "1045:0000", "1034:");
	}

	/// <summary>Clustered column chart.</summary>
	public static IEnumerable<Record> ChunkSetP()
	{
		return Chart(Axes(CategoryAxis, ValueAxis(1)), false, "1017:0000 9600 0000");
	}

	/// <summary>Clustered bar chart (bars drawn horizontally).</summary>
	public static IEnumerable<Record> ChunkSetO()
	{
		return Chart(Axes(CategoryAxis, ValueAxis(1)), false, "1017:0000 9600 0100");
	}

	/// <summary>Line chart.</summary>
	public static IEnumerable<Record> ChunkSetJ()
	{
		return Chart(Axes(CategoryAxis, ValueAxis(1)), false, "1018:0000");
	}

	/// <summary>Pie chart (no axes; each point its own colour).</summary>
	public static IEnumerable<Record> ChunkSetK()
	{
		return Chart(new string[0], true, "1019:0000 0000 0000");
	}

	/// <summary>Area chart.</summary>
	public static IEnumerable<Record> ChunkSetN()
	{
		return Chart(Axes(CategoryAxis, ValueAxis(1)), false, "101A:0000");
	}

	/// <summary>Radar chart.</summary>
	public static IEnumerable<Record> ChunkSetM()
	{
		return Chart(Axes(CategoryAxis, ValueAxis(1)), false, "103E:0100 0000");
	}

	/// <summary>Surface chart (3-D, with a series axis).</summary>
	public static IEnumerable<Record> ChunkSetL()
	{
		return Chart(Axes(CategoryAxis, ValueAxis(1), SeriesAxis), false, "103F:0100", "103A:1400 0f00 1e00 6400 6400 9600 0400");
	}

	/// <summary>Doughnut chart.</summary>
	public static IEnumerable<Record> ChunkSetQ()
	{
		return Chart(new string[0], true, "1019:0000 3200 0000");
	}

	/// <summary>Scatter chart (two value axes).</summary>
	public static IEnumerable<Record> ChunkSetU()
	{
		return Chart(Axes(ValueAxis(0), ValueAxis(1)), false, "101B:6400 0100 0000");
	}

	/// <summary>Bubble chart (two value axes).</summary>
	public static IEnumerable<Record> ChunkSetS()
	{
		return Chart(Axes(ValueAxis(0), ValueAxis(1)), false, "101B:6400 0100 0100");
	}
}
