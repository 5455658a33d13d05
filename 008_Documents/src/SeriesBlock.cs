/*
 * Parses one chart series: the 4161, 4147 and 4175 records in that order, an optional
 * AxisParentBlock, any TypeDeclaration2 parts and a closing 4148 record. Any missing required
 * record or failed sub-part returns false, leaving result partly filled.
 */
using System.Collections.Generic;

class SeriesBlock
{
	public BiffRecord SeriesRecord;

	public BiffRecord SeriesTypeRecord;

	public BiffRecord SeriesFlagsRecord;

	public List<TypeDeclaration2> Declarations;

	public BiffRecord SeriesEndRecord;

	public AxisParentBlock SeriesAxisBlock;

	public static bool IsSeriesStart(BiffRecord record)
	{
		return record.RecordTypeId() == 4161;
	}

	public static bool TryParse(BiffRecord first, IdFilterEnumerator reader, out SeriesBlock result)
	{
		// The record matched by IsSeriesStart is handed back so the 4161 check reads it again.
		reader.Unread(first);
		result = new SeriesBlock();
		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4161))
		{
			result.SeriesRecord = reader.Current;
		}
		else
		{
			return false;
		}

		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4147))
		{
			result.SeriesTypeRecord = reader.Current;
		}
		else
		{
			return false;
		}

		if (reader.TryReadIf((BiffRecord record) => record.RecordTypeId() == 4175))
		{
			result.SeriesFlagsRecord = reader.Current;
		}
		else
		{
			return false;
		}

		// An AxisParentBlock that fails to parse rejects the whole series.
		if (reader.TryReadIf(AxisParentBlock.IsAxisParentStart))
		{
			AxisParentBlock axis = default(AxisParentBlock);
			if (AxisParentBlock.TryParse(reader.Current, reader, out axis))
			{
				result.SeriesAxisBlock = axis;
			}
			else
			{
				return false;
			}
		}

		result.Declarations = new List<TypeDeclaration2>();
		while (reader.Unread(TypeDeclaration2.IsTypeKeyword))
		{
			TypeDeclaration2 declaration = default(TypeDeclaration2);
			if (TypeDeclaration2.TryParse(reader.Current, reader, out declaration))
			{
				result.Declarations.Add(declaration);
			}
			else
			{
				return false;
			}
		}

		// Only this closing record leads to true; every other path ends in false.
		if (reader.Unread((BiffRecord record) => record.RecordTypeId() == 4148))
		{
			result.SeriesEndRecord = reader.Current;
			return true;
		}
		return false;
	}
}
