/*
 * Holds a single record made of the type and size fields followed by one VariableString. ReadBody
 * reads these three fields in that order, and Render writes them back in the same order.
 */
#region AssemblyReference
using System;
#endregion AssemblyReference

///<summary>
///The String Class
///</summary>
internal class StringRecord : BiffRecordSpecification {
    ///<summary>
    ///The string field of type VariableString
    ///</summary>
    [FieldId(2UL)]
    public VariableString Text;

    /// <summary>
    /// Class constructor.
    /// </summary>
    public StringRecord() {
    }
    /// <summary>
    /// Class constructor.
    /// </summary>
    /// <param name="reader">The binary reader object.</param>
    public StringRecord(RecordReader reader) : base(reader) {
    }

    /// <summary>
    /// Registers the three exposed fields, numbered as in the FieldId attributes, with the setter
    /// and getter pairs below.
    /// </summary>
    public override void InitializeDefaults() {
        FieldDescriptor[] items = new FieldDescriptor[3];
        items[0] = new FieldDescriptor("RecordType", "RecordType", 0, typeof(BitField), new NotifyEventHandler(RecordTypeValue), new ComputeDelegate(RecordTypeValue));
        items[1] = new FieldDescriptor("RecordSize", "RecordSize", 1, typeof(BitField), new NotifyEventHandler(RecordSizeValue), new ComputeDelegate(RecordSizeValue));
        items[2] = new FieldDescriptor("string", "string", 2, typeof(VariableString), new NotifyEventHandler(TextValue), new ComputeDelegate(TextValue));
        SetAnnotations(items);
    }

    /// <summary>
    /// The field order must match Render, since the record is written back as type, size, then
    /// text.
    /// </summary>
    public override void ReadBody(RecordReader reader) {
        RecordType = new BitField(reader);
        RecordSize = new BitField(reader);
        Text = new VariableString(reader);
    }

    public override void Render(RecordStreamWriter writer) {
        writer.Write(RecordType);
        writer.Write(RecordSize);
        Text.Render(writer);
    }

    /// <summary>
    /// Setters cast the boxed value, so a value of another type throws InvalidCastException.
    /// </summary>
    private void RecordTypeValue(object value) {
        RecordType = ((BitField)value);
    }

    private object RecordTypeValue() {
        return RecordType;
    }

    private void RecordSizeValue(object value) {
        RecordSize = ((BitField)value);
    }

    private object RecordSizeValue() {
        return RecordSize;
    }

    private void TextValue(object value) {
        Text = ((VariableString)value);
    }

    private object TextValue() {
        return Text;
    }
}
