using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Imaging;
using System.IO;
using System.Security.Cryptography;
using System.Text;
using Valrozo.Documents.Spreadsheets;

/// <summary>
/// The drawing objects of the sheets (MS-ODRAW OfficeArt records in MSODRAWING, with their OBJ,
/// TXO and NOTE records): the comments and pictures a sheet reads (GetNoteRecords, GetPictures),
/// and the ones the writer adds. Added objects are written when the workbook is saved: the
/// drawing group of the globals (MSODRAWINGGROUP: drawing ids, shape ids, the pictures) and each
/// sheet's drawing are then made anew; the empty drawings of the template are dropped.
/// </summary>
internal static class OfficeArt
{
	public const int DggContainer = 0xF000;
	public const int BStoreContainer = 0xF001;
	public const int DgContainer = 0xF002;
	public const int SpgrContainer = 0xF003;
	public const int SpContainer = 0xF004;
	public const int Dgg = 0xF006;
	public const int Bse = 0xF007;
	public const int Dg = 0xF008;
	public const int Spgr = 0xF009;
	public const int Sp = 0xF00A;
	public const int Opt = 0xF00B;
	public const int ClientTextbox = 0xF00D;
	public const int ClientAnchor = 0xF010;
	public const int ClientData = 0xF011;

	public static byte[] Record(int version, int instance, int type, byte[] body)
	{
		byte[] record = new byte[8 + body.Length];
		BitConverter.GetBytes((ushort)(version | (instance << 4))).CopyTo(record, 0);
		BitConverter.GetBytes((ushort)type).CopyTo(record, 2);
		BitConverter.GetBytes(body.Length).CopyTo(record, 4);
		body.CopyTo(record, 8);
		return record;
	}

	public static byte[] Concat(params byte[][] parts)
	{
		MemoryStream data = new MemoryStream();
		foreach (byte[] part in parts)
		{
			data.Write(part, 0, part.Length);
		}
		return data.ToArray();
	}

	/// <summary>A property table (OfficeArtFOPT): the ids and 32-bit values of simple properties.</summary>
	public static byte[] Properties(params int[] pairs)
	{
		MemoryStream data = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(data);
		for (int i = 0; i < pairs.Length; i += 2)
		{
			writer.Write((ushort)pairs[i]);
			writer.Write(pairs[i + 1]);
		}
		return Record(3, pairs.Length / 2, Opt, data.ToArray());
	}

	/// <summary>
	/// The records of an OfficeArt stream, depth first: a container is handed to the visitor,
	/// then its children. The visitor gets the type, the instance and the body.
	/// </summary>
	public static void Walk(byte[] data, int offset, int end, Action<int, int, byte[], int, int> visit)
	{
		while (offset + 8 <= end)
		{
			int header = BitConverter.ToUInt16(data, offset);
			int type = BitConverter.ToUInt16(data, offset + 2);
			int length = BitConverter.ToInt32(data, offset + 4);
			int body = offset + 8;
			int next = (int)Math.Min((long)end, (long)body + length);
			visit(type, header >> 4, data, body, next);
			if ((header & 0x0F) == 0x0F)
			{
				Walk(data, body, next, visit);
			}
			offset = next;
		}
	}

	/// <summary>The body of a record followed by the bodies of the CONTINUE records after it.</summary>
	public static byte[] Joined(List<BiffRecord> records, int at)
	{
		MemoryStream data = new MemoryStream();
		for (int i = at; i < records.Count && (i == at || records[i].RecordTypeId() == 0x003C); i++)
		{
			byte[] bytes = records[i].GetSpecification().ToBytes();
			data.Write(bytes, 4, bytes.Length - 4);
		}
		return data.ToArray();
	}

	/// <summary>A BIFF record of the type with the body; a body past 8224 bytes goes on in CONTINUE records.</summary>
	public static IEnumerable<BiffRecord> BiffRecords(int type, byte[] body)
	{
		int offset = 0;
		do
		{
			int size = Math.Min(8224, body.Length - offset);
			byte[] data = new byte[4 + size];
			BitConverter.GetBytes((ushort)(offset == 0 ? type : 0x003C)).CopyTo(data, 0);
			BitConverter.GetBytes((ushort)size).CopyTo(data, 2);
			Array.Copy(body, offset, data, 4, size);
			yield return new BiffRecord((short)(offset == 0 ? type : 0x003C), size, data, 0L, 0L, data.Length);
			offset += size;
		}
		while (offset < body.Length);
	}
}

