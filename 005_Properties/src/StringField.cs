/*
 * A required field that stores the text it reads unchanged, with no parsing. TypedFieldBase does
 * the loading and saving.
 */
using System;

[Serializable]
internal class StringField : TypedFieldBase
{
	internal StringField(string name, string uri, ItemKind kind) : base(name, uri, kind)
	{
	}

	internal override object ParseValue(string text)
	{
		return text;
	}

	internal override bool IsRequired()
	{
		return true;
	}
}
