/*
 * Holds one chart group's state flags, an optional interval record, a shared list pair and up to
 * three parts: a category axis, a value axis and a counter. Deserialize reads these from a flat
 * record list, starting at a state record and a start record and ending at the first cj record,
 * and Serialize writes the same frame back to an item collection. Nested readers take the shared
 * index by reference, and each returns it on its last used record so the loop's increment moves
 * on. The state flags decide, through IsEnabled, whether the primary or secondary list of the pair
 * is used. The host ChartSeries comes from the wrapped target and is looked up again after a clone
 * changes its target.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Runtime.CompilerServices;

internal class DocumentView : ProxyWrapper
	{
		/// <summary>
		/// Deserialize sends kinds above this value to its switch and checks lower kinds against
		/// the named kinds in its else branch.
		/// </summary>
		private const int LastLowRecordKind = 4125;

		/// <summary>
		/// A low kind that Deserialize passes over without reading it.
		/// </summary>
		private const int SkippedRecordKind = 2131;

		/// <summary>
		/// Set up by InitializeTree on the host's units or replaced by CloneFor; IsEnabled picks
		/// its primary or its secondary list.
		/// </summary>
		private ListPair listPair;

		/// <summary>
		/// IsEnabled is true only while f() returns zero, so this record must be non-null before
		/// IsEnabled runs.
		/// </summary>
		private StateFlags stateFlags;

		/// <summary>
		/// Set by BindHost, which throws when the target yields no ChartSeries.
		/// </summary>
		internal ChartSeries HostProvider;

		/// <summary>
		/// Taken as-is during Deserialize or created by Setup; when present, Serialize writes it
		/// just after the start record.
		/// </summary>
		private IntervalRecord interval;

		/// <summary>
		/// Serialize writes this part only when the view is enabled and the host kind is listed in
		/// ChartSeries.MapTypes.
		/// </summary>
		private Counter counter;

		/// <summary>The category (or date) axis of the group [AXIS kind 0].</summary>
		private PageRenderer categoryAxis;

		/// <summary>The value axis of the group [AXIS kind 1].</summary>
		private ChartControl valueAxis;
		
		public DocumentView(OwnerContext context, object target): this(context, target, true) {
		}
		
		/// <summary>
		/// The flags record is new, so IsEnabled reads its default state. Both axes receive that
		/// state before a(1) may change it. BindHost runs last, after the parts already exist.
		/// </summary>
		public DocumentView(OwnerContext context, object target, bool createParts): base(context, target){
			stateFlags = (StateFlags)RecordFactory2.Create(RecordKind2.ag);
			
			if (createParts) {
				categoryAxis = new PageRenderer(context, this, BindingMode.a, IsEnabled());
				valueAxis = new ChartControl(context, this, BindingMode.b, IsEnabled());	
			}
			if(!IsEnabled()){
				stateFlags.a(1);
			}
			BindHost();
		}
		
		
		public void Unload() {
			if (categoryAxis != null) {
				categoryAxis.p(false);
				categoryAxis.o(false);
			}
			if (valueAxis != null) {
				valueAxis.p(false);
				valueAxis.o(false);
			}
			if (counter != null) {
				counter.p(false);
				counter.o(false);
			}
		}
		
		/// <summary>
		/// MemberwiseClone shares every reference, so each mutable member is then replaced. The
		/// flags and the interval are deep-copied, with null staying null. Each part is copied
		/// against the clone, and both maps are passed through.
		/// </summary>
		public DocumentView CloneFor(object target, IDictionary firstMap, IDictionary secondMap){
			DocumentView clone = (DocumentView)MemberwiseClone();
			clone.SetTarget(target);
			// Rebinding makes HostProvider follow the new target instead of the original's host.
			clone.BindHost();
			clone.stateFlags = (StateFlags)DeepCopyHelper.CloneOrNull(stateFlags);
			clone.interval = (IntervalRecord)DeepCopyHelper.CloneOrNull(interval);
			if (IsEnabled()){
				if (listPair != null){
					clone.listPair = listPair.Clone(clone);
				}
			}else if (listPair != null){
				// When disabled, the clone takes its own host's active-unit pair, and this view's
				// pair is then linked to it through AssignSecondary.
				clone.listPair = clone.Host().GetActiveUnit().GetTargetProxy();
				listPair.AssignSecondary(clone.listPair, clone);
			}
			if (counter != null){
				clone.counter = (Counter)counter.a(clone, firstMap, secondMap);
			}
			if (valueAxis != null){
				clone.valueAxis = (ChartControl)valueAxis.a(clone, firstMap, secondMap);
			}
			if (categoryAxis != null){
				clone.categoryAxis = (PageRenderer)categoryAxis.a(clone, firstMap, secondMap);
			}
			return clone;
		}
		
		public void InitializeTree(){
			// One pair goes to both the active and the paired unit, so both share the same lists.
			ListPair pair = new ListPair(Owner(), Host().GetActiveUnit(), Host().GetPairedUnit());
			Host().GetActiveUnit().listPair = pair;
			Host().GetPairedUnit().listPair = pair;
			
			if (!HostProvider.GetOwnerWorkbook().@as()){
				pair.PrimaryList().b(new ChartKindNames(Owner(), pair.PrimaryList()));
			}	
		}
		
		/// <summary>
		/// Sends the same array to each present part, in the order value axis, category axis,
		/// counter.
		/// </summary>
		public void WriteBooleans(bool[] values){
			if (valueAxis != null){
				valueAxis.a(values);
			}
			if (categoryAxis != null){
				((AxisCore)categoryAxis).a(values);
			}
			if (counter != null){
				counter.a(values);
			}
		}
		
		/// <exception cref="System.ArgumentNullException"/>
		public void Deserialize(IList records, ref int index){
			if (records == null){
				throw new ArgumentNullException(Module.Decode("", 2));
			}
			// The state flags and the start record are consumed before the loop, so the loop
			// begins at the first inner record.
			stateFlags = (StateFlags)records[index];
			index = index + 1;
			RecordBase2 record = (RecordBase2)records[index];
			record.b(RecordKind2.e);
			index = index + 1;
			// Only a cj record lowers depth, so the loop stops at the first cj it reaches.
			int depth = 1;

			while (depth != 0){
				record = (RecordBase2)records[index];
				RecordKind2 kind = record.ek();
				if ((int)kind > LastLowRecordKind){
					switch (kind){
						case RecordKind2.bs:
							ReadOptions(records, ref index);
							break;
						case RecordKind2.e:
							// Skips a nested start record's range. After the loop's increment,
							// index equals the value that RecordBase2.a returned.
							index = RecordBase2.a(records, index) - 1;
							break;
						case RecordKind2.cj:
							depth--;
							break;
						case RecordKind2.ba:
							HostProvider.a(new ChartGrid(Owner(), HostProvider, records, ref index));
							break;
						case RecordKind2.bc:
							interval = (IntervalRecord)record;
							break;
					}
				}else if ((int)kind != SkippedRecordKind){
					if (kind == RecordKind2.an){
						ReadKindNames(records, ref index);
					}else if (kind == RecordKind2.ac){
						ReadPart(records, ref index);
					}
				}
				// Each branch leaves index on the last record it used; this step moves to the next
				// unread one.
				index = index + 1;
			}
		}
		
		/// <exception cref="System.ArgumentNullException"/>
		/// <exception cref="System.ArgumentOutOfRangeException"/>
		private void ReadPart(IList records, ref int index){
			if (records != null){
				((RecordBase2)records[index]).b(RecordKind2.ac);
				SerialPart part = (SerialPart)records[index];
				SerialPart.PartKind kind = part.g();
				if (kind == SerialPart.PartKind.b){
					// The enabled test reads the flags just taken from the records.
					valueAxis = new ChartControl(Owner(), this, records, ref index, stateFlags.f() == 0);
				}else if (kind == SerialPart.PartKind.a){
					categoryAxis = new PageRenderer(Owner(), this, records, ref index, stateFlags.f() == 0);
				}else if(kind == SerialPart.PartKind.c){
					counter = new Counter(Owner(), this, records, ref index, stateFlags.f() == 0);
				}else{
					throw new ArgumentOutOfRangeException(Module.Decode("", 2));
				}
				// The part constructor moved index past its records; backing up one undoes the
				// caller's coming increment.
				index = index - 1;
			}else{
				throw new ArgumentNullException(Module.Decode("", 2));
			}
		}
		
		/// <exception cref="System.ArgumentNullException"/>
		private void ReadKindNames(IList records, ref int index){
			ItemStore store;
			if (records != null){
				// listPair must already be set, since neither branch checks it.
				if (IsEnabled()){
					store = listPair.PrimaryList();
				}else{
					store = listPair.SecondaryList();
				}
				ChartKindNames names = new ChartKindNames(Owner(), store);
				names.a(records, ref index);
				store.b(names);
				index = index - 1;
				return;
			}
			throw new ArgumentNullException(Module.Decode("", 9));
		}
		
		/// <exception cref="System.ArgumentNullException"/>
		private void ReadOptions(IList records, ref int index){
			if (records != null){
				ChartOptions options = new ChartOptions(Owner(), this);
				// The reader returns the index after its records. The encoding of the options then
				// picks which part receives them. An absent part or any other encoding drops them.
				index = options.a(records, index) - 1;
				Encoding2 kind = options.an().d();
				switch (kind){
					
					case Encoding2.Dashed2b:
						if (categoryAxis != null){
							categoryAxis.b(options);
						}
						break;
					case Encoding2.Dotted2b:
						if (valueAxis != null){
							valueAxis.b(options);
						}
						break;
					case Encoding2.Double2:
						if (counter != null){
							counter.b(options);
						}
						break;
				}
			}else{
				throw new ArgumentNullException(Module.Decode("", 16));
			}
		}
		
		/// <exception cref="System.ArgumentNullException"/>
		public void Serialize(ItemCollection2 items){
			if (items != null){
				// Without flags nothing is written, not even the start or cj records.
				if (stateFlags == null){
					return;
				}
				bool mapped = Array.IndexOf(ChartSeries.MapTypes, HostProvider.GetKind()) != -1;
				items.AddItem((IArchiveWriter)stateFlags.Clone());
				items.AddItem((IArchiveWriter)RecordFactory2.Create(RecordKind2.e));
				if (interval != null){
					items.AddItem((IArchiveWriter)(RecordBase2)interval.Clone());
				}
				// Parts are written in two passes, a() for each and then f() for each, in
				// category, value, counter order.
				if (categoryAxis != null){
					((AxisCore)categoryAxis).a(items);
				}
				if (valueAxis != null){
					valueAxis.a(items);
				}
				if (counter != null && stateFlags.f() == 0 && mapped){
					counter.a(items);
				}
				if (categoryAxis != null){
					categoryAxis.f(items);
				}
				if (valueAxis != null){
					valueAxis.f(items);
				}
				if (counter != null && stateFlags.f() == 0 && mapped){
					counter.f(items);
				}
				// Labels and the list chosen by IsEnabled come before the closing cj record, which
				// Deserialize treats as the end.
				HostProvider.WriteLabels(items);
				if (IsEnabled()){
					listPair.PrimaryList().a(items);
				}else{
					listPair.SecondaryList().a(items);
				}
				items.AddItem((IArchiveWriter)RecordFactory2.Create(RecordKind2.cj));
			}else{
				throw new ArgumentNullException(Module.Decode("", 15));
			}
		}
		
		private void BindHost(){
			HostProvider = (ChartSeries)GetAs(typeof(ChartSeries));
			if (HostProvider == null){
				throw new ArgumentException(Module.Decode("", 1));
			}
		}
		
		/// <summary>
		/// Sends the indices to the value axis, category axis and counter, when each one is
		/// present.
		/// </summary>
		public void ApplyIndices(int[] indices){
			if (valueAxis != null){
				valueAxis.a(indices);
			}
			if (categoryAxis != null){
				((AxisCore)categoryAxis).a(indices);
			}
			if (this.counter != null){
				this.counter.a(indices);
			}
		}
		
		public void Setup(bool createParts){
			// Unlike the constructor, this always calls a(1) on the new flags. Existing axes are
			// kept, and only missing ones are created, with false passed for the enabled state.
			stateFlags = (StateFlags)RecordFactory2.Create(RecordKind2.ag);
			stateFlags.a(1);
			interval =  (IntervalRecord)RecordFactory2.Create(RecordKind2.bc);
			if (createParts){
				if (categoryAxis == null){
					categoryAxis = new PageRenderer(Owner(), this, BindingMode.a, false);
				}
				if (valueAxis == null){
					valueAxis = new ChartControl(Owner(), this, BindingMode.b, false);
				}
			}
		}
		
		[SpecialName]
		public PageRenderer Renderer()
		{
			return categoryAxis;
		}
		
		[SpecialName]
		public void SetRenderer(PageRenderer renderer)
		{
			categoryAxis = renderer;
		}
		
		[SpecialName]
		public ItemStore Storage(){
			// Makes the same list choice that Deserialize and Serialize use.
			if (IsEnabled()){
				return listPair.PrimaryList();
			}
			return listPair.SecondaryList();
		}
		
		[SpecialName]
		public ListPair GetTargetProxy(){
			return listPair;
		}
		
		[SpecialName]
		public bool IsEnabled(){
			if (stateFlags.f() != 0){
				return false;
			}
			return true;
		}
		
		[SpecialName]
		public ChartSeries Host(){
			// Resolves the host on every call rather than reading HostProvider, and throws when
			// none is found.
			object host = GetAs(typeof(ChartSeries));
			if (host == null){
				throw new ArgumentException(Module.Decode("", 17));
			}
			return host as ChartSeries;
		}
		
		[SpecialName]
		public Counter Binder(){
			return counter;
		}
		
		[SpecialName]
		public void SetBinder(Counter binder)
		{
			// Serialize still writes a counter set here only under the enabled and MapTypes
			// conditions.
			counter = binder;
		}
		
		[SpecialName]
		public ChartControl GetOwnerProxy(){
			return valueAxis;
		}
		
		[SpecialName]
		public void SetController(ChartControl controller)
		{
			// Deserialize may later replace the value axis set here with one read from records.
			valueAxis = controller;
		}
	}
