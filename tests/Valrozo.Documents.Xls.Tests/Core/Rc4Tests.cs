/*
 * Checks the library's RC4 object, named AesEncryptor, against msoffcrypto-tool and the Python
 * cryptography package run through Tool.Python. The first test checks whether a password is
 * accepted and compares the raw keystream. The second rewrites a saved workbook's Workbook stream
 * record by record with the cipher set up and stores it in a new compound file. Both the Python
 * tools and XlsWorkbook must then open that file with the password.
 */
using System;
using System.IO;
using Valrozo.Documents.Xls;
using Xunit;

// BIFF8 RC4 encryption ([MS-OFFCRYPTO] 2.3.6): the password check and the keystream, rekeyed
// every 1024 bytes, as msoffcrypto-tool computes them (its own test vector).
public class Rc4Tests
{
	private static readonly byte[] Salt = { 0xe8, 0x77, 0x2c, 0x1d, 0x91, 0xc5, 0x6a, 0x37, 0x96, 0x47, 0x61, 0xb2, 0x80, 0x18, 0x32, 0x17 };
	private static readonly byte[] Verifier = { 0xc9, 0xe9, 0x97, 0xd4, 0x54, 0x97, 0x3d, 0x31, 0x0b, 0xb1, 0xba, 0x70, 0x14, 0x26, 0x83, 0x7e };
	private static readonly byte[] VerifierHash = { 0xb1, 0xde, 0x17, 0x8f, 0x07, 0xe9, 0x89, 0xc4, 0x4d, 0xae, 0x5e, 0x4c, 0xf9, 0x6a, 0xc4, 0x07 };

	[Fact]
	public void PasswordAndKeystreamMatchMsoffcrypto()
	{
		// Initialize returns false for a password that does not fit the salt, verifier and
		// verifier hash, and true for the right one; the rc4 instance that accepted it is the one
		// used for the keystream below.
		Assert.False(new AesEncryptor().Initialize(Salt, Verifier, VerifierHash, "password2"));
		AesEncryptor rc4 = new AesEncryptor();
		Assert.True(rc4.Initialize(Salt, Verifier, VerifierHash, "password1"));
		// Encrypting zeros yields the keystream itself, and 3072 bytes span three 1024-byte
		// blocks, the same three blocks (b = 0, 1, 2) that the script keys with _makekey and
		// joins.
		byte[] stream = new byte[3072];
		rc4.ApplyKeystreamBytes(stream, 0, stream.Length, 0);
		byte[] middle = new byte[100];
		// The last argument is the stream position: 100 bytes from 1000 cross the block boundary
		// at 1024, so they only match bytes 1000 to 1099 of the full run if the cipher rekeys at
		// that point within a single call.
		rc4.ApplyKeystreamBytes(middle, 0, middle.Length, 1000);
		string expected = Tool.Python("from msoffcrypto.method.rc4 import _makekey;"
			+ "from cryptography.hazmat.primitives.ciphers import Cipher, algorithms;"
			+ "print(b''.join(Cipher(algorithms.ARC4(_makekey('password1', bytes.fromhex('" + BitConverter.ToString(Salt).Replace("-", "")
			+ "'), b)), mode=None).encryptor().update(bytes(1024)) for b in range(3)).hex())");
		// BitConverter gives uppercase hex with dashes and Python's hex() gives lowercase, so the
		// dashes are removed and the case lowered; Trim drops the newline that print adds.
		Assert.StartsWith(BitConverter.ToString(stream).Replace("-", "").ToLowerInvariant(), expected.Trim());
		Assert.Equal(BitConverter.ToString(stream, 1000, 100), BitConverter.ToString(middle));
	}

	// A workbook the library saved, written again with a FILEPASS and its records encrypted (the record writer
	// with the RC4 writer, BOUNDSHEET offsets laid out before), opens in msoffcrypto-tool with the password and
	// reads in xlrd; the library opens it with the password, and a wrong one ends in the error an encrypted
	// package gives for it.
	[Fact]
	public void EncryptedWorkbookOpensWithItsPassword()
	{
		XlsWorkbook saved = WorkbookTests.Book();
		saved.Worksheets[0].SetDouble(1, 1, 1);
		saved.Worksheets[0].SetText(1, 2, "a");
		saved.Worksheets[0].SetDouble(1, 3, 2.5);
		// input first holds the whole compound file, then is replaced by just the Workbook
		// stream's bytes and rewound, so the reader starts at the first record.
		MemoryStream input = new MemoryStream();
		saved.Save(input);
		using (CompoundFile compound = new CompoundFile(new MemoryStream(input.ToArray())))
		using (ArchiveStream stream = compound.Storage.OpenStream("Workbook"))
		{
			input = new MemoryStream();
			stream.CopyTo(input);
			input.Position = 0;
		}
		BinaryReader reader = new BinaryReader(input);
		AesEncryptor rc4 = new AesEncryptor();
		rc4.Setup(Salt, "s3cret");
		ItemCollection2 records = new ItemCollection2();
		FileEntry sheet = null;
		// Records are kept in the order read; a FileEntry is remembered so a later ZipFileHeader
		// is attached to the most recent one as its ExtraHeader, while a ZipFileHeader read as the
		// very first record gets the BuildAuthTag record inserted right after it.
		while (input.Position < input.Length)
		{
			RecordBase2 record = RecordFactory2.ReadRecord(reader, new ByteBuffer(new byte[8228]), new byte[8228]);
			records.AddItem(record);
			if (record is FileEntry)
			{
				sheet = (FileEntry)record;
			}
			else if (record is ZipFileHeader && records.Count == 1)
			{
				records.AddItem(rc4.BuildAuthTag());
			}
			else if (record is ZipFileHeader)
			{
				sheet.ExtraHeader = (ZipFileHeader)record;
			}
		}
		records.Save();
		MemoryStream book = new MemoryStream();
		using (ObjectWriter writer = new ObjectWriter(book, false))
		{
			writer.WriteList(records, rc4);
		}
		string path = Path.GetTempFileName();
		using (CompoundFile file = new CompoundFile())
		{
			using (ArchiveStream stream = file.Storage.CreateStream("Workbook"))
			{
				byte[] bytes = book.ToArray();
				stream.Write(bytes, 0, bytes.Length);
			}
			using (FileStream output = File.Create(path))
			{
				file.SaveTo(output);
			}
		}
		string read = Tool.Python("import msoffcrypto,xlrd,io;f=msoffcrypto.OfficeFile(open('" + path + "','rb'));"
			+ "f.load_key(password='s3cret');o=io.BytesIO();f.decrypt(o);"
			+ "print(f.is_encrypted(), xlrd.open_workbook(file_contents=o.getvalue()).sheet_by_index(0).row_values(0))");
		// Values set at row 1, columns 1 to 3, come out as xlrd's row 0 with three values in
		// order, so the library's row and column numbers start at 1.
		Assert.Contains("True [1.0, 'a', 2.5]", read);
		XlsWorksheet opened = new XlsWorkbook(path, "s3cret").Worksheets[0];
		Assert.Equal(new object[] { 1.0, "a", 2.5 }, new object[] { opened.GetDouble(1, 1), opened.GetString(1, 2), opened.GetDouble(1, 3) });
		// A wrong password ends in an ArgumentException thrown from within ReadBiff, as its stack
		// trace shows.
		Assert.Contains("ReadBiff", Assert.Throws<ArgumentException>(() => new XlsWorkbook(path, "other")).StackTrace);
		File.Delete(path);
	}
}
