/*
 * Reads a record holding the two header words, a run count and that many WordFieldValue runs, and
 * writes them back. On output the list decides how many runs go out, not the stored count: Render
 * overwrites cRuns with the list size before writing it.
 */
using System;
using System.Collections.Generic;

namespace Valrozo.Documents.Spreadsheets
{
	internal class RunListRecord : BiffRecordSpecification
	{
		public RunListRecord()
		{
		}

		public RunListRecord(RecordReader reader) : base(reader)
		{
		}

		public override void ReadBody(RecordReader reader)
		{
			this.RecordType = new BitField(reader);
			this.RecordSize = new BitField(reader);
			this.cRuns = new BitField(reader);
			this.rgRuns = new List<WordFieldValue>();
			ushort? count = this.cRuns.Value;
			// A missing count word leaves rgRuns as an empty list rather than null; a count of 3
			// reads three runs in a row.
			if (count != null)
			{
				int index = 0;
				while (index < (int)this.cRuns.Value.Value)
				{
					this.rgRuns.Add(new WordFieldValue(reader));
					index++;
				}
			}
		}

		public override void Render(RecordStreamWriter writer)
		{
			// The offset is taken from the writer before the first word, marking where this record
			// starts in the output.
			this.SetOffset((ulong)writer.GetOffset());
			writer.Write(this.RecordType);
			writer.Write(this.RecordSize);
			if (this.rgRuns != null)
			{
				// The ushort cast keeps the low 16 bits, so 65,536 runs would be written with a
				// count of 0; cRuns must already exist here, because only its Value is replaced.
				this.cRuns.Value = new ushort?((ushort)this.rgRuns.Count);
				writer.Write(this.cRuns);
				if (this.rgRuns.Count > 0)
				{
					for (int i = 0; i < this.rgRuns.Count; i++)
					{
						this.rgRuns[i].Render(writer);
					}
					return;
				}
			}
			else
			{
				// A null list resets the count and writes a zero count word, matching the output
				// for an empty list.
				this.cRuns.Value = new ushort?(0);
				writer.Write(this.cRuns);
			}
		}

		public override void InitializeDefaults()
		{
			base.SetAnnotations(new FieldDescriptor[]
			{
				new FieldDescriptor("RecordType", "RecordType", new int?(0), typeof(BitField), new NotifyEventHandler(this.AccessRecordType), new ComputeDelegate(this.AccessRecordType)),
				new FieldDescriptor("RecordSize", "RecordSize", new int?(1), typeof(BitField), new NotifyEventHandler(this.AccessRecordSize), new ComputeDelegate(this.AccessRecordSize)),
				new FieldDescriptor("cRuns", "cRuns", new int?(2), typeof(BitField), new NotifyEventHandler(this.AccessRunCount), new ComputeDelegate(this.AccessRunCount)),
				new FieldDescriptor("rgRuns", "rgRuns", new int?(3), typeof(List<WordFieldValue>), new NotifyEventHandler(this.AccessRuns), new ComputeDelegate(this.AccessRuns))
			});
		}

		private void AccessRecordType(object value)
		{
			this.RecordType = (BitField)value;
		}

		private object AccessRecordType()
		{
			return this.RecordType;
		}

		private void AccessRecordSize(object value)
		{
			this.RecordSize = (BitField)value;
		}

		private object AccessRecordSize()
		{
			return this.RecordSize;
		}

		/// <summary>
		/// Each Access pair is the setter and getter that one descriptor uses; replacing rgRuns
		/// here changes the count Render writes next time.
		/// </summary>
		private void AccessRunCount(object value)
		{
			this.cRuns = (BitField)value;
		}

		private object AccessRunCount()
		{
			return this.cRuns;
		}

		private void AccessRuns(object value)
		{
			this.rgRuns = (List<WordFieldValue>)value;
		}

		private object AccessRuns()
		{
			return this.rgRuns;
		}

		[FieldId(2UL)]
		public BitField cRuns;

		[FieldId(3UL)]
		public List<WordFieldValue> rgRuns;
	}
}
