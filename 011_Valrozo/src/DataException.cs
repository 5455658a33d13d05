using System;

internal class DataException : ChartStateException {
	// Constructors
	public DataException() { }

	public DataException(String message) { }

	public DataException(String message, Exception innerException): base("", innerException) { }
}
