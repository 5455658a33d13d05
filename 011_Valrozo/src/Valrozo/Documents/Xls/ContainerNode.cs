/*
 * Keeps an ordered list of ChartLayoutCore children, builds them from a tree of records and writes
 * them back as one or more records. Loading goes LoadItems to LoadBlock: a PairHeader sets
 * sectionIndex and depth, and a RenderContext goes to LoadContext. There its first entry becomes
 * the frame and each later entry becomes a child through CreateChild. Save goes the other way: it
 * builds a new record tree, lets each child write into it, serializes it with WriteContent and
 * cuts the bytes at the offsets WriteContent reports. Every constructor resolves the owning
 * SheetBase first and throws if there is none.
 */
using System;
using System.Collections;
using System.IO;

namespace Valrozo.Documents.Xls
{
	internal abstract partial class ContainerNode : ObservableList
	{
		internal const int DefaultBufferSize = 1024;

		internal const int DefaultChunkSize = 1024;

		/// <summary>
		/// Copy of the FrameElement read by LoadFrame; Convert gives the copy its own duplicate, or
		/// null.
		/// </summary>
		private FrameElement frame;

		/// <summary>
		/// Taken from the PairHeader on load; Save writes it back only when it is greater than
		/// zero.
		/// </summary>
		private int sectionIndex;

		/// <summary>
		/// Taken from the PairHeader's count on load and written back through SetCount in Save.
		/// </summary>
		private int depth;

		/// <summary>
		/// Read from the frame's second entry when that entry is a BitFlagRecord, and stamped into
		/// the new flags record by Save.
		/// </summary>
		private int styleId;

		/// <summary>
		/// Nearest SheetBase ancestor, set by ResolveDocument; Refresh and the document getters
		/// rely on it.
		/// </summary>
		internal SheetBase document;

		/// <summary>
		/// Save uses this kind for every record it emits, except chunks that end past offset 8224.
		/// </summary>
		public abstract RecordKind2 CreateHeader();

		public abstract ImageEncoder CreateFooter();

		/// <summary>
		/// Initialize resolves the document, so construction fails unless a SheetBase ancestor
		/// exists.
		/// </summary>
		public ContainerNode(OwnerContext A_0, object A_1) : base(A_0, A_1)
		{
			Initialize();
		}

		public ContainerNode(OwnerContext A_0, object A_1, RenderContext A_2, ControlSite A_3) : this(A_0, A_1)
		{
			LoadContext(A_2, A_3);
		}

		public IDeepCopyable Attach(ChartLayoutCore A_0)
		{
			return AttachWithContext(A_0, null, null);
		}

		public IDeepCopyable Clone3(IDeepCopyable A_0)
		{
			return Attach((ChartLayoutCore)A_0);
		}

		/// <summary>
		/// The layout does the copying itself, with this container as target; Attach passes null
		/// for both tables.
		/// </summary>
		public IDeepCopyable AttachWithContext(ChartLayoutCore A_0, Hashtable A_1, IDictionary A_2)
		{
			IDeepCopyable result = A_0.a(this, A_1, A_2, true);
			(result as ChartLayoutCore).p(0);
			return result;
		}

		public IDeepCopyable Clone2(IDeepCopyable A_0, Hashtable A_1, ArrayList A_2)
		{
			return eh((ChartLayoutCore)A_0, A_1, A_2);
		}

		/// <summary>
		/// Null is rejected before anything is added; the same instance is returned so callers can
		/// use it directly.
		/// </summary>
		public ChartLayoutCore AddChild(ChartLayoutCore A_0)
		{
			if (A_0 == null)
			{
				throw new ArgumentNullException(Module.Decode("\u0005_óóìôóëòÎòñèåüÌøåìòÏìéìñé­ôðóéåè", 0));
			}
			base.List.Add(A_0);
			return A_0;
		}

		internal ChartLayoutCore CreateChild(Record A_0, ControlSite A_1)
		{
			// Frame records may get a specialized node from BuildChildren; any other record is
			// wrapped in a plain layout.
			if (A_0 is FrameElement)
			{
				return BuildChildren(A_0 as FrameElement, A_1);
			}
			ChartLayoutCore layout = new ChartLayoutCore(GetOwner(), this, A_0, A_1);
			return AddChild(layout);
		}

