/*
 * An abstract barcode reference that holds an optional URI passed to its constructor. FieldUri
 * returns the fixed text "FieldURI" rather than this stored value.
 */
using System;

[Serializable]
public abstract class FieldUriBase : BarcodeReference
{
	internal string Uri()
	{
		return this.uri;
	}

	internal override string FieldUri()
	{
		return "FieldURI";
	}

	internal FieldUriBase()
	{
	}

	internal FieldUriBase(string uri)
	{
		this.uri = uri;
	}

	private string uri;
}
