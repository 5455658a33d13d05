using BarcodeSchema = Valrozo.Barcodes.BarcodeItemSchema;
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Runtime.Serialization;
using System.Xml.Serialization;
using System.ComponentModel;
using System.ComponentModel.Design.Serialization;
namespace Valrozo.Barcodes.Writing.WindowsForms
{
    /// <summary>
    /// Represents one-dimensional OneCode barcode object (also known as USPS 4-State customer barcode or 4CB).
    /// </summary>
    public class OneCodeBarcode: Barcode1DObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="OneCodeBarcode"/> class with the specified data to encode.
        /// </summary>
        /// <param name="code">The data to encode.</param>
        public OneCodeBarcode(string code): base(code, BarcodeType.OneCode){}

        /// <summary>
        /// Initializes a new instance of the <see cref="OneCodeBarcode"/> class.
        /// </summary>
        public OneCodeBarcode(): base("",BarcodeType.OneCode){}

        #region Public properties
        /// <summary>
        /// Gets the barcode type.
        /// </summary>
        /// <value>The barcode type.</value>
        public override BarcodeType BarcodeType {
            // The type is fixed for this class, and the empty setter discards assignments so the
            // reported kind always matches the class.
            get { return BarcodeType.OneCode; }
            set{}
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context){
        }

        /// <summary>
        /// Calculates default quiet zone.
        /// <remarks>No default quiet zone defined for OneCode</remarks>
        /// </summary>
        public override void Validate(){
        }
        #endregion
    }
#if VALROZO_DUPLICATE
    /// <summary>
    /// Represents one-dimensional Matrix 2 Of 5 barcode object.
    /// </summary>
    public class Matrix2Of5Barcode : Barcode1DObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix2Of5Barcode"/> class.
        /// </summary>
        public Matrix2Of5Barcode()
            : base("",BarcodeType.Matrix2Of5)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="Matrix2Of5Barcode"/> class with the specified data to encode.
        /// </summary>
        /// <param name="code">The data to encode.</param>
        public Matrix2Of5Barcode(string code): base(code, BarcodeType.Matrix2Of5){}
        #region Public properties
        /// <summary>
        /// Gets the barcode type.
        /// </summary>
        /// <value>The barcode type.</value>
        public override BarcodeType BarcodeType
        {
            // The getter always returns Matrix2Of5, and assigned values are ignored.
            get { return BarcodeType.Matrix2Of5; }
            set { }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context){
        }
        
        /// <summary>
        /// Calculates default quiet zone.
        /// <remarks>No default quiet zone defined for Matrix 2 Of 5</remarks>
        /// </summary>
        public override void Validate(){
        }
        #endregion
     }
#endif
#if VALROZO_DUPLICATE
    /// <summary>
    /// Represents one-dimensional Code39 Extended barcode object.
    /// </summary>
    public class Code39ExtendedBarcode : Barcode1DObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="Code39ExtendedBarcode"/> class with the specified data to encode.
        /// </summary>
        /// <param name="code">The data to encode.</param>
        public Code39ExtendedBarcode(string code): base(code, BarcodeType.Code39Extended){}

        /// <summary>
        /// Initializes a new instance of the <see cref="Code39ExtendedBarcode"/> class.
        /// </summary>
        public Code39ExtendedBarcode(): base("", BarcodeType.Code39Extended){}

        #region Public properties
        /// <summary>
        /// Gets the barcode type.
        /// </summary>
        /// <value>The barcode type.</value>
        public override BarcodeType BarcodeType {
            // The getter always returns Code39Extended, and assigned values are ignored.
            get { return BarcodeType.Code39Extended; }
            set{}
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context){
        }
        
        /// <summary>
        /// Calculates default quiet zone.
        /// </summary>
        public override void Validate(){
        }
        #endregion
    }
