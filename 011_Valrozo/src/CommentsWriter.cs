/*
 * Loads the parts attached to one sheet in a zipped package and writes them back on save. On load,
 * LoadCommentsPart reads the sheet part and its relationship registry into drawingRelations and
 * buffers two streams, sheetStream and commentStream; ReadCommentList, WriteCommentsPart and
 * LoadDrawingRelations then read related parts into sheet objects. On save, WriteCommentsPackage
 * or WriteAll replaces the sheet part's content and writes drawing, shape, comment and container
 * parts, each registered in drawingRelations under a stored relation id. WriteDrawingRelations
 * runs last so the relationship file includes every entry added before it. New part names come
 * from counters on the shared package, so names stay distinct across all writers of that package.
 */
using System;
using System.IO;
using System.Xml;
using System.Collections.Generic;

class CommentsWriter
{
	/// <summary>
	/// Path patterns with a numeric placeholder; string.Format with 2 turns the first into
	/// xl/comments2.xml.
	/// </summary>
	const string CommentsPathFormat = "xl/comments{0}.xml";
	const string DrawingPathFormat = "xl/drawings/drawing{0}.xml";
	const string VmlDrawingPathFormat = "xl/drawings/vmlDrawing{0}.vml";
	const string VmlExtension = "vml";
	/// <summary>
	/// The sheet's own zip entry; LoadCommentsPart sets it to null when it finishes, and the write
	/// methods dereference it, so it must be given again through SourcePart before saving.
	/// </summary>
	ZipEntry sourcePart;
	/// <summary>
	/// Filled through a ref argument by LoadCommentsPart; ReadCommentList reads it, closes it and
	/// sets it to null, and WriteWorksheet passes whatever remains.
	/// </summary>
	MemoryStream commentStream;
	/// <summary>
	/// Registry read for the part that WriteCommentsPart loads; WriteVmlShapes writes it out as a
	/// relationship file for worksheets.
	/// </summary>
	ItemRegistry commentRelations;
	ItemRegistry vmlRelations;
	DocumentPackage package;
	/// <summary>
	/// Relationship registry of the sheet part: read in LoadCommentsPart or LoadDrawingPart,
	/// created on demand by DrawingRelations(), and written by WriteDrawingRelations; several
	/// methods read the field directly and so rely on it already existing.
	/// </summary>
	ItemRegistry drawingRelations;
	/// <summary>
	/// Starts empty and is passed by ref, so the reader in LoadCommentsPart may replace it with its
	/// own stream.
	/// </summary>
	MemoryStream sheetStream = new MemoryStream();
	/// <summary>
	/// The relation ids are set during load or by callers through the properties, and the write
	/// methods reuse them as registry keys.
	/// </summary>
	string activePath, drawingRelId, legacyDrawingRelId;
	Stream outputStream;
	string itemPath, commentsRelId, vmlRelId;
	
	/// <summary>
	/// Wraps an entry that has already been opened; a null part throws, but documentPackage is not
	/// checked here.
	/// </summary>
	internal CommentsWriter(DocumentPackage documentPackage, ZipEntry part)
	{
		if (part == null) throw new ArgumentNullException(Module.Decode("", 9));
		sourcePart = part;
		package = documentPackage;
	}
	
	/// <summary>
	/// Opens the entry through the package by resolving the descriptor against basePath.
	/// </summary>
	internal CommentsWriter(DocumentPackage documentPackage, Descriptor descriptor, string basePath)
	{
		if (documentPackage == null || descriptor == null)
			throw new ArgumentNullException(Module.Decode("", 0));
		
		sourcePart = documentPackage.OpenEntry(descriptor, basePath);
		package = documentPackage;
	}

	/// <summary>
	/// Pre-increments the package's SectionCount, so the first name uses 1; the counter is shared
	/// by every writer of the package.
	/// </summary>
	string NextDrawingName()
	{
		int num;
		return string.Format(Module.Decode("", 2), (num = ++package.SectionCount));
	}
	
	/// <summary>
	/// Keeps incrementing ImageCount until storage has no entry of that name; if the count is 2 and
	/// the name for 3 already exists, the name for 4 is returned.
	/// </summary>
	string NextUniqueName()
	{
		int num;
		string value;
		
		do {
			value = string.Format(Module.Decode("", 8), (num = ++package.ImageCount));
		} while (package.Storage.IndexOfName(value)!=-1);
		
		return value;
	}
	
