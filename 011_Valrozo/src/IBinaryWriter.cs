/// <summary>
/// A writer with two Write overloads, one taking a record reader and one taking an int.
/// </summary>
internal interface IBinaryWriter
{
	void Write(AttributeList.RecordReader reader);
	void Write(int value);
}
