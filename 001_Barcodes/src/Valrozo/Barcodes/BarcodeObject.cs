#region NameSpaces

using System;
using BarcodeSchema = Valrozo.Barcodes.BarcodeItemSchema;
using System.IO;
using System.Runtime.Serialization;
using System.Text;

#endregion

namespace Valrozo.Barcodes
{
    /// <summary>
    /// Barcode object.
    /// </summary>
    [Serializable]
    [ElementName("BarcodeObject")]
    public class BarcodeObject : ObjectBase, IDataValidate, IDisposable
    {
        private bool disposed;
        private bool _isCheckSumValid = true;
        private string _checkSum = "";

        #region Constructors

        
        /// <summary>
        /// Copy constructor.
        /// </summary>
        /// <param name="barcode">A barcode Object for copying.</param>
        public BarcodeObject(BarcodeObject barcode)
        {
            if (barcode == null)
                throw new ArgumentNullException("barcode");

            // Only non-internal schema properties are copied. The checksum fields and validity
            // flag are not copied, so they keep their defaults of "" and true.
            foreach(PropertyDefinition pdef in barcode.Schema)
                if (!pdef.IsInternal)
                    PropertyBag.SetValue(pdef, barcode[pdef]);
        }

        /// <summary>
        /// Parameterless constructor.
        /// </summary>
        public BarcodeObject()
        {
            Code = "";
            BarcodeType = BarcodeType.Unknown;
            BarcodeStyle = new BarcodeStyle();
        }

        /// <summary>
        /// Initialize instance.
        /// </summary>
        /// <param name="code">Barcode text.</param>
        /// <param name="type">Barcode type.</param>
        public BarcodeObject(string code, BarcodeType type)
        {
            if (code == null)
                throw new ArgumentNullException("code");

            // BarcodeType is a class in this overload, so a null type is rejected here.
            if (type == null)
                throw new ArgumentNullException("type");

            Code = code;
            BarcodeType = type;
            BarcodeStyle = new BarcodeStyle();
        }
        /// <summary>
        /// Initialize instance.
        /// </summary>
        /// <param name="code">Barcode text.</param>
        /// <param name="type">Barcode type.</param>
        public BarcodeObject(string code, BarcodeTypeEnum type)
        {
            if (code == null)
                throw new ArgumentNullException("code");

            Code = code;
            BarcodeType = new BarcodeType(type);
            BarcodeStyle = new BarcodeStyle();
        }


    #endregion


        #region Internals


        internal override void WriteToXml(XmlBarcodeWriter writer)
        {
            base.WriteToXml(writer);
        }



        #endregion

        #region  Properties

        /// <summary>
        /// Barcode code.
        /// </summary>
        public virtual string Code
        {
            get 
            { 
                // An unset Code reads back as null, even though the setter rejects null.
                if (!PropertyBag.IsValueSet(BarcodeSchema.Instance.Code))
                    return null;

                return (string)PropertyBag[BarcodeSchema.Instance.Code]; 
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                PropertyBag[BarcodeSchema.Instance.Code] = value;
            }
        }

        /// <summary>
        /// Barcode type.
        /// </summary>
        public virtual BarcodeType BarcodeType
        {
            get 
            {
                // An unset type reads as Code128, while the parameterless constructor sets Unknown
                // explicitly.
                if (!PropertyBag.IsValueSet(BarcodeSchema.Instance.BarcodeType))
                    return BarcodeType.Code128;

                return (BarcodeType)PropertyBag[BarcodeSchema.Instance.BarcodeType]; 
            }
            set
            { 
                PropertyBag[BarcodeSchema.Instance.BarcodeType] = value;
            }
        }

        /// <summary>
        /// If is true automatically calculate barcode check sum.
        /// </summary>
        public virtual bool AutoCheckSum
        {
            get 
            {
                // Automatic checksum calculation is on by default when the value has not been set.
                if (!PropertyBag.IsValueSet(BarcodeSchema.Instance.AutoCheckSum))
                    return true;

                return (bool)PropertyBag[BarcodeSchema.Instance.AutoCheckSum]; 
            }
            set
            {
                PropertyBag[BarcodeSchema.Instance.AutoCheckSum] = value;
            }
        }


        /// <summary>
        /// Checks if Barcode check sum is valid.
        /// </summary>
        /// <returns><c>true</c> if check sum is valid; otherwise <c>false</c>.</returns>
        public virtual bool IsChecksumValid()
        {
            return _isCheckSumValid;
        }

