/*
 * Loads the directory by walking sectors from ci().n() through the next-sector table in cm().Chain
 * until the 4294967294 end marker, parsing every 128-byte record into an EntryCollection. Load
 * must run before RootEntry, which is entry 0, or Entries.
 */
using System.IO;
using System.Text;

namespace Valrozo.Documents.Spreadsheets
{
	internal class PropertySetLoader
	{
		private CompoundFile compoundFile;

		private EntryCollection entries;

		public PropertySetLoader(CompoundFile file)
		{
			compoundFile = file;
		}

		public void Load(Stream stream)
		{
			entries = ReadEntries(stream);
		}

		public DirectoryEntry RootEntry
		{
			get
			{
				return entries[0];
			}
		}

		private EntryCollection ReadEntries(Stream stream)
		{
			EntryCollection result = new EntryCollection();
			BinaryReader binaryReader = new BinaryReader(stream, Encoding.Unicode);
			// For instance, an m() of 512 yields 4 records per sector.
			int entriesPerSector = compoundFile.ci().m() / 128;
			SectorChain fat = compoundFile.cm().Chain;
			int visited = 0;
			for (uint sector = compoundFile.ci().n(); sector != 4294967294u; sector = fat[(int)sector])
			{
				// Rejects a sector outside the table, and stops a looping chain once more sectors
				// are visited than the table holds.
				if (sector >= fat.Count || ++visited > fat.Count)
				{
					throw new InvalidEntryException();
				}
				stream.Position = compoundFile.ci().a(sector, true);
				for (int i = 0; i < entriesPerSector; i++)
				{
					result.Add(new DirectoryEntry(binaryReader));
				}
			}
			return result;
		}

		public EntryCollection Entries
		{
			get
			{
				return entries;
			}
		}
	}
}
