/*
 * Turns a PropertyHeader into the ordered stream of BiffRecord entries that a Filter2 walks
 * through. EnumerateEntryChunks wraps the walk in filter.a(this) and filter.b(). In between it
 * yields a, b and Modifier with no null check, then each non-null part of Body in a fixed order,
 * then the ContinuedNode list, an optional cursor chunk and finally d. The isSealed and isDirty
 * flags decide whether the cursor chunk appears: it is added only for a sealed source that is not
 * yet dirty.
 */
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	internal class CharacterRecordSource : IDataSetView
	{
		private PropertyHeader context;

		private bool isSealed;

		private bool isDirty;

		public PropertyHeader GetContext()
		{
			return this.context;
		}

		private void SetContext(PropertyHeader value)
		{
			this.context = value;
		}

		public CharacterRecordSource(PropertyHeader context)
		{
			this.SetContext(context);
		}

		/// <summary>
		/// As an iterator, nothing here runs until the first MoveNext, not even filter.a(this), and
		/// filter.b() is reached only if the caller reads the sequence to its end.
		/// </summary>
		public IEnumerable<BiffRecord> EnumerateEntryChunks(Filter2 filter)
		{
			filter.a(this);
			yield return ((ParserNodeBase)this.GetContext()).a;
			yield return ((ParserNodeBase)this.GetContext()).b;
			yield return this.GetContext().Modifier;
			if (this.GetContext().Body != null)
			{
				if (this.GetContext().Body.fax != null)
				{
					yield return this.GetContext().Body.fax;
				}
				if (this.GetContext().Body.fay != null)
				{
					yield return this.GetContext().Body.fay;
				}
				if (this.GetContext().Body.faz != null)
				{
					yield return this.GetContext().Body.faz;
				}
				if (this.GetContext().Body.h != null)
				{
					foreach (Extent2 extent in this.GetContext().Body.h)
					{
						// Each extent adds two records, Start before End.
						yield return extent.Start;
						yield return extent.End;
					}
				}
				if (this.GetContext().Body.fba != null)
				{
					yield return this.GetContext().Body.fba;
				}
				if (this.GetContext().Body.fbb != null)
				{
					// Disposing this iterator early also disposes the enumerator from fbb.b(),
					// through the using block.
					using (IEnumerator<BiffRecord> records = this.GetContext().Body.fbb.b())
					{
						while (records.MoveNext())
						{
							yield return records.Current;
						}
					}
				}
				if (this.GetContext().Body.fbc != null && this.GetContext().Body.fbc.Count > 0)
				{
					foreach (Attribute2 attribute in this.GetContext().Body.fbc)
					{
						yield return attribute.Target;
					}
				}
				if (this.GetContext().Body.fbd != null)
				{
					if (this.GetContext().Body.fbd.ffr != null)
					{
						yield return this.GetContext().Body.fbd.ffr;
					}
					if (this.GetContext().Body.fbd.ffq != null)
					{
						yield return this.GetContext().Body.fbd.ffq;
					}
				}
			}
			if (((ParserNodeBase)this.GetContext()).c != null)
			{
				foreach (ContinuedNode node in ((ParserNodeBase)this.GetContext()).c)
				{
					yield return node;
				}
			}
			if (this.IsSealed() && !this.IsDirty())
			{
				yield return this.CreateCursorChunk(filter);
				// This runs only when the caller asks for the record after the cursor chunk. Once
				// isDirty is set, later walks skip the chunk until SetIsDirty(false) is called.
				this.SetIsDirty(true);
			}
			yield return ((ParserNodeBase)this.GetContext()).d;
			filter.b();
		}

		public Level12 GetTypeIds()
		{
			return Level12.c;
		}

		public BiffRecord CreateIconChunk(Filter2 filter)
		{
			byte[] numArray = new byte[] { 82, 8, 12, 0, 82, 8, 0, 0, 4, 0, 0, 0, 0, 0, 0, 0 };
			// The length is the template size less 4, so 16 - 4 = 12. Parsing first lets the
			// specification be cast to RecordAttributes, so eer and eet can be set to 4 and 2.
			BiffRecord variable = new BiffRecord((short)2130, numArray.Length - 4, numArray, 0L, 0L, (long)numArray.Length);
			variable.EnsureParsed();
			RecordAttributes variable1 = (RecordAttributes)variable.GetSpecification();
			variable1.eer.a(new ushort?(4));
			variable1.eet.a(new ushort?(2));
			return variable;
		}

		public BiffRecord CreateCursorChunk(Filter2 filter)
		{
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
