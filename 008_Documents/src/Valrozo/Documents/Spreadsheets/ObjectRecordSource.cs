/*
 * Turns a DeclarationHeader into the ordered stream of BiffRecord entries that a Filter2 walks
 * through. The walk yields a and b, then Label, Name and Initializer where present, then the
 * non-null parts of Body, the ContinuedNode list, an optional cursor chunk and last d. Only the
 * constructor sets sourceData, so every walk reads the same header object. isSealed and isDirty
 * together gate the cursor chunk. CreateIconChunk builds a fresh record on each call and sets eet
 * to 0.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	internal class ObjectRecordSource : IDataSetView
	{
		private DeclarationHeader sourceData;

		private bool isSealed;

		private bool isDirty;

		public DeclarationHeader GetSourceData()
		{
			return this.sourceData;
		}

		private void SetSourceData(DeclarationHeader value)
		{
			this.sourceData = value;
		}

		public ObjectRecordSource(DeclarationHeader sourceData)
		{
			this.SetSourceData(sourceData);
		}

		/// <summary>
		/// filter.a(this) runs on the first MoveNext, not when this method is called, and
		/// filter.b() runs only after d has been read.
		/// </summary>
		public IEnumerable<BiffRecord> EnumerateEntryChunks(Filter2 filter)
		{
			filter.a(this);
			yield return ((ParserNodeBase)this.GetSourceData()).a;
			yield return ((ParserNodeBase)this.GetSourceData()).b;
			// Each of these three is skipped when null, so a declaration with none of them goes
			// straight from b to Body.
			if (this.GetSourceData().Label != null)
			{
				yield return this.GetSourceData().Label;
			}
			if (this.GetSourceData().Name != null)
			{
				yield return this.GetSourceData().Name;
			}
			if (this.GetSourceData().Initializer != null)
			{
				yield return this.GetSourceData().Initializer;
			}
			if (this.GetSourceData().Body != null)
			{
				if (this.GetSourceData().Body.fax != null)
				{
					yield return this.GetSourceData().Body.fax;
				}
				if (this.GetSourceData().Body.fay != null)
				{
					yield return this.GetSourceData().Body.fay;
				}
				if (this.GetSourceData().Body.faz != null)
				{
					yield return this.GetSourceData().Body.faz;
				}
				if (this.GetSourceData().Body.h != null)
				{
					foreach (Extent2 extent in this.GetSourceData().Body.h)
					{
						yield return extent.Start;
						yield return extent.End;
					}
				}
				if (this.GetSourceData().Body.fba != null)
				{
					yield return this.GetSourceData().Body.fba;
				}
				if (this.GetSourceData().Body.fbb != null)
				{
					// The using block disposes the inner enumerator even when the caller abandons
					// this sequence early.
					using (IEnumerator<BiffRecord> records = this.GetSourceData().Body.fbb.b())
					{
						while (records.MoveNext())
						{
							yield return records.Current;
						}
					}
				}
				// A null or empty fbc yields nothing; each attribute contributes its Target.
				if (this.GetSourceData().Body.fbc != null && this.GetSourceData().Body.fbc.Count > 0)
				{
					foreach (Attribute2 attribute in this.GetSourceData().Body.fbc)
					{
						yield return attribute.Target;
					}
				}
				if (this.GetSourceData().Body.fbd != null)
				{
					if (this.GetSourceData().Body.fbd.ffr != null)
					{
						yield return this.GetSourceData().Body.fbd.ffr;
					}
					if (this.GetSourceData().Body.fbd.ffq != null)
					{
						yield return this.GetSourceData().Body.fbd.ffq;
					}
				}
			}
			if (((ParserNodeBase)this.GetSourceData()).c != null)
			{
				foreach (ContinuedNode node in ((ParserNodeBase)this.GetSourceData()).c)
				{
					yield return node;
				}
			}
			// On a first full walk of a sealed, clean source, the cursor chunk comes just before
			// d. A second walk finds isDirty true and goes straight to d.
			if (this.IsSealed() && !this.IsDirty())
			{
				yield return this.CreateCursorChunk(filter);
				this.SetIsDirty(true);
			}
			yield return ((ParserNodeBase)this.GetSourceData()).d;
			filter.b();
		}

		public Level12 GetTypeIds()
		{
			return Level12.c;
		}

		public BiffRecord CreateIconChunk(Filter2 filter)
		{
			byte[] numArray = new byte[] { 82, 8, 12, 0, 82, 8, 0, 0, 4, 0, 0, 0, 0, 0, 0, 0 };
			// The length is 16 - 4 = 12. EnsureParsed comes before GetSpecification so the fields,
			// read back as RecordAttributes, can be set.
			BiffRecord variable = new BiffRecord((short)2130, numArray.Length - 4, numArray, 0L, 0L, (long)numArray.Length);
			variable.EnsureParsed();
			RecordAttributes variable1 = (RecordAttributes)variable.GetSpecification();
			variable1.eer.a(new ushort?(4));
			variable1.eet.a(new ushort?(0));
			return variable;
		}

		public BiffRecord CreateCursorChunk(Filter2 filter)
		{
			// This record is returned unparsed, and a new array and record are built on each call,
			// so every cursor chunk is a separate object.
			byte[] numArray = new byte[] { 83, 8, 12, 0, 83, 8, 0, 0, 4, 0, 0, 0, 0, 0, 0, 0 };
			return new BiffRecord((short)2131, numArray.Length - 4, numArray, 0L, 0L, (long)numArray.Length);
		}

		public bool IsSealed()
		{
			return this.isSealed;
		}

		public void SetIsSealed(bool value)
		{
			this.isSealed = value;
		}

		public bool IsDirty()
		{
			return this.isDirty;
		}

		public void SetIsDirty(bool value)
		{
			this.isDirty = value;
		}
	}
}
