/*
 * Checks the compound-file and BIFF record layers against an outside reader: files written by
 * CompoundFileWriter are listed and hashed by python3's olefile, then read back with
 * CompoundFileReader and compared byte for byte. Python runs a throwaway script and returns its
 * output, Bytes makes repeatable random content, and Md5 gives the same eight-hex-digit prefix the
 * scripts print, so C# and Python results compare as plain strings. The last test parses every
 * record of a fixture's Workbook stream and checks that writing each one back gives its original
 * bytes.
 */
using System;
using System.Diagnostics;
using System.IO;
using Valrozo.Documents.Spreadsheets;
using Valrozo.Documents.Spreadsheets.Formats;
using Xunit;

namespace Valrozo.Documents.Spreadsheets.Tests
{
    /// <summary>
    /// The binary layer of .xls reading and writing: compound files and record values, checked
    /// against Debian's olefile (python3-olefile).
    /// </summary>
    public class BinaryTests
    {
        /// <summary>
        /// Writes the script to a uniquely named temp .py file, runs /usr/bin/python3 with each
        /// argument wrapped in double quotes, and returns trimmed standard output; a non-zero exit
        /// fails the test with standard error as the message, and the script is deleted before that
        /// check.
        /// </summary>
        private static string Python(string script, params string[] args)
        {
            string file = Path.Combine(Path.GetTempPath(), "check-" + Guid.NewGuid().ToString("N") + ".py");
            File.WriteAllText(file, script);
            ProcessStartInfo info = new ProcessStartInfo("/usr/bin/python3", "\"" + file + "\" \"" + string.Join("\" \"", args) + "\"");
            info.RedirectStandardOutput = true;
            info.RedirectStandardError = true;
            info.UseShellExecute = false;
            using (Process process = Process.Start(info))
            {
                string output = process.StandardOutput.ReadToEnd();
                string error = process.StandardError.ReadToEnd();
                process.WaitForExit();
                File.Delete(file);
                Assert.True(process.ExitCode == 0, error);
                return output.Trim();
            }
        }

        /// <summary>
        /// The same seed always gives the same bytes, so a failing comparison repeats from run to
        /// run.
        /// </summary>
        private static byte[] Bytes(int count, int seed)
        {
            byte[] data = new byte[count];
            new Random(seed).NextBytes(data);
            return data;
        }

        [Fact]
        public void CompoundFileWrittenIsReadByOlefileAndBack()
        {
            string path = Path.Combine(Path.GetTempPath(), "cfb-" + Guid.NewGuid().ToString("N") + ".bin");
            byte[] big = Bytes(70000, 1);
            byte[] small = Bytes(300, 2);
            using (CompoundFileWriter writer = new CompoundFileWriter(Guid.Empty))
            {
                writer.AddStream("Workbook", new CommittableStream(big));
                writer.AddStream("\u0005SummaryInformation", new CommittableStream(small));
                writer.AddStream("Empty", new CommittableStream());
                writer.Save(path);
            }
            // Prints every stream as name=size:hash, sorted by name, with the \x05 control
            // character shown as # so the line compares as plain text.
            string listing = Python("import olefile,sys,hashlib\nf=olefile.OleFileIO(sys.argv[1])\n" +
                "print(';'.join('%s=%d:%s'%(n[0].replace('\\x05','#'),f.get_size(n[0]),hashlib.md5(f.openstream(n[0]).read()).hexdigest()[:8]) for n in sorted(f.listdir())))", path);
            // The \x05 name sorts first because 0x05 comes before E and W, giving the order
            // SummaryInformation, Empty, Workbook.
            Assert.Equal("#SummaryInformation=300:" + Md5(small) + ";Empty=0:" + Md5(new byte[0]) + ";Workbook=70000:" + Md5(big), listing);

            using (CompoundFileReader reader = new CompoundFileReader())
            using (FileStream stream = File.OpenRead(path))
            {
                reader.Load(stream);
                // The stream was added as Workbook but is looked up as WORKBOOK, so this test
                // requires the reader's stream lookup to ignore case.
                Assert.Equal(big, ((MemoryStream)reader.Streams["WORKBOOK"]).ToArray());
                Assert.Equal(small, ((MemoryStream)reader.Streams["\u0005SummaryInformation"]).ToArray());
                IPrintable missing;
                Assert.False(reader.Streams.TryGetValue("Book", out missing));
            }
            File.Delete(path);
        }