/// <summary>
/// A comment or a picture the writer adds to a sheet: its anchor (cells and offsets, in 1/1024
/// of a column and 1/256 of a row), and the author and text, or the picture's data.
/// </summary>
internal class DrawingShape
{
	public ushort Column1;
	public ushort Dx1;
	public ushort Row1;
	public ushort Dy1;
	public ushort Column2;
	public ushort Dx2;
	public ushort Row2;
	public ushort Dy2;
	public ushort Row;
	public ushort Column;
	public string Author;
	public string Text;
	public byte[] Picture;
	public bool Jpeg;
	public ChartSheetSource Chart;

	public bool IsComment
	{
		get { return this.Picture == null && this.Chart == null; }
	}

	public byte[] Anchor()
	{
		MemoryStream data = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(data);
		writer.Write((ushort)(this.IsComment ? 0x0003 : 0x0000));
		foreach (ushort value in new[] { this.Column1, this.Dx1, this.Row1, this.Dy1, this.Column2, this.Dx2, this.Row2, this.Dy2 })
		{
			writer.Write(value);
		}
		return OfficeArt.Record(0, 0, OfficeArt.ClientAnchor, data.ToArray());
	}
}

/// <summary>
/// The drawings a save writes: drawing ids and shape ids by sheet, the picture store, and the
/// records of the drawing group and of each sheet's drawing.
/// </summary>
internal class DrawingLayout
{
	private readonly Dictionary<PageSetupSource, int> drawings = new Dictionary<PageSetupSource, int>();
	private readonly List<byte[]> pictures = new List<byte[]>();
	private readonly List<bool> jpeg = new List<bool>();
	private int shapes;
	private int maximum;

	/// <summary>The layout of the drawings added to the sheets, or null when none was added.</summary>
	public static DrawingLayout Create(BinaryDocument document)
	{
		bool added = false;
		foreach (PageSetupSource sheet in document.Entries)
		{
			added |= sheet.GetShapes().Count > 0;
		}
		if (!added)
		{
			return null;
		}
		DrawingLayout layout = new DrawingLayout();
		foreach (PageSetupSource sheet in document.Entries)
		{
			if (sheet.HasObjects())
			{
				throw new NotSupportedException("Drawing objects can only be added to sheets that have none.");
			}
			List<DrawingShape> shapes = sheet.GetShapes();
			if (shapes.Count == 0)
			{
				continue;
			}
			int id = layout.drawings.Count + 1;
			layout.drawings.Add(sheet, id);
			layout.shapes += shapes.Count + 1;
			layout.maximum = id * 1024 + shapes.Count;
			foreach (DrawingShape shape in shapes)
			{
				if (shape.Picture != null)
				{
					layout.pictures.Add(shape.Picture);
					layout.jpeg.Add(shape.Jpeg);
				}
			}
		}
		return layout;
	}

	/// <summary>MSODRAWINGGROUP and its CONTINUE records: the drawing group and the picture store.</summary>
	public IEnumerable<BiffRecord> GroupRecords()
	{
		MemoryStream dgg = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(dgg);
		writer.Write(this.maximum + 1);
		writer.Write(this.drawings.Count + 1);
		writer.Write(this.shapes);
		writer.Write(this.drawings.Count);
		foreach (KeyValuePair<PageSetupSource, int> drawing in this.drawings)
		{
			writer.Write(drawing.Value);
			writer.Write(drawing.Key.GetShapes().Count + 1);
		}
		List<byte[]> parts = new List<byte[]>();
		parts.Add(OfficeArt.Record(0, 0, OfficeArt.Dgg, dgg.ToArray()));
		if (this.pictures.Count > 0)
		{
			List<byte[]> entries = new List<byte[]>();
			for (int i = 0; i < this.pictures.Count; i++)
			{
				entries.Add(Bse(this.pictures[i], this.jpeg[i]));
			}
			parts.Add(OfficeArt.Record(0x0F, this.pictures.Count, OfficeArt.BStoreContainer, OfficeArt.Concat(entries.ToArray())));
		}
		parts.Add(OfficeArt.Properties(0x00BF, 0x00080008, 0x0181, 0x08000009, 0x01C0, 0x08000040));
		MemoryStream colors = new MemoryStream();
		foreach (int color in new[] { 0x0800000D, 0x0800000C, 0x08000017, 0x100000F7 })
		{
			colors.Write(BitConverter.GetBytes(color), 0, 4);
		}
		parts.Add(OfficeArt.Record(0, 4, 0xF11E, colors.ToArray()));
		return OfficeArt.BiffRecords(0x00EB, OfficeArt.Record(0x0F, 0, OfficeArt.DggContainer, OfficeArt.Concat(parts.ToArray())));
	}

