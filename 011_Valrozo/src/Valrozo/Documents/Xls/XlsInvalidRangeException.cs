namespace Valrozo.Documents.Xls {
	using System;

	/// <summary>
	/// Gets the error type thrown when range is not valid.
	/// </summary>
	[Serializable]
    public class XlsInvalidRangeException : XlsException {
    	/// <summary>
    	/// Initializes a new instance of the <see cref="XlsInvalidRangeException"/> class.
    	/// </summary>
        public XlsInvalidRangeException() {
        }

    	/// <summary>
    	/// Initializes a new instance of the <see cref="XlsInvalidRangeException"/> class.
    	/// </summary>
		/// <param name="message">The error message of the exception.</param>
        public XlsInvalidRangeException(string message) : base(message) {
        }

    	/// <summary>
    	/// Initializes a new instance of the <see cref="XlsInvalidRangeException"/> class.
    	/// </summary>
		/// <param name="message">The error message of the exception.</param>
		/// <param name="innerException">The inner exception.</param>
        public XlsInvalidRangeException(string message, Exception innerException) : base(message, innerException) {
        }
    }
}
