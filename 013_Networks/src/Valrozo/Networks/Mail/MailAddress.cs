using System;
using System.Text;

namespace Valrozo.Networks.Mail
{
	/// <summary>
	/// Represents the address of an electronic mail sender or recipient.
	/// </summary>
	
	public class MailAddress
	{
		#region MailAddress Members

		private Encoding m_DisplayNameEncoding;
		private string m_Address;

		#endregion
		#region Internals

		/// <summary>
		/// All seven fields are copied, including the cached encoded forms, so the copy is not
		/// parsed again and returns the same ToString and header text.
		/// </summary>
		internal MailAddress Duplicate()
		{
			var address = new MailAddress();

			address.m_DisplayName = m_DisplayName;
			address.m_DisplayNameEncoding = m_DisplayNameEncoding;
			address.m_EncodedDisplayName = m_EncodedDisplayName;
			address.m_Address = m_Address;
			address.m_EncodedAddress = m_EncodedAddress;
			address.m_User = m_User;
			address.m_Host = m_Host;

			return address;
		}
		/// <summary>
		/// Every field is overwritten with the source's values, including the cached
		/// m_EncodedAddress.
		/// </summary>
		internal void CopyFrom(MailAddress mailAddress)
		{
			m_DisplayName = mailAddress.m_DisplayName;
			m_DisplayNameEncoding = mailAddress.m_DisplayNameEncoding;
			m_EncodedDisplayName = mailAddress.m_EncodedDisplayName;
			m_Address = mailAddress.m_Address;
			m_EncodedAddress = mailAddress.m_EncodedAddress;
			m_User = mailAddress.m_User;
			m_Host = mailAddress.m_Host;
		}

		#endregion
		#region Construction

		/// <summary>
		/// This constructor is used by Duplicate and CreateAddress, which fill the fields
		/// themselves.
		/// </summary>
		private MailAddress() { }

		/// <summary>
		/// Initializes a new instance of the <see cref="MailAddress"/> class using the specified address.
		/// </summary>
		/// <param name="address">A <see cref="String"/> that contains an e-mail address.</param>
		/// <param name="ignoreSmtpCheck">
		/// <para>A <see cref="Boolean"/> value that indicates whether or not <paramref name="address"/> should be validated immediately. If this parameter is <see langword="true"/>, 
		/// the address will not be validated and the object will be created regardless of wheather it is valid or not according to SMTP standards.
		/// </para>
		/// <para>If it is false, an exception will be thrown if <paramref name="address"/> is not thought by this class to be an <b>SMTP</b> address.</para>
		/// </param>

		public MailAddress(string address, bool ignoreSmtpCheck) : this(address, "", ignoreSmtpCheck) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="MailAddress"/> class using the specified address, display name and <see cref="Boolean"/> value.
		/// </summary>
		/// <param name="address">A <see cref="String"/> that contains an e-mail address.</param>
		/// <param name="displayName">A <see cref="String"/> that contains the display name associated with <paramref name="address"/>.
		/// This parameter can be <see langword="null"/> or empty.</param>
		/// <param name="ignoreSmtpCheck">
		/// <para>A <see cref="Boolean"/> value that indicates whether or not <paramref name="address"/> should be validated immediately. 
		/// If this parameter is <see langword="true"/>, the address will not be validated and the object will be created regardless of whether it is valid or not according to SMTP standards.</para>
		/// <para>If it is <see langword="false"/>, an exception will be thrown if <paramref name="address"/> is not thought by this class to be an SMTP address.</para>
		/// </param>

		public MailAddress(string address, string displayName, bool ignoreSmtpCheck)
		{
			// On the strict path, null and empty both throw ArgumentException, and a malformed
			// address throws FormatException from ParseMailbox.
			if (!ignoreSmtpCheck)
			{
				if (address == null || address == string.Empty)
				{
					throw new ArgumentException(string.Format("The parameter '{0}' cannot be an empty string.", "address"), "address");
				}

				m_DisplayNameEncoding = null;
				m_DisplayName = displayName;

				Parse(address, m_DisplayNameEncoding);
				return;
			}

			// On the lenient path the text is kept verbatim. If it has no '@', User and Host stay
			// null.
			if (address == null)
			{
				address = string.Empty;
			}

			m_DisplayNameEncoding = null;

			m_DisplayName = displayName;
			m_EncodedDisplayName = null;
			m_Address = address;

			ParseAddress(address);
			PrepareHeader(m_DisplayNameEncoding);
		}