	/// <summary>
	/// Draws on StyleCount without the storage check that NextUniqueName makes; WriteComments and
	/// WriteShapes both take names from it.
	/// </summary>
	string NextCommentsName()
	{
		int num;
		return string.Format(Module.Decode("", 3), (num = ++package.StyleCount));
	}
	
	/// <summary>
	/// Finds the relationship registry stored under the path key of the source part, then parses
	/// the part into the chart.
	/// </summary>
	internal void LoadDrawingPart(ChartSeries chart)
	{
		XmlDocumentReader documentReader = package.Serializer;
		string partUri = sourcePart.FileName;
		int num = partUri.LastIndexOf('/');
		partUri.Substring(0, num);
		string uri = DocumentPackage.SplitPathKey(partUri);
		
		drawingRelations = package.GetIndexFor(uri);
		XmlTextReader reader = new XmlTextReader(sourcePart.DataStream);
		// A null resolver stops the reader from fetching external DTDs or entities.
		reader.XmlResolver = null;
		documentReader.ReadRoot(reader, chart);
	}

	internal void ReadCommentList(List<SettingsApplier> settings, Worksheet sheet)
	{
		// Nothing was buffered, or the buffer was already used by an earlier call.
		if (commentStream == null || commentStream.Length == 0) return;
		
		XmlDocumentReader documentReader = package.Serializer;
		// Rewinds the buffer to the start after it was written during load, so the reader sees the
		// whole buffer.
		commentStream.Position = 0;
		
		XmlTextReader reader = new XmlTextReader(commentStream);
		reader.XmlResolver = null;
		reader.Read();
		
		// Skips leading nodes whose local name matches the given name before ReadSection takes
		// over.
		while (string.Equals(reader.LocalName, Module.Decode("", 4)))
			reader.Read();
		
		documentReader.ReadSection(reader, sheet.GetSortState(), settings);
		reader.Close();
		// Closing and clearing the buffer makes any later call return at once.
		commentStream.Close();
		commentStream = null;
	}

	/// <summary>
	/// Reads, rather than writes, the part the relation points to: it resolves the part against the
	/// sheet's folder, reads it into the sheet, deletes the part and its relationship entry from
	/// storage, then removes from commentRelations the ids the reader reported as used.
	/// </summary>
	internal void WriteCommentsPart(SheetBase sheet, Descriptor relation, Dictionary<string, object> values)
	{
		// A null relation is reported as an ArgumentException; WriteRelatedPart passes null here
		// when an id is unknown.
		if (relation == null)
			throw new ArgumentException(Module.Decode("", 16));
		
		string dir1;
		// Path.GetDirectoryName uses backslashes on Windows, and package paths need forward
		// slashes.
		string dir2 = Path.GetDirectoryName(sourcePart.FileName).Replace('\\', '/');
		XmlReader reader = package.OpenReader(relation, dir2);
		string part = DocumentPackage.CombinePath(dir2, relation.Key);
		XmlDocumentReader documentReader = package.Serializer;
		string part_uri = DocumentPackage.SplitPathKey(part);
		
		commentRelations = package.GetIndexFor(part_uri);
		DocumentPackage.SplitFileName(part, out dir1);
		List<string> used_relations_ids = new List<string>();
		documentReader.ReadBlock(reader, sheet, dir1, used_relations_ids, values);
		
		ZipArchive storage = package.Storage;
		// Removes both the relationship entry and the part itself, so neither stays in storage
		// after being read.
		storage.Remove(part_uri);
		storage.Remove(part);
		
		if (commentRelations == null) return;
		
		for (int i = 0; i < used_relations_ids.Count; i++)
			commentRelations.Remove(used_relations_ids[i]);
	}
	
	/// <summary>
	/// Returns quietly when no registry was loaded; an unknown id gives a null descriptor, which
	/// WriteCommentsPart rejects.
	/// </summary>
	internal void WriteRelatedPart(SheetBase sheet, string relationId, Dictionary<string, object> values)
	{
		if (sheet == null) throw new ArgumentNullException(Module.Decode("", 3));
		if (drawingRelations == null) return;
		
		Descriptor relation = drawingRelations.GetDescriptor(relationId);
		WriteCommentsPart(sheet, relation, values);
	}
	