        /// <summary>
        /// Sets IsCheckSumValid property value to is true or is false.
        /// </summary>
        /// <param name="isValid">If it is true sets IsChecksumValid propert true, otherwise set false</param>
        internal void SetChecksumValid(bool isValid)
        {
            _isCheckSumValid = isValid;
        }


        /// <summary>
        /// Barcode check sum.
        /// </summary>
        public virtual string CheckSum
        {
            get
            {
                return _checkSum;
            }
        }

        internal virtual void SetCheckSum(string checkSum)
        {
            _checkSum = checkSum;
        }

        /// <summary>
        /// Gets \ Sets barcode appearance.
        /// </summary>
        public virtual BarcodeStyle BarcodeStyle
        {
            // A missing style is created and stored on first read, so the getter never returns
            // null.
            get
            {
                if (!PropertyBag.IsValueSet(BarcodeSchema.Instance.BarcodeStyle))
                    PropertyBag[BarcodeSchema.Instance.BarcodeStyle] = new BarcodeStyle();

                return (BarcodeStyle)PropertyBag[BarcodeSchema.Instance.BarcodeStyle];
            }
            set
            {
                if (value == null)
                    throw new ArgumentNullException();

                PropertyBag[BarcodeSchema.Instance.BarcodeStyle] = value;
            }
        }

        #endregion

        #region  Methods

        /// <summary>
        /// Gets barcode object data.
        /// </summary>
        /// <param name="info">Serialization Information.</param>
        /// <param name="context">Serialization Context.</param>
        public virtual void GetObjectData(SerializationInfo info, StreamingContext context)
        {

        }

        /// <summary>
        /// Validates barcode object.
        /// </summary>
        public override void Validate()
        {

        }

        internal override ObjectSchema GetSchema()
        {
            return BarcodeSchema.Instance;
        }

        internal override void InternalLoad(PropertySet propertySet)
        {
        }

        internal override string GetXmlElementNameOverride()
        {
            return "BarcodeObject";
        }

        /// <summary>
        /// Returns barcode xml string.
        /// </summary>
        /// <returns></returns>
        public string GetXml()
        {
            // The writer is disposed before ToString is called, so all output has been flushed
            // into the builder by then.
            StringBuilder builder = new StringBuilder();
            using (XmlBarcodeWriter writer = new XmlBarcodeWriter(builder))
            {
                WriteToXml(writer);
            }
            return builder.ToString();
        }


        /// <summary>
        /// Saves barcode as xml file.
        /// </summary>
        /// <param name="filename">Xml filename.</param>
        public void Save(string filename)
        {
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");

            using (FileStream stream = File.Create(filename))
            {
                Save(stream);
            }
        }

        /// <summary>
        /// Saves barcode as xml stream.
        /// </summary>
        /// <param name="stream">Xml stream for saving barcode.</param>
        public void Save(Stream stream)
        {
            if (stream == null)
                throw new ArgumentNullException("stream");

            using (XmlBarcodeWriter writer = new XmlBarcodeWriter(stream))
            {
                WriteToXml(writer);
            }
        }


        /// <summary>
        /// Loads barcode from xml an stream.
        /// </summary>
        /// <param name="reader">TextReader for reading xml barcode.</param>
        public void LoadXml(TextReader reader)
        {
            if (reader == null)
                throw new ArgumentNullException("reader");

            // The bag is cleared before reading so that no values from the previous definition
            // survive the load. If the read fails, the object is left empty.
            PropertyBag.Clear();
            XmlBarcodeReader xmlreader = new XmlBarcodeReader(reader);
            this.ReadFromXml(xmlreader);

        }


        /// <summary>
        /// Loads barcode from an xml file.
        /// </summary>
        /// <param name="filename">Xml filename with fullpath.</param>
        public void Load(string filename)
        {
            if (string.IsNullOrEmpty(filename))
                throw new ArgumentNullException("filename");

            // The bag is cleared before the file is opened, so a missing file leaves the object
            // empty as well.
            PropertyBag.Clear();

            using (FileStream stream = File.OpenRead(filename))
            {
                XmlBarcodeReader reader = new XmlBarcodeReader(stream);
                this.ReadFromXml(reader);

            }
        }

        /// <summary>
        /// Dispose BarcodeObject.
        /// </summary>
        public void Dispose()
        {
            // Because of the BarcodeStyle getter, this check always finds a style and disposes it,
            // creating one first if none was set.
            if (disposed)
                return;

            if (BarcodeStyle != null)
            {
                BarcodeStyle.Dispose();
                disposed = true;
            }
        }
        #endregion

    }
}