#endif
#if VALROZO_DUPLICATE
        /// <summary>
        /// Provides type conversion to and from <see cref="BarcodeType"/> objects.
        /// </summary>
        public sealed class BarcodeTypeConverter : ExpandableObjectConverter
        {
            /// <summary>
            /// Strings and BarcodeType values are accepted as sources. A BarcodeType value still
            /// falls through to the base converter in ConvertFrom.
            /// </summary>
            public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
            {
                if (sourceType == typeof(BarcodeType))
                    return true;
                if (sourceType == typeof(string))
                    return true;
                return base.CanConvertFrom(context, sourceType);
            }

            public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
            {
                // InstanceDescriptor and string are reported as supported, and ConvertTo handles
                // both.
                if (destinationType == typeof(InstanceDescriptor))
                    return true;
                if (destinationType == typeof(string))
                    return true;
                return base.CanConvertTo(context, destinationType);
            }

            public override object ConvertFrom(ITypeDescriptorContext context, CultureInfo culture, object value)
            {
                if (value is string)
                {
                    string text = ((string)value).Trim();
                    // Blank or whitespace-only text yields null. Other text is resolved by
                    // BarcodeType.FromString on its trimmed form.
                    if (0 < text.Length)
                    {
                        return BarcodeType.FromString(text);
                    }
                    return null;
                }
                return base.ConvertFrom(context, culture, value);
            }

            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                if (destinationType == null)
                    throw new ArgumentNullException("destinationType");
                // This uses the value's own ToString. A null value yields an empty string.
                if (destinationType == typeof(string))
                    return value == null ? string.Empty : value.ToString();
                if (
                    destinationType == typeof(InstanceDescriptor))
                {
                    string name;
                    // Designer code rebuilds the type from its Name. Any other value is
                    // represented by its ToString text.
                    if (value is BarcodeType)
                    {
                        name = ((BarcodeType)value).Name;
                    }
                    else
                    {
                        name = value.ToString();
                    }
                    Type[] dstTypes = new Type[] { typeof(string) };
                    // The generated code calls the single-string constructor. If it is absent, the
                    // base converter handles the request.
                    ConstructorInfo ci = typeof(BarcodeType).GetConstructor(dstTypes);
                    if (ci != null)
                    {
                        object[] args = new object[] { name };
                        return new InstanceDescriptor(ci, args);
                    }
                }
                return base.ConvertTo(context, culture, value, destinationType);
            }

            public override object CreateInstance(ITypeDescriptorContext context, IDictionary propertyValues)
            {
                // The property grid's edited Name is the only value used to rebuild the instance.
                return new BarcodeType((string)propertyValues["Name"]);
            }

            public override bool GetCreateInstanceSupported(ITypeDescriptorContext context)
            {
                return true;
            }

            public override System.ComponentModel.PropertyDescriptorCollection GetProperties(System.ComponentModel.ITypeDescriptorContext context, object value, Attribute[] attributes)
            {
                // Properties are listed in reflection order, since no sort is applied.
                return TypeDescriptor.GetProperties(typeof(BarcodeType), attributes);
            }
        }
#endif
#if VALROZO_DUPLICATE
    /// <summary>
    /// Represents one-dimensional IntelligentMail barcode object.
    /// </summary>
    public class IntelligentMailBarcode : Barcode1DObject {
     /// <summary>
     /// Initializes a new instance of the <see cref="IntelligentMailBarcode"/> class with the specified data to encode.
     /// </summary>
     /// <param name="code">The data to encode.</param>
     public IntelligentMailBarcode(string code): base(code, BarcodeType.OneCode){}
        #region Public properties
       /// <summary>
        /// Gets the barcode type.
        /// </summary>
        /// <value>The barcode type.</value>
        public override BarcodeType BarcodeType {
            // This class reports OneCode as its type, and its constructor passes the same value to
            // the base. Assigned values are ignored.
            get { return BarcodeType.OneCode; }
            set{}
        }
        #endregion
        #region Public methods
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context){
        }
        
        /// <summary>
        /// Calculates default quiet zone.
        /// <remarks>No default quiet zone defined for Intelligent Mail</remarks>
        /// </summary>
        public override void Validate(){
        }
        #endregion
    }
