/*
 * Holds a labelled entity that accepts no child replacement; a clone is built from the same name
 * and context, then filled by copying this part.
 */
using System;

class MimeTextPart: MimeEntity
{
	internal MimeTextPart(string name,MimeContext context): base(name,context)
	{
	}
	internal MimeTextPart(string name,string label): this(name,MimeEntity.a(name,true))
	{
		Label=label;
	}
	internal sealed override IMimeNode Clone()
	{
		MimeTextPart clone=new MimeTextPart(v(),s());
		((IMimeNode)this).a((object)clone);
		return clone;
	}
	internal sealed override void CopyTo(object destination)
	{
		base.CopyTo(destination);
	}
	internal override IMimeNode ReplaceChild(IMimeNode newChild,IMimeNode oldChild)
	{
		throw new NotSupportedException();
	}
	internal sealed override string Label
	{
		get
		{
			return base.Label;
		}
		set
		{
			base.Label=value;
		}
	}
}
