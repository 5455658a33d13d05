/*
 * Serializes a section holding a count, a name and a list of strings, with two flagged forms (eux
 * and d) that write only the count and a length word. Prepare first sizes the record through
 * UpdateRecordLength and picks the length word from the flags or the name. It then writes the
 * count, the length word and, in the plain form, the name and each string through a ChunkWriter2.
 * Restore parses the buffered record in ebz back into these fields and requires the bytes consumed
 * to match dataSize exactly.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;

internal partial class StringTableSection : SectionBase
{
    public StringTableSection()
    {
        this.z(430);
    }

    internal override int GetSize(SerializationContext A_0)
    {
        if (this.bd())
        {
            ((ChunkBase)this).b(A_0);
            this.r(false);
        }
        return this.dataSize;
    }

    /// <summary>
    /// 记录数据写入到记录流
    /// </summary>
    /// <param name="A_0">数据流</param>
    public override void Prepare(SerializationContext A_0)
    {
        ChunkWriter2 writer = null;
        byte[] buffer = null;
        // The total size, including four extra bytes per chunk break, is computed from the current
        // fields before the writer starts.
        this.UpdateRecordLength();
        base.b.Clear();
        // The flags take priority over the name, and each stores a fixed marker in evb that
        // Restore recognises together with a dataSize of 4; otherwise evb is the name length, and
        // it keeps its previous value when the name is null.
        if (this.eux)
        {
            this.evb = 0x401;
        }
        else if (this.d)
        {
            this.evb = 0x3a01;
        }
        else if (this.euy != null)
        {
            this.evb = (ushort)this.euy.Length;
        }
        this.dataSize = 0;
        writer = new ChunkWriter2(this, 4);
        writer.a(this.GetCount());
        writer.a(this.evb);
        if (!this.eux && !this.d)
        {
            // Two bytes per character plus three, so a 5-character name gives evb 5 and a 13-byte
            // buffer.
            int length = (this.evb * 2) + 3;
            BufferResizer.a(ref buffer, length);
            int offset = 0;
            // When euy is null the prefix euz is encoded instead.
            RecordBase2.b(buffer, ref offset, (this.euy != null) ? this.euy : this.euz);
            // The first two bytes of the encoded buffer are not written, and the remaining
            // length-2 bytes follow the count and the length word.
            writer.a(buffer, 2, length - 2);
            if (this.euw != null)
            {
                foreach (string str in this.euw)
                {
                    int cbRecord = (str.Length * 2) + 3;
                    BufferResizer.a(ref buffer, cbRecord);
                    int ib = 0;
                    RecordBase2.b(buffer, ref ib, str);
                    // Each string entry is written in one piece, and when the writer reports less
                    // room than the whole entry, h is called first.
                    if (writer.l() < cbRecord)
                    {
                        writer.h();
                    }
                    writer.a(buffer, 0, cbRecord);
                }
            }
        }
        this.dataSize = writer.j();
        this.ecb = writer.g();
        writer.Dispose();
        writer = null;
    }

    /// <summary>
    /// 转换记录数据
    /// </summary>
    public override void Restore()
    {
        this.eva = this.ebz.f(0);
        this.evb = this.ebz.f(2);
        // A flagged form is recognised only when the record is exactly four bytes and evb holds
        // its marker, and because eux is checked first, d keeps its old value when eux matches.
        this.eux = (this.dataSize == 4) && (this.evb == 0x401);
        if (!this.eux)
        {
            this.d = (this.dataSize == 4) && (this.evb == 0x3a01);
        }
        if (!this.eux && !this.d)
        {
            // Parsing starts at offset 2, where evb was read, and the returned length moves num2
            // to the first string.
            int p0 = 2;
            int length;
            this.euz = this.ebz.b(p0, out length);
            // Both fields get the same value, so GetPrefix and GetSourceName agree after Restore.
            this.euy = this.euz;
            int num2 = p0 + length;
            this.euw = new List<string>(this.eva);
            for (int i = 0; i < this.eva; i++)
            {
                string item = this.ebz.a(ref num2);
                this.euw.Add(item);
                // Checked after each string, so a count larger than the data stops with
                // DataException as soon as the offset passes dataSize.
                if (num2 > this.dataSize)
                {
                    throw new DataException();
                }
            }
            // Trailing bytes are rejected as well, so the last string must end exactly at
            // dataSize.
            if (num2 != this.dataSize)
            {
                throw new DataException();
            }
        }
    }

    private void UpdateRecordLength()
    {
        // Mirrors the layout Prepare writes, starting from four bytes and then adding the name and
        // the strings at two bytes per character plus three.
        int p0 = 4;
        if (!this.eux && !this.d)
        {
            p0 += 3 + (this.evb * 2);
            int num3 = p0;
            if (this.euw != null)
            {
                foreach (string str in this.euw)
                {
                    int num2 = (str.Length * 2) + 3;
                    // A running chunk holds at most 0x2020 (8224) bytes, so with num3 at 8220 a
                    // 3-character entry (9 bytes) gives 8229, which adds four bytes and restarts
                    // the running total at 9.
                    if ((num3 + num2) > 0x2020)
                    {
                        p0 += 4;
                        num3 = 0;
                    }
                    p0 += num2;
                    num3 += num2;
                }
            }
        }
        this.ebz.b(p0);
    }

    /// <summary>
    /// 获取或设置DOCPROPERTYSTRINGLIST.s为1则为文档级关联的文档参数，为0则为模块级定义的变量
    /// </summary>
    public bool IsDirty()
    {
        return this.d;
    }

    public void SetDirty(bool A_0)
    {
        this.d = A_0;
    }

    /// <summary>
    /// 获取或设置是否DOCPROPERTYSTRINGLIST.i使用零长度字符串占位
    /// </summary>
    public bool IsFinalized()
    {
        return this.eux;
    }

    public void SetFinalized(bool A_0)
    {
        this.eux = A_0;
    }

    internal override int GetHeaderSize()
    {
        if (!this.eux)
        {
            // With eux set the header is fixed at four bytes.
            return base.GetHeaderSize();
        }
        return 4;
    }

    internal override int GetFixedSize()
    {
        return 4;
    }

    /// <summary>
    /// 获取或设置DocumentVariableName
    /// </summary>
    public string GetSourceName()
    {
        return this.euy;
    }

    public void SetSourceName(string A_0)
    {
        this.euy = A_0;
    }

    /// <summary>
    /// 获取或设置文档参数名称列表
    /// </summary>
    public List<string> GetStrings()
    {
        return this.euw;
    }

    public void SetStrings(List<string> A_0)
    {
        this.euw = A_0;
    }

    /// <summary>
    /// 获取文档参数名称的个数
    /// </summary>
    public ushort GetCount()
    {
        if (!this.IsFinalized())
        {
            // Unless eux is set, the count is recomputed from the list on every read (0 when the
            // list is null), so a stored count only persists in the eux form.
            this.eva = (this.euw != null) ? ((ushort)this.euw.Count) : ((ushort)0);
        }
        return this.eva;
    }

    /// <summary>
    /// 设置文档参数名称的个数
    /// </summary>
    public void SetCount(ushort A_0)
    {
        if (!this.IsFinalized())
        {
            // Outside the eux form the argument is ignored and the list size is used instead.
            this.eva = this.euw != null ? ((ushort)this.euw.Count) : ((ushort)0);
        }
        else
        {
            this.eva = A_0;
        }
    }

    /// <summary>
    /// 获取或设置函数或导出过程名称或模块或文档变量
    /// </summary>
    public string GetPrefix()
    {
        return this.euz;
    }

    public void SetPrefix(string A_0)
    {
        this.euz = A_0;
        // Keeps evb in step with the prefix length, using 0 for null, while SetSourceName leaves
        // evb alone.
        this.evb = (A_0 != null) ? ((ushort)A_0.Length) : ((ushort)0);
    }
}
