using System;

namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// Represents a hyperlink.
	/// </summary>
	public class XlsHyperlink
	{
		private Hyperlink m_hyperlink;

		internal Hyperlink GetInnerHyperlink()
		{
			return m_hyperlink;
		}

		internal
		XlsHyperlink(
			Hyperlink hyperlink)
		{
			m_hyperlink = hyperlink;
		}

		/// <summary>
		/// Gets or sets the absolute address.
		/// </summary>
		public string Address
		{
			get
			{
				return m_hyperlink.Target;
			}
			set
			{
				m_hyperlink.Target = value;
			}
		}
		/// <summary>
		/// Gets or sets the tooltip of the hyperlink.
		/// </summary>
		public string ScreenTip
		{
			get
			{
				return m_hyperlink.Address;
			}
			set
			{
				m_hyperlink.Address = value;
			}
		}
		/// <summary>
		/// Gets or sets the text is displayed in cell.
		/// </summary>
		public string TextToDisplay
		{
			get
			{
				return m_hyperlink.Location;
			}
			set
			{
				m_hyperlink.Location = value;
			}
		}
		/// <summary>
		/// Gets or sets the type of the hyperlink.
		/// </summary>
		public XlsHyperLinkType Type
		{
			get
			{
				return (XlsHyperLinkType)m_hyperlink.LinkType;
			}
			set
			{
				m_hyperlink.LinkType = (AlignmentKind2)value;
			}
		}
	}
}
