/*
 * An exception derived from ChartStateException, whose constructors each pass their arguments to
 * the base.
 */
using System;

internal class DataException : ChartStateException {
	// Constructors
	public DataException() { }

	public DataException(String message) : base(message) { }

	public DataException(String message, Exception innerException): base(message, innerException) { }
}
