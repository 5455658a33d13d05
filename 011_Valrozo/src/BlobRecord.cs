using System.IO;

/// <summary>
/// Defines an exceptional data storage.
/// The record preserves the data as it is unmodified in order to completely guarantee
/// the integrity of the document.
/// </summary>
internal class BlobRecord : RecordBase, System.ICloneable
{
    /// <summary> Internal to object record body content.  </summary>      
    private byte[] snapshot;

    /// <summary>
    /// Represents the instance of this class that has been created in advance.
    /// </summary>
    private static BlobRecord defaultInstance = new BlobRecord();

    public BlobRecord()
    {
        this.z(0);
    }

    public BlobRecord(int obid)
        : base(obid)
    {
        this.z(0);
    }

    public BlobRecord(BinaryReader input, out int count)
    {
        this.z(0);
        this.recordTypeId = input.ReadInt16();
        this.dataSize = input.ReadInt16();
        this.rawData = new byte[this.dataSize];
        input.BaseStream.Read(this.rawData, 0, this.dataSize);
        count = this.dataSize;
    }

    public BlobRecord(Stream input, out int count)
        : base(input, out count)
    {
        this.z(0);
    }

    public object Clone()
    {
        var unknowBiff = (BlobRecord)base.Clone();
        if (this.snapshot != null)
        {
            unknowBiff.snapshot = DeepCopyHelper.CopyByteArray(this.snapshot);
        }

        return unknowBiff;
    }

    internal override int GetSize(SerializationContext context)
    {
        return this.dataSize;
    }

    public override void Prepare(SerializationContext context)
    {
    }

    public override void Restore()
    {
        this.snapshot = new byte[this.rawData.Length];
        this.rawData.CopyTo(this.snapshot, 0);
    }

    public int DataLength()
    {
        return this.dataSize;
    }

    public void DataLength(int value)
    {
        this.dataSize = value;
    }
     
    internal static RecordBase2 Default()
    {
        return BlobRecord.defaultInstance;
    }

    internal override bool IsAlwaysPresent()
    {
        return true;
    }

    internal int BaseOffset()
    {
        return base.a2();
    }

    internal void Position(int value)
    {
        this.recordTypeId = value;
    }
}
