using System;
namespace Valrozo.Documents.Spreadsheets.Formats {

/// <summary>
/// Makes new raw records to be filled in by the typed record classes: a header and a zero-filled
/// body of the smallest size the record type's layout (MS-XLS) allows.
/// </summary>
internal class RecordFactory2
{
	public static readonly RecordFactory2 a = new RecordFactory2();

	private RecordFactory2()
	{
	}

	public BiffRecord dh(int recordType)
	{
		int size = BodySize(recordType);
		byte[] data = new byte[4 + size];
		data[0] = (byte)recordType;
		data[1] = (byte)(recordType >> 8);
		data[2] = (byte)size;
		data[3] = (byte)(size >> 8);
		return new BiffRecord((short)recordType, size, data, 0L, 0L, data.Length);
	}

	private static int BodySize(int recordType)
	{
		switch (recordType)
		{
		case 0x0006: // FORMULA: cell, value, flags, chn, cce
			return 22;
		case 0x0031: // FONT: 14 bytes, then a one-character-count string
			return 16;
		case 0x007D: // COLINFO
			return 12;
		case 0x00D7: // DBCELL: the offset of the first row
			return 4;
		case 0x00E0: // XF
			return 20;
		case 0x00FD: // LABELSST
			return 10;
		case 0x0201: // BLANK
			return 6;
		case 0x0203: // NUMBER
			return 14;
		case 0x0204: // LABEL: cell, then an empty string
			return 9;
		case 0x0205: // BOOLERR
			return 8;
		case 0x027E: // RK
			return 10;
		case 0x0293: // STYLE: xf word, then an empty user name
			return 5;
		case 0x041E: // FORMAT: index, then an empty string
			return 5;
		default:
			throw new ArgumentOutOfRangeException("recordType");
		}
	}
}
}