		/// <summary>
		/// Only the first ObjectBuilder among the frame's entries is looked at, and within it only
		/// the first LineFormat. For entries [X, ObjectBuilder{[A, LineFormat]}], CreateNode gets
		/// the item list and index 1. If nothing matches, a plain layout with ControlSite.a is used
		/// instead.
		/// </summary>
		internal virtual ChartLayoutCore BuildChildren(FrameElement A_0, ControlSite A_1)
		{
			ChartLayoutCore result = null;
			ArrayList arrayList = A_0.a();
			for (int i = 0; i < arrayList.Count; i++)
			{
				if (!(arrayList[i] is ObjectBuilder))
				{
					continue;
				}
				ArrayList arrayList2 = ((ObjectBuilder)arrayList[i]).a().Items();
				for (int j = 0; j < arrayList2.Count; j++)
				{
					if (!(arrayList2[j] is LineFormat))
					{
						continue;
					}
					result = CreateNode(((LineFormat)arrayList2[j]).g(), A_0, A_1, arrayList2, j);
					break;
				}
				break;
			}
			if (result == null)
			{
				result = new ChartLayoutCore(GetOwner(), this, A_0, ControlSite.a);
			}
			return AddChild(result);
		}

		public override object Convert(object A_0)
		{
			if (A_0 == null)
			{
				throw new ArgumentNullException(Module.Decode("\u0005õògn÷ÿïùZÓÓêõêæÓçéÏông­èìåñè", 8));
			}
			// Reflection finds only public constructors, so each subclass needs a public
			// (OwnerContext, object) constructor, or GetConstructor yields null.
			ContainerNode copy = GetType().GetConstructor(new Type[2]
			{
				typeof(OwnerContext),
				typeof(object)
			}).Invoke(new object[2]
			{
				GetOwner(),
				A_0
			}) as ContainerNode;
			copy.Refresh();
			ArrayList innerList = base.InnerList;
			for (int i = 0; i < innerList.Count; i++)
			{
				object obj = innerList[i];
				// ChartLayoutCore items are rebuilt against the copy; other ICloneable items are
				// cloned.
				if (obj is ChartLayoutCore)
				{
					obj = ((ChartLayoutCore)obj).a(copy);
				}
				else if (obj is ICloneable)
				{
					obj = ((ICloneable)obj).Clone();
				}
			}
			copy.SetTag(A_0);
			// The document is resolved again once the tag has been set on the copy.
			copy.ResolveDocument();
			copy.frame = (FrameElement)DeepCopyHelper.CloneOrNull(frame);
			return copy;
		}

		/// <summary>
		/// Subclasses may override this. The two lists receive split offsets and their matching
		/// item lists, and Save requires them to be the same length.
		/// </summary>
		internal virtual void WriteContent(Stream A_0, FixedTagBlock A_1, ArrayList A_2, ArrayList A_3)
		{
			A_1.b(A_0, 8, A_2, A_3);
		}

		internal virtual void Initialize()
		{
			ResolveDocument();
		}

		private void LoadContext(RenderContext A_0, ControlSite A_1)
		{
			ArrayList arrayList = A_0.a();
			// The first entry must be a FrameElement or the cast throws, so the list must not be
			// empty.
			FrameElement n = (FrameElement)arrayList[0];
			LoadFrame(n);
			int i = 1;
			int count = arrayList.Count;
			while (i < count)
			{
				CreateChild(arrayList[i] as Record, A_1);
				i++;
			}
		}

		private void LoadFrame(FrameElement A_0)
		{
			frame = (FrameElement)A_0.Clone();
			// If the second entry is not a BitFlagRecord, styleId keeps its earlier value.
			BitFlagRecord flags = frame.b()[1] as BitFlagRecord;
			if (flags != null)
			{
				styleId = flags.Version();
			}
		}

		private void ApplyHeader(PairHeader A_0)
		{
			SetSectionIndex(A_0.y());
			depth = A_0.GetCount();
		}

