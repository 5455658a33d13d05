using System;
using System.IO;
using System.Text;
using System.Runtime.Serialization;

namespace Valrozo.Barcodes
{
   [XmlElementName( "BarcodeObject" )]
   [Serializable]
   public class BarcodeObject : ObjectBase, IDataValidate, IDisposable
   {
      /// <summary>
      /// hold the value of the checksum
      /// </summary>
      private string _checkSum = "";

      /// <summary>
      /// hold the value of whether the checksum is valid
      /// </summary>
      private bool _isCheckSumValid = true;

      private bool disposed = false; // keep track of dispose state

      public BarcodeObject( BarcodeObject barcode )
      {
         if( barcode == null )
            throw new ArgumentNullException( "barcode" );

         // Only properties marked Print are copied; the rest stay unset on the copy and fall back
         // to the getters' defaults.
         foreach( PropertyDefinition property in barcode.Schema )
            if( property.HasAttribute( AccessModes.Print ) )
               PropertyBag.Set( property, barcode[ property ] );
      }

      /// <summary>
      /// default constructor
      /// </summary>
      public BarcodeObject()
      {
         // Code is set to an empty string rather than left unset, so the getter returns "" instead
         // of null.
         this.Code = "";         
         this.BarcodeType = Valrozo.Barcodes.BarcodeType.Unknown;
         this.BarcodeStyle = new BarcodeStyle();
      }

      /// <summary>
      /// verbose constructor with two arguments
      /// </summary>
      /// <param name="code">string code to be rendered</param>
      /// <param name="type">type of barcode to be rendered</param>
      public BarcodeObject( string code, BarcodeType type )
      {
         if( code == null )
            throw new ArgumentNullException( "code" );

         // Only the BarcodeType overload checks for null; the enum overload always builds a new
         // BarcodeType.
         if( type == null )
            throw new ArgumentNullException( "type" );

         this.Code = code;
         this.BarcodeType = type;
         this.BarcodeStyle = new BarcodeStyle();
      }

      /// <summary>
      /// verbose constructor with two arguments
      /// </summary>
      /// <param name="code">string code to be rendered</param>
      /// <param name="type">type of barcode to be rendered</param>
      public BarcodeObject( string code, BarcodeTypeEnum type )
      {
         if( code == null )
            throw new ArgumentNullException( "code" );

         this.Code = code;
         this.BarcodeType = new BarcodeType( type );
         this.BarcodeStyle = new BarcodeStyle();
      }

      /// <summary>
      /// write barcode XML, delegates to the base
      /// </summary>
      internal override void WriteToXml( BarcodeXmlWriter writer )
      {
         base.WriteToXml(writer);
      }

      /// <summary>
      /// Code:
      /// Encoded string. This is encoded data that will eventually be Barcode Type
      /// encoded XML string of the encoded data
      /// </summary>
      public virtual string Code
      {
         get
         {
            // Null when Code has never been set; the setter refuses null, so null means unset, not
            // an assigned value.
            return PropertyBag.IsValueSet( BarcodeItemSchema.LoadStaticPropertyDefinitions().Code )
               ? ( string )PropertyBag.Get( BarcodeItemSchema.LoadStaticPropertyDefinitions().Code )
               : null;
         }
         set
         {
            if( value == null )
               throw new ArgumentNullException();

            PropertyBag.Set( BarcodeItemSchema.LoadStaticPropertyDefinitions().Code, value );
         }
      }

      /// <summary>
      /// BarcodeType:
      /// </summary>
      public virtual BarcodeType BarcodeType
      {
         get
         {
            // An unset type reads as Code128, while the parameterless constructor stores Unknown
            // explicitly.
            return PropertyBag.IsValueSet( BarcodeItemSchema.LoadStaticPropertyDefinitions().BarcodeType )
               ? ( BarcodeType )PropertyBag.Get( BarcodeItemSchema.LoadStaticPropertyDefinitions().BarcodeType )
               : Barcodes.BarcodeType.Code128;
         }
         set
         {
            PropertyBag.Set( BarcodeItemSchema.LoadStaticPropertyDefinitions().BarcodeType, value );
         }
      }

      /// <summary>
      /// Automatically check sum flag:
      /// </summary>
      public virtual bool AutoCheckSum
      {
         get
         {
            // Checksums are automatic unless AutoCheckSum has been set to false.
            return PropertyBag.IsValueSet( BarcodeItemSchema.LoadStaticPropertyDefinitions().AutoCheckSum )
               ? ( bool )PropertyBag.Get( BarcodeItemSchema.LoadStaticPropertyDefinitions().AutoCheckSum )
               : true;
         }
         set
         {
            PropertyBag.Set( BarcodeItemSchema.LoadStaticPropertyDefinitions().AutoCheckSum, value );
         }
      }

      /// <summary>
      /// Check validity of checksum:
      /// </summary>
      public virtual bool IsChecksumValid()
      {
         // Stays true until SetChecksumValid is called; it is held in a field, not in the property
         // bag.
         return this._isCheckSumValid;
      }