	/// <summary>
	/// drawingRelations must already be loaded, because it is used without a check; an unknown id
	/// throws XmlException.
	/// </summary>
	internal void ApplyRelationship(Worksheet sheet, string relationId, string basePath)
	{
		Descriptor relation = drawingRelations.GetDescriptor(relationId);
		if (relation == null) throw new XmlException();
		
		string new_part_id;
		// The out value names the opened part, and it is later marked in PendingFiles through the
		// indexer, so a repeated id overwrites the earlier mark.
		XmlReader reader = package.OpenReader(relation, basePath, out new_part_id);
		
		while (reader.NodeType!=XmlNodeType.Element) reader.Read();
		(new XmlElementReader2()).ReadRoot(reader, sheet);
		package.PendingFiles[new_part_id] = null;
	}
	
	/// <summary>
	/// Returns the registry of the related part, or null when the sheet has no drawingRelations; an
	/// unknown id throws ArgumentException.
	/// </summary>
	internal ItemRegistry LoadDrawingRelations(SheetBase sheet, string relationId)
	{
		ItemRegistry result = null;
		if (sheet == null) throw new ArgumentNullException(Module.Decode("", 4));
		if (drawingRelations == null) return result;
		
		Descriptor relation = drawingRelations.GetDescriptor(relationId);
		if (relation == null) throw new ArgumentException(Module.Decode("", 4));
		
		string directory = Path.GetDirectoryName(sourcePart.FileName).Replace('\\', '/');
		string part_path;
		XmlReader reader = package.OpenReader(relation, directory, out part_path);
		
		string result_part_uri = DocumentPackage.SplitPathKey(part_path);
		result = package.GetIndexFor(result_part_uri);
		
		// Cuts the file name off to get the folder, so xl/drawings/drawing1.xml becomes
		// xl/drawings; a path without a slash is kept whole.
		int index = part_path.LastIndexOf('/');
		if (index >= 0)
			part_path = part_path.Substring(0, index);
		
		package.Serializer.ReadDocument(reader, sheet, result, part_path);
		
		TileCollection tiles = sheet.GetTiles();
		int count = tiles != null ? tiles.Count : 0;
		// The second read only happens when the sheet holds tiles.
		if (count <= 0) return result;
		
		// The out argument stores the found id in drawingRelId, which WriteDrawing later uses as
		// its registry key.
		Descriptor drawer_rel = drawingRelations.FindByName(Module.Decode("", 4), out drawingRelId);
		XmlReader drawer_reader = package.OpenReader(drawer_rel, directory);
		
		package.Serializer.ReadRoot(drawer_reader, sheet as Worksheet);
		return result;
	}

	/// <summary>
	/// Reads the sheet part and its relationship registry. The registry path is built by inserting
	/// '/' plus a segment before the last slash and appending a suffix; with segment S and suffix
	/// X, xl/worksheets/sheet1.xml becomes xl/worksheets/S/sheet1.xmlX.
	/// </summary>
	internal void LoadCommentsPart(Worksheet sheet)
	{
		XmlDocumentReader documentReader = package.Serializer;
		string workbook_uri = sourcePart.FileName;
		int index = workbook_uri.LastIndexOf('/');
		
		string uri = workbook_uri.Substring(0, index);
		string vml_uri = workbook_uri.Insert(index, '/' + Module.Decode("", 12)) + Module.Decode("", 12);
		ZipEntry vml_part = package.Storage.GetEntry(vml_uri);
		XmlTextReader reader;
		
		if (vml_part != null)
		{
			reader = new XmlTextReader(vml_part.DataStream);
			reader.XmlResolver = null;
			// The registry's source path is set to that relationship path.
			drawingRelations = documentReader.ReadDocument(reader);
			drawingRelations.SetSourcePath(vml_uri);
		}
		
		sourcePart.IsSealed = true;
		
		reader = new XmlTextReader(sourcePart.DataStream);
		reader.XmlResolver = null;
		// The reader fills sheetStream and commentStream through ref, for ReadCommentList and
		// WriteWorksheet to use later.
		documentReader.ReadDocument(reader, sheet, uri, ref sheetStream, ref commentStream, package.PageEntries, package.PendingFiles);
		
		package.PendingFiles.Add(sourcePart.FileName, null);
		package.PendingFiles.Add(vml_uri, null);
		// After this call the write methods need SourcePart to be set again.
		sourcePart = null;
	}

