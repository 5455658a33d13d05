/*
 * Serializable record carrying a single unsigned 16-bit value that takes exactly 2 bytes, written
 * and read at the given offset. Every constructor calls z(4197) after base construction, and all
 * size queries report SerializedSize.
 */
using System;
using System.IO;

internal class UShortField2 : RecordBase2 {
	internal const int SerializedSize = 2;
	[FieldLayout(0, 2)]
	private ushort rawValue;

	public UShortField2() { this.z(4197); }
	public UShortField2(Int32 nActualSize) : base(nActualSize) { this.z(4197); }
	public UShortField2(Stream stream, out Int32 nActualSize) : base(stream, out nActualSize) { this.z(4197); }

	#region RecordBase2 子クラスの実装
	internal override int GetSize(SerializationContext return_Index) {
		return 2;
	}
	public override void WriteFields(BinaryAccessor Param_Stream, Int32 nOffset, SerializationContext return_Index) {
		// dataSize is refreshed from GetSize before the value is written.
		this.dataSize = this.GetSize(return_Index);
		Param_Stream.WriteUInt16(nOffset, this.rawValue);
	}
	public override void ReadFields(BinaryAccessor Param_Stream, Int32 nOffset, int nActualRecordSize, SerializationContext return_Index) {
		// nActualRecordSize is not consulted, and exactly 2 bytes are read.
		this.rawValue = Param_Stream.ReadUInt16(nOffset);
	}
	#endregion

	internal override int GetMinSize() {
		return 2;
	}

	internal override int GetFixedSize() {
		return 2;
	}

	public UInt16 Value {
		get { return this.rawValue; }
		set { this.rawValue = value; }
	}
}
