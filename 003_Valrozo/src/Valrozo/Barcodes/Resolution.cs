using System;
using System.ComponentModel;
using System.Xml.Serialization;

namespace Valrozo.Barcodes
{
	/// <summary>
	/// Represents a resolution element.
	/// </summary>
	[Serializable]
	[TypeConverter( typeof( ResolutionConverter ) )]
	public sealed class Resolution : CustomProperty
	{
		#region Constructors

		/// <summary>
		/// Initializes a new <see cref="Resolution"/> object.
		/// </summary>
		public Resolution() : this( 96f, 96f )
		{}

		/// <summary>
		/// Initializes a new <see cref="Resolution"/> object with the specified
		/// resolution.
		/// </summary>
		public Resolution( float dpix, float dpiy )
		{
			// The constructor assigns the fields directly, so the non-negative check in the
			// setters does not run here.
			this.dpiX = dpix;
			this.dpiY = dpiy;
		}

		#endregion

		#region Static members

		/// <summary>
		/// Gets an <see cref="Resolution"/> object that is empty
		/// </summary>
		public static Resolution Empty 
		{
			// A separate copy with both resolutions at zero. Zero passes ValidateDimension,
			// which rejects only negative values.
			get { return s_Empty.Clone(); }
		}

		#endregion

		#region Properties

		/// <summary>
		/// Gets or sets the horizontal resolution.
		/// </summary>
		public float DpiX
		{
			get { return this.dpiX; }
			set 
			{
				// Zero is accepted; only a value below zero throws.
				this.ValidateDimension( value, "Dpix" );
				this.dpiX = value;
			}
		}
        
		/// <summary>
		/// Gets or sets the vertical resolution.
		/// </summary>
		public float DpiY
		{
			get { return this.dpiY; }
			set
			{
				this.ValidateDimension( value, "DpiY" );
				this.dpiY = value;
			}
		}
		#endregion

		#region Methods

		/// <summary>
		/// Converts this <see cref="Resolution"/> object to its string representation.
		/// </summary>
		/// <returns>A string that represents the resolution.</returns>
		public override string ToString()
		{
			// The text form comes from ResolutionConverter using the invariant culture, so it does
			// not depend on the current locale.
			return new ResolutionConverter().ConvertToInvariantString( this );
		}

		/// <summary>
		/// Converts a string representation to the <see cref="Resolution"/>.
		/// </summary>
		/// <param name="value"></param>
		/// <returns>A <see cref="Resolution"/> object.</returns>
		static public Resolution FromString( string value )
		{
			// Parsing goes through the same converter as ToString. The result is cast to
			// Resolution, so any other result type throws InvalidCastException.
			return ( Resolution )new ResolutionConverter().ConvertFrom( value );
		}

		#endregion

		#region Operators

		/// <summary>
		/// Tests whether two specified resolutions are equal.
		/// </summary>
		/// <param name="left">The first resolution that is compared.</param>
		/// <param name="right">The second resolution that is compared.</param>
		/// <returns>True if they are equal.</returns>
		public static bool operator == ( Resolution left, Resolution right )
		{
			// Two null references are equal, and null never equals an instance. The check uses
			// ReferenceEquals so this operator does not call itself.
			if( !object.ReferenceEquals( left, null ) )
			{
				if( !object.ReferenceEquals( right, null ) )
				{
					// Each axis is compared through FloatComparer rather than with exact float
					// equality.
					return FloatComparer.AreEqual( left.dpiX, right.dpiX ) && FloatComparer.AreEqual( left.dpiY, right.dpiY );
				}
				return false;
			}
			return object.ReferenceEquals( right, null );
		}

		/// <summary>
		/// Tests whether two specified resolutions are not equal.
		/// </summary>
		/// <param name="left">The first resolution that is compared.</param>
		/// <param name="right">The second resolution that is compared.</param>
		/// <returns>True if they are not equal.</returns>
		public static bool operator != ( Resolution left, Resolution right )
		{
			return !( left == right );
		}
        
		/// <summary>
		/// Determines whether two <see cref="Resolution"/> instances are equal.
		/// </summary>
		public override bool Equals( object obj )
		{
			if( obj is Resolution )
			{
				Resolution resolution = ( Resolution )obj;
				// Values within 0.0001 of each other count as equal. For example, 96 and 96.00005
				// are equal, but 96 and 96.001 are not.
				if( Math.Abs( this.DpiX - resolution.DpiX ) < 0.0001 )
				{
					return Math.Abs( this.DpiY - resolution.DpiY ) < 0.0001;
				}
				return false;
			}
			return false;
		}

		/// <summary>
		/// Gets the hash code for the <see cref="Resolution"/> object.
		/// </summary>
		public override int GetHashCode()
		{
			// The hash is built from the invariant string form, so it follows the text that
			// ToString produces.
			return this.ToString().GetHashCode();
		}
		#endregion

		#region Private methods

		private void ValidateDimension( float value, string name )
		{
			if( value < 0f )
			{
				throw new ArgumentException( "Argument Error.", name );
			}
		}

		#endregion

		#region XML serialization 
		internal override void WriteElementsToXml( IXmlElementWriter writer )
		{
			base.WriteElementsToXml( writer );
			// Elements are written after the base elements, in the order DpiX then DpiY.
			writer.WriteElement( XmlNames.Namespace, "DpiX", this.DpiX ); 
			writer.WriteElement( XmlNames.Namespace, "DpiY", this.DpiY );
		}

		internal override bool TryReadElementFromXml( IXmlElementReader reader )
		{
			string localName;
			// A null local name is handed straight to the base class.
			if( ( localName = reader.LocalName ) != null )
			{
				if( localName == "DpiX" )
				{
					// This goes through the property setter, so a negative value in the XML throws
					// ArgumentException.
					this.DpiX = reader.ReadElementContentAs<float>();
					return true;
				}

				if( localName == "DpiY" )
				{
					this.DpiY = reader.ReadElementContentAs<float>();
					return true;
				}
			}
			// Elements that are neither DpiX nor DpiY are left for the base class to handle.
			return base.TryReadElementFromXml( reader );
		}
		#endregion

		#region Implicit stuff
		internal Resolution Clone()
		{
			// The copy is independent, so changing it does not change this instance.
			return new Resolution( this.dpiX, this.dpiY );
		}
		#endregion

		#region Private fields
		private float dpiX;
		private float dpiY;
		static private Resolution s_Empty = new Resolution( 0f, 0f );
		#endregion
	}
}