	/// <summary>
	/// Registers the chart part under relationId, records its content type, serializes the chart,
	/// adds it to storage and writes the chart's own relationship file.
	/// </summary>
	void WriteChart(ChartSeries chart, ItemRegistry relations, string relationId)
	{
		string new_part = ChartPartWriter.GetChartPartName(this, chart);
		relations.SetItem(relationId, new Descriptor(new_part, Module.Decode("", 2)));
		package.ResourcePaths[new_part] = Module.Decode("", 2);
		
		MemoryStream stream = new MemoryStream();
		StreamWriter writer = new StreamWriter(stream);
		XmlTextWriter xml_writer = new XmlTextWriter(writer);
		DocumentXmlWriter2 drawer = new DocumentXmlWriter2();
		
		// The chart is stored in the package only the first time it is written.
		if (chart.GetStoredItem() == null)
			package.StoreItem(chart, new_part);
		
		drawer.WriteRecordDetails(xml_writer, chart, new_part);
		xml_writer.Flush();
		writer.Flush();

		// Relation targets and ResourcePaths keys keep the leading slash, but the storage entry
		// name drops it.
		new_part = InteropHelpers.TrimFirstCharacter(new_part);
		package.Storage.AddOrReplaceEntry(new_part, stream, true, System.IO.FileAttributes.Archive);
		WriteRelationFile(chart.GetExtras(), new_part);
	}

	/// <summary>
	/// The order matters: the chart sheet replaces the source content, shapes and comments add
	/// entries to drawingRelations, and the relationship file is written last so it includes those
	/// entries.
	/// </summary>
	internal void WriteAll(ChartSeries chart)
	{
		if (chart == null)
			throw new ArgumentNullException(Module.Decode("", 12));
		
		WriteChartSheet(chart);
		WriteShapes(chart);
		WriteComments(chart);
		WriteDrawingRelations();
	}
	
	/// <summary>
	/// Reserves a key in relations with a null descriptor and writes the part at path; the returned
	/// key is the id that WriteChart later fills.
	/// </summary>
	string WriteChartDrawingPart(ChartSeries chart, string path, ItemRegistry relations)
	{
		if (chart == null)
			throw new ArgumentNullException(Module.Decode("", 9));
		if (relations == null)
			throw new ArgumentNullException();
		if (path == null || path.Length == 0)
			throw new ArgumentOutOfRangeException(Module.Decode("", 9));
		
		chart.PrepareForSave();
		string key = relations.GenerateKey();
		relations.SetItem(key, null);
		
		MemoryStream out_stream = new MemoryStream();
		StreamWriter writer = new StreamWriter(out_stream);
		XmlTextWriter xml_writer = new XmlTextWriter(writer);
		
		DocumentXmlWriter2 drawer = new DocumentXmlWriter2();
		drawer.WriteSchemaDocument(xml_writer, chart, key);
		xml_writer.Flush();
		writer.Flush();
		
		package.Storage.AddOrReplaceEntry(path, out_stream, true, System.IO.FileAttributes.Archive);
		return key;
	}

	/// <summary>
	/// Creates a uniquely named part for the chart, links it from the sheet, writes a preamble that
	/// becomes the sheet part's new content, then writes the drawing part and its chart into a
	/// fresh registry.
	/// </summary>
	void WriteChartSheet(ChartSeries chart)
	{
		if (chart == null)
			throw new ArgumentNullException(Module.Decode("", 10));
		
		string key, new_part_id;
		key = NextUniqueName();
		// DrawingRelations() makes sure the registry exists, so the next line can use the field
		// directly.
		new_part_id = DrawingRelations().GenerateKey();
		drawingRelations.SetItem(new_part_id, new Descriptor('/' + key, Module.Decode("", 10)));
		package.ResourcePaths['/' + key] = Module.Decode("", 10);
		
		DocumentXmlWriter2 drawer = new DocumentXmlWriter2();
		DeflateCrcStream gt = new DeflateCrcStream();
		
		StreamWriter writer = new StreamWriter(gt);
		XmlTextWriter xml_writer = new XmlTextWriter(writer);
		
		drawer.WriteDocumentPreamble(xml_writer, chart, new_part_id);
		xml_writer.Flush();
		gt.Flush();
		sourcePart.SetSource(gt);
		
		ItemRegistry rels = new ItemRegistry();
		// The key returned here is the placeholder id; passing it to WriteChart as relationId
		// replaces the null descriptor with the real chart target.
		string main_part = WriteChartDrawingPart(chart, key, rels);
		
		WriteChart(chart, rels, main_part);
		// The relationship file for the new part is written only if rels has entries.
		WriteRelationFile(rels, key);
	}