	/// <summary>The picture store entry (OfficeArtFBSE) with the picture's BLIP.</summary>
	private static byte[] Bse(byte[] picture, bool jpeg)
	{
		byte[] uid;
		using (MD5 md5 = MD5.Create())
		{
			uid = md5.ComputeHash(picture);
		}
		byte[] blip = OfficeArt.Record(0, jpeg ? 0x46A : 0x6E0, jpeg ? 0xF01D : 0xF01E, OfficeArt.Concat(uid, new byte[] { 0xFF }, picture));
		MemoryStream entry = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(entry);
		byte type = (byte)(jpeg ? 5 : 6);
		writer.Write(type);
		writer.Write(type);
		writer.Write(uid);
		writer.Write((ushort)0x00FF);
		writer.Write(blip.Length);
		writer.Write(1);
		writer.Write(0);
		writer.Write(0);
		writer.Write(blip);
		return OfficeArt.Record(2, type, OfficeArt.Bse, entry.ToArray());
	}

	public bool Draws(PageSetupSource sheet)
	{
		return this.drawings.ContainsKey(sheet);
	}

	/// <summary>
	/// The records of the sheet's drawing: per object an MSODRAWING with its shape and its OBJ,
	/// for a comment then the text box (MSODRAWING, TXO and the text in CONTINUE records), and at
	/// the end the NOTE of each comment.
	/// </summary>
	public IEnumerable<BiffRecord> SheetRecords(PageSetupSource sheet, Filter2 context)
	{
		int id = this.drawings[sheet];
		List<DrawingShape> shapes = sheet.GetShapes();
		int first = id * 1024;
		List<byte[]> containers = new List<byte[]>();
		int picture = this.PictureIndex(sheet);
		for (int i = 0; i < shapes.Count; i++)
		{
			containers.Add(ShapeContainer(shapes[i], first + 1 + i, shapes[i].Picture == null ? 0 : picture++));
		}
		int length = 40 + 8 + 48;
		foreach (byte[] container in containers)
		{
			length += container.Length;
		}
		MemoryStream head = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(head);
		writer.Write((ushort)0x000F);
		writer.Write((ushort)OfficeArt.DgContainer);
		writer.Write(length);
		writer.Write(OfficeArt.Record(0, id, OfficeArt.Dg, OfficeArt.Concat(BitConverter.GetBytes(shapes.Count + 1), BitConverter.GetBytes(first + shapes.Count))));
		writer.Write((ushort)0x000F);
		writer.Write((ushort)OfficeArt.SpgrContainer);
		writer.Write(length - 24 - 8);
		writer.Write(OfficeArt.Record(0x0F, 0, OfficeArt.SpContainer, OfficeArt.Concat(
			OfficeArt.Record(1, 0, OfficeArt.Spgr, new byte[16]),
			OfficeArt.Record(2, 0, OfficeArt.Sp, OfficeArt.Concat(BitConverter.GetBytes(first), BitConverter.GetBytes(0x0005))))));
		for (int i = 0; i < shapes.Count; i++)
		{
			DrawingShape shape = shapes[i];
			byte[] container = containers[i];
			if (shape.IsComment)
			{
				Array.Resize(ref container, container.Length - 8);
			}
			byte[] drawing = i == 0 ? OfficeArt.Concat(head.ToArray(), container) : container;
			foreach (BiffRecord record in OfficeArt.BiffRecords(0x00EC, drawing))
			{
				yield return record;
			}
			yield return Obj(shape, i + 1);
			if (shape.Chart != null)
			{
				foreach (BiffRecord record in shape.Chart.Records(context))
				{
					yield return record;
				}
			}
			if (shape.IsComment)
			{
				foreach (BiffRecord record in OfficeArt.BiffRecords(0x00EC, OfficeArt.Record(0, 0, OfficeArt.ClientTextbox, new byte[0])))
				{
					yield return record;
				}
				foreach (BiffRecord record in TextBox(shape.Text ?? string.Empty))
				{
					yield return record;
				}
			}
		}
		for (int i = 0; i < shapes.Count; i++)
		{
			if (shapes[i].IsComment)
			{
				yield return Note(shapes[i], i + 1);
			}
		}
	}

