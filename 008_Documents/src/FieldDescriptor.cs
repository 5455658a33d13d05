/*
 * Describes one field of a spreadsheet format by holding its name, a display label, value type,
 * optional length, category, limit and precision, a primary-key flag, and converter and validator
 * delegates. Each constructor fills a different subset of these through the setters. Any value a
 * constructor omits stays at its default: null for the nullable ones and false for the flag.
 * Getters are public and setters protected, so after construction only this class and its
 * subclasses can change a value.
 */
using System;
using System.Diagnostics;
namespace Valrozo.Documents.Spreadsheets.Formats {

[DebuggerDisplay("Field = {FieldName}, Type = {FieldType}")]
internal class FieldDescriptor
{
	private string name;
	private string label;
	private Index4? category;
	private ErrorCode? limit;
	private int? length;
	private FunctionId2? precision;
	private bool isPrimaryKey;
	private Type valueType;
	private NotifyEventHandler converter;
	private ComputeDelegate validator;
	/// <summary>
	/// Category, limit and precision stay null and the primary-key flag stays false, because this
	/// overload never calls their setters.
	/// </summary>
	public FieldDescriptor(string name, string label, int? length, Type valueType, NotifyEventHandler converter, ComputeDelegate validator)
	{
		this.SetName(name);
		this.SetLabel(label);
		this.SetLength(length);
		this.SetValueType(valueType);
		this.SetConverter(converter);
		this.SetValidator(validator);
	}
	/// <summary>
	/// Passes the name twice, so the label equals the name; for example a name of "Qty" also gives
	/// a label of "Qty".
	/// </summary>
	public FieldDescriptor(string name, int? length, Type valueType, NotifyEventHandler converter, ComputeDelegate validator): this(name, name, length, valueType, converter, validator)
	{
	}
	/// <summary>
	/// Precision stays null and the primary-key flag false here.
	/// </summary>
	public FieldDescriptor(string name, string label, int? length, Type valueType, Index4? category, ErrorCode? limit, NotifyEventHandler converter, ComputeDelegate validator)
	{
		this.SetName(name);
		this.SetLabel(label);
		this.SetLength(length);
		this.SetValueType(valueType);
		this.SetCategory(category);
		this.SetLimit(limit);
		this.SetConverter(converter);
		this.SetValidator(validator);
	}
	public FieldDescriptor(string name, int? length, Type valueType, Index4? category, ErrorCode? limit, NotifyEventHandler converter, ComputeDelegate validator): this(name, name, length, valueType, category, limit, converter, validator)
	{
	}
	/// <summary>
	/// Limit and precision stay null and the primary-key flag stays false.
	/// </summary>
	public FieldDescriptor(string name, string label, int? length, Type valueType, Index4? category, NotifyEventHandler converter, ComputeDelegate validator)
	{
		this.SetName(name);
		this.SetLabel(label);
		this.SetLength(length);
		this.SetValueType(valueType);
		this.SetCategory(category);
		this.SetConverter(converter);
		this.SetValidator(validator);
	}
	/// <summary>
	/// Category, limit and precision stay null; PrimaryKeyFieldDescriptor uses a different overload
	/// and sets the flag afterwards.
	/// </summary>
	public FieldDescriptor(string name, string label, int? length, Type valueType, bool isPrimaryKey, NotifyEventHandler converter, ComputeDelegate validator)
	{
		this.SetName(name);
		this.SetLabel(label);
		this.SetLength(length);
		this.SetValueType(valueType);
		this.SetIsPrimaryKey(isPrimaryKey);
		this.SetConverter(converter);
		this.SetValidator(validator);
	}
	/// <summary>
	/// This is the only overload that assigns every stored value.
	/// </summary>
	public FieldDescriptor(string name, string label, int? length, Type valueType, Index4? category, ErrorCode? limit, FunctionId2? precision, bool isPrimaryKey, NotifyEventHandler converter, ComputeDelegate validator)
	{
		this.SetName(name);
		this.SetLabel(label);
		this.SetLength(length);
		this.SetValueType(valueType);
		this.SetCategory(category);
		this.SetLimit(limit);
		this.SetPrecision(precision);
		this.SetIsPrimaryKey(isPrimaryKey);
		this.SetConverter(converter);
		this.SetValidator(validator);
	}
	public string GetName()
	{
		return this.name;
	}
	/// <summary>
	/// None of the setters checks its input, so a null name, label, type or delegate is stored as
	/// given.
	/// </summary>
	protected void SetName(string value)
	{
		this.name = value;
	}
	public string GetLabel()
	{
		return this.label;
	}
	protected void SetLabel(string value)
	{
		this.label = value;
	}
	public Index4? GetCategory()
	{
		return this.category;
	}
	protected void SetCategory(Index4? value)
	{
		this.category = value;
	}
	public ErrorCode? GetLimit()
	{
		return this.limit;
	}
	protected void SetLimit(ErrorCode? value)
	{
		this.limit = value;
	}
	public int? GetLength()
	{
		return this.length;
	}
	/// <summary>
	/// Null means no length was given; no range check is made, so zero or negative values are kept.
	/// </summary>
	protected void SetLength(int? value)
	{
		this.length = value;
	}
	public FunctionId2? GetPrecision()
	{
		return this.precision;
	}
	protected void SetPrecision(FunctionId2? value)
	{
		this.precision = value;
	}
	public bool GetIsPrimaryKey()
	{
		return this.isPrimaryKey;
	}
	protected void SetIsPrimaryKey(bool value)
	{
		this.isPrimaryKey = value;
	}
	public Type GetValueType()
	{
		return this.valueType;
	}
	protected void SetValueType(Type value)
	{
		this.valueType = value;
	}
	public NotifyEventHandler GetConverter()
	{
		return this.converter;
	}
	protected void SetConverter(NotifyEventHandler value)
	{
		this.converter = value;
	}
	public ComputeDelegate GetValidator()
	{
		return this.validator;
	}
	protected void SetValidator(ComputeDelegate value)
	{
		this.validator = value;
	}
}
}
