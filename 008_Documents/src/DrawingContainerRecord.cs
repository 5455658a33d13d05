/// <summary>
/// Reads and writes a record whose body holds one of four drawing sub-structures, chosen by the
/// type found in an inner header at the start of the body. ReadBody reads the outer type and size,
/// then peeks at the inner header and rewinds, so the chosen sub-structure reads that header again
/// itself. The sub-structure is handed an end offset worked out from the record's offset and size.
/// Render writes the outer type and size, then whichever sub-structure is set. InitializeDefaults
/// registers a getter and setter pair for each field so the fields can be reached by name.
/// </summary>
internal class DrawingContainerRecord : BiffRecordSpecification
{
    [FieldMarker]
    public FdgSlRecord FdgSl;

    [FieldMarker]
    public ChildRecordList ChildRecords;

    [FieldMarker]
    public StandAloneSpContainer StandAloneContainer;

    [FieldMarker]
    public ClientTextBox ClientTextBox;

    public DrawingContainerRecord()
    {
    }

    public DrawingContainerRecord(RecordReader reader)
        : base(reader)
    {
    }

    public override void ReadBody(RecordReader reader)
    {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        // A missing or zero size means an empty body: all four sub-structure fields stay null, and
        // Render then writes only the type and size.
        if (RecordSize.Value() != null && RecordSize.Value() > 0)
        {
            // The inner header is read only to learn its type. Restoring the position afterwards
            // is needed because each sub-structure constructor expects to start at that header.
            ulong position = reader.GetPosition();
            OfficeArtRecordHeader header = new OfficeArtRecordHeader(reader);
            reader.SetPosition(position);
            if (header.RecordType != null && header.RecordType.Value() != null)
            {
                // The null check above means the fallback to 0 is never taken here. A 0 would land
                // in the default branch and throw.
                switch (header.RecordType.Value() ?? 0)
                {
                    case 61444:
                        {
                            ulong offset = GetOffset();
                            ushort? size = RecordSize.Value();
                            // The end is inclusive, counting the 4 bytes of type and size. For
                            // example, offset 100 and size 20 give 100 + 20 + 4 - 1 = 123, the
                            // last of the bytes 100..123.
                            ulong end = offset + size.Value + 4 - 1;
                            StandAloneContainer = new StandAloneSpContainer(reader, end);
                            return;
                        }
                    case 61453:
                        // ClientTextBox gets no end offset and reads only from the reader.
                        ClientTextBox = new ClientTextBox(reader);
                        return;
                    case 61721:
                        {
                            ulong offset = GetOffset();
                            ushort? size = RecordSize.Value();
                            // Here the end is offset + size + 4 without the - 1. With offset 100
                            // and size 20 FdgSlRecord receives 124, one more than the other two
                            // cases pass.
                            ulong end = offset + size.Value + 4;
                            FdgSl = new FdgSlRecord(reader, end);
                            return;
                        }
                    case 61442:
                        {
                            ulong offset = GetOffset();
                            ushort? size = RecordSize.Value();
                            ulong end = offset + size.Value + 4 - 1;
                            // ChildRecordList receives both the raw size and the inclusive end.
                            ChildRecords = new ChildRecordList(reader, RecordSize.Value().Value, end);
                            return;
                        }
                    // Type 61443 and every unlisted type throw InvalidRecordException, which stops
                    // the read.
                    case 61443:
                    default:
                        throw new InvalidRecordException();
                }
            }
        }
    }

    public override void InitializeDefaults()
    {
        // The index passed to each descriptor (0 to 5) gives its position in the list. Each
        // descriptor pairs a setter and a getter over one field.
        SetAnnotations(new FieldDescriptor[6]
        {
            new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(AccessRecordType), new ComputeDelegate(AccessRecordType)),
            new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(AccessRecordSize), new ComputeDelegate(AccessRecordSize)),
            new FieldDescriptor("rgChildRec", "rgChildRec", 2, typeof(ChildRecordList), new NotifyEventHandler(AccessChildRecords), new ComputeDelegate(AccessChildRecords)),
            new FieldDescriptor("standAloneSpContainer", "standAloneSpContainer", 3, typeof(StandAloneSpContainer), new NotifyEventHandler(AccessStandAloneContainer), new ComputeDelegate(AccessStandAloneContainer)),
            new FieldDescriptor("OfficeArtFDGSL", "OfficeArtFDGSL", 4, typeof(FdgSlRecord), new NotifyEventHandler(AccessFdgSl), new ComputeDelegate(AccessFdgSl)),
            new FieldDescriptor("clientTextBox", "clientTextBox", 5, typeof(ClientTextBox), new NotifyEventHandler(AccessClientTextBox), new ComputeDelegate(AccessClientTextBox))
        });
    }

    public override void Render(RecordStreamWriter writer)
    {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        // Only one sub-structure is written. If several are set, the order of preference is
        // ChildRecords, FdgSl, StandAloneContainer, then ClientTextBox. The stored RecordSize is
        // written as it is and not recomputed.
        if (ChildRecords != null)
        {
            ChildRecords.Render(writer);
        }
        else if (FdgSl != null)
        {
            FdgSl.Render(writer);
        }
        else if (StandAloneContainer != null)
        {
            StandAloneContainer.Render(writer);
        }
        else
        {
            if (ClientTextBox != null)
            {
                ClientTextBox.Render(writer);
            }
        }
    }

    /// <summary>
    /// Each setter casts the incoming object to the field's type, so a value of another type throws
    /// InvalidCastException. The matching getter returns the field.
    /// </summary>
    private void AccessRecordType(object value)
    {
        RecordType = (BitField)value;
    }

    private object AccessRecordType()
    {
        return RecordType;
    }

    private void AccessRecordSize(object value)
    {
        RecordSize = (BitField)value;
    }

    private object AccessRecordSize()
    {
        return RecordSize;
    }

    private void AccessChildRecords(object value)
    {
        ChildRecords = (ChildRecordList)value;
    }

    private object AccessChildRecords()
    {
        return ChildRecords;
    }

    private void AccessStandAloneContainer(object value)
    {
        StandAloneContainer = (StandAloneSpContainer)value;
    }

    private object AccessStandAloneContainer()
    {
        return StandAloneContainer;
    }

    private void AccessFdgSl(object value)
    {
        FdgSl = (FdgSlRecord)value;
    }

    private object AccessFdgSl()
    {
        return FdgSl;
    }

    private void AccessClientTextBox(object value)
    {
        ClientTextBox = (ClientTextBox)value;
    }

    private object AccessClientTextBox()
    {
        return ClientTextBox;
    }
}