	/// <summary>The 1-based index in the picture store of the sheet's first picture.</summary>
	private int PictureIndex(PageSetupSource sheet)
	{
		int index = 1;
		foreach (KeyValuePair<PageSetupSource, int> drawing in this.drawings)
		{
			if (drawing.Key == sheet)
			{
				break;
			}
			index += drawing.Key.GetShapes().FindAll(s => s.Picture != null).Count;
		}
		return index;
	}

	/// <summary>
	/// The shape container of a comment (a text box, hidden, filled in the tooltip colour; its
	/// text box record last), of a picture (a picture frame showing the stored picture) or of a
	/// chart (a host control).
	/// </summary>
	private static byte[] ShapeContainer(DrawingShape shape, int spid, int picture)
	{
		byte[] sp = OfficeArt.Record(2, shape.IsComment ? 0xCA : shape.Chart != null ? 0xC9 : 0x4B, OfficeArt.Sp, OfficeArt.Concat(BitConverter.GetBytes(spid), BitConverter.GetBytes(0x0A00)));
		byte[] properties = shape.IsComment
			? OfficeArt.Properties(0x0080, 0, 0x0085, 2, 0x0087, 1, 0x00BF, 0x00080008, 0x0181, 0x08000050, 0x0183, 0x08000050, 0x01BF, 0x00100010, 0x0201, 0x08000040, 0x023F, 0x00030003, 0x03BF, 0x00020002)
			: shape.Chart != null
			? OfficeArt.Properties(0x007F, 0x01040104, 0x00BF, 0x00080008, 0x0181, 0x0800004E, 0x0183, 0x0800004D, 0x01BF, 0x00110010, 0x01C0, 0x0800004D, 0x01FF, 0x00080008, 0x023F, 0x00020000, 0x03BF, 0x00080000)
			: OfficeArt.Properties(0x007F, 0x00800080, 0x4104, picture, 0x01BF, 0x00100000, 0x03BF, 0x00080000);
		return OfficeArt.Record(0x0F, 0, OfficeArt.SpContainer, OfficeArt.Concat(sp, properties, shape.Anchor(),
			OfficeArt.Record(0, 0, OfficeArt.ClientData, new byte[0]),
			shape.IsComment ? OfficeArt.Record(0, 0, OfficeArt.ClientTextbox, new byte[0]) : new byte[0]));
	}

	/// <summary>OBJ: the common data (ftCmo: kind, id, flags); a note's data (ftNts); a picture's format (ftCf, ftPioGrbit).</summary>
	private static BiffRecord Obj(DrawingShape shape, int id)
	{
		MemoryStream data = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(data);
		writer.Write((ushort)0x0015);
		writer.Write((ushort)0x0012);
		writer.Write((ushort)(shape.IsComment ? 0x0019 : shape.Chart != null ? 0x0005 : 0x0008));
		writer.Write((ushort)id);
		writer.Write((ushort)(shape.IsComment ? 0x4011 : 0x6011));
		writer.Write(new byte[12]);
		if (shape.Chart != null)
		{
		}
		else if (shape.IsComment)
		{
			writer.Write((ushort)0x000D);
			writer.Write((ushort)0x0016);
			writer.Write(Guid.NewGuid().ToByteArray());
			writer.Write((ushort)0);
			writer.Write(0);
		}
		else
		{
			writer.Write((ushort)0x0007);
			writer.Write((ushort)0x0002);
			writer.Write((ushort)0xFFFF);
			writer.Write((ushort)0x0008);
			writer.Write((ushort)0x0002);
			writer.Write((ushort)0x0000);
		}
		writer.Write(0);
		return First(OfficeArt.BiffRecords(0x005D, data.ToArray()));
	}

	private static BiffRecord First(IEnumerable<BiffRecord> records)
	{
		foreach (BiffRecord record in records)
		{
			return record;
		}
		return null;
	}

