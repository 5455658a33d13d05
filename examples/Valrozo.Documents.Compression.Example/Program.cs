/*
 * Write is the only way content gets into either archive: it opens the entry with FileShare.None,
 * writes the text as UTF-8 bytes and disposes the stream before returning. The tar entries are
 * created between BeginUpdate and EndUpdate, and the archive is listed only after EndUpdate.
 */
using System;
using System.IO;
using System.Text;
using Valrozo.Documents.Compression;
using Valrozo.Documents.Compression.GZip;
using Valrozo.Documents.Compression.Tar;

// Gzips a text, tars two files and a folder, then lists the tar, in the folder given (default: current).
class Program
{
	static void Write(CompressedFile file, string text)
	{
		byte[] data = Encoding.UTF8.GetBytes(text);
		using (Stream stream = file.OpenWrite(true, FileShare.None))
			stream.Write(data, 0, data.Length);
	}

	static void Main(string[] args)
	{
		string folder = args.Length > 0 ? args[0] : ".";
		Directory.CreateDirectory(folder);

		GZipFile gz = new GZipFile(new FileCompressedFile(Path.Combine(folder, "notes.txt.gz")), "notes.txt");
		Write(gz, "Compressed by Valrozo.Documents.Compression.\n");
		Console.WriteLine("notes.txt.gz: {0} holds {1} bytes", gz.Name, gz.Size);

		TarArchive tar = new TarArchive(Path.Combine(folder, "files.tar"));
		tar.BeginUpdate();
		Write(tar.GetFile("one.txt"), "first file\n");
		tar.GetFolder("docs").Create();
		Write(tar.GetFile("docs/two.txt"), "second file\n");
		tar.EndUpdate();

		Console.WriteLine("files.tar:");
		// Only the top level, and one level below each TarDirectory, is listed; deeper items are
		// not visited.
		foreach (CompressedItem item in tar.GetItems())
		{
			Console.WriteLine("  {0}", item.FullName);
			TarDirectory sub = item as TarDirectory;
			if (sub != null)
				foreach (CompressedItem child in sub.GetItems())
					Console.WriteLine("  {0} ({1} bytes)", child.FullName, ((CompressedFile)child).Size);
		}
	}
}