#endif
#if VALROZO_DUPLICATE
    /// <summary>
    /// Represents one-dimensional interleaved 2 of 5 barcode object, also known as 2 of 5 Datalogic.
    /// </summary>
    public class Interleaved2Of5Barcode : Barcode1DObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="Interleaved2Of5Barcode"/> class.
        /// </summary>
        public Interleaved2Of5Barcode(): base("",BarcodeType.Interleaved2Of5){}
        
        /// <summary>
        /// Initializes a new instance of the <see cref="Interleaved2Of5Barcode"/> class with the specified data to encode.
        /// </summary>
        /// <param name="code">The data to encode.</param>
        public Interleaved2Of5Barcode(string code): base(code, BarcodeType.Interleaved2Of5){}

        #region Public Properties
        /// <summary>
        /// Gets the barcode type.
        /// </summary>
        /// <value>The barcode type.</value>
        public override BarcodeType BarcodeType {
            // The getter always returns Interleaved2Of5, and assigned values are ignored.
            get { return BarcodeType.Interleaved2Of5; }
            set{}
        }
        #endregion
        #region Public Methods
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context){
        }
        
        /// <summary>
        /// Calculates default quiet zone.
        /// <remarks>No default quiet zone defined for Interleaved 2 Of 5 barcode</remarks>
        /// </summary>
        public override void Validate(){
        }
        #endregion
    }
#endif
#if VALROZO_DUPLICATE
    /// <summary>
    /// Represents one-dimensional Code39 Standard barcode object.
    /// </summary>
    public class Code39StandardBarcode : Barcode1DObject {
        /// <summary>
        /// Initializes a new instance of the <see cref="Code39StandardBarcode"/> class with the specified data to encode.
        /// </summary>
        /// <param name="code">The data to encode.</param>
        public Code39StandardBarcode(string code): base(code, BarcodeType.Code39Standard){}

        /// <summary>
        /// Initializes a new instance of the <see cref="Code39StandardBarcode"/> class.
        /// </summary>
        public Code39StandardBarcode(): base("", BarcodeType.Code39Standard){}

        #region Public properties
        /// <summary>
        /// Gets the barcode type.
        /// </summary>
        /// <value>The barcode type.</value>
        public override BarcodeType BarcodeType {
            // The getter always returns Code39Standard, and assigned values are ignored.
            get { return BarcodeType.Code39Standard; }
            set{}
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context){
        }
        
        /// <summary>
        /// Calculates default quiet zone.
        /// </summary>
        public override void Validate(){
        }
        #endregion
    }
#endif
#if VALROZO_DUPLICATE
    /// <summary>
    /// Represents one-dimensional UPC-A barcode object.
    /// </summary>
    public class UPCABarcode : Barcode1DObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="UPCABarcode"/> class with the specified data to encode.
        /// </summary>
        /// <param name="code">The data to encode.</param>
        public UPCABarcode(string code)
            : base(code, BarcodeType.UPCA) { 
        }
    
        /// <summary>
        /// Initializes a new instance of the <see cref="UPCABarcode"/> class.
        /// </summary>
        public UPCABarcode()
            : base("",BarcodeType.UPCA) {
        }
        #region Public properties
        /// <summary>
        /// Gets the barcode type.
        /// </summary>
        /// <value>The barcode type.</value>
        public override BarcodeType BarcodeType
        {
            // The getter always returns UPCA, and assigned values are ignored.
            get { return BarcodeType.UPCA; }
            set { }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context){
        }
        /// <summary>
        /// Calculates default quiet zone.
        /// </summary>
        public override void Validate(){
        }
        #endregion
     }