		internal MailAddress(string address, string encodedDisplayName, uint blackMagic)
		{
			// m_Address and m_DisplayName stay null here. Address is later rebuilt from User and
			// Host, and DisplayName is decoded from the encoded name on first read.
			m_EncodedDisplayName = encodedDisplayName;

			ParseAddress(address);
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MailAddress"/> class using the specified address.
		/// </summary>
		/// <param name="address">A <see cref="String"/> that contains an e-mail address.</param>

		public MailAddress(string address) : this(address, null, (Encoding)null) { }

		/// <summary>
		/// Initializes a new instance of the <see cref="MailAddress"/> class using the specified address and display name.
		/// </summary>
		/// <param name="address">A <see cref="String"/> that contains an e-mail address.</param>
		/// <param name="displayName">A <see cref="String"/> that contains the display name associated with <paramref name="address"/>. This parameter can be <see langword="null"/> or empty.</param>

		public MailAddress(string address, string displayName) : this(address, displayName, (Encoding)null) { }

		internal static MailAddress CreateAddress(string address, string displayName, bool strict)
		{
			// This never throws for a malformed address. Null or empty input gives an empty
			// Address with User and Host left null.
			if (address == null || address.Length == 0)
			{
				address = string.Empty;
			}

			var result = new MailAddress();

			result.m_DisplayNameEncoding = null;
			result.m_DisplayName = displayName;

			// Empty input skips the mailbox parse entirely.
			if (address.Length <= 0)
			{
				result.m_Address = address;

				result.ParseAddress(address);
				result.PrepareHeader(null);
			}
			else
			{
				try
				{
					result.Parse(address, null);
				}
				catch
				{
					// If Parse fails for any reason, the raw text is stored as the address and
					// split at '@' instead.
					result.m_Address = address;

					result.ParseAddress(address);
					result.PrepareHeader(null);
				}
			}

			return result;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="MailAddress"/> class using the specified address, display name and encoding format.
		/// </summary>
		/// <param name="address">A <see cref="String"/> that contains an e-mail address.</param>
		/// <param name="displayName">A <see cref="String"/> that contains the display name associated with <paramref name="address"/>. This parameter can be <see langword="null"/> or empty.</param>
		/// <param name="displayNameEncoding">An <see cref="Encoding"/> object that describes the encoding to use to encode <paramref name="displayName"/>, if necessary.</param>

		public MailAddress(string address, string displayName, Encoding displayNameEncoding)
		{
			// This constructor always validates: null throws ArgumentNullException, empty throws
			// ArgumentException, and a malformed address throws FormatException.
			if (address == null)
			{
				throw new ArgumentNullException("address");
			}
			if (address == string.Empty)
			{
				throw new ArgumentException(string.Format("The parameter '{0}' cannot be an empty string.", "address"), "address");
			}

			m_DisplayNameEncoding = displayNameEncoding;
			m_DisplayName = displayName;

			Parse(address, displayNameEncoding);
		}

		#endregion
		#region Private Methods

		private void Parse(string address, Encoding displayNameEncoding)
		{
			ParseMailbox(address);
			PrepareHeader(displayNameEncoding);
		}
		private void PrepareHeader(Encoding displayNameEncoding)
		{
			// One pair of surrounding quotes is stripped and the result is trimmed, so "\" Ann \""
			// becomes "Ann".
			if (m_DisplayName != null && m_DisplayName.Length > 0)
			{
				if (m_DisplayName.Length > 1 &&
					m_DisplayName[0] == '\"' &&
					m_DisplayName[m_DisplayName.Length - 1] == '\"')
				{
					m_DisplayName = m_DisplayName.Substring(1, m_DisplayName.Length - 2);
				}

				m_DisplayName = m_DisplayName.Trim();
			}

			// A name that is empty after trimming leaves m_EncodedDisplayName untouched.
			if (m_DisplayName == null || m_DisplayName.Length == 0)
			{
				return;
			}

			// A pure-ASCII name with no requested encoding goes into the header verbatim. A
			// requested encoding forces encoding even for an ASCII name.
			if (WordEncoder.IsAscii(m_DisplayName, false) && m_DisplayNameEncoding == null)
			{
				m_EncodedDisplayName = m_DisplayName;
				return;
			}

			// Non-ASCII names default to UTF-8.
			if (m_DisplayNameEncoding == null)
			{
				m_DisplayNameEncoding = Encoding.GetEncoding("utf-8");
			}

			m_EncodedDisplayName = WordEncoder.QuotedPrintableEncode(m_DisplayName, m_DisplayNameEncoding, WordEncoder.GetMimeCharset(m_DisplayNameEncoding));

			var builder = new StringBuilder();
			var position = 0;

			AddressTokenizer.ParseWords(
				m_EncodedDisplayName,
				ref position,
				builder,
				true);

			m_EncodedDisplayName = builder.ToString();
		}

		#endregion
		#region Public Properties

		/// <summary>
		/// <para>Gets the display name associated with the <see cref="MailAddress"/>.</para>
		/// <para>If an <see cref="Encoding"/> object was used to create this instance, this property returns the decoded display name.</para>
		/// </summary>

		public string DisplayName
		{
			get
			{
				// The name is decoded lazily and then cached, for instances built from an encoded
				// name only. This getter never returns null.
				if (m_DisplayName == null)
				{
					if (m_EncodedDisplayName != null && m_EncodedDisplayName.Length > 0)
					{
						m_DisplayName = WordEncoder.QuotedPrintableDecode(m_EncodedDisplayName);
					}
					else
					{
						m_DisplayName = string.Empty;
					}
				}

				return m_DisplayName;
			}
		}

		/// <summary>
		/// Gets the user information from the e-mail address.
		/// </summary>

		public string User => m_User;

		/// <summary>
		/// Gets the host portion of the e-mail address.
		/// </summary>

		public string Host => m_Host;

		/// <summary>
		/// Gets the e-mail address specified when this instance was created.
		/// </summary>

		public string Address
		{
			get
			{
				// m_Address is null only when it was never set, as after the internal constructor.
				// It is then rebuilt from User and Host, and stays null if either is missing.
				if (m_Address == null)
				{
					this.PrepareAddress();
				}

				return m_Address;
			}
		}

		#endregion
		#region Internals

		internal string SmtpAddress
		{
			get
			{
				// This wraps Address in angle brackets, giving <user@host>.
				var builder = new StringBuilder();

				builder.Append('<');
				builder.Append(Address);
				builder.Append('>');

				return builder.ToString();
			}
		}

		internal string GetDisplayAndAddress()
		{
			// m_EncodedAddress is shared with ToString. Whichever of the two runs first stores its
			// form, and the other returns that cached string.
			if (this.m_EncodedAddress == null)
			{
				if (m_EncodedDisplayName != null && m_EncodedDisplayName != string.Empty)
				{
					var builder = new StringBuilder();

					try
					{
						AddressTokenizer.EncodeAddress(m_EncodedDisplayName, builder);
					}
					catch
					{
						// If the stored encoded name cannot be written, the display name is
						// re-encoded as quoted-printable and written again. A failure on this
						// second attempt propagates.
						builder = new StringBuilder();

						m_EncodedDisplayName = WordEncoder.QuotedPrintableEncode(
							m_DisplayName,
							m_DisplayNameEncoding,
							WordEncoder.GetMimeCharset(m_DisplayNameEncoding));

						AddressTokenizer.EncodeAddress(m_EncodedDisplayName, builder);
					}

					builder.Append(" <");
					builder.Append(Address);
					builder.Append('>');

					m_EncodedAddress = builder.ToString();
				}
				else
				{
					m_EncodedAddress = Address;
				}
			}

			return m_EncodedAddress;
		}

		#endregion
		#region '::-Overidden'

		/// <summary>
		/// <para>Returns a representation of the <see cref="MailAddress"/>.</para>
		/// <para>If an <see cref="Encoding"/> object was used to create this instance, the display name returned is the decoded display name.</para>
		/// </summary>
		/// <returns>A <see cref="String"/> that contains a valid e-mail address.</returns>

		public override string ToString()
		{
			if (m_EncodedAddress == null)
			{
				// The decoded display name is quoted, giving "Ann" <user@host>. Without a name the
				// bare address is returned.
				if (m_EncodedDisplayName != null && m_EncodedDisplayName != string.Empty)
				{
					var builder = new StringBuilder();

					builder.Append('"');
					builder.Append(DisplayName);
					builder.Append("\" <");
					builder.Append(Address);
					builder.Append('>');

					m_EncodedAddress = builder.ToString();
				}
				else
				{
					m_EncodedAddress = Address;
				}
			}

			return m_EncodedAddress;
		}

		/// <summary>
		/// Determines whether the specified <see cref="Object"/> is equal to the current <see cref="MailAddress"/>.
		/// </summary>
		/// <param name="value">The <see cref="Object"/> to compare to the current <see cref="MailAddress"/>.</param>
		/// <returns><see langword="true"/> if the specified <see cref="Object"/> is equal to the current <see cref="MailAddress"/>; otherwise, <see langword="false"/>.</returns>

		public override bool Equals(object value)
		{
			// Equality compares ToString output case-insensitively, so the display name counts,
			// and a plain string with matching text also compares equal.
			if (value == null) return false;

			return
				this.ToString().Equals(value.ToString(), StringComparison.InvariantCultureIgnoreCase);
		}

		public override int GetHashCode()
		{
			// This uses the same comparer as Equals, so values that compare equal hash alike.
			return StringComparer.InvariantCultureIgnoreCase.GetHashCode(ToString());
		}

		#endregion
		#region Public Operators

		/// <summary>
		/// Converts the specified e-mail address <see cref="String"/> to a <see cref="MailAddress"/>.
		/// </summary>
		/// <param name="address">A <see cref="String"/> containing an e-mail address.</param>
		/// <returns>Returns a <see cref="MailAddress"/> object with the specified <paramref name="address"/>.</returns>

		public static implicit operator MailAddress(string address)
		{
			// Null and empty input both throw ArgumentNullException.
			if (address == null || address.Length < 1)
			{
				throw new ArgumentNullException("address");
			}

			return new MailAddress(address);
		}

		/// <summary>
		/// Converts the first e-mail address in the specified <see cref="MailAddressCollection"/> to a <see cref="MailAddress"/>.
		/// </summary>
		/// <param name="addresses">A <see cref="MailAddressCollection"/> containing an array of e-mail addresses.</param>
		/// <returns>Returns the first <see cref="MailAddress"/> object in <paramref name="addresses"/>.</returns>

		public static implicit operator MailAddress(MailAddressCollection addresses)
		{
			// An empty collection throws ArgumentNullException. The first element is returned as a
			// duplicate, so changes to it do not reach the collection.
			if (addresses == null || addresses.Count < 1)
			{
				throw new ArgumentNullException("addresses");
			}

			return addresses[0].Duplicate();
		}

		#endregion
		#region Private Methods

		private void ParseAddress(string address)
		{
			if (address == null)
			{
				return;
			}

			// The address splits at the first '@': "a@b@c" gives User "a" and Host "b@c". Without
			// an '@', User and Host keep their earlier values.
			var pos = address.IndexOf('@');

			if (pos > -1)
			{
				m_User = address.Substring(0, pos);
				m_Host = address.Substring(pos + 1);
			}
		}

		private void ParseMailbox(string address)
		{
			string displayName = null;

			// A double quote is accepted only as the first character, where it opens a quoted
			// display name; a quote anywhere else throws.
			var position = address.IndexOf('"');

			if (position > 0)
			{
				throw new FormatException("The specified string is not in the form required for an e-mail address.");
			}

			if (position == 0)
			{
				position = address.IndexOf('"', 1);

				if (position < 0)
				{
					throw new FormatException("The specified string is not in the form required for an e-mail address.");
				}

				displayName = address.Substring(1, position - 1);

				// A closing quote with nothing after it throws, because the address part would be
				// empty.
				if (address.Length == position + 1)
				{
					throw new FormatException("The specified string is not in the form required for an e-mail address.");
				}

				address = address.Substring(position + 1);
			}

			if (displayName == null)
			{
				// Without a quoted name, any text before '<' becomes the display name. A '<' at
				// index 0 means there is no name.
				var index = address.IndexOf('<');

				if (index > 0)
				{
					displayName = address.Substring(0, index);
					address = address.Substring(index);
				}
			}

			// A display name passed to the constructor takes precedence over one parsed from the
			// string.
			if (m_DisplayName == null)
			{
				m_DisplayName = displayName;
			}

			position = 0;
			// ReadAddress also overwrites m_EncodedDisplayName through its out parameter.
			// PrepareHeader runs afterwards and may replace it.
			address = AddressTokenizer.ReadAddress(address, ref position, out m_EncodedDisplayName);

			ParseAddress(address);
		}
		private void PrepareAddress()
		{
			// Address is built only when both parts are known.
			if (m_Host != null && m_User != null)
			{
				var builder = new StringBuilder();

				AddressTokenizer.EncodeAddress(this.User, builder);

				builder.Append('@');

				AddressTokenizer.EncodeDomain(this.Host, builder);

				m_Address = builder.ToString();
			}
		}

		#endregion
		#region Address Members

		private string m_EncodedDisplayName;
		private string m_EncodedAddress;
		private string m_DisplayName;
		private string m_User;
		private string m_Host;

		#endregion
	}
}
