/*
 * Two nested classes each act both as a sequence of Record values and as the cursor over that
 * sequence, so one object can be walked with foreach. ChunkEnumerator2 holds a long run of public
 * byte arrays. Its GetEnumerator uses the calling thread and a state value to decide whether to
 * hand out the object itself or a fresh instance. ChunkSequence exposes its current Record through
 * both the generic and non-generic Current and refuses Reset. When constructed, it records its
 * starting state and the id of the thread that created it.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Threading;
using Record = Valrozo.Documents.Spreadsheets.Formats.BiffRecord;

internal static partial class SequenceHelpers
{
	private sealed partial class ChunkEnumerator2 : IEnumerable<Record>, IEnumerable, IEnumerator<Record>, IDisposable, IEnumerator
	{
		/// <summary>
		/// Public byte array slots, numbered in sequence. They are separate plain fields rather
		/// than elements of one array, so each one is set and read by its own name.
		/// </summary>
		public byte[] DataChunk1;

		public byte[] DataChunk2;

		public byte[] DataChunk3;

		public byte[] DataChunk4;

		public byte[] DataChunk5;

		public byte[] DataChunk6;

		public byte[] DataChunk7;

		public byte[] DataChunk8;

		public byte[] DataChunk9;

		public byte[] DataChunk10;

		public byte[] DataChunk11;

		public byte[] DataChunk12;

		public byte[] DataChunk13;

		public byte[] DataChunk14;

		public byte[] DataChunk15;

		public byte[] DataChunk16;

		public byte[] DataChunk17;

		public byte[] DataChunk18;

		public byte[] DataChunk19;

		public byte[] DataChunk20;

		public byte[] DataChunk21;

		public byte[] DataChunk22;

		public byte[] DataChunk23;

		public byte[] DataChunk24;

		public byte[] DataChunk25;

		public byte[] DataChunk26;

		public byte[] DataChunk27;

		public byte[] DataChunk28;

		public byte[] DataChunk29;

		public byte[] DataChunk30;

		public byte[] DataChunk31;

		public byte[] DataChunk32;

		public byte[] DataChunk33;

		public byte[] DataChunk34;

		public byte[] DataChunk35;

		public byte[] DataChunk36;

		public byte[] DataChunk37;

		public byte[] DataChunk38;

		public byte[] DataChunk39;

		public byte[] DataChunk40;

		public byte[] DataChunk41;

		public byte[] DataChunk42;

		public byte[] DataChunk43;

		public byte[] DataChunk44;

		public byte[] DataChunk45;

		public byte[] DataChunk46;

		public byte[] DataChunk47;

		public byte[] DataChunk48;

		public byte[] DataChunk49;

		public byte[] DataChunk50;

		public byte[] DataChunk51;

		public byte[] DataChunk52;

		public byte[] DataChunk53;

		public byte[] DataChunk54;

		public byte[] DataChunk55;

		public byte[] DataChunk56;

		public byte[] DataChunk57;

		public byte[] DataChunk58;

		public byte[] DataChunk59;

		public byte[] DataChunk60;

		public byte[] DataChunk61;

		public byte[] DataChunk62;

		public byte[] DataChunk63;

		public byte[] DataChunk64;

		public byte[] DataChunk65;

		public byte[] DataChunk66;

		public byte[] DataChunk67;

		public byte[] DataChunk68;

		public byte[] DataChunk69;

		public byte[] DataChunk70;

		public byte[] DataChunk71;

		public byte[] DataChunk72;

		public byte[] DataChunk73;

		public byte[] DataChunk74;

		public byte[] DataChunk75;

		public byte[] DataChunk76;

		public byte[] DataChunk77;

		public byte[] DataChunk78;

		public byte[] DataChunk79;

		public byte[] DataChunk80;

		public byte[] DataChunk81;

		public byte[] DataChunk82;

		public byte[] DataChunk83;

		public byte[] DataChunk84;

		public byte[] DataChunk85;

		public byte[] DataChunk86;

		public byte[] DataChunk87;

		public byte[] DataChunk88;

		public byte[] DataChunk89;

		public byte[] DataChunk90;

		public byte[] DataChunk91;

		public byte[] DataChunk92;

		public byte[] DataChunk93;

		public byte[] DataChunk94;

		public byte[] DataChunk95;

		public byte[] DataChunk96;

		public byte[] DataChunk97;

		public byte[] DataChunk98;

		public byte[] DataChunk99;

		public byte[] DataChunk100;

		public byte[] DataChunk101;

		public byte[] DataChunk102;

		public byte[] DataChunk103;

		public byte[] DataChunk104;

		public byte[] DataChunk105;

		public byte[] DataChunk106;

		public byte[] DataChunk107;

		public byte[] DataChunk108;

		public byte[] DataChunk109;

		public byte[] DataChunk110;

		public byte[] DataChunk111;

		public byte[] DataChunk112;

		public byte[] DataChunk113;

		public byte[] DataChunk114;

		public byte[] DataChunk115;

		public byte[] DataChunk116;

		public byte[] DataChunk117;

		public byte[] DataChunk118;

		public byte[] DataChunk119;

		public byte[] DataChunk120;

		public byte[] DataChunk121;

		public byte[] DataChunk122;

		public byte[] DataChunk123;

		public byte[] DataChunk124;

		public byte[] DataChunk125;

		public byte[] DataChunk126;

		public byte[] DataChunk127;

		public byte[] DataChunk128;

		public byte[] DataChunk129;

		public byte[] DataChunk130;

		public byte[] DataChunk131;

		public byte[] DataChunk132;

		public byte[] DataChunk133;

		public byte[] DataChunk134;

		public byte[] DataChunk135;

		public byte[] DataChunk136;

		public byte[] DataChunk137;

		public byte[] DataChunk138;

		public byte[] DataChunk139;

		public byte[] DataChunk140;

		public byte[] DataChunk141;

		public byte[] DataChunk142;

		public byte[] DataChunk143;

		public byte[] DataChunk144;

		public byte[] DataChunk145;

		public byte[] DataChunk146;

		public byte[] DataChunk147;

		public byte[] DataChunk148;

		public byte[] DataChunk149;

		public byte[] DataChunk150;

		public byte[] DataChunk151;

		public byte[] DataChunk152;

		public byte[] DataChunk153;

		public byte[] DataChunk154;

		public byte[] DataChunk155;

		public byte[] DataChunk156;

		public byte[] DataChunk157;

		public byte[] DataChunk158;

		public byte[] DataChunk159;

		public byte[] DataChunk160;

		public byte[] DataChunk161;

		public byte[] DataChunk162;

		public byte[] DataChunk163;

		public byte[] DataChunk164;

		public byte[] DataChunk165;

		public byte[] DataChunk166;

		public byte[] DataChunk167;

		public byte[] DataChunk168;

		public byte[] DataChunk169;

		public byte[] DataChunk170;

		public byte[] DataChunk171;

		public byte[] DataChunk172;

		public byte[] DataChunk173;

		public byte[] DataChunk174;

		public byte[] DataChunk175;

		public byte[] DataChunk176;

		public byte[] DataChunk177;

		public byte[] DataChunk178;

		public byte[] DataChunk179;

		public byte[] DataChunk180;

		public byte[] DataChunk181;

		public byte[] DataChunk182;

		public byte[] DataChunk183;

		public byte[] DataChunk184;

		public byte[] DataChunk185;

		public byte[] DataChunk186;

		public byte[] DataChunk187;

		public byte[] DataChunk188;

		public byte[] DataChunk189;

		public byte[] DataChunk190;

		public byte[] DataChunk191;

		public byte[] DataChunk192;

		public byte[] DataChunk193;

		public byte[] DataChunk194;

		public byte[] DataChunk195;

		public byte[] DataChunk196;

		public byte[] DataChunk197;

		public byte[] DataChunk198;

		public byte[] DataChunk199;

		public byte[] DataChunk200;

		public byte[] DataChunk201;

		public byte[] DataChunk202;

		public byte[] DataChunk203;

		public byte[] DataChunk204;

		public byte[] DataChunk205;

		public byte[] DataChunk206;

		public byte[] DataChunk207;

		public byte[] DataChunk208;

		public byte[] DataChunk209;

		public byte[] DataChunk210;

		public byte[] DataChunk211;

		public byte[] DataChunk212;

		public byte[] DataChunk213;

		[DebuggerHidden]
		IEnumerator<Record> IEnumerable<Record>.GetEnumerator()
		{
			ChunkEnumerator2 enumerator;
			// Both tests are needed. Without the thread test, a second thread could receive a
			// cursor that another thread is using. Without the -2 test, a second loop on the same
			// thread would reuse a cursor that is already in use.
			if (Thread.CurrentThread.ManagedThreadId == this.initialThreadId && this.initialState == -2)
			{
				this.initialState = 0;
				enumerator = this;
			}
			else
			{
				// The fresh instance is given state 0, the same value the reuse path writes into
				// initialState, so both paths start from one value.
				enumerator = new ChunkEnumerator2(0);
			}
			return enumerator;
		}

		[DebuggerHidden]
		IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return ((IEnumerable<Record>)this).GetEnumerator();
		}

		/// <summary>
		/// Each instance has its own cursor value, so separate instances returned by GetEnumerator
		/// never overwrite each other's item.
		/// </summary>
		private Record currentItem;

		/// <summary>
		/// A value of -2 means the object has not yet been handed out as its own enumerator.
		/// GetEnumerator changes it to 0 at that hand-out, so the test can succeed only once.
		/// </summary>
		private int initialState;

		/// <summary>
		/// GetEnumerator compares this managed thread id with the caller's; only a matching thread
		/// may reuse this object as its own enumerator.
		/// </summary>
		private int initialThreadId;
	}

	private sealed partial class ChunkSequence : IEnumerable<Record>, IEnumerable, IEnumerator<Record>, IDisposable, IEnumerator
	{
		/// <summary>
		/// Returns currentChunk without checking state. Reading it before the first advance, or
		/// after the sequence ends, gives whatever the field last held.
		/// </summary>
		Record IEnumerator<Record>.Current
		{
			[DebuggerHidden]
			get
			{
				return this.currentChunk;
			}
		}

		[DebuggerHidden]
		void IEnumerator.Reset()
		{
			throw new NotSupportedException();
		}

		/// <summary>
		/// Empty, so disposing this object, whether early or more than once, does nothing here.
		/// </summary>
		void IDisposable.Dispose()
		{
		}

		object IEnumerator.Current
		{
			[DebuggerHidden]
			get
			{
				return this.currentChunk;
			}
		}

		[DebuggerHidden]
		public ChunkSequence(int state)
		{
			this.state = state;
			this.creatorThreadId = Thread.CurrentThread.ManagedThreadId;
		}
	}
}
