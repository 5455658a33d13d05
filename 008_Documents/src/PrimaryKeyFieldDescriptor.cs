/*
 * Field descriptor whose constructor marks it as a primary key after the base constructor stores
 * the other values.
 */
using System;

internal class PrimaryKeyFieldDescriptor: FieldDescriptor
{
	public PrimaryKeyFieldDescriptor(string name, string label, int? length, Type valueType, NotifyEventHandler converter, ComputeDelegate validator): base(name, label, length, valueType, converter, validator)
	{
		base.SetIsPrimaryKey(true);
	}
}
