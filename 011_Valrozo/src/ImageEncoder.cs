/*
 * Collects a document's pictures and drawing records, gives each picture a 1-based id, and writes
 * them back out as one record tree. Pictures come in through Load, which reads a stored picture
 * store and keeps the other drawing records, or through AddImage, which wraps an Image in a header
 * record with a child record and reuses an earlier entry for the same content by raising its use
 * count. RemoveImage lowers that count and, when asked, drops the entry and renumbers the later
 * ids both in the list and in the sheets' capture buffers. Build walks the sheets through the
 * FrameEncoder to size an index table, then emits the table, pictures, default attributes and kept
 * records in that order.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Drawing.Imaging;

/// <summary>
/// Represents image and object storage of Microsoft Excel file.
/// </summary>
internal class ImageEncoder : ProxyWrapper, IValueConverter
{
    #region Field
    /// <summary>
    /// Records read by Load that are neither a picture store nor skipped; Build appends them after
    /// the attribute list.
    /// </summary>
    private ArrayList _shapeRecords;
    private ArrayList _extraRecords;
    /// <summary>
    /// Picture header records; an entry's position plus one is its public image id, and its user
    /// tag holds that position.
    /// </summary>
    private ArrayList _pictures;
    private Document2 _document;
    /// <summary>
    /// Maps an ObjectKey built from a picture's content to the header record that first stored it,
    /// so AddImage can reuse an entry instead of storing a copy.
    /// </summary>
    private IDictionary _savedImages;
    /// <summary>
    /// Counter behind GetOwnerProxy; it starts at zero, so the first value handed out is 1.
    /// </summary>
    private int _namedObjectCount;
    private FrameEncoder _frameEncoder;

    /// <summary>
    /// Kinds that AddImage wraps in an ImageRecord; every other kind, including Jpeg2 and
    /// PngStreamed, gets a BmpRecord.
    /// </summary>
    private static readonly FormatKind[] _imageRecordKinds;
    /// <summary>
    /// Per-kind layout values keyed by FormatKind; GetImageInfo falls back to the PngStreamed entry
    /// for kinds not listed here, such as Bmp2.
    /// </summary>
    private static readonly Hashtable _imageInfoes;

    static ImageEncoder()
    {
        _imageRecordKinds = new FormatKind[] { FormatKind.Emf2, FormatKind.Wmf2, FormatKind.Png2 };
        _imageInfoes = new Hashtable();
        _imageInfoes.Add(FormatKind.Emf2, new FormatInfo(980, 0x04, 0x02, 0xF01A));
        _imageInfoes.Add(FormatKind.Wmf2, new FormatInfo(534, 0x04, 0x03, 0xF01B));
        _imageInfoes.Add(FormatKind.PngStreamed, new FormatInfo(1760, 0x06, 0x06, 0xF01E));
        _imageInfoes.Add(FormatKind.Jpeg2, new FormatInfo(1130, 0x05, 0x05, 0xF01D));
    }
    #endregion

    #region Construction
    /// <summary>
    /// The collections are created before the null check, and Initialize runs last, so a target
    /// that cannot supply a Document2 makes construction throw.
    /// </summary>
    internal ImageEncoder(OwnerContext owner, object parent, FrameEncoder frameEncoder) : base(owner, parent)
    {
        _shapeRecords = new ArrayList();
        _extraRecords = new ArrayList();
        _pictures = new ArrayList();
        _savedImages = new Hashtable();
        if (frameEncoder == null)
        {
            throw new ArgumentNullException(Module.Decode("", 10));
        }
        _frameEncoder = frameEncoder;
        Initialize();
    }
    #endregion

    #region Method
    /// <summary>
    /// Appends a record without deduplication; for example, with two pictures stored the item gets
    /// tag 2 and id 3.
    /// </summary>
    internal int AddImage(PictureRecord item)
    {
        int id = _pictures.Count;
        item.SetUserTag(id);
        _pictures.Add(item);
        return id + 1;
    }

    /// <summary>
    /// Builds the header record from the detected or forced kind, sizes and tags the child record
    /// from the kind's FormatInfo, and converts the image into it. If content with the same key and
    /// kind is already stored, only its use count is raised and its existing id is returned.
    /// </summary>
    internal int AddImage(Image image, Flavor flavor, string txtName)
    {
        if (image == null)
        {
            throw new ArgumentNullException(Module.Decode("", 17));
        }

        PictureRecord firstBlip = new PictureRecord((Record)null);
        firstBlip.SetText(txtName);
        firstBlip.SetKind(GetFormatKind(image.RawFormat, flavor));
        firstBlip.SetRecordType(Mode.Default);
        FormatInfo info = GetImageInfo(firstBlip);
        firstBlip.SetSecondHeaderByte(info.Depth);
        byte channels = info.Channels;
        firstBlip.SetFirstHeaderByte(channels);
        firstBlip.SetChannelByte(channels);
        // The use count starts at 1; later identical images raise it and RemoveImage lowers it.
        firstBlip.SetRevision(2);
        firstBlip.SetTop(1u);

        IImageHolder secondBlip;
        if (IsBitmapRecordKind(firstBlip.GetKind()))
        {
            secondBlip = new BmpRecord((Record)firstBlip);
        }
        else
        {
            secondBlip = new ImageRecord((Record)firstBlip);
        }
        ((Record)secondBlip).SetLength(info.Weight);
        ((Record)secondBlip).SetCommandId((CommandId)info.Code);
        secondBlip.ConvertToMetafile(image);

        // The key is taken from the child's converted picture, so identical content from different
        // Image instances can match.
        ObjectKey key = new ObjectKey(secondBlip.GetPicture());
        PictureRecord currentItem = _savedImages[key] as PictureRecord;
        if (currentItem != null && currentItem.GetKind() == firstBlip.GetKind())
        {
            currentItem.SetTop(currentItem.GetTop() + 1u);
            return currentItem.GetUserTag() + 1;
        }
        // Only a new entry is linked to its child and registered in the dedup map before it gets
        // its id.
        firstBlip.SetChildObject(secondBlip);
        _savedImages.Add(key, firstBlip);
        return this.AddImage(firstBlip);
    }

    /// <summary>
    /// Clear all saved data.
    /// </summary>
    internal void Clear()
    {
        _pictures.Clear();
        _shapeRecords.Clear();
        _savedImages.Clear();
    }

    /// <summary>
    /// Makes a shallow clone pointed at a new target, resolves its document again through
    /// Initialize, then replaces each collection and the frame encoder with copies, so that changes
    /// to the clone's lists do not reach this instance.
    /// </summary>
    public object Convert(object source)
    {
        if (source == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }
        ImageEncoder imageAndObjet = (ImageEncoder)MemberwiseClone();
        imageAndObjet.SetTarget(source);
        imageAndObjet.Initialize();
        imageAndObjet._pictures = DeepCopyHelper.DeepCloneArrayList(_pictures);
        imageAndObjet._shapeRecords = DeepCopyHelper.DeepCloneArrayList(_shapeRecords);
        imageAndObjet._extraRecords = DeepCopyHelper.DeepCloneArrayList(_extraRecords);
        imageAndObjet._savedImages = DeepCopyHelper.CloneHashtable((Hashtable)_savedImages);
        imageAndObjet._frameEncoder = (FrameEncoder)DeepCopyHelper.CloneOrNull((ICloneable)_frameEncoder);
        return imageAndObjet;
    }

    /// <summary>
    /// Fills the index table with one entry per sheet that has drawing nodes, numbered from 1 and
    /// skipping empty sheets. An entry's length is the node count, plus the hit-tester count and
    /// one when the sheet has that value. The running end offset starts at 1024 and is rounded up
    /// to the next multiple of 1024 before each entry is added: with lengths 5 and 3 it goes 1024
    /// to 1029, then rounds to 2048 and ends at 2051.
    /// </summary>
    internal void Build(IndexTable table, FrameEncoder frameEncoder)
    {
        if (table == null)
        {
            throw new ArgumentNullException(Module.Decode("", 12));
        }
        uint total = 0, count = 0, endDataOffset = 1024, index = 0;
        uint length = 0;
        ItemCollection5 sheets = _document.GetSheets();
        for (int i = 0; i < sheets.Count; i++)
        {
            SheetBase sheet = sheets.GetAt(i) as SheetBase;
            ContainerNode container = frameEncoder.Create(sheet);
            if (container.CountNodes() == 0)
            {
                continue;
            }
            index++;
            count++;
            total += (uint)container.CountNodes();
            length = (uint)container.CountNodes();
            Worksheet worksheet = container.AsTextDocument();
            if (worksheet != null && worksheet.GetHitTesterValue() != null)
            {
                length += (uint)(worksheet.GetHitTesterValue().Count + 1);
            }
            table.AddEntry(index, length);
            uint knownItemLength = endDataOffset % 1024;
            if (knownItemLength != 0)
            {
                endDataOffset = endDataOffset - knownItemLength + 1024;
            }
            endDataOffset += length;
        }
        // The checksum is set to the total number of nodes, without the hit-tester additions that
        // go into the entry lengths.
        table.SetChecksum(total);
        table.SetEntryCount(count);
        table.SetFlags(endDataOffset);
    }

    internal static FormatInfo GetImageInfo(PictureRecord picture)
    {
        FormatKind kind = picture.GetKind();
        if (_imageInfoes.Contains(kind))
        {
            return (FormatInfo)_imageInfoes[kind];
        }
        return (FormatInfo)_imageInfoes[FormatKind.PngStreamed];
    }

    internal PictureRecord a(int id)
    {
        return this.GetImage(id);
    }

    /// <summary>
    /// Ids are 1-based, so id 0 or an id past the count makes the ArrayList indexer throw
    /// ArgumentOutOfRangeException.
    /// </summary>
    internal PictureRecord GetImage(int id)
    {
        return (PictureRecord)_pictures[id - 1];
    }

    /// <summary>
    /// Formats not matched here, such as GIF or TIFF, are mapped to PngStreamed.
    /// </summary>
    internal static FormatKind GetFormatKind(ImageFormat format)
    {
        if (format.Equals(ImageFormat.Bmp))
        {
            return FormatKind.Bmp2;
        }
        if (format.Equals(ImageFormat.Jpeg))
        {
            return FormatKind.Jpeg2;
        }
        if (format.Equals(ImageFormat.Png))
        {
            return FormatKind.PngStreamed;
        }
        if (format.Equals(ImageFormat.Emf))
        {
            return FormatKind.Emf2;
        }
        return FormatKind.PngStreamed;
    }

    /// <summary>
    /// A non-default flavor is cast straight to FormatKind and overrides the kind detected from the
    /// format.
    /// </summary>
    internal static FormatKind GetFormatKind(ImageFormat format, Flavor flavor)
    {
        FormatKind kind = GetFormatKind(format);
        if (flavor == default(Flavor))
        {
            return kind;
        }
        return (FormatKind)flavor;
    }

    internal static bool IsBitmapRecordKind(FormatKind kind)
    {
        // Returns true when the kind is absent from the list, which selects BmpRecord in AddImage.
        return Array.IndexOf<FormatKind>(_imageRecordKinds, kind) == -1;
    }

    /// <summary>
    /// Reads the first child of the root as the container block. Picture store contents go to the
    /// picture list in stored order, so ids follow that order. Records with the DrawingGroup or
    /// Properties ids are dropped, and Build does not write them back.
    /// </summary>
    internal void Load(RootObject root)
    {
        if (root == null)
        {
            throw new ArgumentNullException(Module.Decode("", 13));
        }
        SizedTagBlock block = (SizedTagBlock)root.GetRecords()[0];
        ArrayList list = block.GetRecords();
        for (int index = 0; index < list.Count; index++)
        {
            Record item = list[index] as Record;
            CommandId id = item.GetCommandId();
            if (id == CommandId.PictureStore)
            {
                AddImages((VariableTagBlock)item);
                continue;
            }
            if (id == CommandId.DrawingGroup || id == CommandId.Properties)
            {
                continue;
            }
            _shapeRecords.Add(item);
        }
    }

    private void AddImages(VariableTagBlock block)
    {
        if (block == null)
        {
            throw new ArgumentNullException(Module.Decode("", 2));
        }
        ArrayList list = block.GetRecords();
        for (int index = 0; index < list.Count; index++)
        {
            // An entry that is not a PictureRecord is still added, as null.
            PictureRecord picture = list[index] as PictureRecord;
            _pictures.Add(picture);
        }
    }

    /// <summary>
    /// Each call returns the next number: 1, then 2, and so on.
    /// </summary>
    internal int GetOwnerProxy()
    {
        this._namedObjectCount++;
        return this._namedObjectCount;
    }

    internal int a(Image image, Flavor flavor, string name)
    {
        return this.AddImage(image, flavor, name);
    }

    internal void a(uint id, bool removeIfUnused)
    {
        this.RemoveImage(id, removeIfUnused);
    }

    /// <summary>
    /// Ids outside 1 to Count are ignored. Each call lowers the use count, and the entry is removed
    /// only when the count reaches zero and removeIfUnused is set. Removing id 2 of 4 shifts the
    /// later records to ids 2 and 3 and lowers every capture buffer image id above 2 by one, so
    /// references stay aligned with list positions.
    /// </summary>
    internal void RemoveImage(uint id, bool removeIfUnused)
    {
        if (id < 1u || (long)id > _pictures.Count)
        {
            return;
        }
        PictureRecord picture = (PictureRecord)_pictures[(int)id - 1];
        picture.SetTop(picture.GetTop() - 1u);
        if (picture.GetTop() > 0u || !removeIfUnused)
        {
            return;
        }
        _pictures.RemoveAt((int)id - 1);
        // The key is rebuilt from the child record so the dedup entry goes too, and a later
        // AddImage of the same image stores it afresh.
        ObjectKey key = new ObjectKey(picture.GetChildObject().GetPicture());
        if (_savedImages.Contains(key))
        {
            _savedImages.Remove(key);
        }
        for (int index = (int)id - 1; index < _pictures.Count; index++)
        {
            PictureRecord item = (PictureRecord)_pictures[index];
            item.SetUserTag(item.GetUserTag() - 1);
        }
        ItemCollection5 sheets = _document.GetSheets();
        for (int i = 0; i < sheets.Count; i++)
        {
            SheetBase sheet = sheets.GetAt(i) as SheetBase;
            ContainerNode container = _frameEncoder.Create(sheet);
            for (int j = 0; j < container.Count; j++)
            {
                CaptureBuffer buffer = container[j] as CaptureBuffer;
                if (buffer == null || buffer.GetImageId() <= id)
                {
                    continue;
                }
                buffer.SetImageId(buffer.GetImageId() - 1u);
            }
        }
    }

    /// <summary>
    /// Adds three fixed attributes, none complex and none referring to a picture, in the order text
    /// flags, fill color, line color.
    /// </summary>
    private void AddDefaultAttributes(AttributeList list)
    {
        AttributeList.RecordReader reader = new AttributeList.RecordReader();
        reader.SetKey(AttributeKeys.TextFlags);
        reader.SetComplex(false);
        reader.SetBlipId(false);
        reader.SetValue(0x00080008u);
        list.Add(reader);
        reader = new AttributeList.RecordReader();
        reader.SetKey(AttributeKeys.FillColor);
        reader.SetComplex(false);
        reader.SetBlipId(false);
        reader.SetValue(0x08000041u);
        list.Add(reader);
        reader = new AttributeList.RecordReader();
        reader.SetKey(AttributeKeys.LineColor);
        reader.SetComplex(false);
        reader.SetBlipId(false);
        reader.SetValue(0x08000040u);
        list.Add(reader);
    }

    private void AddAttributes(SizedTagBlock block)
    {
        AttributeList list = new AttributeList((Record)block);
        this.AddDefaultAttributes(list);
        block.AddRecord(list);
    }

    /// <summary>
    /// Writes nothing when no sheet has drawing nodes. Otherwise it builds a block holding the
    /// index table, then a picture store when any picture exists, then the default attributes and
    /// the kept shape records, and adds the root to the items.
    /// </summary>
    internal void Build(ItemCollection2 items, RecordKind2 kind)
    {
        if (!this.HasDrawings())
        {
            return;
        }
        RootObject root = (RootObject)RecordFactory2.Create(kind);
        SizedTagBlock block = new SizedTagBlock((Record)null);
        IndexTable table = new IndexTable((Record)block);
        block.AddRecord(table);
        this.Build(table, _frameEncoder);
        int count = _pictures != null ? _pictures.Count : 0;
        if (count > 0)
        {
            VariableTagBlock store = new VariableTagBlock((Record)block);
            block.AddRecord(store);
            for (int index = 0; index < count; index++)
            {
                PictureRecord picture = _pictures[index] as PictureRecord;
                store.AddRecord(picture);
            }
        }
        this.AddAttributes(block);
        block.AddRecords(_shapeRecords);
        root.AddRecord(block);
        items.AddItem((IArchiveWriter)root);
    }

    /// <summary>
    /// Resolves the owning Document2 from the current target; Convert calls it again after
    /// retargeting the clone.
    /// </summary>
    private void Initialize()
    {
        _document = GetAs(typeof(Document2)) as Document2;
        if (_document == null)
        {
            throw new ArgumentNullException(Module.Decode("", 13), Module.Decode("", 13));
        }
    }

    /// <summary>
    /// Reports true as soon as any sheet's container has at least one node.
    /// </summary>
    internal bool HasDrawings()
    {
        ItemCollection5 sheets = _document.GetSheets();
        for (int index = 0; index < sheets.Count; index++)
        {
            SheetBase sheet = sheets.GetAt(index) as SheetBase;
            ContainerNode container = _frameEncoder.Create(sheet);
            if (container != null && container.Count > 0)
            {
                return true;
            }
        }
        return false;
    }
    #endregion

    #region Property
    internal ArrayList GetItems()
    {
        return this.GetTargetProxy();
    }

    /// <summary>
    /// Returns the live picture list, so callers that change it change the ids this encoder hands
    /// out.
    /// </summary>
    internal ArrayList GetTargetProxy()
    {
        return _pictures;
    }
    #endregion

    /// <summary>
    /// Weight becomes the child record's length, Depth the second header byte, Channels both the
    /// first header byte and the channel byte, and Code the child's command id.
    /// </summary>
    internal class FormatInfo
    {
        internal int Weight;
        internal byte Depth;
        internal byte Channels;
        internal int Code;
        internal FormatInfo(int weight, byte depth, byte channels, int code)
        {
            Weight = weight;
            Depth = depth;
            Channels = channels;
            Code = code;
        }
    }
}
