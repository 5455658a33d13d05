/*
 * Models one 128-byte directory record of the compound file. The constructors build empty, storage
 * or root, and stream entries, the BinaryReader constructor parses a record, and WriteTo
 * serializes one in the same field order. Sibling and child links are indices into the entry list,
 * and uint.MaxValue means no entry. IsModified is a flag that neither reading nor writing touches.
 */
using System;
using System.IO;
using System.Text;

namespace Valrozo.Documents.Spreadsheets
{
	internal class DirectoryEntry
	{
		/// <summary>
		/// Matches the serialized layout: 64 name bytes, 2 length, 1 kind, 1 color, 12 for the
		/// three links, 16 class id, 4 state, 16 for two times, 4 start sector and 8 for size plus
		/// the trailing word add up to 128.
		/// </summary>
		internal const int EntrySize = 128;

		internal const uint NoStreamId = 4294967295u;

		private const int NameBufferSize = 64;

		private const int ClassIdSize = 16;

		private string name;

		private ObjectKind objectKind;

		private Toggle2 color;

		private uint leftSiblingId;

		private uint rightSiblingId;

		private uint childId;

		private Guid classId;

		private uint stateBits;

		private ulong creationTime;

		private ulong modifiedTime;

		private uint startSector;

		private long streamSize;

		private bool isModified;

		internal DirectoryEntry()
		{
			ObjectKind = ObjectKind.Empty;
			Color = Toggle2.Black;
			LeftSiblingId = uint.MaxValue;
			RightSiblingId = uint.MaxValue;
			ChildId = uint.MaxValue;
			ClassId = Guid.Empty;
		}

		internal DirectoryEntry(string entryName, bool isRoot, Guid entryClassId)
			: this()
		{
			Name = entryName;
			ObjectKind = isRoot ? ObjectKind.Root : ObjectKind.Storage;
			ClassId = entryClassId;
			// Root entries start with uint.MaxValue as their start sector, other storages with 0.
			StartSector = (uint)(isRoot ? uint.MaxValue : 0u);
		}

		internal DirectoryEntry(string entryName, ObjectKind kind, long size)
			: this()
		{
			Name = entryName;
			ObjectKind = kind;
			StreamSize = size;
			StartSector = uint.MaxValue;
		}

		internal DirectoryEntry(BinaryReader reader)
		{
			int start = (int)reader.BaseStream.Position;
			byte[] nameBytes = reader.ReadBytes(64);
			int nameLength = reader.ReadUInt16();
			// The stored length counts bytes including a two-byte terminator, so a 10-character
			// name has length 22 and decodes 20 bytes; zero means no name.
			if (nameLength <= 0)
			{
				Name = null;
			}
			else
			{
				if (nameLength > nameBytes.Length)
				{
					throw new InvalidEntryException();
				}
				Name = Encoding.Unicode.GetString(nameBytes, 0, nameLength - 2);
			}
			ObjectKind = (ObjectKind)reader.ReadByte();
			// Empty records are skipped by seeking to start + 128. The remaining fields keep their
			// type defaults, so links are 0 rather than uint.MaxValue, because this constructor
			// does not chain to the parameterless one.
			if (ObjectKind == ObjectKind.Empty)
			{
				reader.BaseStream.Position = start + 128;
				return;
			}
			Color = (Toggle2)reader.ReadByte();
			LeftSiblingId = reader.ReadUInt32();
			RightSiblingId = reader.ReadUInt32();
			ChildId = reader.ReadUInt32();
			ClassId = new Guid(reader.ReadBytes(16));
			StateBits = reader.ReadUInt32();
			CreationTime = reader.ReadUInt64();
			ModifiedTime = reader.ReadUInt64();
			StartSector = reader.ReadUInt32();
			// Only four bytes of size are read; the next four are read and discarded, which keeps
			// the reader on the 128-byte boundary.
			StreamSize = reader.ReadUInt32();
			reader.ReadInt32();
		}

		internal void WriteTo(BinaryWriter writer)
		{
			byte[] nameBuffer = new byte[64];
			int nameLength;
			if (!string.IsNullOrEmpty(Name))
			{
				byte[] bytes = Encoding.Unicode.GetBytes(Name);
				// A name may take at most 62 bytes (31 UTF-16 characters) so the zero terminator,
				// already present in the fresh buffer, fits in the 64-byte field.
				if (bytes.Length > 62)
				{
					throw new InvalidEntryException();
				}
				Array.Copy(bytes, 0, nameBuffer, 0, bytes.Length);
				nameLength = bytes.Length + 2;
			}
			else
			{
				nameLength = 0;
			}
			writer.Write(nameBuffer);
			writer.Write((ushort)nameLength);
			writer.Write((byte)ObjectKind);
			writer.Write((byte)Color);
			writer.Write(LeftSiblingId);
			writer.Write(RightSiblingId);
			writer.Write(ChildId);
			writer.Write(ClassId.ToByteArray());
			writer.Write(StateBits);
			writer.Write(CreationTime);
			writer.Write(ModifiedTime);
			writer.Write(StartSector);
			// Size is cut to its low 32 bits, and a zero int fills the record's last four bytes.
			writer.Write((uint)StreamSize);
			writer.Write(0);
		}

		internal string Name
		{
			get
			{
				return name;
			}
			set
			{
				name = value;
			}
		}

		internal ObjectKind ObjectKind
		{
			get
			{
				return objectKind;
			}
			set
			{
				objectKind = value;
			}
		}

		internal Toggle2 Color
		{
			get
			{
				return color;
			}
			set
			{
				color = value;
			}
		}

		internal uint LeftSiblingId
		{
			get
			{
				return leftSiblingId;
			}
			set
			{
				leftSiblingId = value;
			}
		}

		internal uint RightSiblingId
		{
			get
			{
				return rightSiblingId;
			}
			set
			{
				rightSiblingId = value;
			}
		}

		internal uint ChildId
		{
			get
			{
				return childId;
			}
			set
			{
				childId = value;
			}
		}

		internal Guid ClassId
		{
			get
			{
				return classId;
			}
			set
			{
				classId = value;
			}
		}

		internal uint StateBits
		{
			get
			{
				return stateBits;
			}
			set
			{
				stateBits = value;
			}
		}

		internal ulong CreationTime
		{
			get
			{
				return creationTime;
			}
			set
			{
				creationTime = value;
			}
		}

		internal ulong ModifiedTime
		{
			get
			{
				return modifiedTime;
			}
			set
			{
				modifiedTime = value;
			}
		}

		internal uint StartSector
		{
			get
			{
				return startSector;
			}
			set
			{
				startSector = value;
			}
		}

		internal long StreamSize
		{
			get
			{
				return streamSize;
			}
			set
			{
				streamSize = value;
			}
		}

		internal bool IsModified
		{
			get
			{
				return isModified;
			}
			set
			{
				isModified = value;
			}
		}
	}
}
