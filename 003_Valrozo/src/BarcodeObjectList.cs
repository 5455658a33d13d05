/*
 * Typed list of BarcodeObject that adds only constructors and a GetObjectData method with an empty
 * body.
 */
using Valrozo.Barcodes;
using System.Collections.Generic;
using System.Runtime.Serialization;

internal class BarcodeObjectList : List<BarcodeObject>
{
	// Methods
	public BarcodeObjectList()
	{
	}

	public BarcodeObjectList(int capacity)
		: base(capacity)
	{
	}

	public void GetObjectData(SerializationInfo info, StreamingContext context)
	{
	}
}