	/// <summary>
	/// TXO (left and top aligned text, its length and the size of its formatting runs), the text
	/// in CONTINUE records (each starting with the flag of its encoding), and the two formatting
	/// runs (font 0 from the start, and the closing run).
	/// </summary>
	private static IEnumerable<BiffRecord> TextBox(string text)
	{
		MemoryStream txo = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(txo);
		writer.Write((ushort)0x0012);
		writer.Write((ushort)0);
		writer.Write(new byte[6]);
		writer.Write((ushort)text.Length);
		writer.Write((ushort)(text.Length > 0 ? 16 : 0));
		writer.Write((ushort)0);
		writer.Write((ushort)0);
		yield return First(OfficeArt.BiffRecords(0x01B6, txo.ToArray()));
		if (text.Length == 0)
		{
			yield break;
		}
		bool unicode = TextHelper.d(text);
		int perRecord = unicode ? 4111 : 8223;
		for (int offset = 0; offset < text.Length; offset += perRecord)
		{
			string part = text.Substring(offset, Math.Min(perRecord, text.Length - offset));
			byte[] chars = unicode ? Encoding.Unicode.GetBytes(part) : Encoding.GetEncoding("latin1").GetBytes(part);
			yield return First(OfficeArt.BiffRecords(0x003C, OfficeArt.Concat(new byte[] { (byte)(unicode ? 1 : 0) }, chars)));
		}
		byte[] runs = new byte[16];
		BitConverter.GetBytes((ushort)text.Length).CopyTo(runs, 8);
		yield return First(OfficeArt.BiffRecords(0x003C, runs));
	}

	/// <summary>NOTE: the cell, hidden, the object id and the author.</summary>
	private static BiffRecord Note(DrawingShape shape, int id)
	{
		string author = shape.Author ?? string.Empty;
		bool unicode = TextHelper.d(author);
		MemoryStream data = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(data);
		writer.Write(shape.Row);
		writer.Write(shape.Column);
		writer.Write((ushort)0);
		writer.Write((ushort)id);
		writer.Write((ushort)author.Length);
		writer.Write((byte)(unicode ? 1 : 0));
		writer.Write(unicode ? Encoding.Unicode.GetBytes(author) : Encoding.GetEncoding("latin1").GetBytes(author));
		writer.Write((byte)0);
		return First(OfficeArt.BiffRecords(0x001C, data.ToArray()));
	}
}

internal partial class PageSetupSource
{
	private readonly List<DrawingShape> shapes = new List<DrawingShape>();

	/// <summary>The comments and pictures added to the sheet, written when the workbook is saved.</summary>
	public List<DrawingShape> GetShapes()
	{
		return this.shapes;
	}

	/// <summary>True when the sheet has drawing objects of its own (OBJ records).</summary>
	public bool HasObjects()
	{
		return this.records.Exists(r => r.RecordTypeId() == 0x005D);
	}

	/// <summary>
	/// A comment on the cell: its author and text, in a hidden box to the right of the cell.
	/// </summary>
	public void AddComment(uint row, uint column, string author, string text)
	{
		DrawingShape shape = new DrawingShape();
		shape.Row = (ushort)row;
		shape.Column = (ushort)column;
		shape.Author = author;
		shape.Text = text;
		shape.Column1 = (ushort)(column + 1);
		shape.Dx1 = 15;
		shape.Row1 = (ushort)(row > 0 ? row - 1 : 0);
		shape.Dy1 = 10;
		shape.Column2 = (ushort)(column + 3);
		shape.Dx2 = 15;
		shape.Row2 = (ushort)(shape.Row1 + 4);
		shape.Dy2 = 4;
		this.shapes.Add(shape);
	}

	/// <summary>The comments: NOTE records, each with the text of the text box of its object.</summary>
	public List<CommentSource> GetNoteRecords()
	{
		List<CommentSource> notes = new List<CommentSource>();
		foreach (BiffRecord record in this.records)
		{
			if (record.RecordTypeId() == 0x001C)
			{
				CommentSource note = new CommentSource(record);
				note.Text = this.ObjectText(note.GetObjectId());
				notes.Add(note);
			}
		}
		return notes;
	}

