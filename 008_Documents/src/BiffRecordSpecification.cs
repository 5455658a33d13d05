/*
 * Gives BIFF-style records a shared base: field descriptors that let callers read or write any
 * field by name or by position, plus helpers that parse a record from a byte segment or render it
 * back to bytes. AnnotatedRecord holds the descriptor array. Its reader constructor runs the
 * subclass's ReadBody and records the start offset and the number of bytes consumed.
 * BiffRecordSpecification builds typed and untyped accessors on that array. FrtRecord is a
 * concrete record whose InitializeDefaults installs one getter/setter pair per field. Every
 * accessor needs those descriptors installed first; without them it logs, if logging is on, and
 * throws AnnotationException.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
namespace Valrozo.Documents.Spreadsheets.Formats {

#region Record structures ----------------------------------------------------

/// <summary>
/// Base class of all BIFF record specification class
/// </summary>
[DebuggerDisplay("{DebugString()}")]
internal abstract class BiffRecordSpecification : AnnotatedRecord
{
	#region Fields ------------------------------------------------------------
	/// <summary>
	/// FieldIds 0 and 1 put type and size first. FrtRecord reads, renders and describes them in
	/// that order, and DescribeType prints them as "type,size".
	/// </summary>
	[FieldId(0UL)]
	public BitField RecordType;
	[FieldId(1UL)]
	public BitField RecordSize;

	/// <summary>
	/// Only the short constructor sets this. Records built from a reader or with the parameterless
	/// constructor keep 0 unless a subclass overrides RecordCode.
	/// </summary>
	private short recordCode;
	/// <summary>
	/// Stored exactly as passed to SetTokens or AssignTokens and never read or copied here, so the
	/// caller and the record share the same array.
	/// </summary>
	private ByteSegment[] tokens;

	#endregion

	#region Methods ----------------------------------------------------------
	/// <summary>
	/// Virtual so a subclass can report a fixed code instead of the stored one.
	/// </summary>
	public virtual short RecordCode()
	{
		return this.recordCode;
	}

	private void SetRecordCode(short value)
	{
		this.recordCode = value;
	}

	public ByteSegment[] Tokens()
	{
		return this.tokens;
	}

	public void SetTokens(ByteSegment[] value)
	{
		this.tokens = value;
	}
	#endregion

	#region Constructors -----------------------------------------------------

	public BiffRecordSpecification()
	{
	}

	/// <summary>
	/// Parsing happens inside AnnotatedRecord's reader constructor, which calls the subclass's
	/// ReadBody before this body and any subclass constructor body run.
	/// </summary>
	public BiffRecordSpecification(RecordReader s) : base(s)
	{
	}

	/// <summary>
	/// Only stores the code. Fields and annotations stay unset until a read or InitializeDefaults
	/// fills them.
	/// </summary>
	public BiffRecordSpecification(short typeid)
	{
		this.SetRecordCode(typeid);
	}
	#endregion

	#region Methods ----------------------------------------------------------

	/// <summary>
	/// Gives, for example, "7,12" when both BitFields hold values, and "Unknown,Unknown" if either
	/// one holds none.
	/// </summary>
	public string DescribeType()
	{
		if (RecordType.Value() != null && RecordSize.Value() != null)
		{
			return string.Format("{0},{1}", RecordType.Value().Value, RecordSize.Value().Value);
		}
		return "Unknown,Unknown";
	}

	public virtual void ReadFrom(ByteSegment s)
	{
		// Wraps the single segment in its own reader, so the record reads only that segment's
		// bytes and offset and size are measured on this reader, not on any enclosing stream.
		RecordReader inStream = new RecordReader(new SingleSegmentSource(s));
		base.SetOffset(inStream.GetPosition());
		this.ReadBody(inStream);
		// Size is the bytes ReadBody consumed: start 0 and end 24 give 24.
		this.SetSize(inStream.GetPosition() - this.GetOffset());
	}

	public virtual void WriteTo(RecordWriter writer)
	{
		// The mark is created before Render, so it precedes every byte of this record.
		// WriteSizedRecordAlias receives it together with the record once rendering is done.
		StreamRange mark = writer.CreateMark("");
		this.Render(writer);
		writer.WriteSizedRecordAlias(this, mark);
	}

	public virtual Nullable<T> GetNullableByIndex<T>(int index, string name) where T : struct
	{
		// Guards the direct array index below. Null descriptors, a negative index, or an index at
		// or past Length all fall through to the log-and-throw branch.
		if (this.Annotations() != null && this.Annotations().Length > index && index >= 0)
		{
			FieldDescriptor fieldAnnotate = this.Annotations()[index];

			// The validator is the descriptor's parameterless delegate. In FrtRecord it is the
			// matching Get…Value method, which returns the field object itself.
			object valNew = fieldAnnotate.GetValidator().Invoke();
			// A StoredValue is unwrapped to its raw value before the cast to T; any other object
			// is cast directly.
			StoredValue valOriginal = valNew as StoredValue;
			if (valOriginal != null)
			{
				try
				{
					// Only the unwrapped path is inside the try. A StoredValue holding something
					// other than a T gives an empty Nullable, while a failed direct cast further
					// down propagates to the caller.
					return new Nullable<T>((T)valOriginal.GetValue());
				}
				catch (Exception)
				{
					return default(Nullable<T>);
				}
			}
			return new Nullable<T>((T)valNew);
		}
		else
		{
			if (Logger<OfficeArtLogSource>.IsEnabled())
			{
				// The name appears only in this message and the exception; the lookup itself uses
				// the index alone.
				Logger<OfficeArtLogSource>.Write("BiffRecordSpecification#" + Logger<OfficeArtLogSource>.GetId(this) + "::GetValue<T>(int index, string name) - " +
					string.Format("Cannot find the Annotion: out of index, index:{0},name:{1} ", index, name));
			}
			throw new AnnotationException(string.Format("Cannot find the Annotion: out of index, index:{0},name:{1} ", index, name));
		}
	}

	/// <summary>
	/// Matches names case-insensitively with string.Compare under the current culture and stops at
	/// the first match, so a later descriptor with a duplicate name is never reached.
	/// </summary>
	public virtual Nullable<T> GetNullableByName<T>(string name) where T : struct
	{
		if (this.Annotations() != null)
		{
			FieldDescriptor[] annotates = this.Annotations();
			for (int i = 0; i < annotates.Length; i++)
			{
				if (string.Compare(annotates[i].GetName(), name, true) == 0)
				{
					StoredValue valOriginal = annotates[i].GetValidator().Invoke() as StoredValue;
					if (valOriginal != null)
					{
						// Unlike GetNullableByIndex<T>, this cast has no try, so a value that
						// isn't a T surfaces as InvalidCastException.
						return new Nullable<T>((T)valOriginal.GetValue());
					}
					else
					{
						return new Nullable<T>((T)annotates[i].GetValidator().Invoke());
					}
				}
			}
		}
		// Reached when there are no descriptors or no name matched. The message is built only when
		// the logger is enabled; the exception is thrown either way.
		if (Logger<OfficeArtLogSource>.IsEnabled())
		{
			Logger<OfficeArtLogSource>.Write("BiffRecordSpecification#" + Logger<OfficeArtLogSource>.GetId(this) + "::GetValue<T>(string name) - " +
				string.Format("Cannot find the Annotion by name: name:{0} ", name));
		}
		throw new AnnotationException(string.Format("Cannot find the Annotion by name: name:{0} ", name));
	}

	/// <summary>
	/// Untyped lookup by name with the same first-match, case-insensitive search. It returns the
	/// unwrapped StoredValue content or the raw object, which may be null.
	/// </summary>
	public virtual object GetNullableByName(string name)
	{
		if (this.Annotations() != null)
		{
			FieldDescriptor[] annotates = this.Annotations();
			for (int i = 0; i < annotates.Length; i++)
			{
				if (string.Compare(annotates[i].GetName(), name, true) == 0)
				{
					object valNew = annotates[i].GetValidator().Invoke();
					StoredValue valOriginal = valNew as StoredValue;
					if (valOriginal != null)
					{
						return valOriginal.GetValue();
					}
					return valNew;
				}
			}
		}
		if (Logger<OfficeArtLogSource>.IsEnabled())
		{
			Logger<OfficeArtLogSource>.Write("BiffRecordSpecification#" + Logger<OfficeArtLogSource>.GetId(this) + "::GetValue(string name) - " +
				string.Format("Cannot find the Annotion by name: name:{0} ", name));
		}
		throw new AnnotationException(string.Format("Cannot find the Annotion by name: name:{0} ", name));
	}

	/// <summary>
	/// Untyped twin of GetNullableByIndex&lt;T&gt;. Nothing is cast, so it throws only for missing
	/// descriptors or an out-of-range index, never for a type mismatch.
	/// </summary>
	public virtual object GetNullableByIndex(int index, string name)
	{
		if (this.Annotations() != null)
		{
			if (this.Annotations().Length > index && index >= 0)
			{
				FieldDescriptor fieldAnnotate = this.Annotations()[index];

				object valNew = fieldAnnotate.GetValidator().Invoke();
				StoredValue valOriginal = valNew as StoredValue;
				if (valOriginal != null)
				{
					return valOriginal.GetValue();
				}
				return valNew;
			}
		}
		if (Logger<OfficeArtLogSource>.IsEnabled())
		{
			Logger<OfficeArtLogSource>.Write("BiffRecordSpecification#" + Logger<OfficeArtLogSource>.GetId(this) + "::GetValue(string name) - " +
				string.Format("Cannot find the Annotion: name:{0}, index:{1}", name, index));
		}
		throw new AnnotationException(string.Format("Cannot find the Annotion: name:{0}, index:{1}", name, index));
	}

	/// <summary>
	/// Boxing the Nullable gives the setter either null (no value) or a boxed T, never a boxed
	/// Nullable. Only the first descriptor whose name matches receives it.
	/// </summary>
	public virtual void SetNullableByName<T>(string name, Nullable<T> value) where T : struct
	{
		if (this.Annotations() != null)
		{
			for (int i = 0; i < this.Annotations().Length; i++)
			{
				if (string.Compare(this.Annotations()[i].GetName(), name, true) == 0)
				{
					this.Annotations()[i].GetConverter().Invoke(value);
					return;
				}
			}
		}
		if (Logger<OfficeArtLogSource>.IsEnabled())
		{
			Logger<OfficeArtLogSource>.Write("{0545413E-9A17-45BD-9A95-E939CEF8BBA6}#" + Logger<OfficeArtLogSource>.GetId(this) + "::SetValue<T>(string name) - " +
				string.Format("Cannot find the Annotion by name: name:{0} ", name));
		}
		throw new AnnotationException(string.Format("Cannot find the Annotion by name: name:{0} ", name));
	}

	/// <summary>
	/// Same lookup as SetNullableByName for any T. The value is boxed as it is, so the setter must
	/// accept its runtime type; FrtRecord's setters cast to the field's declared type.
	/// </summary>
	public virtual void SetValueByName<T>(string name, T value)
	{
		if (this.Annotations() != null)
		{
			foreach (FieldDescriptor fieldAnnotate in this.Annotations())
			{
				if (string.Compare(fieldAnnotate.GetName(), name, true) == 0)
				{
					fieldAnnotate.GetConverter().Invoke(value);
					return;
				}
			}
		}

		if (Logger<OfficeArtLogSource>.IsEnabled())
		{
			Logger<OfficeArtLogSource>.Write("{0545413E-9A17-45BD-9A95-E939CEF8BBA6}#" + Logger<OfficeArtLogSource>.GetId(this) + "::SetValue<T>(string name) - " +
				string.Format("Cannot find the Annotion by name: name:{0} ", name));
		}
		throw new AnnotationException(string.Format("Cannot find the Annotion by name: name:{0} ", name));
	}

	/// <summary>
	/// The index alone picks the field. A name that differs from the descriptor's is only logged,
	/// after the value has already been written.
	/// </summary>
	public virtual void SetNullableByIndex<T>(int index, string name, Nullable<T> value) where T : struct
	{
		if (this.Annotations() != null)
		{
			if (this.Annotations().Length > index && index >= 0)
			{
				this.Annotations()[index].GetConverter().Invoke(value);
				if (Logger<OfficeArtLogSource>.IsEnabled() &&
						string.Compare(name, this.Annotations()[index].GetName(), true) != 0)
				{
					Logger<OfficeArtLogSource>.Write("{0545413E-9A17-45BD-9A95-E939CEF8BBA6}#" + Logger<OfficeArtLogSource>.GetId(this) + "::SetValue<T>(int index, string name, Nullable<T> value) - " +
						string.Format("The name of annotion does not match: name:{0}, annotion-name:{1}", name, this.Annotations()[index].GetName()));
				}
				return;
			}
		}

		if (Logger<OfficeArtLogSource>.IsEnabled())
		{
			Logger<OfficeArtLogSource>.Write("{0545413E-9A17-45BD-9A95-E939CEF8BBA6}#" + Logger<OfficeArtLogSource>.GetId(this) + "::SetValue<T>(int index, string name, Nullable<T> value) - " +
				string.Format("Cannot find the Annotion: name:{0}, index:{1}", name, index));
		}
		throw new AnnotationException(string.Format("Cannot find the Annotion: name:{0}, index:{1}", name, index));
	}

	/// <summary>
	/// Non-nullable counterpart of SetNullableByIndex with the same order: write first, then log a
	/// name mismatch if logging is on.
	/// </summary>
	public virtual void SetValueByIndex<T>(int index, string name, T value)
	{
		if (this.Annotations() != null)
		{
			if (this.Annotations().Length > index && index >= 0)
			{
				this.Annotations()[index].GetConverter().Invoke(value);
				if (Logger<OfficeArtLogSource>.IsEnabled() &&
						string.Compare(name, this.Annotations()[index].GetName(), true) != 0)
				{
					Logger<OfficeArtLogSource>.Write("{0545413E-9A17-45BD-9A95-E939CEF8BBA6}#" + Logger<OfficeArtLogSource>.GetId(this) + "::SetValue<T>(int index, string name, Nullable<T> value) - " +
						string.Format("The name of annotion does not match: name:{0}, annotion-name:{1}", name, this.Annotations()[index].GetName()));
				}
				return;
			}
		}

		if (Logger<OfficeArtLogSource>.IsEnabled())
		{
			Logger<OfficeArtLogSource>.Write("{0545413E-9A17-45BD-9A95-E939CEF8BBA6}#" + Logger<OfficeArtLogSource>.GetId(this) + "::SetValue<T>(int index, string name, T value) - " +
				string.Format("Cannot find the Annotion: name:{0}, index:{1}", name, index));
		}
		throw new AnnotationException(string.Format("Cannot find the Annotion: name:{0}, index:{1}", name, index));
	}

	/// <summary>The field at an index, under the spelling some wrappers use (see GetNullableByIndex).</summary>
	public Nullable<T> GetValue<T>(int index, string name) where T : struct
	{
		return this.GetNullableByIndex<T>(index, name);
	}

	public object GetValue(int index, string name)
	{
		return this.GetNullableByIndex(index, name);
	}

	/// <summary>
	/// Both SetValue overloads end in the setter of the descriptor at the given index; the name
	/// only feeds the mismatch log.
	/// </summary>
	public void SetValue<T>(int index, string name, T value)
	{
		this.SetValueByIndex(index, name, value);
	}

	public void SetValue<T>(int index, string name, Nullable<T> value) where T : struct
	{
		this.SetNullableByIndex(index, name, value);
	}

	/// <summary>The field of the name (b) and its setter (a), as DocumentInfo spells them.</summary>
	public Nullable<T> b<T>(string name) where T : struct
	{
		return this.GetNullableByName<T>(name);
	}

	public void a<T>(string name, Nullable<T> value) where T : struct
	{
		this.SetNullableByName(name, value);
	}

	/// <summary>
	/// Same as SetTokens: the reference is stored, not copied.
	/// </summary>
	public void AssignTokens(ByteSegment[] value)
	{
		this.SetTokens(value);
	}

	/// <summary>
	/// Renders through WriteTo into a fresh MemoryStream and returns whatever the writer has put
	/// into that stream by the time WriteTo returns.
	/// </summary>
	public virtual byte[] ToBytes()
	{
		using (MemoryStream ms = new MemoryStream())
		{
			this.WriteTo(new RecordWriter(ms));
			return ms.ToArray();
		}
	}
	#endregion
}

/// <summary>
/// Record that carries field descriptors for access by name or index.
/// </summary>
internal abstract class AnnotatedRecord : SizedRecord
{
	#region Fields ------------------------------------------------------------
	/// <summary>
	/// Null until SetAnnotations is called; FrtRecord calls it in InitializeDefaults. A
	/// descriptor's slot in this array is the index the by-index accessors use.
	/// </summary>
	private FieldDescriptor[] annotates;
	#endregion

	#region Methods -----------------------------------------------------------
	/// <summary>
	/// Returns the live array, so changing an element changes the record's descriptors.
	/// </summary>
	public FieldDescriptor[] Annotations()
	{
		return this.annotates;
	}

	public void SetAnnotations(FieldDescriptor[] value)
	{
		this.annotates = value;
	}
	#endregion

	#region Constructors -------------------------------------------------------

	public AnnotatedRecord()
	{
	}

	/// <summary>
	/// Does not pass the reader to SizedRecord. It records the start position, lets the subclass's
	/// ReadBody consume bytes, and stores the difference as the size.
	/// </summary>
	public AnnotatedRecord(RecordReader s)
	{
		this.SetOffset(s.GetPosition());
		this.ReadBody(s);
		base.SetSize(s.GetPosition() - this.GetOffset());
	}

	#endregion

	#region Methods -----------------------------------------------------------
	/// <summary>
	/// Does nothing by default. A subclass that needs name or index access overrides it to install
	/// its descriptors.
	/// </summary>
	public override void InitializeDefaults()
	{
	}

	/// <summary>
	/// Reports every annotated record as valid unless a subclass overrides it.
	/// </summary>
	public override bool IsValid()
	{
		return true;
	}
	#endregion
}

/// <summary>
/// Future record type header record
/// </summary>
internal class FrtRecord : BiffRecordSpecification
{
	#region Fields ------------------------------------------------------------
	/// <summary>
	/// FieldIds 2 to 6 follow RecordType and RecordSize, matching both the read order and the
	/// descriptor slots built in InitializeDefaults.
	/// </summary>
	[FieldId(2UL)]
	public FrtHeader FrtHeaderOld;
	[FieldId(3UL)]
	public BitFlag VerOriginator;
	[FieldId(4UL)]
	public BitFlag VerWriter;
	[FieldId(5UL)]
	public BitField CCfrtidCount;
	/// <summary>
	/// Stays null when the count had no value on read; Render then writes a count of 0 and no
	/// entries.
	/// </summary>
	[FieldId(6UL)]
	private List<RecordTypeRangeRecord> rgCFRTID;
	#endregion
	#region Constructors -------------------------------------------------------
	public FrtRecord()
	{
	}
	public FrtRecord(RecordReader s) : base(s)
	{
	}
	#endregion
	#region Internal Methods ---------------------------------------------------
	public override void ReadBody(RecordReader stream)
	{
		// Sets the offset itself as well, so the size comes out right whether it is called from
		// the reader constructor or through ReadFrom.
		this.SetOffset(stream.GetPosition());
		this.RecordType = new BitField(stream);
		this.RecordSize = new BitField(stream);
		this.FrtHeaderOld = new FrtHeader(stream);
		this.VerOriginator = new BitFlag(stream);
		this.VerWriter = new BitFlag(stream);
		this.CCfrtidCount = new BitField(stream);
		// The count drives the loop: a count of 3 reads three RecordTypeRangeRecords directly
		// after it. With no value, the list is left as it was.
		if (CCfrtidCount.Value() != null)
		{
			rgCFRTID = new List<RecordTypeRangeRecord>();
			for (int i = 0; i < CCfrtidCount.Value().Value; i++)
			{
				rgCFRTID.Add(new RecordTypeRangeRecord(stream));
			}
		}
		this.SetSize(stream.GetPosition() - this.GetOffset());
	}

	public override void InitializeDefaults()
	{
		// Slot i describes the field with FieldId i. The by-index accessors depend on this because
		// they index the array directly. Each descriptor binds one of the private setters and
		// getters below.
		FieldDescriptor[] descriptors = new FieldDescriptor[7];
		descriptors[0] = new FieldDescriptor("RecordType", "RecordType", new Nullable<int>(0), typeof(BitField), new NotifyEventHandler(this.SetRecordTypeValue), new ComputeDelegate(this.GetRecordTypeValue));
		descriptors[1] = new FieldDescriptor("RecordSize", "RecordSize", new Nullable<int>(1), typeof(BitField), new NotifyEventHandler(this.SetRecordSizeValue), new ComputeDelegate(this.GetRecordSizeValue));
		descriptors[2] = new FieldDescriptor("frtHeaderOld", "frtHeaderOld", new Nullable<int>(2), typeof(FrtHeader), new NotifyEventHandler(this.SetFrtHeaderOldValue), new ComputeDelegate(this.GetFrtHeaderOldValue));
		descriptors[3] = new FieldDescriptor("verOriginator", "verOriginator", new Nullable<int>(3), typeof(BitFlag), new NotifyEventHandler(this.SetVerOriginatorValue), new ComputeDelegate(this.GetVerOriginatorValue));
		descriptors[4] = new FieldDescriptor("verWriter", "verWriter", new Nullable<int>(4), typeof(BitFlag), new NotifyEventHandler(this.SetVerWriterValue), new ComputeDelegate(this.GetVerWriterValue));
		descriptors[5] = new FieldDescriptor("cCFRTID", "cCFRTID", new Nullable<int>(5), typeof(BitField), new NotifyEventHandler(this.SetCountValue), new ComputeDelegate(this.GetCountValue));
		descriptors[6] = new FieldDescriptor("rgCFRTID", "rgCFRTID", new Nullable<int>(6), typeof(List<RecordTypeRangeRecord>), default(Nullable<Index4>), default(Nullable<ErrorCode>), default(Nullable<FunctionId2>), true, new NotifyEventHandler(this.SetFrtIdsValue), new ComputeDelegate(this.GetFrtIdsValue));
		this.SetAnnotations(descriptors);
	}

	public override void Render(RecordStreamWriter writer)
	{
		// Records where this record starts in the output before any of its bytes are written.
		this.SetOffset((ulong)writer.GetOffset());
		writer.Write(this.RecordType);
		writer.Write(this.RecordSize);
		this.FrtHeaderOld.Render(writer);
		writer.Write(this.VerOriginator);
		writer.Write(this.VerWriter);
		// The stored count is overwritten from the list before it is written, so count and entries
		// stay in step after the list is edited.
		if (rgCFRTID == null)
		{
			CCfrtidCount.Value(new Nullable<ushort>((ushort)0));
			writer.Write(CCfrtidCount);
			return;
		}
		// For example, a list of 2 items writes a count of 2 and then both entries in list order.
		CCfrtidCount.Value(new Nullable<ushort>((ushort)rgCFRTID.Count));
		writer.Write(CCfrtidCount);
		if (rgCFRTID.Count > 0)
		{
			for (int i = 0; i < rgCFRTID.Count; i++)
			{
				rgCFRTID[i].Render(writer);
			}
		}
	}

	/// <summary>
	/// Each setter casts the boxed value to the field's type, so an object of any other type throws
	/// InvalidCastException here.
	/// </summary>
	private void SetRecordTypeValue(object value)
	{
		this.RecordType = (BitField)value;
	}

	private object GetRecordTypeValue()
	{
		return this.RecordType;
	}

	private void SetRecordSizeValue(object value)
	{
		this.RecordSize = (BitField)value;
	}

	private object GetRecordSizeValue()
	{
		return this.RecordSize;
	}

	private void SetFrtHeaderOldValue(object value)
	{
		this.FrtHeaderOld = (FrtHeader)value;
	}

	private object GetFrtHeaderOldValue()
	{
		return this.FrtHeaderOld;
	}

	private void SetVerOriginatorValue(object value)
	{
		this.VerOriginator = (BitFlag)value;
	}

	private object GetVerOriginatorValue()
	{
		return this.VerOriginator;
	}

	private void SetVerWriterValue(object value)
	{
		this.VerWriter = (BitFlag)value;
	}

	private object GetVerWriterValue()
	{
		return this.VerWriter;
	}

	private void SetCountValue(object value)
	{
		this.CCfrtidCount = (BitField)value;
	}

	private object GetCountValue()
	{
		return this.CCfrtidCount;
	}

	/// <summary>
	/// Replaces the list reference. Render later takes the written count from this list.
	/// </summary>
	private void SetFrtIdsValue(object value)
	{
		this.rgCFRTID = (List<RecordTypeRangeRecord>)value;
	}

	private object GetFrtIdsValue()
	{
		return this.rgCFRTID;
	}
	#endregion
}
#endregion
}