	/// <summary>
	/// Writes a drawing part only when the sheet has drawing tiles; the relation key comes from
	/// drawingRelId, which LoadDrawingRelations or the DrawingRelId setter supplies.
	/// </summary>
	void WriteDrawing(Worksheet sheet)
	{
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 4));
		
		TileCollection sheets = sheet.GetDrawingTiles();
		if (sheets != null && sheets.Count > 0)
		{
			string part = NextDrawingName();
			MemoryStream writer_stream = new MemoryStream();
			StreamWriter writer = new StreamWriter(writer_stream);
			XmlTextWriter xml_writer = new XmlTextWriter(writer);

			package.Navigator.WriteDrawing(xml_writer, sheet);
			xml_writer.Flush();
			writer.Flush();
			writer_stream.Flush();
			
			package.Storage.AddOrReplaceEntry(part, writer_stream, true, FileAttributes.Archive);
			DrawingRelations().SetItem(drawingRelId, new Descriptor('/' + part, Module.Decode("", 4)));
			package.ResourcePaths['/' + part] = Module.Decode("", 4);
		}
	}

	internal void WriteDefaultVml(SheetBase sheet)
	{
		// Uses the sheet's own registry with legacyDrawingRelId as the key.
		WriteVmlShapes(sheet, DrawingRelations(), legacyDrawingRelId, Module.Decode("", 3), Module.Decode("", 3));
	}

	internal void WriteVmlShapes(SheetBase sheet, ItemRegistry relations, string relationId, string contentType, string relationType)
	{
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 15));
		
		ShapeCollection drawing = sheet.GetShapes();
		// Only shapes that are not comment shapes count: 3 shapes with 3 comment shapes write
		// nothing, while 4 shapes with 3 comment shapes write a part.
		if (drawing.Count - sheet.GetCommentShapeCount() == 0) return;
		
		MemoryStream drawing_stream = new MemoryStream();
		StreamWriter drawing_writer = new StreamWriter(drawing_stream);
		XmlTextWriter drawing_xml = new XmlTextWriter(drawing_writer);

		package.Navigator.WriteShapes(drawing_xml, drawing, this);
		drawing_xml.Flush();
		drawing_writer.Flush();
		drawing_stream.Flush();
		
		// NextUniqueName checks storage, so this entry cannot replace an existing one.
		string uri = NextUniqueName();
		package.Storage.AddOrReplaceEntry(uri, drawing_stream, true, FileAttributes.Archive);
		
		string drawn_part = '/' + uri;
		relations.SetItem(relationId, new Descriptor(drawn_part, relationType));
		package.ResourcePaths[drawn_part] = contentType;
		
		// Only worksheets get commentRelations written beside the new part.
		if (sheet is Worksheet)
			WriteRelationFile(commentRelations, uri);
	}

	/// <summary>
	/// With comments present, writes them as an indented part, links it under vmlRelId and writes
	/// vmlRelations beside it; without comments, drops any relation left under vmlRelId.
	/// </summary>
	void WriteComments(SheetBase sheet)
	{
		CommentList annotations;
		XmlBoolWriter urn;
		string part_id;
		MemoryStream stream;
		StreamWriter writer;
		XmlTextWriter xml;
		
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 10));
		
		if ((annotations = sheet.GetComments())!=null&&annotations.Count!=0)
		{
			package.ResourceNames[Module.Decode("", 10)] = Module.Decode("", 10);
			urn = package.Navigator;
			part_id = NextCommentsName();
			
			stream = new MemoryStream();
			writer = new StreamWriter(stream);
			xml = new XmlTextWriter(writer);
			xml.Formatting = Formatting.Indented;
			// An indentation of 1 means one indent character per nesting level.
			xml.Indentation = 1;

			urn.WriteLegacyDrawing(xml, annotations, this, urn.GetCommentsMode());
			writer.Flush();
			stream.Flush();
			package.Storage.AddOrReplaceEntry(part_id, stream, true, FileAttributes.Archive);
			
			DrawingRelations().SetItem(vmlRelId, new Descriptor('/' + part_id, Module.Decode("", 10)));
			WriteRelationFile(vmlRelations, part_id);
			return;
		}
		
		if (vmlRelId != null)
		{
			drawingRelations.Remove(vmlRelId);
		}
	}
	
	/// <summary>
	/// Writes the container as a UTF-8 part with a temporary name, registers it with the package
	/// and links it from the sheet, then writes a registry for that part pointing at the target
	/// mapped to the container's cursor item.
	/// </summary>
	void WriteContainer(Container container, Dictionary<CursorItem, string> targets)
	{
		if (container == null)
			throw new ArgumentNullException(Module.Decode("", 17));
		
		string shared_id = package.NextTempName(),
		part_id,
		main_part_id,
		main_part_text_id;
		
		MemoryStream ms = new MemoryStream();
		XmlWriter xw = new XmlTextWriter(ms, System.Text.Encoding.UTF8);
		StyleWriter.WriteContainer(xw, container);
		xw.Flush();
		package.Storage.AddOrReplaceEntry(shared_id, ms, true, FileAttributes.Archive);
		package.AddEntry(shared_id, Module.Decode("", 17));
		part_id = DrawingRelations().GenerateKey();
		DrawingRelations().SetItem(part_id, new Descriptor('/' + shared_id, Module.Decode("", 17)));
		
		ItemRegistry main_rel = new ItemRegistry();
		main_part_id = main_rel.GenerateKey();
		// The Dictionary indexer throws KeyNotFoundException if targets has no entry for this
		// cursor item.
		main_part_text_id = targets[container.GetCursorItem()];
		main_rel.SetItem(main_part_id, new Descriptor('/' + main_part_text_id, Module.Decode("", 17)));
		
		package.WriteSection(shared_id, main_rel);
	}

	/// <summary>
	/// Writes one container part per item; nothing is written when the map is null or empty.
	/// </summary>
	void WriteContainers(Worksheet sheet, Dictionary<CursorItem, string> targets)
	{
		ColumnMap map;
		Container shared;
		
		if ((map = sheet.GetToolTip()) == null || map.Count <= 0)
			return;

		for (int i = 0; i < map.Count; i++)
		{
			shared = map.GetItem(i);
			WriteContainer(shared, targets);
		}
	}

	/// <summary>
	/// Writes drawingRelations beside the given path; the path must contain a slash, since Insert
	/// with -1 throws.
	/// </summary>
	internal void WriteDrawingFile(string path)
	{
		if (drawingRelations == null || drawingRelations.Count <= 0)
			return;
		
		MemoryStream ms = new MemoryStream();
		StreamWriter sw = new StreamWriter(ms);
		XmlTextWriter xw = new XmlTextWriter(sw);
		
		package.Navigator.WriteRelationships(xw, drawingRelations);
		xw.Flush();
		sw.Flush();
		ms.Flush();
		
		int idx = path.LastIndexOf('/');
		string uri = path.Insert(idx, '/' + Module.Decode("", 8)) + Module.Decode("", 8);
		package.Storage.AddOrReplaceEntry(uri, ms, true, FileAttributes.Archive);
	}

	/// <summary>
	/// An empty path throws even when there is nothing to write, because the path is checked before
	/// relations.
	/// </summary>
	internal void WriteRelationFile(ItemRegistry relations, string path)
	{
		if (path == null || path.Length == 0)
			throw new ArgumentOutOfRangeException(path);
		
		if (relations == null || relations.Count <= 0)
			return;
		
		MemoryStream stream = new MemoryStream();
		StreamWriter writer = new StreamWriter(stream);
		XmlTextWriter xml = new XmlTextWriter(writer);
		
		package.Navigator.WriteRelationships(xml, relations);
		xml.Flush();
		writer.Flush();
		stream.Flush();
		
		int idx = path.LastIndexOf('/');
		// Trimming the leading slash moves the last slash one place left, so idx is lowered to
		// match: in /xl/charts/chart1.xml it goes from 10 to 9.
		if (path[0] == '/')
		{
			path = InteropHelpers.TrimFirstCharacter(path);
			idx--;
		}
		string new_uri = path.Insert(idx, '/' + Module.Decode("", 14)) + Module.Decode("", 14);
		
		package.Storage.AddOrReplaceEntry(new_uri, stream, true, FileAttributes.Archive);
	}
	
	/// <summary>
	/// Writes the option set as its own part and returns the relation id the registry assigns to
	/// it; drawingRelations must already exist.
	/// </summary>
	string AddOptionSetRelation(OptionSet options)
	{
		string part_id = package.WriteBfy(options);
		Descriptor rel = new Descriptor('/' + part_id, Module.Decode("", 9));
		return drawingRelations.Add(rel);
	}
	
	/// <summary>
	/// Emits a wrapper element with a count attribute and one child per item that carries the
	/// relation id of the item's part; nothing is written when the list is null or empty.
	/// </summary>
	internal void WriteShapeAnchors(XmlWriter writer, Worksheet sheet)
	{
		IBinaryList range;
		
		if (writer == null)
			throw new ArgumentNullException(Module.Decode("", 17));
		
		range = sheet.GetCellStyle();
		int count = range != null ? range.Count : 0;
		if (count == 0) return;
		
		writer.WriteStartElement(Module.Decode("", 17));
		writer.WriteAttributeString(Module.Decode("", 17), count.ToString());
		
		for (int i = 0; i < count; i++)
		{
			OptionSet named_range_reference = range[i];
			string named_range_text = AddOptionSetRelation(named_range_reference);
			writer.WriteStartElement(Module.Decode("", 17));
			writer.WriteAttributeString(Module.Decode("", 17), Module.Decode("", 17), named_range_text);
			writer.WriteEndElement();
		}
		
		writer.WriteEndElement();
	}

	/// <summary>
	/// Same steps as WriteComments but for the legacy shapes, under commentsRelId; when there are
	/// none, the stale relation is removed and the id is cleared.
	/// </summary>
	void WriteShapes(SheetBase sheet)
	{
		XmlBoolWriter urn;
		string part_id;
		MemoryStream stream;
		StreamWriter writer;
		XmlTextWriter xml;
		
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 19));
		
		if (sheet.HasLegacyShapes())
		{
			package.ResourceNames[Module.Decode("", 19)] = Module.Decode("", 19);
			urn = package.Navigator;
			part_id = NextCommentsName();
			
			stream = new MemoryStream();
			writer = new StreamWriter(stream);
			xml = new XmlTextWriter(writer);
			xml.Formatting = Formatting.Indented;
			xml.Indentation = 1;
			
			urn.WriteLegacyDrawing(xml, sheet.GetShapes(), this, urn.GetShapesMode());
			writer.Flush();
			stream.Flush();
			package.Storage.AddOrReplaceEntry(part_id, stream, true, FileAttributes.Archive);
			DrawingRelations().SetItem(commentsRelId, new Descriptor('/' + part_id, Module.Decode("", 19)));
			return;
		}
		
		if (commentsRelId != null)
		{
			drawingRelations.Remove(commentsRelId);
			commentsRelId = null;
		}
	}

	/// <summary>
	/// WriteWorksheet runs first because it uses the buffered streams and replaces the sheet
	/// content; each later step adds relations, and WriteDrawingRelations writes them last.
	/// </summary>
	internal void WriteCommentsPackage(Worksheet sheet, Dictionary<int, int> indexes, Dictionary<CursorItem, string> targets)
	{
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 4));
		
		this.WriteWorksheet(sheet, indexes);
		this.WriteVmlDrawing(sheet);
		this.WriteDrawing(sheet);
		this.WriteComments(sheet);
		this.WriteContainers(sheet, targets);
		this.WriteDrawingRelations();
	}

	/// <summary>
	/// Three cases: a worksheet with no drawing items and no VML content drops its legacy relation;
	/// items or VML content write the shapes and the default VML; a non-worksheet with neither
	/// writes nothing.
	/// </summary>
	void WriteVmlDrawing(SheetBase sheet)
	{
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 17));
		
		int count = sheet.GetDrawingItems().Count;
		if (count == 0 && sheet is Worksheet && !sheet.HasVmlContent())
		{
			if (legacyDrawingRelId != null)
			{
				drawingRelations.Remove(legacyDrawingRelId);
				legacyDrawingRelId = null;
			}
			return;
		}
		
		if (count != 0 || sheet.HasVmlContent())
		{
			this.WriteShapes(sheet);
			WriteDefaultVml(sheet);
		}
	}
	
	void WriteWorksheet(Worksheet sheet, Dictionary<int, int> indexes)
	{
		if (sheet == null)
			throw new ArgumentNullException(Module.Decode("", 4));
		
		XmlBoolWriter urn = package.Navigator;
		DeflateCrcStream drawing = new DeflateCrcStream();
		
		StreamWriter info_writer = new StreamWriter(drawing);
		XmlTextWriter xml_writer = new XmlTextWriter(info_writer);
		
		// The sheet is serialized together with the streams buffered at load, and the result
		// becomes the sheet part's content.
		urn.WriteWorksheet(xml_writer, sheet, sheetStream, commentStream, indexes);
		xml_writer.Flush();
		drawing.Flush();
		sourcePart.SetSource(drawing);
	}

	void WriteDrawingRelations()
	{
		int idx;
		if (drawingRelations == null || drawingRelations.Count <= 0) return;

		// Derives the relationship path as in LoadCommentsPart but with a different segment and
		// suffix, so sourcePart must be set.
		string uri = sourcePart.FileName;
		idx = uri.LastIndexOf('/');
		uri = uri.Insert(idx, '/' + Module.Decode("", 5)) + Module.Decode("", 5);

		MemoryStream stream = new MemoryStream();
		StreamWriter writer = new StreamWriter(stream);
		XmlTextWriter xml = new XmlTextWriter(writer);
		package.Navigator.WriteRelationships(xml, drawingRelations);
		xml.Flush();
		writer.Flush();
			
		package.Storage.AddOrReplaceEntry(uri, stream, true, FileAttributes.Archive);
	}

	internal ZipEntry SourcePart
	{
		get { return sourcePart; }
		set { sourcePart = value; }
	}
	
	internal string DrawingRelId
	{
		get { return drawingRelId; }
		set { drawingRelId = value; }
	}
	
	internal Stream OutputStream
	{
		get { return outputStream; }
		set { outputStream = value; }
	}
	
	internal string LegacyDrawingRelId
	{
		get { return legacyDrawingRelId; }
		set { legacyDrawingRelId = value; }
	}
	
	/// <summary>
	/// Created on first use, so callers never get null.
	/// </summary>
	internal ItemRegistry CommentRelations()
	{
			if (commentRelations == null)
				commentRelations = new ItemRegistry();
			
			return commentRelations;
	}
	
	internal ItemRegistry VmlRelations()
	{
			if (vmlRelations == null)
				vmlRelations = new ItemRegistry();
			
			return vmlRelations;
	}
	
	internal DocumentPackage PackageContext()
	{
		return package;
	}

	// The callers' names of the members above.
	internal DocumentPackage o() { return this.PackageContext(); }
	internal DocumentPackage GetPackage() { return this.PackageContext(); }
	internal ZipEntry GetPart() { return this.SourcePart; }
	/// <summary>
	/// Creates the registry if it is missing, whereas several methods read the field directly.
	/// </summary>
	internal ItemRegistry GetRelations() { return this.DrawingRelations(); }
	internal void a(Worksheet sheet, string relationId, string basePath) { this.ApplyRelationship(sheet, relationId, basePath); }
	internal ItemRegistry a(SheetBase sheet, string relationId) { return this.LoadDrawingRelations(sheet, relationId); }
	/// <summary>
	/// This forwarder leaves SourcePart null once the load finishes.
	/// </summary>
	internal void b(Worksheet sheet) { this.LoadCommentsPart(sheet); }

	/// <summary>The relationship id of the sheet part in the workbook part.</summary>
	internal void b(string relationId) { this.sheetRelationId = relationId; }
	internal string SheetRelationId() { return this.sheetRelationId; }

	/// <summary>The visibility state the workbook part gives the sheet.</summary>
	internal void c(string state) { this.sheetState = state; }
	internal string SheetState() { return this.sheetState; }

	/// <summary>
	/// Both stay null until b(string) or c(string) sets them.
	/// </summary>
	string sheetRelationId, sheetState;
	
	internal string ActivePath
	{
		get { return activePath; }
		set { activePath = value; }
	}
	
	/// <summary>
	/// Created on first use; methods that read the field directly depend on a load or an earlier
	/// call here having created it.
	/// </summary>
	internal ItemRegistry DrawingRelations()
	{
			if (drawingRelations == null)
				drawingRelations = new ItemRegistry();
			
			return drawingRelations;
	}

	internal string ItemPath
	{
		get { return itemPath; }
		set { itemPath = value; }
	}

	internal string CommentsRelId
	{
		get { return commentsRelId; }
		set { commentsRelId = value; }
	}
	
	internal string VmlRelId
	{
		get { return vmlRelId; }
		set { vmlRelId = value; }
	}
}