	/// <summary>The text of the TXO that follows the OBJ with the id, or null.</summary>
	private string ObjectText(int id)
	{
		for (int i = 0; i < this.records.Count; i++)
		{
			if (this.records[i].RecordTypeId() != 0x005D)
			{
				continue;
			}
			byte[] obj = OfficeArt.Joined(this.records, i);
			if (obj.Length < 6 || BitConverter.ToUInt16(obj, 0) != 0x0015 || BitConverter.ToUInt16(obj, 6) != id)
			{
				continue;
			}
			for (int j = i + 1; j < this.records.Count && this.records[j].RecordTypeId() != 0x005D; j++)
			{
				if (this.records[j].RecordTypeId() != 0x01B6)
				{
					continue;
				}
				byte[] txo = OfficeArt.Joined(this.records, j);
				int length = BitConverter.ToUInt16(txo, 10);
				StringBuilder text = new StringBuilder();
				for (int k = j + 1; k < this.records.Count && this.records[k].RecordTypeId() == 0x003C && text.Length < length; k++)
				{
					byte[] part = OfficeArt.Joined(this.records, k);
					if (part.Length < 1)
					{
						continue;
					}
					string chars = part[0] == 1 ? Encoding.Unicode.GetString(part, 1, part.Length - 1) : Encoding.GetEncoding("latin1").GetString(part, 1, part.Length - 1);
					text.Append(chars.Length > length - text.Length ? chars.Substring(0, length - text.Length) : chars);
				}
				return text.ToString();
			}
			return null;
		}
		return null;
	}
}

internal partial class SheetSource
{
	/// <summary>
	/// A picture between the cells (two-cell anchor, no offsets); JPEG pictures keep their data,
	/// others are stored as PNG.
	/// </summary>
	public void AddPicture(ushort firstRow, ushort firstColumn, ushort lastRow, ushort lastColumn, Image image)
	{
		DrawingShape shape = new DrawingShape();
		shape.Row1 = firstRow;
		shape.Column1 = firstColumn;
		shape.Row2 = lastRow;
		shape.Column2 = lastColumn;
		shape.Jpeg = image.RawFormat.Equals(ImageFormat.Jpeg);
		MemoryStream data = new MemoryStream();
		image.Save(data, shape.Jpeg ? ImageFormat.Jpeg : ImageFormat.Png);
		shape.Picture = data.ToArray();
		this.Source.GetShapes().Add(shape);
	}

	/// <summary>
	/// The pictures of the sheet: the picture frames of its drawing, with their anchors and the
	/// pictures the drawing group stores for them.
	/// </summary>
	public IEnumerable<PictureSource> GetPictures()
	{
		List<byte[]> store = new List<byte[]>();
		List<BiffRecord> globals = this.Owner.GetWorkbook().Directory.Records();
		int group = globals.FindIndex(r => r.RecordTypeId() == 0x00EB);
		if (group >= 0)
		{
			byte[] dgg = OfficeArt.Joined(globals, group);
			OfficeArt.Walk(dgg, 0, dgg.Length, (type, instance, data, start, end) =>
			{
				if (type == OfficeArt.Bse)
				{
					int name = start + 36 + data[start + 33];
					store.Add(end > name ? Copy(data, name, end - name) : null);
				}
			});
		}
		MemoryStream drawing = new MemoryStream();
		foreach (BiffRecord record in this.Source.GetRecords())
		{
			if (record.RecordTypeId() == 0x00EC)
			{
				byte[] bytes = record.GetSpecification().ToBytes();
				drawing.Write(bytes, 4, bytes.Length - 4);
			}
		}
		byte[] shapes = drawing.ToArray();
		List<PictureSource> pictures = new List<PictureSource>();
		PictureSource current = null;
		OfficeArt.Walk(shapes, 0, shapes.Length, (type, instance, data, start, end) =>
		{
			if (type == OfficeArt.SpContainer)
			{
				current = new PictureSource();
			}
			else if (type == OfficeArt.Sp && current != null && instance == 0x4B)
			{
				pictures.Add(current);
			}
			else if (type == OfficeArt.Opt && current != null)
			{
				for (int i = 0; i < instance && start + 6 * i + 6 <= end; i++)
				{
					if ((BitConverter.ToUInt16(data, start + 6 * i) & 0x3FFF) == 0x0104)
					{
						int index = BitConverter.ToInt32(data, start + 6 * i + 2);
						current.SetBlip(index >= 1 && index <= store.Count ? store[index - 1] : null);
					}
				}
			}
			else if (type == OfficeArt.ClientAnchor && current != null && end - start >= 18)
			{
				current.SetAnchor(data, start + 2);
			}
		});
		return pictures;
	}

