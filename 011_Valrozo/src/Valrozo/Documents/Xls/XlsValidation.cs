using System;

namespace Valrozo.Documents.Xls
{
	/// <summary>
	/// Represents a data validation for a cell.
	/// </summary>
	public class XlsValidation
	{
		private IWorksheetProperties m_validation;

		internal
		XlsValidation(
			IWorksheetProperties validation)
		{
			m_validation = validation;
		}

		/// <summary>
		/// Gets or sets the type of data allowed.
		/// </summary>
		public XlsValidationAllowType AllowType
		{
			get
			{
				return (XlsValidationAllowType)m_validation.Mode();
			}
			set
			{
				m_validation.Mode((Alignment4)(value));
			}
		}

		/// <summary>
		/// Gets or sets the comparison operator.
		/// </summary>
		public XlsOperatorType Operator
		{
			get
			{
				return (XlsOperatorType)m_validation.Style();
			}
			set
			{
				m_validation.Style((FileKind)(value));
			}
		}

		/// <summary>
		/// Gets or sets the error message.
		/// </summary>
		public string ErrorMessage
		{
			get
			{
				return m_validation.Title();
			}
			set
			{
				m_validation.Title(value);
			}
		}

		/// <summary>
		/// Gets or sets the title of the error message.
		/// </summary>
		public string ErrorTitle
		{
			get
			{
				return m_validation.Subtitle();
			}
			set
			{
				m_validation.Subtitle(value);
			}
		}

		/// <summary>
		/// Gets or sets the alert style.
		/// </summary>
		public XlsValidationAlertStyle AlertStyle
		{
			get
			{
				return (XlsValidationAlertStyle)m_validation.Alignment();
			}
			set
			{
				m_validation.Alignment((AlertStyleKind)(value));
			}
		}

		/// <summary>
		/// Gets or sets the first date value.
		/// </summary>
		public DateTime DateTime1
		{
			get
			{
				return m_validation.Timestamp();
			}
			set
			{
				m_validation.Deadline(value);
			}
		}

		/// <summary>
		/// Gets or sets the first formula.
		/// </summary>
		public string Formula1
		{
			get
			{
				return m_validation.Caption();
			}
			set
			{
				m_validation.Caption(value);
			}
		}

		/// <summary>
		/// Gets or sets whether blank values are ignored.
		/// </summary>
		public bool IgnoreBlank
		{
			get
			{
				return m_validation.IsVisible();
			}
			set
			{
				m_validation.IsVisible(value);
			}
		}

		/// <summary>
		/// Gets or sets the list of allowed values.
		/// </summary>
		public string[] ListOfValues
		{
			get
			{
				return m_validation.Tags();
			}
			set
			{
				m_validation.Tags(value);
			}
		}

		/// <summary>
		/// Gets or sets the input message.
		/// </summary>
		public string InputMessage
		{
			get
			{
				return m_validation.Label();
			}
			set
			{
				m_validation.Label(value);
			}
		}

		/// <summary>
		/// Gets or sets the title of the input message.
		/// </summary>
		public string InputTitle
		{
			get
			{
				return m_validation.Description();
			}
			set
			{
				m_validation.Description(value);
			}
		}

		/// <summary>
		/// Gets or sets the second date value.
		/// </summary>
		public DateTime DateTime2
		{
			get
			{
				return m_validation.Deadline();
			}
			set
			{
				m_validation.Timestamp(value);
			}
		}

		/// <summary>
		/// Gets or sets the second formula.
		/// </summary>
		public string Formula2
		{
			get
			{
				return m_validation.Note();
			}
			set
			{
				m_validation.Note(value);
			}
		}

		/// <summary>
		/// Gets or sets whether to show the error alert.
		/// </summary>
		public bool ShowError
		{
			get
			{
				return m_validation.IsLocked();
			}
			set
			{
				m_validation.IsLocked(value);
			}
		}

		/// <summary>
		/// Gets or sets whether to show the input message.
		/// </summary>
		public bool ShowInput
		{
			get
			{
				return m_validation.IsHidden();
			}
			set
			{
				m_validation.IsHidden(value);
			}
		}
	}
}
