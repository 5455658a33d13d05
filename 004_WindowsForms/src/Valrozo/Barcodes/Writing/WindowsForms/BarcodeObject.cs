using System;
using System.Xml;
using System.IO;
using System.Security;

namespace Valrozo.Barcodes.Writing.WindowsForms
{
	/// <summary>
	/// BarcodeObject is the main class for creating and customizing barcode appearance.<br></br>
	/// This object allows to create and customize the appearance and the XML serialization 
	/// of barcodes.<br></br>
	/// <br></br>
	/// BackgroundColor, ForeColor, checksum etc. settings can be customized with the annex
	/// object <see cref="BarcodeStyle"/>.
	/// </summary>
	/// <example>You can create a barcode object as follows:<br></br>
	/// <pre>
	/// BarcodeObject person = new BarcodeObject();
	///  person.BarcodeType = BarcodeType.Code128;
	///  person.Code= "123";
	///  person.Validate();
	/// </pre></example>
	[Serializable]
	[ObjectName("BarcodeObject")]
	public class BarcodeObject : ObjectBase, IDataValidate, IDisposable
	{
		#region Private members

		private bool disposed;
		private bool _checkSumValid = true;
		private string _checkSumString = "";
		#endregion //Private members

		#region Constructors

        
		/// <summary>
		/// Copies a BarcodeObject. All attributes are copied except <b>id</b> and <b>appearance</b>
		/// </summary>
		/// <param name="barcode">The BarcodeObject whose attributes are to be copied</param>
		/// <exception cref="ArgumentNullException">
		/// when the parameter <b>BarcodeObject</b> is null
		/// </exception>
		public BarcodeObject( BarcodeObject barcode )
		{
			// Only properties that pass a(j0.d) and are set on the source are copied. The rest
			// stay unset here and fall back to their getter defaults.
			if ( barcode == null )
			{
				throw new ArgumentNullException("barcode");
			}
			foreach( PropertyDefinition property in barcode.Schema )
			{
				if( property.a( j0.d ) && barcode.PropertyBag.e( property ) )
				{
					PropertyBag.c().Add( property, barcode[ property ] );
				}
			}
		}


		/// <summary>
		/// Initialize a new instance of the BarcodeObject class.
		/// </summary>
		public BarcodeObject()
		{
			// This constructor stores BarcodeType.Unknown. The Code128 fallback in the getter
			// applies only when no type has been stored at all.
			Code = "";
			BarcodeType = BarcodeType.Unknown;
			BarcodeStyle = new BarcodeStyle();
		}


		/// <summary>
		/// Initialize a new instance of the BarcodeObject class.
		/// </summary>
		/// <param name="code">
		/// The Encoding paramater <b>code</b> indicates the data for the barcode object
		/// </param>
		/// <param name="type">
		/// BarcodeType configures options such as width,	height and rotation for a barcode object
		/// </param>
		/// <example>You can create a barcode object as follows:<br></br>
		/// <pre>
		/// BarcodeObject book= new BarcodeObject("9787215050832",BarcodeType.EAN13);
		/// </pre></example>
		public BarcodeObject( string code, BarcodeType type )	//	Constructor
		{
			if(code == null)
			{
                throw new ArgumentNullException( "code" );
			}
            // BarcodeType is a class here, so a null type is rejected before it can be stored.
            if( type == null )
			{
                throw new ArgumentNullException( "type" );
			} 			               
			Code = code;
			BarcodeType = type;
			BarcodeStyle = new BarcodeStyle();
		}

		/// <summary>
		/// Initialize a new instance of the BarcodeObject class.
		/// </summary>
		/// <param name="code">
		/// The Encoding paramater <b>code</b> indicates the data for the barcode object
		/// </param>
		/// <param name="type">
		/// BarcodeType configures options such as width,	height and rotation for a barcode object
		/// </param>
		/// <example>You can create a barcode object as follows:<br></br>
		/// <pre>
		/// BarcodeObject book= new BarcodeObject("9787215050832",BarcodeType.EAN13);
		/// </pre></example>
		public BarcodeObject( string code, BarcodeTypeEnum type ) //Constructor
		{
			if ( code == null )
			{
				throw new ArgumentNullException("code");
			}			               
			Code = code;
			// The enum value is wrapped in a BarcodeType instance so that both constructors store
			// the same kind of value.
			BarcodeType = new BarcodeType( type );
			BarcodeStyle = new BarcodeStyle();
        }
        #endregion //Constructors

		#region Methods
        internal override void WriteToXml( BarcodeXmlWriter writer )
		{
            base.WriteToXml( writer );
		}
		#endregion//Methods

		#region Properties



