/*
 * Holds one tagged value and converts it to and from a BlockRecord.TypedValue. Read maps the
 * source's ValueKind to an ItemStatus member, stores only the payload field for that kind and then
 * the subtype; Write reverses this onto a target. Fields outside the current kind keep whatever
 * they held before.
 */
using System;

internal class TypedValue : Serializable2
{
	private ItemStatus kind;
	private double number;
	private byte level;
	private bool enabled;
	private Message2 body;
	private string text;

	/// <summary>
	/// The argument is ignored; MemberwiseClone makes a shallow copy, so the clone shares the same
	/// body and text references.
	/// </summary>
	internal TypedValue Copy(object obj)
	{
		return (TypedValue)this.MemberwiseClone();
	}

	internal void Read(BlockRecord.TypedValue source)
	{
		switch (source.GetKind())
		{
		case BlockRecord.TypedValue.ValueKind.Empty:
			this.kind = ItemStatus.a;
			break;
		// Integers are stored as doubles under ItemStatus.b, so Write sends them back as Double
		// and the Integer kind is not restored on a round trip.
		case BlockRecord.TypedValue.ValueKind.Integer:
			this.kind = ItemStatus.b;
			this.number = FloatingValue.DecodeDouble(source.GetInt());
			break;
		case BlockRecord.TypedValue.ValueKind.Double:
			this.kind = ItemStatus.b;
			this.number = source.GetDouble();
			break;
		case BlockRecord.TypedValue.ValueKind.Bytes:
			this.kind = ItemStatus.c;
			this.text = source.GetText();
			break;
		case BlockRecord.TypedValue.ValueKind.Boolean:
			// One Boolean ValueKind yields two states: a bool flag under ItemStatus.d or a byte
			// under ItemStatus.e; Write sends both back as Boolean.
			if (source.IsBoolKind())
			{
				this.kind = ItemStatus.d;
				this.enabled = source.HasBoolFlag();
			}
			else
			{
				this.kind = ItemStatus.e;
				this.level = source.GetByteFlag();
			}
			break;
		case BlockRecord.TypedValue.ValueKind.Reserved:
			this.kind = ItemStatus.f;
			break;
		case BlockRecord.TypedValue.ValueKind.Unknown:
			this.kind = ItemStatus.g;
			break;
		// Throws before any field is assigned, so the object stays unchanged.
		default:
			throw new ArgumentOutOfRangeException(Module.Decode("", 8));
		}
		// The subtype is copied for every kind, including Empty.
		this.body = (Message2)source.GetSubtype();
	}

	internal void Write(BlockRecord.TypedValue target)
	{
		switch (this.kind)
		{
		case ItemStatus.a:
			target.SetKind(BlockRecord.TypedValue.ValueKind.Empty);
			break;
		case ItemStatus.b:
			target.SetKind(BlockRecord.TypedValue.ValueKind.Double);
			target.SetDouble(this.number);
			break;
		case ItemStatus.c:
			target.SetKind(BlockRecord.TypedValue.ValueKind.Bytes);
			target.SetText(this.text);
			break;
		case ItemStatus.d:
			target.SetKind(BlockRecord.TypedValue.ValueKind.Boolean);
			target.SetBoolFlag(this.enabled);
			break;
		case ItemStatus.e:
			target.SetKind(BlockRecord.TypedValue.ValueKind.Boolean);
			target.SetByteFlag(this.level);
			break;
		case ItemStatus.f:
			target.SetKind(BlockRecord.TypedValue.ValueKind.Reserved);
			break;
		case ItemStatus.g:
			target.SetKind(BlockRecord.TypedValue.ValueKind.Unknown);
			break;
		// Reached by a Kind set through the property to a value outside a to g; the target is then
		// left untouched.
		default:
			throw new ArgumentOutOfRangeException(Module.Decode("", 9));
		}
		target.SetSubtype((BlockRecord.TypedValue.ValueSubtype)this.body);
	}

	internal bool IsEnabled
	{
		get { return this.enabled; }
		set { this.enabled = value; }
	}

	internal Message2 Body
	{
		get { return this.body; }
		set { this.body = value; }
	}

	internal ItemStatus Kind
	{
		get { return this.kind; }
		set { this.kind = value; }
	}

	internal double Number
	{
		get { return this.number; }
		set { this.number = value; }
	}

	internal byte Level
	{
		get { return this.level; }
		set { this.level = value; }
	}

	internal string Text
	{
		get { return this.text; }
		set { this.text = value; }
	}
}
