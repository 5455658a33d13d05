/*
 * Reads and writes a fixed 18-byte record body: a 16-bit word whose low three bits carry Locked,
 * Visible and Hidden, followed by rank, level, parent index and tag as 32-bit values.
 * ItemCollection7 treats Tag as the number of records that follow the header. Equality covers the
 * flags, rank, level and parent index.
 */
using System.IO;

namespace Valrozo.Documents.Xls
{
  internal class RecordHeader : RecordBase2
  {
    /// <summary>
    /// Each constructor starts parentIndex at uint.MaxValue.
    /// </summary>
    public RecordHeader()
    {
      this.parentIndex = uint.MaxValue;
      this.z(434);
    }

    public RecordHeader(int nLen) : base(nLen)
    {
      this.parentIndex = uint.MaxValue;
      this.z(434);
    }

    public RecordHeader(Stream s, out int nLen) : base(s, out nLen)
    {
      this.parentIndex = uint.MaxValue;
      this.z(434);
    }

    /// <summary>
    /// Format and Tag take no part in the comparison.
    /// </summary>
    public override bool Equals(object obj)
    {
      var other = obj as RecordHeader;
      if (other != null)
      {
        if (other.Locked == this.Locked)
        {
          if (other.Visible == this.Visible)
          {
            if (other.Hidden == this.Hidden)
            {
              if (other.Rank == this.Rank)
              {
                if (other.Level == this.Level)
                {
                  return other.ParentIndex == this.ParentIndex;
                }

                return false;
              }

              return false;
            }

            return false;
          }

          return false;
        }

        return false;
      }

      return false;
    }

    public override int GetHashCode()
    {
      return this.hidden.GetHashCode() + this.visible.GetHashCode() + this.visible.GetHashCode() + this.rank.GetHashCode() + this.level.GetHashCode() + this.parentIndex.GetHashCode();
    }

    /// <summary>
    /// Layout: format word at 0 with the flag bits written into it, rank at 2, level at 6,
    /// parentIndex at 10 and tag at 14, ending at 18. The flags are written after the format word
    /// so they overlay its low bits.
    /// </summary>
    public override void WriteFields(BinaryAccessor buffer, int offset, SerializationContext context)
    {
      this.dataSize = base.a(context);
      buffer.WriteUInt16(offset, this.format);
      buffer.WriteBool(offset, this.locked, 0);
      buffer.WriteBool(offset, this.visible, 1);
      buffer.WriteBool(offset, this.hidden, 2);
      offset += 2;
      buffer.WriteInt32(offset, this.rank);
      offset += 4;
      buffer.WriteInt32(offset, this.level);
      offset += 4;
      buffer.WriteUInt32(offset, this.parentIndex);
      offset += 4;
      buffer.WriteUInt32(offset, this.tag);
    }

    /// <summary>
    /// Mirrors WriteFields, and format keeps the whole first word, flag bits included.
    /// </summary>
    public override void ReadFields(BinaryAccessor buffer, int offset, int length, SerializationContext context)
    {
      this.format = buffer.ReadUInt16(offset);
      this.locked = buffer.HasBit(offset, 0);
      this.visible = buffer.HasBit(offset, 1);
      this.hidden = buffer.HasBit(offset, 2);
      offset += 2;
      this.rank = buffer.ReadInt32(offset);
      offset += 4;
      this.level = buffer.ReadInt32(offset);
      offset += 4;
      this.parentIndex = buffer.ReadUInt32(offset);
      offset += 4;
      this.tag = buffer.ReadUInt32(offset);
    }

    /// <summary>
    /// Number of records that follow this header; Save in ItemCollection7 sets it to the view
    /// count.
    /// </summary>
    public uint Tag
    {
      get => this.tag;
      set => this.tag = value;
    }

    public bool Hidden
    {
      get => this.hidden;
      set => this.hidden = value;
    }

    public bool Visible
    {
      get => this.visible;
      set => this.visible = value;
    }

    public bool Locked
    {
      get => this.locked;
      set => this.locked = value;
    }

    /// <summary>
    /// 18 is the 2-byte flag word plus four 4-byte values.
    /// </summary>
    internal override int GetFixedSize() => 18;

    internal override int GetMinSize() => 18;

    public uint ParentIndex
    {
      get => this.parentIndex;
      set => this.parentIndex = value;
    }

    public ushort Format => this.format;

    public int Rank
    {
      get => this.rank;
      set => this.rank = value;
    }

    public int Level
    {
      get => this.level;
      set => this.level = value;
    }

    /// <summary>
    /// Bits 0 to 2 of the first word hold locked, visible and hidden, in that order.
    /// </summary>
    [FieldLayout(0, 2, FieldKind.Packed)]
    private bool hidden;

    [FieldLayout(0, 1, FieldKind.Packed)]
    private bool visible;

    [FieldLayout(0, 0, FieldKind.Packed)]
    private bool locked;

    [FieldLayout(2, 4, true)]
    private int rank;

    [FieldLayout(6, 4, true)]
    private int level;

    [FieldLayout(14, 4)]
    private uint tag;

    [FieldLayout(10, 4)]
    private uint parentIndex;

    [FieldLayout(0, 2)]
    private ushort format;
  }
}
