/*
 * Gives typed access to one named document property. The getters convert the stored value, and
 * every setter stores the value boxed as an object.
 */
using System;

namespace Valrozo.Documents.Xls
{
	public class XlsDocumentProperty
	{
		private NamedItem property;

		internal XlsDocumentProperty(NamedItem property)
		{
			this.property = property;
		}

		public bool Boolean
		{
			get
			{
				// An unboxing cast: it throws if the stored value is null or is not a boxed bool.
				return (bool)this.property.Value;
			}
			set
			{
				// The value is boxed before it is stored, so Value later returns the bool as an
				// object.
				this.property.SetValue((object)value);
			}
		}

		public DateTime DateTime
		{
			get
			{
				return this.property.AsDateTime();
			}
			set
			{
				this.property.SetValue((object)value);
			}
		}

		public double Double
		{
			get
			{
				return this.property.AsDouble();
			}
			set
			{
				this.property.SetValue((object)value);
			}
		}

		public int Integer
		{
			get
			{
				return this.property.AsInt();
			}
			set
			{
				this.property.SetValue((object)value);
			}
		}

		public string Name
		{
			get
			{
				return this.property.Name;
			}
		}

		public object Value
		{
			get
			{
				return this.property.Value;
			}
			set
			{
				this.property.SetValue(value);
			}
		}
	}
}
