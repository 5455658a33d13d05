/*
 * Container record that holds a list of child records and turns them into its own byte content. On
 * save, the children are written in list order into a memory stream. Those bytes fill the record
 * up to GetMinimumSize, and any excess goes into continuation data. On load, Finish copies the
 * content and LoadItems parses child records back out of it, starting at GetStartOffset.
 * ComputeLength saves only when the record is marked dirty.
 */
using System;
using System.IO;
using System.Collections;

internal class RootObject : ItemBase, ICloneable
{
    private const int StartOffset = 0;

    internal ArrayList items;
    internal byte[] buffer;

    public RootObject()
    {
        this.items = new ArrayList();
        this.SetRecordType(235);
    }

    public RootObject(int id) : base(id)
    {
        this.items = new ArrayList();
        this.SetRecordType(235);
    }

    public RootObject(Stream input, out int bytes) : base(input, out bytes)
    {
        this.items = new ArrayList();
        this.SetRecordType(235);
    }

    public void Add(Record record)
    {
        this.items.Add(record);
    }

    public void AddRecord(Record record)
    {
        this.Add(record);
    }

    #region 接口实现

    public object Clone()
    {
        RootObject container = (RootObject)base.CreateCopy();
        this.items = new ArrayList(container.items);
        return container;
    }

    #endregion

    #region 受保护方法

    /// <summary>
    /// Save casts the returned stream to MemoryStream, so an override must return one; the offset
    /// is handed on to WriteItems.
    /// </summary>
    internal virtual Stream CreateStream(out int offset)
    {
        offset = 0;
        return new MemoryStream();
    }

    /// <summary>
    /// 将各记录的数据写入到指定的流中
    /// </summary>
    internal void WriteItems(Stream writer, int escherRecordSize)
    {
        int recordCounter = this.items.Count;
        for (int recordIndex = 0; recordIndex < recordCounter; recordIndex++)
        {
            (this.items[recordIndex] as Record).Write(writer);
        }
    }

    /// <summary>
    /// Rebuilds the bytes lazily. The dirty flag is cleared after a save, so repeated calls reuse
    /// recordSize until the record is marked dirty again.
    /// </summary>
    internal override int ComputeLength(SerializationContext context)
    {
        if (this.IsDirty())
        {
            this.Save(context);
            this.SetDirty(false);
        }

        return base.recordSize;
    }

    public override void Save(SerializationContext context)
    {
        // A size above 4 makes Save return at once and leaves the existing bytes as they are.
        if (base.recordSize > 4) return;

        if (this.items.Count > 0)
        {
            //清除已有二进制信息
            base.continueRecords.Clear();

            int offset;
            Stream writer = this.CreateStream(out offset);
            this.WriteItems(writer, offset);
            int spLength = (int)writer.Length;
            // GetBuffer can return more bytes than were written, so spLength, not the buffer
            // length, bounds every copy. The first part is capped at GetMinimumSize: with a
            // minimum of 100 and 250 bytes written, 100 bytes go into the record itself.
            this.buffer = ((MemoryStream)writer).GetBuffer();

            //重新计算大小
            base.recordSize = (spLength > this.GetMinimumSize() ? this.GetMinimumSize() : spLength);
            this.SetModified(true);
            this.CopyToData(0, this.buffer, 0, base.recordSize);
            base.Save(context);

            // Continuing that example, the remaining 150 bytes are appended to the continuation,
            // and the continuation's length becomes recordSize.
            if (spLength > this.GetMinimumSize())
            {
                int headerSize = base.recordSize;
                int offsetLength = spLength - headerSize;
                this.GetContinuation().Append(this.buffer, headerSize, offsetLength);
                base.recordSize = this.GetContinuation().GetLength();
            }
        }
    }

    /// <summary>
    /// 读取流中所有记录并存入内存
    /// </summary>
    internal virtual void LoadItems()
    {
        MemoryStream memory = new MemoryStream(base.content);
        memory.Position = this.GetStartOffset();

        int length = base.content.Length;
        // Relies on each ElementFactory.Create call advancing the stream; records are added in the
        // order they appear in the content.
        while (memory.Position < length)
        {
            Record record = ElementFactory.Create(null, memory);
            this.items.Add(record);
        }
    }

    public override void Finish()
    {
        // There is nothing to parse when the record was not read from a source.
        if (base.source == null) return;

        this.ApplyHeader(this.ReadHeader());
        base.Finish();
        this.buffer = new byte[base.content.Length];
        base.content.CopyTo(this.buffer, 0);
        this.LoadItems();
    }

    #endregion


    #region 扩展属性

    internal override bool IsContainer()
    {
        return true;
    }

    public Record[] GetItems()
    {
        // Returns a new array, whereas GetItemList and GetRecords hand out the live list that Save
        // writes from.
        return (Record[])this.items.ToArray(typeof(Record));
    }

    public ArrayList GetItemList()
    {
        return this.items;
    }

    public ArrayList GetRecords()
    {
        return this.GetItemList();
    }

    internal virtual int GetStartOffset()
    {
        return 0;
    }

    #endregion
}