		private void LoadBlock(FixedTagBlock A_0, ControlSite A_1)
		{
			ArrayList arrayList = A_0.a();
			for (int i = 0; i < arrayList.Count; i++)
			{
				Record record = arrayList[i] as Record;
				// Record kinds other than these two are skipped.
				switch (record.w())
				{
				case CommandId.q:
					ApplyHeader((PairHeader)record);
					break;
				case CommandId.ac:
					LoadContext((RenderContext)record, A_1);
					break;
				}
			}
		}

		public void LoadItems(ArrayList A_0, ControlSite A_1)
		{
			// Blocks are handled in order, so a later header overwrites sectionIndex and depth set
			// by an earlier one.
			for (int i = 0; i < A_0.Count; i++)
			{
				Record A_2 = A_0[i] as Record;
				if (A_2.w() != CommandId.r)
				{
					// Any entry that is not a block of kind r aborts the load at that entry.
					throw new ArgumentOutOfRangeException(Module.Decode("\u0005OâãöþûðûûPÐêíìõÐòõåñ­êóîóåçò­åèÅüôìëðÒçåðèñåê­åèÅðâåýô¿ÁÕÛå­åèÅÿñèÿÿ¿Øáîÿã", 13));
				}
				LoadBlock((FixedTagBlock)A_2, A_1);
			}
		}

		internal virtual void Refresh()
		{
			GetDocument().a(this);
		}

		public void RemoveChild(IDeepCopyable A_0)
		{
			// Matches by reference and removes only the first match; nothing happens if the item
			// is absent.
			for (int i = 0; i < Count; i++)
			{
				if (this[i] == A_0)
				{
					RemoveAt(i);
					break;
				}
			}
		}

		public void Save(ItemCollection2 A_0)
		{
			// An empty container emits no records at all.
			if (CountNodes() == 0)
			{
				return;
			}
			FixedTagBlock block = (FixedTagBlock)ElementFactory.Create(CommandId.r);
			PairHeader header = (PairHeader)ElementFactory.Create(CommandId.q);
			RenderContext context = (RenderContext)ElementFactory.Create(CommandId.ac);
			FrameElement frameElement = (FrameElement)ElementFactory.Create(CommandId.aa);
			GroupRecord group = (GroupRecord)ElementFactory.Create(CommandId.ab);
			BitFlagRecord flags = (BitFlagRecord)ElementFactory.Create(CommandId.z);
			flags.SetInherited(true);
			flags.SetEnabled(true);
			flags.SetVersion(styleId);
			// Tree built here: the block holds header and context, the context holds the frame,
			// and the frame holds group and flags.
			block.a((Record)header);
			block.a((Record)context);
			context.a((Record)frameElement);
			frameElement.a((Record)group);
			frameElement.a((Record)flags);
			ArrayList innerList = base.InnerList;
			for (int i = 0; i < innerList.Count; i++)
			{
				ChartLayoutCore child = innerList[i] as ChartLayoutCore;
				// Each child is prepared and then writes itself into the shared context, in list
				// order.
				child.ev();
				child.c(context);
			}
			ArrayList arrayList = new ArrayList();
			ArrayList arrayList2 = new ArrayList();
			header.SetOffset((uint)SumExtent());
			header.SetCount(depth);
			if (sectionIndex > 0)
			{
				header.j(sectionIndex);
			}
			MemoryStream memoryStream = new MemoryStream();
			// The first 8 bytes of the stream are left free; every read below skips them.
			memoryStream.Position = 8L;
			WriteContent(memoryStream, block, arrayList, arrayList2);
			if (arrayList.Count != arrayList2.Count)
			{
				throw new ArgumentException(Module.Decode("\u0005­èÿ", 15));
			}
			int num2 = 0;
			RecordKind2 kind = CreateHeader();
			RecordBase2 record;
			// With no split offsets, all bytes after the first 8 become one record of the
			// CreateHeader kind.
			if (arrayList.Count <= 0)
			{
				record = RecordFactory2.Create(kind);
				int num = (int)(memoryStream.Length - 8L);
				byte[] array = new byte[num];
				memoryStream.Position = 8L;
				memoryStream.Read(array, 0, num);
				record.b(array);
				((IIndexedSetter)record).SetIndex(num);
				A_0.AddItem((IArchiveWriter)record);
				return;
			}
			// Offsets are cumulative. For offsets [100, 9000], the first chunk is bytes 8 to 108
			// and keeps the header kind since 100 ≤ 8224. The second is 8900 bytes and, since 9000
			// > 8224, becomes a b1 record given length 8900. Each record is followed by its item
			// list.
			for (int j = 0; j < arrayList.Count; j++)
			{
				int num3 = (int)arrayList[j];
				ArrayList items = (ArrayList)arrayList2[j];
				int num4 = num3 - num2;
				if (num3 <= 8224)
				{
					record = RecordFactory2.Create(kind);
				}
				else
				{
					record = RecordFactory2.Create(RecordKind2.b1);
					(record as BinaryRecord).a(num4);
				}
				byte[] array2 = new byte[num4];
				memoryStream.Position = num2 + 8;
				memoryStream.Read(array2, 0, num4);
				record.b(array2);
				((IIndexedSetter)record).SetIndex(num4);
				num2 = num3;
				A_0.AddItem((IArchiveWriter)record);
				A_0.CopyFromList(items);
			}
		}