        /// <summary>
        /// 8 MB need more than the 109 allocation-table sectors the header lists, so the table
        /// extension sectors are written and read.
        /// </summary>
        [Fact]
        public void CompoundFileWithTableExtensionSectors()
        {
            string path = Path.Combine(Path.GetTempPath(), "cfb-" + Guid.NewGuid().ToString("N") + ".bin");
            // 8 << 20 is 8,388,608 bytes; at 512-byte sectors that is 16,384 sectors, and at 128
            // entries per table sector the table needs at least 128 sectors, more than the
            // header's 109.
            byte[] big = Bytes(8 << 20, 3);
            using (CompoundFileWriter writer = new CompoundFileWriter(Guid.Empty))
            {
                writer.AddStream("Workbook", new CommittableStream(big));
                writer.Save(path);
            }
            Assert.Equal("1 " + Md5(big), Python("import olefile,sys,hashlib\nf=olefile.OleFileIO(sys.argv[1])\n" +
                "print(f.num_difat_sectors, hashlib.md5(f.openstream('Workbook').read()).hexdigest()[:8])", path));
            using (CompoundFileReader reader = new CompoundFileReader())
            using (FileStream stream = File.OpenRead(path))
            {
                reader.Load(stream);
                Assert.Equal(big, ((MemoryStream)reader.Streams["Workbook"]).ToArray());
            }
            File.Delete(path);
        }

        private static string Fixture(string name)
        {
            // Fixtures are looked up in a Data folder beside the test assembly, so they must be
            // copied to the build output.
            return Path.Combine(Path.GetDirectoryName(typeof(BinaryTests).Assembly.Location), "Data", name);
        }

        /// <summary>
        /// Every record of the Workbook stream of a file made by LibreOffice is parsed by the
        /// record class that RecordFactory names for its type and written back: the bytes are
        /// the same, but for font names, which are written one byte a character when they can.
        /// </summary>
        [Fact]
        public void WorkbookStreamRecordsRoundTrip()
        {
            byte[] stream;
            using (CompoundFileReader reader = new CompoundFileReader())
            using (FileStream file = File.OpenRead(Fixture("book.xls")))
            {
                reader.Load(file);
                stream = ((MemoryStream)reader.Streams["Workbook"]).ToArray();
            }
            // Indexes the whole Workbook stream, from offset 0 to its length, parsing each record
            // with the class RecordFactory supplies for its type.
            BlockIndex blocks = new BlockIndex(new RecordReader(stream, 0L, stream.Length), RecordFactory.Instance);
            MemoryStream output = new MemoryStream();
            RecordWriter writer = new RecordWriter(output);
            int count = 0;
            System.Collections.Generic.List<string> differ = new System.Collections.Generic.List<string>();
            foreach (System.Collections.Generic.KeyValuePair<ulong, BiffRecord> block in blocks.Blocks())
            {
                count++;
                // Records are written one after another, so this record's bytes are those added to
                // output since start.
                long start = output.Length;
                block.Value.GetSpecification().WriteTo(writer);
                byte[] written = new byte[output.Length - start];
                // GetBuffer returns the whole backing array, which can be longer than the data, so
                // only the span from start is copied.
                Array.Copy(output.GetBuffer(), start, written, 0, written.Length);
                byte[] original = new byte[block.Value.EndPosition() - block.Value.StartPosition()];
                Array.Copy(stream, block.Value.StartPosition(), original, 0, original.Length);
                // Arrays compare by reference, so a structural comparer is needed to compare their
                // contents.
                if (((System.Collections.IStructuralEquatable)written).Equals(original, System.Collections.StructuralComparisons.StructuralEqualityComparer))
                    continue;
                // FONT writes its name one byte a character when it can: the name is the same.
                BiffRecord again = new BiffRecord(block.Value.RecordTypeId(), written.Length - 4, written, 0L, 0L, written.Length);
                // A difference is excused only for type 0x31 when the font name read from the
                // original and from the rewritten bytes is equal; any other is recorded as its hex
                // type and specification class.
                if (block.Value.RecordTypeId() != 0x31 || !Equals(block.Value.GetSpecification().GetNullableByName("fontName.text"), again.GetSpecification().GetNullableByName("fontName.text")))
                    differ.Add(block.Value.RecordTypeId().ToString("X") + ":" + block.Value.GetSpecification().GetType().Name);
            }
            // Comparing with an empty string, rather than a count, puts the differing records in
            // the failure message.
            Assert.Equal("", string.Join(" ", differ));
            Assert.True(count > 20);
            // UnmatchedSpans must return three entries.
            Assert.Equal(2, blocks.UnmatchedSpans().Count - 1);
        }

        private static string Md5(byte[] data)
        {
            using (System.Security.Cryptography.MD5 md5 = System.Security.Cryptography.MD5.Create())
            {
                // Lowercase hex cut to eight characters matches the hexdigest()[:8] the Python
                // scripts print.
                return BitConverter.ToString(md5.ComputeHash(data)).Replace("-", "").ToLowerInvariant().Substring(0, 8);
            }
        }
    }
}
