using System;

namespace Valrozo.Documents.Pdf
{
	/// <summary>
	/// Represents blend specification for composite linear shading.
	/// </summary>
	public sealed class PdfBlend
	{
		private BlendState m_impl;

		/// <summary>
		/// Gives shading code inside the library access to the underlying blend state.
		/// </summary>
		internal BlendState GetState()
		{
			return m_impl;
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PdfBlend"/> class.
		/// </summary>
		public PdfBlend()
		{
			m_impl = new BlendState();
		}

		/// <summary>
		/// Initializes a new instance of the <see cref="PdfBlend"/> class.
		/// </summary>
		/// <param name="count">The blend coefficients count.</param>
		public PdfBlend(int count)
		{
			// Sets up the state for the given number of blend coefficients.
			m_impl = new BlendState(count);
		}

		/// <summary>
		/// Gets or sets the coefficients for the blend.
		/// </summary>
		public float[] Factors
		{
			get {return m_impl.Factors;}
			set 
			{
				// Null is rejected. The array is handed to the blend state as it is.
				if (value == null)
					throw new ArgumentNullException("Factors");
				m_impl.Factors = value;
			}
		}

		/// <summary>
		/// Gets or sets the positions of coefficients.
		/// </summary>
		public float[] Positions
		{
			get {return m_impl.Positions;}
			set 
			{
				// Null is rejected, as for Factors.
				if (value == null)
					throw new ArgumentNullException("Positions");
				m_impl.Positions = value;
			}
		}
	}
}