		/// <summary>
		/// The Encoding paramater Code indicates the data for the barcode object.
		/// </summary>
		/// <exception cref="ArgumentNullException">
		/// If the object code is null.
		/// </exception>
		public virtual string Code
		{
			get
			{
                // Returns null when no code has been stored, for example after a load that had no
                // code. The setter never stores null.
                if ( PropertyBag.e( BarcodeSchema.Instance.Code ) )
				{
					return (string)PropertyBag.d( BarcodeSchema.Instance.Code );
				}
				else
				{
					return null;
				}
			}
			set
			{
				if(value == null)
				{
					throw new ArgumentNullException();
				}
				PropertyBag.a( BarcodeSchema.Instance.Code, value );
			}
		}


        /// <summary>
        /// Represents the type of barcode object.
        /// </summary>
        public virtual BarcodeType BarcodeType
		{
			get 
			{
                // An unset type reads as Code128.
                if ( !PropertyBag.e( BarcodeSchema.Instance.BarcodeType ) )
				{
                    return BarcodeType.Code128;
				}
                
				return (BarcodeType)PropertyBag.d( BarcodeSchema.Instance.BarcodeType );
			}
			set 
			{
                PropertyBag.a( BarcodeSchema.Instance.BarcodeType, value );
			}
		}

        /// <summary>
        /// Check if the checksum is calculated automatically.
        /// </summary>
        /// <example>You can use this method to check if the checksum is calculated automatically, for example:<br></br>
        /// if(barcodeObject.AutoCheckSum==true){};
        /// </example>
		public virtual bool AutoCheckSum
		{
			get 
			{
                // An unset flag reads as true, so automatic checksum is on by default.
                if ( !PropertyBag.e( BarcodeSchema.Instance.AutoCheckSum ) )
				{
					return true;
				}
				return (bool)PropertyBag.d( BarcodeSchema.Instance.AutoCheckSum );
			}
			set 
			{
                PropertyBag.a( BarcodeSchema.Instance.AutoCheckSum, value );
			}
		}
        /// <summary>
        /// Determine the validity of the checksum.
        /// </summary>
        /// <returns>
        /// If the checksum is valid, return True, Otherwise return Flase;
        /// </returns>
		public virtual bool IsCheckSumValid()
		{
			// Nothing in this class changes this field or _checkSumString, so this reports true
			// and CheckSum returns an empty string unless they are set elsewhere.
			return _checkSumValid;
		}


        /// <summary>
        /// Represents the check sum of barcode object.
        /// </summary>
		public virtual string CheckSum
        {
			get
			{
				return _checkSumString;
			}
		}

		/// <summary>
		/// Operations like fill back ground color, repeat, set the color of reference point
		/// are realized here.
		/// </summary>
		public virtual BarcodeStyle BarcodeStyle
		{
			get
			{
                // A style is created and stored on first read, so this getter never returns null
                // and edits to the returned style persist.
                if ( !PropertyBag.e( BarcodeSchema.Instance.BarcodeStyle ) )
				{
                    PropertyBag.a( BarcodeSchema.Instance.BarcodeStyle, new BarcodeStyle() );
				}

				return (BarcodeStyle)PropertyBag.d( BarcodeSchema.Instance.BarcodeStyle );
			}
			set
			{				
				if(value == null)
				{
					throw new ArgumentNullException();
				}	
                PropertyBag.a( BarcodeSchema.Instance.BarcodeStyle, value );
			}
		}
		#endregion Properties


		#region Serialization
		/// <param name="info">The data framework for deserialization</param>
		/// <param name="context">Describes the source or destination of a given serialized stream</param>
		public virtual void GetObjectData(System.Runtime.Serialization.SerializationInfo info,System.Runtime.Serialization.StreamingContext context)
		{
		}
		#endregion Serialization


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
		/// Get the XML string about current barcode attribute
		/// </summary>
		/// <returns> Returns the current barcode Properties </returns>
		public string GetXml()
		{
			System.Text.StringBuilder builder = new System.Text.StringBuilder();

			// The writer is disposed before the builder is read, so all buffered output is in the
			// string.
			using(BarcodeXmlWriter writer = new BarcodeXmlWriter( builder ))
			{
				this.WriteToXml( writer );
			}

			return builder.ToString();
		}


