/*
 * Exposes three fields of a BIFF record as properties. Each one is read and written through
 * Values() by a fixed index and key, and checkEditInfo() is called before every access.
 */
using System;

internal class SheetStreamState:BiffRecord
{
	public const string StreamPositionKey="StreamPosition";
	public const string SheetNameKey="SheetName";

	public SheetStreamState(BiffRecord A_0):base(A_0)
	{

	}
	

	public Nullable<Byte> HsState
	{
		get
		{
			checkEditInfo();
			return Values().GetValue<byte>(3,"hsState");
		}
		set
		{
			checkEditInfo();
			Values().SetValue<BitFlag>(3,"hsState",new BitFlag(value));
		}
	}
	

	public Nullable<uint> StreamPosition
	{
		get
		{
			checkEditInfo();
			return Values().GetValue<uint>(8,StreamPositionKey);
		}
		set
		{
			checkEditInfo();
			Values().SetValue<uint>(8,StreamPositionKey,value);
		}
	}
	

	public string SheetName
	{
		get
		{
			checkEditInfo();
			// The non-generic GetValue with an "as" cast returns null for any stored value that is
			// not a string.
			return Values().GetValue(7,SheetNameKey) as string;
		}
		set
		{
			checkEditInfo();
			Values().SetValue<string>(7,SheetNameKey,value);
		}
	}
}
