/*
 * Consumes records of type 2131 or 2130 until one satisfies the predicate; a record of any other
 * type is pushed back and false returned.
 */
using System;
using System.Collections.Generic;

internal class IdFilterEnumerator : PushbackEnumerator<BiffRecord>
{
	public IdFilterEnumerator(IEnumerator<BiffRecord> source)
		: base(source)
	{
	}

	public new bool Unread(Func<BiffRecord, bool> predicate)
	{
		return FindFirst(predicate, IsBlockRecord);
	}

	private static bool IsBlockRecord(BiffRecord record)
	{
		return record.RecordTypeId() == 2131 || record.RecordTypeId() == 2130;
	}
}
