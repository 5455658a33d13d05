using System;
using Valrozo.Barcodes.Writing.Properties;
using System.IO;
using Valrozo.Barcodes.Common;
using System.Drawing.Design;

namespace Valrozo.Barcodes.Writing {
    /// <summary>
    /// Represents a serializable barcode object. Provides functionality to read a writeable barcode description format.
    /// </summary>
    /// <seealso cref="Valrozo.Barcodes.Writing.ObjectBase"/>
    /// <seealso cref="Valrozo.Barcodes.Writing.IDataValidate"/>
    [Serializable]
    [WriteableFormat("BarcodeObject")]
    public class BarcodeObject : ObjectBase, IDataValidate, IDisposable {

        private bool disposed;
        /// <summary>
        /// Starts as valid with an empty checksum.
        /// </summary>
        private bool checksumvalid = true;
        private string checksumstring = "";

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeObject"/> class as a copy of an existing one.
        /// </summary>
        public BarcodeObject(BarcodeObject barcode) {
            if (barcode == null)
                throw new ArgumentNullException("barcode");
            // Only properties that are XML-serializable and explicitly set are copied. The copy
            // holds exactly what the source would write to XML.
            foreach (var p in barcode.Schema) {
                if (!p.IsXmlSerializable)
                    continue;
                if (!barcode.PropertyBag.IsSet(p))
                    continue;
                // Values are added straight into the bag, with no setter checks. Unset properties
                // stay unset in the copy, so its getters return the same defaults as the source's.
                PropertyBag.Values.Add(p, barcode[p]);
            }
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeObject"/> class.
        /// </summary>
        public BarcodeObject() {
            // An empty code and an explicit Unknown type are stored, so these read back as set
            // rather than as getter defaults.
            Code = "";
            BarcodeType = Writing.BarcodeType.Unknown;
            BarcodeStyle = new BarcodeStyle();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeObject"/> class using user-defined barcode type and content.
        /// </summary>
        /// <param name="code">The content barcode encodes.</param>
        /// <param name="type">The barcode type.</param>
        public BarcodeObject(string code, BarcodeType type) {
            if (code == null)
                throw new ArgumentNullException("code");
            // Unlike the enum overload, a type object can be null and is rejected here.
            if (type == null)
                throw new ArgumentNullException("type");
            Code = code;
            BarcodeType = type;
            BarcodeStyle = new BarcodeStyle();
        }

        /// <summary>
        /// Initializes a new instance of the <see cref="BarcodeObject"/> class using predefined barcode type and content.
        /// </summary>
        /// <param name="code">The content barcode encodes.</param>
        /// <param name="type">The barcode type. Standard barcode types are predefined.</param>
        public BarcodeObject(string code, BarcodeTypeEnum type) {
            if (code == null)
                throw new ArgumentNullException("code");
            // The enum is a value type, so only the code needs a null check.
            Code = code;
            BarcodeType = new BarcodeType(type);
            BarcodeStyle = new BarcodeStyle();
        }

        internal override void WriteToXml(SerializingWriter writer) {
            base.WriteToXml(writer);
        }

        /// <summary>
        /// Gets or sets the content of the barcode. When set, checksum validation is required.
        /// </summary>
        /// <value>The content.</value>
        public virtual string Code {
            get {
                // Returns null when unset, although the setter rejects null. After LoadXml or Load
                // from XML without a code, this can be null.
                return PropertyBag.IsSet(BarcodeSchema.Instance.Code) ? (string)PropertyBag.Get(BarcodeSchema.Instance.Code) : null;
            }
            set {
                if (value == null)
                    throw new ArgumentNullException();
                PropertyBag.SetProperty(BarcodeSchema.Instance.Code, value);
            }
        }

        /// <summary>
        /// Gets or sets the barcode type. This can be one of the predefined barcode types.
        /// </summary>
        /// <value>The type.</value>
        /// <seealso cref="Valrozo.Barcodes.Writing.BarcodeTypeEnum"/>
        public virtual BarcodeType BarcodeType {
            get {
                // An unset type reads as Code128. The parameterless constructor avoids this by
                // storing Unknown explicitly.
                return PropertyBag.IsSet(BarcodeSchema.Instance.BarcodeType) ? (BarcodeType)PropertyBag.Get(BarcodeSchema.Instance.BarcodeType) : Writing.BarcodeType.Code128;
            }
            set {
                PropertyBag.SetProperty(BarcodeSchema.Instance.BarcodeType, value);
            }
        }

        /// <summary>
        /// Gets or sets a value indicating whether to calculate checksum automatically or manually.
        /// </summary>
        /// <value><c>true</c> if automatically; otherwise this value will have to be set manually.</value>
        /// <seealso cref="CheckSum"/>
        /// <seealso cref="IsCheckSumValid"/>
        public virtual bool AutoCheckSum {
            get {
                // An unset value reads as true, so automatic checksum is the default.
                return PropertyBag.IsSet(BarcodeSchema.Instance.AutoCheckSum) ? (bool)PropertyBag.Get(BarcodeSchema.Instance.AutoCheckSum) : true;
            }
            set {
                // Setting either value stores it explicitly. It then counts as set for copies and
                // XML.
                PropertyBag.SetProperty(BarcodeSchema.Instance.AutoCheckSum, value);
            }
        }

        /// <summary>
        /// Determines whether checksum calculation was successful for the current content and barcode type and stored in the <see cref="CheckSum"/> property; otherwise, the checksum is invalid and must be set manually.
        /// </summary>
        /// <returns></returns>
        /// <seealso cref="AutoCheckSum"/>
        /// <seealso cref="CheckSum"/>
        public virtual bool IsCheckSumValid() {
            return checksumvalid;
        }

        /// <summary>
        /// Gets the checksum digits of the content calculated using barcode type checksum algorithm.
        /// </summary>
        /// <value>The checksum.</value>
        /// <seealso cref="AutoCheckSum"/>
        /// <seealso cref="IsCheckSumValid"/>
        public virtual string CheckSum {
            get { return checksumstring; }
        }

        /// <summary>
        /// Gets or sets the style of the barcode including items such as scale and rotation.
        /// </summary>
        /// <value>The style instance.</value>
        public virtual BarcodeStyle BarcodeStyle {
            get {
                // Reading the style when none is stored creates one and stores it. This getter
                // changes the bag, so it never returns an unset style, and even a fresh or
                // just-cleared object gains a style the first time it is read.
                if (!PropertyBag.IsSet(BarcodeSchema.Instance.BarcodeStyle))
                    PropertyBag.SetProperty(BarcodeSchema.Instance.BarcodeStyle, new BarcodeStyle());
                return (BarcodeStyle)PropertyBag.Get(BarcodeSchema.Instance.BarcodeStyle);
            }
            set {
                if (value == null)
                    throw new ArgumentNullException();
                PropertyBag.SetProperty(BarcodeSchema.Instance.BarcodeStyle, value);
            }
        }

        /// <summary>
        /// <para>When implemented by a class, populates a <see cref="T:System.Runtime.Serialization.SerializationInfo"/> with the data needed to serialize the target object.</para>
        /// </summary>
        /// <param name="info"><para>The <see cref="T:System.Runtime.Serialization.SerializationInfo"/> to populate with data.</para></param>
        /// <param name="context"><para>The destination (see <see cref="T:System.Runtime.Serialization.StreamingContext"/>) for this serialization.</para></param>
        public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info, System.Runtime.Serialization.StreamingContext context) {
        }

        /// <summary>
        /// Validates data.
        /// </summary>
        public override void Validate() {
        }

        internal override Schemata.ObjectSchema GetSchema() {
            return BarcodeSchema.Instance;
        }

        internal override void InternalLoad(PropertyBag propertySet) {
        }

        internal override string GetXmlElementNameOverride() {
            // This matches the name in the WriteableFormat attribute on the class. Keep the two
            // the same.
            return "BarcodeObject";
        }

        /// <summary>
        /// Gets the XML representation of the barcode object.
        /// </summary>
        /// <returns></returns>
        /// <seealso cref="LoadXml"/>
        /// <seealso cref="Load"/>
        public string GetXml() {
            System.Text.StringBuilder sb = new System.Text.StringBuilder();
            using (SerializingWriter xw = new SerializingWriter(sb)) {
                WriteToXml(xw);
            }
            // The builder is read only after the writer's using block ends.
            return sb.ToString();
        }

        /// <summary>
        /// Saves barcode object to file. The output format is XML.
        /// </summary>
        /// <param name="filename">The file name.</param>
        /// <seealso cref="LoadXml"/>
        /// <seealso cref="Load"/>
        public void Save(string filename) {
            // Both null and empty names are rejected with ArgumentNullException.
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");
            // File.Create replaces an existing file of that name.
            using (Stream s = File.Create(filename)) {
                Save(s);
            }
        }

        /// <summary>
        /// Saves barcode object to the specified output stream.
        /// </summary>
        /// <param name="stream">The output stream.</param>
        /// <seealso cref="LoadXml"/>
        /// <seealso cref="Load"/>
        public void Save(Stream stream) {
            if (stream == null)
                throw new ArgumentNullException("stream");
            using (SerializingWriter sw = new SerializingWriter(stream)) {
                WriteToXml(sw);
            }
        }

        /// <summary>
        /// Loads a barcode object from a textual XML representation.
        /// </summary>
        /// <param name="reader">The input reader.</param>
        /// <seealso cref="GetXml"/>
        /// <seealso cref="Save(string)"/>
        public void LoadXml(TextReader reader) {
            if (reader == null)
                throw new ArgumentNullException("reader");
            // The bag is cleared first, so anything absent from the XML falls back to the getter
            // defaults instead of keeping earlier values.
            PropertyBag.Clear();
            DeserializingReader xr = new DeserializingReader(reader);
            ReadFromXml(xr);
        }

        /// <summary>
        /// Loads the barcode object from XML representation in the specified file.
        /// </summary>
        /// <param name="filename">The name of the input file.</param>
        /// <seealso cref="GetXml"/>
        /// <seealso cref="Save(string)"/>
        public void Load(string filename) {
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");
            // The bag is cleared before the file is opened. If opening or reading fails, the
            // earlier values are already gone.
            PropertyBag.Clear();
            using (Stream s = File.OpenRead(filename)) {
                DeserializingReader xr = new DeserializingReader(s);
                ReadFromXml(xr);
            }
        }

        /// <summary>
        /// Disposes this object and all internal resources.
        /// </summary>
        public void Dispose() {
            if (disposed)
                return;
            // This reads the getter above, which creates and stores a style when none is set. That
            // style is then disposed at once.
            if (BarcodeStyle != null) {
                BarcodeStyle.Dispose();
                // The flag is set only inside this branch.
                disposed = true;
            }
        }
    }
}
