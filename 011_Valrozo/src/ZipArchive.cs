/*
 * Keeps an ordered list of ZipEntry objects plus a name-keyed Hashtable over the same entries, and
 * reads or writes them as a ZIP-style archive. Reading scans backwards from the end of the stream
 * for the end record, jumps back by the directory size it stores, parses one central header per
 * entry, and then has each entry load its data. Writing emits every entry's data, then their
 * central headers, then an end record that points back at those headers. Adds, removes and lookups
 * must keep the list and the name map in step.
 */
using System;
using System.Collections;
using System.IO;
using System.Text.RegularExpressions;

internal class ZipArchive : IDisposable
	{
		/// <summary>
		/// Entry order here is the order used for writing, for indexing and for the central
		/// directory.
		/// </summary>
		private ArrayList entries = new ArrayList();
		private bool useCompression = true;
		/// <summary>
		/// Copied into the Mode of each entry created by CreateEntry; changing it later does not
		/// touch entries that already exist.
		/// </summary>
		private CryptoMode options = CryptoMode.None;
		/// <summary>
		/// Keyed by the entry's normalized FileName. Entries read from a stream are only indexed
		/// here after LoadEntries runs.
		/// </summary>
		private Hashtable entriesByName = new Hashtable();
		private ITextFormatter pathMapper;
		/// <summary>
		/// One shared 4-byte scratch buffer used by ReadUInt16 and ReadInt32 across all instances;
		/// each read converts it straight away.
		/// </summary>
		private static byte[] readBuffer = new byte[4];

		// Methods
		internal ZipEntry AddFile(string fileName)
		{
			FileAttributes attributes;
			if (fileName == null || fileName.Length == 0)
			{
				throw new ArgumentNullException(Module.Decode("XBe7qz3iqPHClgpyqe+12Z7SjutMEoQ=", 0x10));
			}
			// Attributes come from the real path on disk; only the stored name is rewritten by the
			// mapper.
			attributes = File.GetAttributes(fileName);
			if (this.pathMapper != null)
			{
				fileName = this.pathMapper.Format(fileName);
			}
			return this.CreateEntry(fileName, null, false, attributes);
		}

		internal ZipEntry AddFileStream(string fileName)
		{
			Stream stream = new FileStream(fileName, FileMode.Open, FileAccess.Read);
			FileAttributes attributes = File.GetAttributes(fileName);
			if (this.pathMapper != null)
			{
				fileName = this.pathMapper.Format(fileName);
			}
			// The FileStream opened here is handed to the entry with ownership set to true.
			return this.CreateEntry(fileName, stream, true, attributes);
		}

		internal ZipEntry AddEntry(ZipEntry entry)
		{
			if (entry == null)
			{
				throw new ArgumentNullException(Module.Decode("J2cxKvA4f15/umZKntu0+OIyX9tgDpM/FqRucFp19ig=", 6));
			}
			this.entries.Add(entry);
			// Hashtable.Add throws on a name that is already a key, so callers normally go through
			// CreateEntry, which checks for that first.
			this.entriesByName.Add(entry.FileName, entry);
			return entry;
		}

		internal ZipEntry CreateEntry(string name, Stream stream, bool ownsStream, FileAttributes attributes)
		{
			// Normalizing first means "dir\a.txt" and "dir/a.txt" are treated as the same name by
			// both the colon check and the duplicate check.
			name = name.Replace('\\', '/');
			// Rejects any name with a colon, such as "C:/data.bin".
			if (name.IndexOf(':') >= 0)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("kizNgQmPRXlyAd9/H1cAq+OX8IiaqU6l3XWP5zhEzyA=", 15), Module.Decode("Z99/9IaMI0jemFx3W4UtxA==", 15));
			}
			if (this.entriesByName.Contains(name))
			{
				throw new ArgumentOutOfRangeException(Module.Decode("edm5LVQSqFTbr8CD3bNSDbPSXF4ebhKF/GD8Z49qL6s=", 15) + name + Module.Decode("3TNIjSVui2QprbMFsSViMw==", 15));
			}
			ZipEntry entry = new ZipEntry(name, stream, ownsStream, attributes);
			entry.Mode = this.options;
			return this.AddEntry(entry);
		}

		internal void Reset()
		{
			int count = this.entries.Count;
			for (int i = 0; i < count; i++)
			{
				((ZipEntry) this.entries[i]).Close();
			}
			this.entries.Clear();
			this.entriesByName.Clear();
			// After this the name map is gone, not merely empty.
			this.entriesByName = null;
		}

		public void Dispose()
		{
			if (this.entries == null)
			{
				return;
			}
			int count = this.entries.Count;
			for (int i = 0; i < count; i++)
			{
				((ZipEntry) this.entries[i]).Dispose();
			}
			GC.SuppressFinalize(this);
		}

		private void LoadEntries(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException();
			}
			if (!stream.CanSeek || !stream.CanRead)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("", 0), Module.Decode("", 0));
			}
			int count = this.entries.Count;
			for (int i = 0; i < count; i++)
			{
				ZipEntry entry = (ZipEntry) this.entries[i];
				// Each entry reads its own data from the shared stream, using the header fields it
				// parsed in ReadCentralDirectory.
				entry.Load(stream, this.useCompression);
				this.entriesByName.Add(entry.FileName, entry);
			}
		}

		~ZipArchive()
		{
			if (this.entries != null)
			{
				this.Dispose();
			}
		}

		internal int IndexOfName(string name)
		{
			ZipEntry entry = (ZipEntry) this.entriesByName[name];
			if (entry == null)
			{
				return -1;
			}
			// The map only proves the name exists, so the position comes from an identity scan of
			// the list.
			int count = this.entries.Count;
			for (int i = 0; i < count; i++)
			{
				if ((object) this.entries[i] == (object) entry)
				{
					return i;
				}
			}
			return -1;
		}

		internal int IndexOfMatch(Regex pattern)
		{
			int count = this.entries.Count;
			for (int i = 0; i < count; i++)
			{
				string name = ((ZipEntry) this.entries[i]).FileName;
				if (pattern.IsMatch(name))
				{
					return i;
				}
			}
			return -1;
		}

		internal static long FindSignature(Stream stream, uint signature, int maxDistance)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(Module.Decode("hkpVHWfiy1wJ6nOG/s3XLt75kTgr+ki+TQfzhKhwcKY=", 0x13));
			}
			if (!stream.CanSeek || !stream.CanRead)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("i/3YXAzFdu57HJ+7d6BDRbmTEWrzH+rT", 0x13));
			}
			long length = stream.Length;
			if (length < 4L)
			{
				return -1L;
			}
			byte[] buffer = new byte[4];
			// The search stops at this floor. With length 100 and maxDistance 65557, the floor is
			// 0, so the whole stream may be searched.
			long limit = Math.Max(0L, length - maxDistance);
			// The first window covers bytes length-5 to length-2. For length 100, it reads bytes
			// 95 to 98.
			long position = length - 1L - 4L;
			stream.Position = position;
			stream.Read(buffer, 0, 4);
			uint value = BitConverter.ToUInt32(buffer, 0);
			while (value != signature)
			{
				if (position <= limit)
				{
					return -1L;
				}
				// Slides the window back one byte. Shifting left drops the top byte, which is the
				// last byte of the little-endian window, and the byte read at the new position
				// becomes the low byte. Its uint value then matches BitConverter's reading of the
				// four bytes from there.
				value <<= 8;
				position--;
				stream.Position = position;
				value += (uint) stream.ReadByte();
			}
			return position;
		}

		internal void LoadFromFile(string path)
		{
			if (path == null || path.Length == 0)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("R6FtIb3p0F22hDZrXxOZE95JYNEFwxzjUxLItYCN2MM=", 12));
			}
			using (FileStream stream = new FileStream(path, FileMode.Open, FileAccess.Read))
			{
				this.ReadArchive(stream, false);
			}
		}

		internal void ReadArchive(Stream stream, bool ownsStream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(Module.Decode("A59Gm95R+ktW6FkPXF9GWrTpACzhoKuyI78253wHIV2NInRSI4Vz17YYbjZX6t9colEvNM2BOX4=", 0x12));
			}
			// 101010256 equals 0x6054b50, the same signature WriteEndOfCentralDirectory writes.
			long endPosition = ZipArchive.FindSignature(stream, 101010256, 0x10015);
			if (endPosition < 0L)
			{
				throw new XlsEngineError(Module.Decode("kieOcjJZhEntO2Ug1qJFvz3v7ZJb7oMJSbk7Aja9aWLOl0l/4Os36C2e7GP6KWSl", 0x12));
			}
			// Offset 12 in the end record holds the directory size. The record is laid out as 4
			// signature bytes, 4 zero bytes and two 2-byte counts.
			stream.Position = endPosition + 12L;
			int directorySize = ZipArchive.ReadInt32(stream);
			// Assumes the central headers sit directly before the end record. With the end record
			// at 5000 and a size of 150, reading starts at 4850.
			stream.Position = endPosition - directorySize;
			this.ReadCentralDirectory(stream);
			this.LoadEntries(stream);
		}

		private void ReadCentralDirectory(Stream stream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(Module.Decode("AaAmKDrNRzEDFl9hnLkTBzIu8J2BmTbQRlq8ZPUelCk=", 14));
			}
			// Stops at the first 4-byte value that is not a central header signature, normally the
			// end record's signature. If the stream runs out, ReadInt32 throws instead.
			while (ZipArchive.ReadInt32(stream) == 0x2014b50)
			{
				ZipEntry entry = new ZipEntry();
				entry.ReadHeader(stream);
				this.entries.Add(entry);
			}
		}

		internal static short ReadUInt16(Stream stream)
		{
			if (stream.Read(ZipArchive.readBuffer, 0, 2) != 2)
			{
				throw new XlsEngineError(Module.Decode("Wz3bhuzzgT1RFALu98MkEbSKfBy28KtAMFNZP2xO7kQ=", 6));
			}
			return BitConverter.ToInt16(ZipArchive.readBuffer, 0);
		}

		internal static int ReadInt32(Stream stream)
		{
			if (stream.Read(ZipArchive.readBuffer, 0, 4) != 4)
			{
				throw new XlsEngineError(Module.Decode("KzhqUjTlHGDsesW+KdZf1GaEN8lNPcLkJtp+XAVjm9E=", 15));
			}
			return BitConverter.ToInt32(ZipArchive.readBuffer, 0);
		}

		internal void RemoveMatching(Regex pattern)
		{
			int count = this.entries.Count;
			for (int i = 0; i < count; i++)
			{
				string name = ((ZipEntry) this.entries[i]).FileName;
				if (pattern.IsMatch(name))
				{
					this.entries.RemoveAt(i);
					this.entriesByName.Remove(name);
					// Stepping back keeps i on the element that shifted into the removed slot. For
					// [a,b,c] with a and b matching, a is removed, i returns to 0, and b is
					// checked next.
					i--;
					count--;
				}
			}
		}

		internal void RemoveAt(int index)
		{
			if (index < 0 || index >= this.entries.Count)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("KtXTHKg9C8im0g1uYWlJHNnp3A4nrPu9LmhXrLWKEJs=", 3));
			}
			// The entry is fetched before removal so its name can still be dropped from the map.
			ZipEntry entry = this[index];
			this.entries.RemoveAt(index);
			this.entriesByName.Remove(entry.FileName);
		}

		internal void Remove(string name)
		{
			int index = this.IndexOfName(name);
			if (index >= 0)
			{
				this.RemoveAt(index);
			}
		}

		internal void Save(string path)
		{
			if (path == null || path.Length == 0)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("JqxJ3JkB7DBO9bZ24bz6DtaUhOwf9wA5hDEQvdrEBC8=", 6));
			}
			this.WriteToFile(path, false);
		}

		internal void WriteArchive(Stream stream, bool closeStream)
		{
			if (stream == null)
			{
				throw new ArgumentNullException();
			}
			Stream target = null;
			// For a non-seekable stream, the archive is built in a MemoryStream and then copied to
			// the target.
			if (!stream.CanSeek)
			{
				target = stream;
				stream = new MemoryStream();
			}
			int count = this.entries.Count;
			for (int i = 0; i < count; i++)
			{
				((ZipEntry) this.entries[i]).Write(stream);
			}
			this.WriteCentralDirectory(stream);
			if (target != null)
			{
				stream.Position = 0L;
				((MemoryStream) stream).WriteTo(target);
				stream.Close();
				// From here on, closeStream applies to the caller's stream, not the buffer.
				stream = target;
			}
			if (closeStream)
			{
				stream.Close();
			}
		}

		internal void WriteToFile(string path, bool createDirectory)
		{
			if (path == null || path.Length == 0)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("lMCpcwBq1xGbIy4rJnwbXZ7XMUB1draCVImAfxMdj2Y=", 10));
			}
			if (createDirectory)
			{
				string directory = Path.GetDirectoryName(Path.GetFullPath(path));
				if (!Directory.Exists(directory))
				{
					Directory.CreateDirectory(directory);
				}
			}
			using (FileStream stream = new FileStream(path, FileMode.Create, FileAccess.Write))
			{
				this.WriteArchive(stream, false);
			}
		}

		internal void SetEntryData(string name, byte[] data)
		{
			ZipEntry entry = this.GetEntry(name);
			if (entry == null)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("b/EB/XYzoyiB0W5NfTXBT66eBbi+X1anRozREzC9liY=", 6), Module.Decode("m99SP9EHXbOwo6Dnd2zSWQ==", 6));
			}
			MemoryStream stream = new MemoryStream(data);
			// The entry owns the MemoryStream wrapped around the caller's array.
			entry.SetStream(stream, true);
		}

		internal void SetEntryStream(string name, Stream stream, bool ownsStream)
		{
			ZipEntry entry = this.GetEntry(name);
			if (entry == null)
			{
				throw new ArgumentOutOfRangeException(Module.Decode("RLRkppT1PndC9lso/ouOOEj/dmEuR9gFJKT8Wu+wLww=", 1), Module.Decode("qyp+W8yO7MGZHRXGtZm5LQ==", 1));
			}
			entry.SetStream(stream, ownsStream);
		}

		internal void AddOrReplaceEntry(string name, Stream stream, bool ownsStream, FileAttributes attributes)
		{
			ZipEntry entry = this.GetEntry(name);
			if (entry != null)
			{
				// An existing entry keeps its attributes; only its stream is replaced.
				entry.SetStream(stream, ownsStream);
				return;
			}
			this.CreateEntry(name, stream, ownsStream, attributes);
		}

		private void WriteCentralDirectory(Stream stream)
		{
			// The start position becomes the directory offset in the end record, and the
			// difference to the end gives its size.
			long directoryStart = stream.Position;
			int count = this.entries.Count;
			for (int i = 0; i < count; i++)
			{
				((ZipEntry) this.entries[i]).WriteCentralHeader(stream);
			}
			this.WriteEndOfCentralDirectory(stream, directoryStart);
		}

		private void WriteEndOfCentralDirectory(Stream stream, long directoryStart)
		{
			if (stream == null)
			{
				throw new ArgumentNullException(Module.Decode("p3+zhNi3qFcvshqS8X76sFsvJP/PM03oWv72p6yT4Hc=", 14));
			}
			// For example, headers written from 1000 to 1150 give a size of 150 and an offset of
			// 1000.
			int directorySize = (int) (stream.Position - directoryStart);
			stream.Write(BitConverter.GetBytes(0x6054b50), 0, 4);
			stream.WriteByte(0);
			stream.WriteByte(0);
			stream.WriteByte(0);
			stream.WriteByte(0);
			// The count is written twice as 16 bits; a count above 65535 keeps only its low 16
			// bits.
			byte[] buffer = BitConverter.GetBytes((short) this.entries.Count);
			stream.Write(buffer, 0, 2);
			stream.Write(buffer, 0, 2);
			stream.Write(BitConverter.GetBytes(directorySize), 0, 4);
			stream.Write(BitConverter.GetBytes((int) directoryStart), 0, 4);
			// The last two zero bytes finish the record with an empty trailing field, making it 22
			// bytes in all.
			stream.WriteByte(0);
			stream.WriteByte(0);
		}

		// Properties
		internal bool UseCompression
		{
			get
			{
				return this.useCompression;
			}
			// Passed to each entry's Load when reading an archive.
			set
			{
				this.useCompression = value;
			}
		}

		internal int Count
		{
			get
			{
				// Yields 0 instead of throwing when there is no entry list.
				if (this.entries == null)
				{
					return 0;
				}
				return this.entries.Count;
			}
		}

		internal CryptoMode Options
		{
			get
			{
				return this.options;
			}
			set
			{
				this.options = value;
			}
		}

		internal ITextFormatter PathMapper
		{
			get
			{
				return this.pathMapper;
			}
			set
			{
				this.pathMapper = value;
			}
		}

		internal ZipEntry this[int index]
		{
			get
			{
				if (index < 0 || index >= this.entries.Count)
				{
					throw new ArgumentOutOfRangeException(Module.Decode("hXJ+QV7FEQujYziGoqsX49xvEidAZ8GD", 13));
				}
				return (ZipEntry) this.entries[index];
			}
		}

		internal ZipEntry GetEntry(string name)
		{
			// Returns null for an unknown name rather than throwing.
			return (this.entriesByName[name] as ZipEntry);
		}
	}
