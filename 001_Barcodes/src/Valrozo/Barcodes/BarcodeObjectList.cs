/*
 * A List of BarcodeObject with the two base constructors and a GetObjectData that reads nothing.
 */
using System.Collections.Generic;
using System.Runtime.Serialization;

namespace Valrozo.Barcodes;


internal class BarcodeObjectList : List<BarcodeObject>
{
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
