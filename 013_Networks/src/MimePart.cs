/*
 * Represents a container entity whose children are read lazily from its content bytes by an
 * ExpressionParser. FindNextPart and ReadNextPart pull one child per parse step and attach it, and
 * allPartsRead marks when no more children will come. FromText loads text into a new parser and
 * parses everything at once. WriteTo either copies the stored lines back or parses fully and
 * writes each child. Assigning Content discards parsed state so that the next read parses again.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Text;
using Valrozo.Networks.Mime;

class MimePart: MimeEntity,IEnumerable<IMimeItem>
{
	/// <summary>
	/// Once true, FindNextPart and ReadNextPart return null at once; ResetState and a non-null
	/// Content clear it.
	/// </summary>
	bool allPartsRead;
	ExpressionParser parser;
	/// <summary>
	/// Set only by FromText and cleared at the end of ParseAll; while it is true, each new child
	/// and its header go through MimeMultipart.a.
	/// </summary>
	bool createdFromText;
	internal MimePart(string name): this(name,MimeEntity.a(name,true))
	{
		Type partType=MimeEntity.a(s());
		// Rejects the context unless its integer value is zero or it maps to MimePart.
		if((int)s()!=0&&partType!=typeof(MimePart))
		{
			throw new ArgumentException();
		}
	}
	internal MimePart(string name,MimeContext context): base(name,context)
	{
	}
	internal override void ResetState(ByteSegment2 segment)
	{
		base.ResetState(segment);
		allPartsRead=false;
	}
	internal override void ParseRange(int maxCount,int limit)
	{
		if(parser==null)
		{
			parser=new ExpressionParser();
		}
		if(!parser.IsLoaded())
		{
			parser.Load(y(),false,false);
		}
		// The loop allows maxCount+1 parse steps, so maxCount 0 still tries one. It returns and
		// resets the parser at ParseResult.d, and otherwise throws once a step's start passes
		// limit or the steps run out.
		for(int count=0;count<=maxCount;count++)
		{
			ByteSegment start=default(ByteSegment);
			ByteSegment end=default(ByteSegment);
			if(parser.Parse(ref start,ref end)==ParseResult.d)
			{
				parser.Reset();
				return;
			}
			if(start.b()>limit)
			{
				throw new MimeException("Unknown parser error.");
			}
		}
		throw new MimeException("Unknown parser error.");
	}
	internal sealed override IMimeNode Clone()
	{
		MimePart clone=new MimePart(v(),s());
		((IMimeNode)this).a((object)clone);
		return clone;
	}
	internal sealed override void CopyTo(object destination)
	{
		if(destination==null)
		{
			throw new ArgumentNullException("destination");
		}
		if(destination==this)
		{
			return;
		}
		MimePart target=destination as MimePart;
		if(target==null)
		{
			throw new ArgumentException();
		}
		base.CopyTo(destination);
		target.allPartsRead=allPartsRead;
		// The copy gets its own parser built over its own content, or none if this part never
		// created one.
		target.parser=((parser!=null)?(new ExpressionParser(target.y(),parser)):(null));
	}
	internal MimeEnumerator<IMimeItem> CreateEnumerator()
	{
		return new MimeEnumerator<IMimeItem>(this);
	}
	void ParseAll()
	{
		// Relies on FindNextPart setting allPartsRead when the parser yields no further child.
		while(!allPartsRead)
		{
			FindNextPart();
		}
		z();
		createdFromText=false;
	}
	internal static MimePart FromText(string name,string text,MimeParseOptions options)
	{
		MimePart part=new MimePart(name);
		// Null or empty text returns a part with no parser and nothing parsed.
		if(string.IsNullOrEmpty(text))
		{
			return part;
		}
		byte[] data=Encoding.UTF8.GetBytes(text);
		part.parser=new ExpressionParser();
		// Bit 1 of options becomes the first Load flag and bit 2 becomes the second.
		part.parser.Load(new ByteSegment(data,0,data.Length),((int)options&1)!=0,((int)options&2)!=0);
		part.createdFromText=true;
		part.ParseAll();
		return part;
	}
	internal override IMimeNode FindNextPart()
	{
		if(allPartsRead)
		{
			return null;
		}
		IMimeNode lastChild=an();
		IMimeNode next;
		if(lastChild is MimeLeaf)
		{
			while(lastChild.g()!=null)
			{
			}
			next=lastChild.ao();
		}
		else
		{
			next=ReadNextPart(false);
		}
		allPartsRead=next==null;
		return next;
	}
	internal IMimeNode ReadNextPart(bool discard)
	{
		if(allPartsRead)
		{
			return null;
		}
		if(parser==null)
		{
			parser=new ExpressionParser();
		}
		if(!parser.IsLoaded())
		{
			parser.Load(y(),false,false);
		}
		ByteSegment header=default(ByteSegment);
		ByteSegment body=default(ByteSegment);
		// ParseResult.b attaches a leaf and d ends parsing. c attaches the multipart under the
		// last child, and any other result attaches it directly.
		ParseResult result=parser.Parse(ref header,ref body);
		if(result==ParseResult.b)
		{
			MimeLeaf leaf=new MimeLeaf(ref header);
			if(createdFromText)
			{
				MimeMultipart.a((IMimeItem)leaf,header);
			}
			d((IMimeNode)leaf,an());
			while(leaf.g()!=null)
			{
			}
			// With discard the child is still attached but not returned.
			if(discard)
			{
				return null;
			}
			return leaf;
		}
		if(result==ParseResult.d)
		{
			return null;
		}
		MimeMultipart multipart=new MimeMultipart(ref body,ref header);
		if(createdFromText)
		{
			MimeMultipart.a((IMimeItem)multipart,header);
		}
		if(result==ParseResult.c)
		{
			IMimeNode lastChild=an();
			lastChild.d((IMimeNode)multipart,lastChild.an());
			return multipart;
		}
		d((IMimeNode)multipart,an());
		if(discard)
		{
			return null;
		}
		return multipart;
	}
	internal override void MarkDirty()
	{
		allPartsRead=true;
	}
	IEnumerator<IMimeItem> IEnumerable<IMimeItem>.GetEnumerator()
	{
		return new MimeEnumerator<IMimeItem>(this);
	}
	IEnumerator IEnumerable.GetEnumerator()
	{
		return new MimeEnumerator<IMimeItem>(this);
	}
	internal override bool TryGetText(out string text)
	{
		text=null;
		return false;
	}
	internal override IMimeNode ReplaceChild(IMimeNode newChild,IMimeNode oldChild)
	{
		if(!(newChild is MimeMultipart)&&!(newChild is MimeLeaf))
		{
			throw new ArgumentException();
		}
		// After the type check, oldChild is returned and nothing is replaced.
		return oldChild;
	}
	internal override long WriteTo(Stream stream,MimeEncodingOptions options,MimeWriteContext context,ref byte[] buffer,ref int column)
	{
		column=0;
		long written=MimeEntity.a(stream,v(),ref buffer);
		column+=(int)written;
		if(!t()&&an()==null)
		{
			bool needsParse=false;
			// Stored lines are written back unchanged unless a later line starts with a byte
			// CharClasses.c rejects, or a line plus the name exceeds 998 bytes.
			for(int index=0;index<y().c();index++)
			{
				ByteSegment content=y();
				ByteSegment2 line=content.a(index);
				int offset;
				int length;
				byte[] data=line.a(out offset,out length);
				if(index>0&&!CharClasses.c(data[offset]))
				{
					needsParse=true;
					break;
				}
				if(length+v().Length>998)
				{
					needsParse=true;
					break;
				}
			}
			if(!needsParse)
			{
				return written+MimeEntity.a(y(),stream);
			}
		}
		if(!allPartsRead)
		{
			ParseAll();
		}
		int count=0;
		for(IMimeNode child=ai();child!=null;child=child.am())
		{
			// A separator goes before every child after the first, so three children get two
			// separators.
			if(++count>1)
			{
				stream.Write(ByteSegment2.k,0,ByteSegment2.k.Length);
				written+=ByteSegment2.k.Length;
				column+=ByteSegment2.k.Length;
			}
			written+=child.a(stream,options,context,ref buffer,ref column);
		}
		stream.Write(ByteSegment2.aql,0,ByteSegment2.aql.Length);
		return written+ByteSegment2.aql.Length;
	}
	internal override byte[] Content
	{
		get
		{
			return null;
		}
		set
		{
			// Holding allPartsRead true blocks parsing while the old state is cleared. Only
			// non-null content is made parseable again.
			allPartsRead=true;
			ar();
			if(parser!=null)
			{
				parser.Reset();
			}
			base.Content=value;
			if(value!=null)
			{
				allPartsRead=false;
			}
		}
	}
	internal sealed override string Label
	{
		get
		{
			return null;
		}
		set
		{
			throw new NotSupportedException();
		}
	}
}