		/// <summary>
		/// Save the BarcodeObject to a file with Xml 1.0 as the character encoding format.
		/// </summary>
		/// <param name="filename">
		/// Name of the file to save the barcode to.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// the file name is empty.
		/// </exception>
		/// <exception cref="SecurityException">
		/// The caller does not have the required permission.
		/// </exception>
		/// <exception cref="FileNotFoundException">
		/// The file cannot be found.
		/// </exception>
		/// <exception cref="DirectoryNotFoundException">
		/// The specified path is invalid; for example, it is on an unmapped drive.
		/// </exception>
		/// <exception cref="IOException">
		/// An I/O error occurred while opening the file.
		/// </exception>
		/// <exception cref="UnauthorizedAccessException">
		/// filename specified a directory ,Or <b>filename</b> specified a read-only file .
		/// </exception>
		public void Save( string filename )
		{
			// An empty name throws ArgumentNullException, the same as null. File.Create overwrites
			// an existing file.
			if(string.IsNullOrEmpty(filename))
			{
				throw new ArgumentNullException("filename");
			}
			using( FileStream xmlFile = File.Create(filename) )
			{				
				this.Save(xmlFile);
			}	
		}


		/// <summary>
		/// Save the BarcodeObject to a stream with Xml 1.0 as the character encoding format.
		/// </summary>
		/// <param name="stream">The serial device to receive the data</param>
		/// <exception cref="ArgumentNullException">
		/// System.IO.Stream is null.
		/// </exception>
		/// <exception cref="SecurityException">
		/// The caller does not have the required permission.
		/// </exception>
		/// <exception cref="FileNotFoundException">
		/// The file cannot be found.
		/// </exception>
		/// <exception cref="DirectoryNotFoundException">
		/// The specified path is invalid; for example, it is on an unmapped drive.
		/// </exception>
		/// <exception cref="IOException">
		/// An I/O error occurred while opening the file.
		/// </exception>
		/// <exception cref="UnauthorizedAccessException">
		/// filename specified a directory ,Or <b>filename</b> specified a read-only file .
		/// </exception>
        public void Save( Stream stream )
        {
            if ( stream == null )
            {
                throw new ArgumentNullException( "stream" );
            }
            // The stream is not closed here; only the writer wrapping it is disposed, and the
            // caller keeps ownership of the stream.
            using ( BarcodeXmlWriter writer = new BarcodeXmlWriter( stream ) )
            {
                this.WriteToXml( writer );
            }
        }


		/// <summary>
		/// Read Xml Document for BarcodeObject.
		/// </summary>
		/// <param name="reader">
		/// The System.IO.TextReader stream to read from.
		/// </param>
		/// <exception cref="ArgumentNullException">
		/// The <b>System.IO.TextReader</b> is null.
		/// </exception>
		public void LoadXml( TextReader reader )
		{
			if ( reader == null )
			{
				throw new ArgumentNullException( "reader" );
			}		

			// All stored properties are cleared first, so anything absent from the XML reverts to
			// the getter defaults instead of keeping old values.
			PropertyBag.g();

			BarcodeXmlReader xmlReader = new BarcodeXmlReader(reader);

			this.ReadFromXml( xmlReader );
		}

		/// <summary>
		/// Read the document from the specified file name and build and material
		/// BarcodeObject for this object.
		/// </summary>
		/// <param name="filename">
		/// File name to load the barcode document from.
		/// </param>
		/// <exception cref="SecurityException">
		/// The caller does not have the required permission.
		/// </exception>
		/// <exception cref="FileNotFoundException">
		/// The file cannot be found.
		/// </exception>
		/// <exception cref="DirectoryNotFoundException">
		/// The specified path is invalid; for example, it is on an unmapped drive.
		/// </exception>
		/// <exception cref="IOException">
		/// An I/O error occurred while opening the file.
		/// </exception>
		/// <exception cref="UnauthorizedAccessException">
		/// filename specified a read-only file ,Or <b>filename</b> specified a directory .<br></br>
		///  filename is empty.
		/// </exception>
		public void Load( string filename )
		{
			if ( string.IsNullOrEmpty(filename) )
			{
				throw new ArgumentNullException("filename");
			}
			
			// Properties are cleared before the file is opened. If opening or reading fails, the
			// object is left emptied.
			PropertyBag.g();
			using ( FileStream xmlFile = File.OpenRead( filename ) )
			{
				BarcodeXmlReader xmlReader = new BarcodeXmlReader( xmlFile );
                this.ReadFromXml( xmlReader );
			}			
        }

		#region Dispose
		/// <summary>
		/// Releases all resources used by the BarcodeObject.
		/// </summary>
		public void Dispose()
		{
			// Reading BarcodeStyle here creates a style if none is set; that new style is disposed
			// straight away. The flag makes repeated calls do nothing.
			if ( !disposed && ( this.BarcodeStyle != null ) )
			{
                this.BarcodeStyle.Dispose();
				disposed = true;
			}
		}
		#endregion//Dispose

	}
}
