using System.IO;

/// <summary>
/// Base of the records that keep their payload as bytes and may run past one record's length into
/// CONTINUE records: a header length, whether the length varies, and the limit at which the
/// payload continues.
/// </summary>
internal abstract class SectionBase : RecordBase
{
	/// <summary>The payload length after which a CONTINUE record follows; -1 for none.</summary>
	protected int continueLimit = -1;

	protected SectionBase()
	{
	}

	protected SectionBase(int length)
		: base(length)
	{
	}

	protected SectionBase(Stream stream, out int bytesRead)
		: base(stream, out bytesRead)
	{
	}

	internal virtual int GetHeaderSize()
	{
		return 0;
	}

	protected virtual bool IsVariableSized()
	{
		return false;
	}

	internal virtual bool IsEnabled()
	{
		return true;
	}
}
