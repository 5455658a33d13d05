/*
 * Runs a batch of source/target item pairs through compression and reports progress and failures
 * to a host through callback objects. Enqueue stores each pair and grows the byte and item totals.
 * DequeueNext takes pairs out one at a time and passes each to SubmitItem, then calls CommitItems
 * once no pairs remain and the item count is complete. Pairs wait in a FIFO queue until
 * SetComparer moves them into a sorted list. Each host callback receives LastResult and returns
 * its replacement, and any exception from the callback is wrapped in TargetInvocationException.
 */
using System;
using System.Collections;
using System.Reflection;
using Valrozo.Documents.Compression;

internal class CompressionJob
	{
		protected ProgressCounter		TotalBytes;
		protected ProgressCounter		ItemCounter;
		protected ProgressReporter		Reporter;
		protected ProgressCounter		PendingBytes;
		protected CompressedItem		SourceItem;
		protected ArchiveEvents		Host;
		protected ErrorState		Error;
		protected SortedList		SortedItems;
		private  IComparer		itemComparer;
		protected Queue		PendingQueue;
		protected ItemWriter		Writer;
		protected DirectoryWriter		DirWriter;
		protected object		State;
		protected CompressedItem		PendingItem;
		protected object		LastResult;


		/// <summary>
		/// This constructor leaves the counters, writers, reporter and error state null, which is
		/// why DequeueNext checks ItemCounter for null.
		/// </summary>
		internal CompressionJob(ArchiveEvents host, object state)
		{
			PendingQueue = new Queue();
			Host	     = host;
			State = state;
		}


		protected internal CompressionJob(ArchiveEvents host, object state, object result)
		{
			PendingQueue		      = new Queue();
			Host		       = host;
			State		       = state;
			LastResult		       = result;
			PendingBytes	       = new ProgressCounter();
			TotalBytes		 = new ProgressCounter();
			ItemCounter       = new ProgressCounter();
			DirWriter		     = new DirectoryWriter();
			// The reporter shares the same counter objects that Advance and SubmitItem update, so
			// it sees per-file and overall bytes as they change.
			Reporter		      = new ProgressReporter(PendingBytes, TotalBytes);
			Writer			 = new ItemWriter(ItemCounter);
			Error		     = new ErrorState();
		}
		

		/// <summary>
		/// The comparer can be set only once: the same instance again returns false, and a
		/// different one throws. Pairs already queued move into the sorted list in queue order, and
		/// SortedList.Add throws ArgumentException for a pair the comparer ranks equal to one
		/// already stored.
		/// </summary>
		public bool SetComparer(IComparer comparer)
		{
			if (comparer == null)
			{
				throw new ArgumentNullException("comparer");
			}
			if (SortedItems != null)
			{
				if (itemComparer == comparer)
				{
					return false;
				}
				throw new StorageException("Already using a different comparer.");
			}
			SortedItems		      = new SortedList(comparer);
			itemComparer	       = comparer;
			while (PendingQueue.Count > 0)
			{
				ItemPair pair	      = (ItemPair)PendingQueue.Dequeue();
				SortedItems.Add(pair, pair);
			}
			return true;
		}


		internal ItemPair DequeueNext(bool processFile)
		{
			if (IsEmpty)
			{
				if (ItemCounter == null || ItemCounter.Current() == ItemCounter.Total())
				{
					CommitItems();
				}
				return null;
			}

			ItemPair pair;
			if (SortedItems != null)
			{
				// Index 0 holds the lowest-ranked pair, so in sorted mode the lowest pair always
				// comes out first.
				pair = (ItemPair)SortedItems.GetByIndex(0);
				SortedItems.RemoveAt(0);
			}
			else
			{
				pair = (ItemPair)PendingQueue.Dequeue();
			}

			// Only file sources keep processFile; any other item is submitted with false, so byte
			// progress starts only for files.
			if (pair.a is CompressedFile)
			{
				SubmitItem(pair.a, pair.b, processFile);
				return pair;
			}
			SubmitItem(pair.a, pair.b, false);
			return pair;
		}


		public void Pump()
		{
			if (!Host.c())
			{
				return;
			}
			// This finishes the current file's progress, e.g. Total 1000 and Current 600 advance
			// by 400.
			if (PendingBytes.Total() - PendingBytes.Current() > 0L)
			{
				Advance(PendingBytes.Total() - PendingBytes.Current());
			}
		}


		public void Advance(long amount)
		{
			if (!Host.c())
			{
				return;
			}
			// The host is told only when the pending count crosses a 65536-byte boundary or
			// Percent() is 100. For example, going from 60000 to 70000 moves block 0 to 1 and
			// sends a notice, while going on to 71000 stays in block 1 and is silent.
			int block = (int)(PendingBytes.Current() / 65536L);
			PendingBytes.SetCurrent(PendingBytes.Current() + amount);
			TotalBytes.SetCurrent(TotalBytes.Current() + amount);
			Reporter.a(LastResult);
			if (PendingBytes.Current() / 65536L > block || PendingBytes.Percent() == 100)
			{
				try
				{
					Host.a(State, Reporter);
				}
				catch (Exception e)
				{
					throw new TargetInvocationException(e);
				}
			}
			LastResult = Reporter.f();
		}


		public void CommitItems()
		{
			if (!Host.b())
			{
				return;
			}
			// The notice is skipped while the counter from Writer.a() is at zero or below.
			if (Writer.a().Current() <= 0L)
			{
				return;
			}
			Writer.a(LastResult);
			try
			{
				Host.a(State, Writer);
			}
			catch (Exception e)
			{
				throw new TargetInvocationException(e);
			}
			((IResultSink)Writer).a((CompressedItem)null);
			Writer.b(null);
			LastResult = Writer.f();
		}


		public bool HandleFailure(Exception exception)
		{
			// Exceptions other than CompressionException and non-critical ones are wrapped in
			// StorageException before they are thrown or reported.
			if (!(exception is CompressionException) && !ExceptionClassifier.IsNonCritical(exception))
			{
				exception = new StorageException(exception);
			}
			if (!Host.d())
			{
				throw exception;
			}
			Error.a(CurrentItem);
			Error.b(NextItem);
			Error.a(ResultKind.a);
			Error.a(exception);
			((IResultSink)Error).a(LastResult);
			try
			{
				Host.a(State, Error);
			}
			catch (Exception e)
			{
				throw new TargetInvocationException(e);
			}
			LastResult = Error.f();
			// The kind the host left in Error decides the outcome: the default rethrows Error.a(),
			// ResultKind.b returns true, and any other kind returns false.
			if (Error.b() == default(ResultKind))
			{
				throw Error.a();
			}
			return Error.b() == ResultKind.b;
		}


		public void Enqueue(CompressedItem source, CompressedItem target)
		{
			// A pair with both sides null is not stored, but it still raises the item total below.
			if (source != null || target != null)
			{
				ItemPair pair = new ItemPair(source, target);
				if (SortedItems != null)
				{
					SortedItems.Add(pair, pair);
				}
				else
				{
					PendingQueue.Enqueue(pair);
				}
			}
			if (Host.c() && source is CompressedFile && source.Exists)
			{
				long size = ((CompressedFile)source).Size;
				if (size > 0L)
				{
					TotalBytes.SetTotal(TotalBytes.Total() + size);
				}
			}
			if (Host.b())
			{
				ItemCounter.SetTotal(ItemCounter.Total() + 1L);
			}
		}


		public void SubmitItem(CompressedItem source, CompressedItem target, bool processFile)
		{
			// CurrentItem and NextItem are set first so that HandleFailure reports the pair in
			// progress.
			CurrentItem = source;
			NextItem = target;
			if (Host.b())
			{
				Writer.a(CurrentItem);
				Writer.b(NextItem);
				Writer.a(LastResult);
				try
				{
					Host.a(State, Writer);
				}
				catch (Exception e)
				{
					throw new TargetInvocationException(e);
				}
				LastResult = Writer.f();
				// The count rises after the notice, so DequeueNext sees Current equal Total only
				// after the last pair has been submitted.
				ItemCounter.SetCurrent(ItemCounter.Current() + 1L);
			}
			if (!Host.c() || !processFile)
			{
				return;
			}
			Reporter.a(CurrentItem);
			Reporter.b(NextItem);
			// PendingBytes is zeroed for each file, while TotalBytes keeps adding up across files.
			PendingBytes.SetTotal(0L);
			PendingBytes.SetCurrent(0L);
			if (source is CompressedFile && source.Exists)
			{
				long size = ((CompressedFile)source).Size;
				if (size > 0L)
				{
					PendingBytes.SetTotal(PendingBytes.Total() + size);
				}
			}
			Reporter.a(LastResult);
			try
			{
				Host.a(State, Reporter);
			}
			catch (Exception e)
			{
				throw new TargetInvocationException(e);
			}
			LastResult = Reporter.f();
		}


		public void WriteDirectory(CompressedDirectory directory)
		{
			if (!Host.e())
			{
				return;
			}
			DirWriter.a((CompressedItem)directory);
			DirWriter.a(LastResult);
			try
			{
				Host.a(State, DirWriter);
			}
			catch (Exception e)
			{
				throw new TargetInvocationException(e);
			}
			LastResult = DirWriter.f();
		}


		public void Rollback()
		{
			if (!Host.c())
			{
				return;
			}
			// This removes the current file's advanced bytes from the overall count, e.g. 5000
			// minus 1200 leaves 3800; PendingBytes is left unchanged.
			TotalBytes.SetCurrent(TotalBytes.Current() - PendingBytes.Current());
		}


		internal void Reset()
		{
			// Clearing the comparer lets SetComparer accept any comparer again; the counters are
			// left untouched.
			PendingQueue.Clear();
			SortedItems		      = null;
			itemComparer	       = null;
		}
		

		public CompressedItem CurrentItem
		{
			get
			{
				return SourceItem;
			}
			set
			{
				SourceItem = value;
			}
		}


		public ArchiveEvents Worker
		{
			get
			{
				return Host;
			}
		}


		public bool IsEmpty
		{
			get
			{
				return SortedItems == null
						   ? PendingQueue.Count == 0
						   : SortedItems.Count == 0;
			}
		}


		public CompressedItem NextItem
		{
			get
			{
				return PendingItem;
			}
			set
			{
				PendingItem = value;
			}
		}


		/// <summary>
		/// Holds the value returned by the most recent host notification.
		/// </summary>
		public object Result
		{
			get
			{
				return LastResult;
			}
		}


	}