      internal void SetChecksumValid( bool newIsCheckSumValid )
      {
         this._isCheckSumValid = newIsCheckSumValid;
      }

      /// <summary>
      /// CheckSum of the Code property
      /// </summary>
      public virtual string CheckSum
      {
         get
         {
            // Starts as an empty string and only changes through SetCheckSum.
            return this._checkSum;
         }
      }

      /// <summary>
      /// set the checksum
      /// </summary>
      /// <param name="checkSum"></param>
      internal virtual void SetCheckSum( string checkSum )
      {
         this._checkSum = checkSum;
      }

      /// <summary>
      /// get or set the barcode style
      /// </summary>
      public virtual BarcodeStyle BarcodeStyle
      {
         get
         {
            // Reading the style stores a new default, so a getter call sets a value in the bag.
            if( !PropertyBag.IsValueSet( BarcodeItemSchema.LoadStaticPropertyDefinitions().BarcodeStyle ) )
            {
               // if the barcode style is null, load the default barcode style
               PropertyBag.Set( BarcodeItemSchema.LoadStaticPropertyDefinitions().BarcodeStyle, new BarcodeStyle() );
            }
            return ( BarcodeStyle )PropertyBag.Get( BarcodeItemSchema.LoadStaticPropertyDefinitions().BarcodeStyle );
         }
         set
         {
            if( value == null )
               throw new ArgumentNullException();

            PropertyBag.Set( BarcodeItemSchema.LoadStaticPropertyDefinitions().BarcodeStyle, value );
         }
      }

      #region Serialization Members

      public virtual void GetObjectData( SerializationInfo info, StreamingContext context )
      {}

      #endregion

      #region IDataValidate Members

      public override void Validate()
      {}

      #endregion

      internal override ObjectSchema GetSchema()
      {
         return BarcodeItemSchema.LoadStaticPropertyDefinitions();
      }

      internal override void InternalLoad( PropertySet propertySet )
      {}

      internal override string GetXmlElementNameOverride()
      {
         return "BarcodeObject";
      }

      /// <summary>
      /// Returns the XML form of this barcode.
      /// </summary>
      /// <returns>XML representation of this barcode</returns>
      public string GetXml()
      {
         StringBuilder retVal = new StringBuilder();
         // The writer is disposed before the builder is read, so buffered output reaches the text.
         using( BarcodeXmlWriter writer = new BarcodeXmlWriter( retVal ) )
         {
            WriteToXml( writer );
         }
         return retVal.ToString();
      }

      /// <summary>
      /// Saves this barcode to an XML file.
      /// </summary>
      /// <param name="filename">Name of the file to save the barcode to</param>
      /// <exception cref="ArgumentNullException">filename is null or empty</exception>
      public void Save( string filename )
      {
         if( string.IsNullOrEmpty( filename ) )
            throw new ArgumentNullException( "filename" );

         using( Stream s = File.Create( filename ) )
         {
            Save( s );
         }
      }

      /// <summary>
      /// Saves this barcode to an open stream.
      /// </summary>
      /// <param name="stream">Stream to save the barcode to</param>
      /// <exception cref="ArgumentNullException">stream is null</exception>
      public void Save( Stream stream )
      {
         if( stream == null )
            throw new ArgumentNullException( "stream" );

         using( BarcodeXmlWriter writer = new BarcodeXmlWriter( stream ) )
         {
            WriteToXml( writer );
         }
      }

      /// <summary>
      /// Loads this barcode from XML supplied by a text reader
      /// </summary>
      /// <param name="reader">Reader providing the XML definition of this barcode</param>
      /// <exception cref="ArgumentNullException">reader is null</exception>
      public void LoadXml( TextReader reader )
      {
         if( reader == null )
            throw new ArgumentNullException( "reader" );

         // The bag is cleared before reading, so properties missing from the XML go back to their
         // defaults instead of keeping old values.
         PropertyBag.Reset();

         BarcodeXmlReader xmlReader = new BarcodeXmlReader( reader );
         ReadFromXml( xmlReader );
      }

      /// <summary>
      /// Loads this barcode from an XML file.
      /// </summary>
      /// <param name="filename">Name of the file to load the barcode from</param>
      /// <exception cref="ArgumentNullException">filename is null or empty</exception>
      public void Load( string filename )
      {
         if( string.IsNullOrEmpty( filename ) )
            throw new ArgumentNullException( "filename" );

         // Cleared before the file is opened, so a missing file still leaves the barcode with its
         // properties reset.
         PropertyBag.Reset();

         using( Stream stream = File.OpenRead( filename ) )
         {
            BarcodeXmlReader xmlReader = new BarcodeXmlReader( stream );
            ReadFromXml( xmlReader );
         }
      }

      /// <summary>
      /// Standard dispose
      /// </summary>
      public void Dispose()
      {
         if( disposed )
            return;

         // The BarcodeStyle getter creates a style when none is set, so a default one may be made
         // here only to be disposed.
         if( this.BarcodeStyle != null )
         {
            this.BarcodeStyle.Dispose();
            // Marked disposed only after the style is disposed, so a second call returns early.
            disposed = true;
         }
      } 
   }
}
