partial class ChildSettings : SectionBase
{
	public ChildSettings()
	{
		base.SetRecordType(77);
	}

	public override object Clone()
	{
	    // Only extraData gets explicit copying; when it is null or empty, the clone keeps whatever
	    // base.Clone gave it.
	    ChildSettings settings = (ChildSettings)base.Clone();
	    if (this.extraData != null && !this.extraData.IsEmpty())
	    {
	        settings.extraData.SetLength(this.recordLength);
	        this.extraData.CopyTo(0, settings.extraData, 0, this.recordLength);
	    }
	    return settings;
	}

	internal override int GetSize(SerializationContext context)
	{
		return this.recordLength;
	}

	public override void Prepare(SerializationContext context)
	{
		// Records up to 8224 long get a continueLimit of -1, and longer ones get 8224; for
		// example, recordLength 10000 gives 8224 and 100 gives -1.
		this.continueLimit = ((this.recordLength <= 8224) ? (-1) : 8224);
	}

	public override void Restore()
	{
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	protected override bool IsVariableSized()
	{
		return true;
	}

	[global::System.Runtime.CompilerServices.SpecialName]
	internal override bool IsContainer()
	{
		return true;
	}
}