		internal void ResolveDocument()
		{
			document = FindAncestor(typeof(SheetBase), true) as SheetBase;
			if (document == null)
			{
				throw new ArgumentNullException(Module.Decode("\u0005×Óêìæóôõ\u0093Òîô", 6));
			}
		}

		internal int GetSectionIndex()
		{
			return sectionIndex;
		}

		internal void SetSectionIndex(int A_0)
		{
			sectionIndex = A_0;
		}

		/// <summary>
		/// Null throws ArgumentNullException and empty throws ArgumentException. Otherwise this is
		/// a linear, case-sensitive search that returns the first match by GetName, or null.
		/// </summary>
		public IDeepCopyable this[string A_0]
		{
			get
			{
				if (A_0 == null)
				{
					throw new ArgumentNullException(Module.Decode("\u0005×Óêìæóôõ\u0093Òîô", 1));
				}
				if (A_0.Length == 0)
				{
					throw new ArgumentException(Module.Decode("\u0005¼Ô×Ø×ÔåÐçôØè¿¶¶¿", 1));
				}
				IList list = List;
				int i = 0;
				int count = list.Count;
				while (i < count)
				{
					IDeepCopyable item = (IDeepCopyable)list[i];
					if (item.GetName() == A_0)
					{
						return item;
					}
					i++;
				}
				return null;
			}
		}

		public IDeepCopyable this[int A_0]
		{
			get
			{
				// Out-of-range indexes throw from the list; items that are not IDeepCopyable come
				// back as null.
				return List[A_0] as IDeepCopyable;
			}
		}

		internal int GetDepth()
		{
			return depth;
		}

		internal void SetDepth(int A_0)
		{
			depth = A_0;
		}

		public int CountNodes()
		{
			// One more than the child count when there are children: 3 children give 4, none gives
			// 0.
			int count = base.Count;
			if (count > 0)
			{
				return count + 1;
			}
			return 0;
		}

		public int SumExtent()
		{
			int num = 0;
			int i = 0;
			int count = base.Count;
			while (i < count)
			{
				// Each child must be a ChartLayoutCore or the cast throws. Extents 2 and 3 give 6;
				// a total of 0 stays 0.
				ChartLayoutCore layout = (ChartLayoutCore)this[i];
				num += layout.ex();
				i++;
			}
			if (num > 0)
			{
				return num + 1;
			}
			return 0;
		}

		internal int GetStyleId()
		{
			return styleId;
		}

		internal void SetStyleId(int A_0)
		{
			styleId = A_0;
		}

		public Document2 GetDocumentSettings()
		{
			return document.GetOwnerWorkbook();
		}

		public Worksheet AsTextDocument()
		{
			// Null when the document is not a Worksheet.
			return document as Worksheet;
		}

		public SheetBase GetDocument()
		{
			return document;
		}
	}
}