#endif
    /// <summary>
    /// Represents one-dimensional EAN13 barcode object.
    /// </summary>
    public class EAN13Barcode : Barcode1DObject
    {
        /// <summary>
        /// This field is set only by the two-argument constructor. It stays null when the other
        /// constructors are used.
        /// </summary>
        SupplementBarcode _supplement;
        /// <summary>
        /// Initializes a new instance of the <see cref="EAN13Barcode"/> class.
        /// </summary>
        public EAN13Barcode()
            : base("",BarcodeType.EAN13)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="EAN13Barcode"/> class with the specified data to encode.
        /// </summary>
        /// <param name="code">The data to encode.</param>
        public EAN13Barcode(string code): base(code,BarcodeType.EAN13)
        {
        }
        /// <summary>
        /// Initializes a new instance of the <see cref="EAN13Barcode"/> class with the specified data to encode.
        /// </summary>
        /// <param name="code">The data to encode.</param>
        /// <param name="supplement">The data to encode.</param>
        public EAN13Barcode(string code,string supplement)
            : base(code, BarcodeType.EAN13) {
            // The supplement text is kept in the property bag as SecondaryCode and also wrapped in
            // a SupplementBarcode. Changing SecondaryCode later does not update the wrapper.
            SecondaryCode = supplement;
            this._supplement = new SupplementBarcode(supplement);
        }
        /// <summary>
        /// Gets the EAN-13 supplement.
        /// </summary>
        /// <value>The supplement.</value>
        public SupplementBarcode Supplement {
            // This can be null when no supplement was given at construction.
            get {return _supplement;}
        }

        #region Primary and Secondary Codes
        /// <summary>
        /// Gets or sets the EAN13's supplement.
        /// </summary>
        /// <value>The secondary code.</value>
        public virtual string SecondaryCode
        {
            get
            {
                // When the secondary code was never set, the getter returns null instead of
                // reading the bag.
                if (PropertyBag.IsPropertyDefined(BarcodeSchema.Instance.SecondaryCode))
                    return (string)PropertyBag.GetValue(BarcodeSchema.Instance.SecondaryCode);
                return null;
            }
            set
            {
                // Assigning the property writes to the bag only; the Supplement object is left
                // unchanged.
                PropertyBag.SetValue(BarcodeSchema.Instance.SecondaryCode, value);
            }
        }
        #endregion

        #region Public properties
        /// <summary>
        /// Gets the barcode type.
        /// </summary>
        /// <value>The barcode type.</value>
        public override BarcodeType BarcodeType
        {
            get {return BarcodeType.EAN13;}
            // Any assigned value is replaced by EAN13 when stored, so the bag entry stays
            // consistent with the getter.
            set { PropertyBag.SetValue(BarcodeSchema.Instance.BarcodeType, BarcodeType.EAN13); }
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context){
        }
        /// <summary>
        /// Calculates default quiet zone.
        /// </summary>
        public override void Validate(){
        }
        #endregion
    }
#if VALROZO_DUPLICATE
    /// <summary>
    /// Represents one-dimensional Australia Post barcode object.
    /// </summary>
    public class AustraliaPostBarcode : Barcode1DObject
    {
        /// <summary>
        /// Initializes a new instance of the <see cref="AustraliaPostBarcode"/> class with the specified data to encode.
        /// </summary>
        /// <param name="code">The data to encode.</param>
        public AustraliaPostBarcode(string code): base(code, BarcodeType.AustraliaPost){}

        /// <summary>
        /// Initializes a new instance of the <see cref="AustraliaPostBarcode"/> class.
        /// </summary>
        public AustraliaPostBarcode(): base("",BarcodeType.AustraliaPost){}

        #region Public properties
        /// <summary>
        /// Gets the barcode type.
        /// </summary>
        /// <value>The barcode type.</value>
        public override BarcodeType BarcodeType {
            // The getter always returns AustraliaPost, and assigned values are ignored.
            get { return BarcodeType.AustraliaPost; }
            set{}
        }
        #endregion

        #region Public methods
        /// <summary>
        /// Populates a <see cref="SerializationInfo"/> with the data needed to serialize the target object.
        /// </summary>
        /// <param name="info">The <see cref="SerializationInfo"/> to populate with data.</param>
        /// <param name="context">The destination (see <see cref="StreamingContext"/>) for this serialization.</param>
        public override void GetObjectData(SerializationInfo info, StreamingContext context){
        }
    
        /// <summary>
        /// Calculates default quiet zone.
        /// </summary>
        public override void Validate(){
        }
        #endregion
    }
#endif
}