	private static byte[] Copy(byte[] data, int start, int length)
	{
		byte[] copy = new byte[length];
		Array.Copy(data, start, copy, 0, length);
		return copy;
	}
}

/// <summary>
/// A comment read from a sheet: the cell, the author and the object id of its NOTE record, and
/// the text of the object's text box.
/// </summary>
internal partial class CommentSource
{
	private readonly byte[] note;

	public string Text;

	public CommentSource(BiffRecord record)
	{
		byte[] bytes = record.GetSpecification().ToBytes();
		this.note = new byte[bytes.Length - 4];
		Array.Copy(bytes, 4, this.note, 0, this.note.Length);
	}

	public ushort? GetRow()
	{
		return BitConverter.ToUInt16(this.note, 0);
	}

	public ushort? GetColumn()
	{
		return BitConverter.ToUInt16(this.note, 2);
	}

	public int GetObjectId()
	{
		return BitConverter.ToUInt16(this.note, 6);
	}

	public string GetAuthor()
	{
		int length = BitConverter.ToUInt16(this.note, 8);
		return this.note[10] == 1 ? Encoding.Unicode.GetString(this.note, 11, length * 2) : Encoding.GetEncoding("latin1").GetString(this.note, 11, length);
	}
}

/// <summary>
/// A picture read from a sheet: the stored picture (BLIP) and the anchor: first cell and offset
/// (row, column, dy, dx), last cell and offset (height, width, dy2, dx2), the offsets in 1/1024
/// of a column and 1/256 of a row.
/// </summary>
internal class PictureSource
{
	private byte[] blip;
	private readonly ushort[] anchor = new ushort[8];

	public void SetBlip(byte[] blip)
	{
		this.blip = blip;
	}

	public void SetAnchor(byte[] data, int start)
	{
		for (int i = 0; i < 8; i++)
		{
			this.anchor[i] = BitConverter.ToUInt16(data, start + 2 * i);
		}
	}

	/// <summary>The BLIP record (header, ids, tag, data) of a PNG, JPEG or DIB picture, or null.</summary>
	public byte[] GetBlip()
	{
		if (this.blip == null || this.blip.Length < 8)
		{
			return null;
		}
		int type = BitConverter.ToUInt16(this.blip, 2);
		return type == 0xF01D || type == 0xF01E || type == 0xF01F || type == 0xF02A ? this.blip : null;
	}

	/// <summary>The picture's data: a PNG or JPEG file, or a BMP file around a DIB.</summary>
	public byte[] GetBitmap()
	{
		int instance = BitConverter.ToUInt16(this.blip, 0) >> 4;
		int type = BitConverter.ToUInt16(this.blip, 2);
		int header = 8 + 16 + ((instance & 1) == 1 ? 16 : 0) + 1;
		byte[] data = new byte[this.blip.Length - header];
		Array.Copy(this.blip, header, data, 0, data.Length);
		if (type != 0xF01F)
		{
			return data;
		}
		int colors = BitConverter.ToInt32(data, 32);
		int bits = BitConverter.ToUInt16(data, 14);
		int palette = (colors == 0 && bits <= 8 ? 1 << bits : colors) * 4;
		MemoryStream file = new MemoryStream();
		BinaryWriter writer = new BinaryWriter(file);
		writer.Write((byte)'B');
		writer.Write((byte)'M');
		writer.Write(14 + data.Length);
		writer.Write(0);
		writer.Write(14 + BitConverter.ToInt32(data, 0) + palette);
		writer.Write(data);
		return file.ToArray();
	}

	/// <summary>The content type of the picture's data.</summary>
	public string GetId()
	{
		int type = BitConverter.ToUInt16(this.blip, 2);
		return type == 0xF01E ? "image/png" : type == 0xF01F ? "image/bmp" : "image/jpeg";
	}

	public ushort? GetColumn()
	{
		return this.anchor[0];
	}

	public ushort? GetDx()
	{
		return this.anchor[1];
	}

	public ushort? GetRow()
	{
		return this.anchor[2];
	}

	public ushort? GetDy()
	{
		return this.anchor[3];
	}

	public ushort? GetWidth()
	{
		return this.anchor[4];
	}

	public ushort? GetDx2()
	{
		return this.anchor[5];
	}

	public ushort? GetHeight()
	{
		return this.anchor[6];
	}

	public ushort? GetDy2()
	{
		return this.anchor[7];
	}
}
