using System;

namespace Valrozo
{
	namespace Documents
	{
		namespace Transform
		{
			internal struct Operand2
			{
				private FrameTag style;

				private Opcode layout;

				private Descriptor theme;

				public Operand2(FrameTag style, Opcode layout, Descriptor theme)
				{
					this.style = style;
					this.layout = layout;
					this.theme = theme;
				}

				/// <summary>The attribute name the operand reads.</summary>
				public FrameTag c()
				{
					return this.style;
				}

				/// <summary>The format property it sets.</summary>
				public Opcode a()
				{
					return this.layout;
				}

				/// <summary>The parser of the attribute value.</summary>
				public Descriptor b()
				{
					return this.theme;
				}
			}

			internal struct SlotCursor
			{
				internal FormatTreeStore Table;

				internal int Slot;

				public static readonly SlotCursor Empty;

				internal SlotCursor(FormatTreeStore table, int slot)
				{
					this.Table = table;
					this.Slot = slot;
				}

				public int Index()
				{
					return this.Slot;
				}

				public bool IsFirst()
				{
					return this.Slot == 0;
				}

				/// <summary>
				/// Empty means the constraint reports f() and the item array is null or has no
				/// entries.
				/// </summary>
				public bool IsEmpty()
				{
					return this.Table.Styles[this.Slot].Constraint.IsEmpty() && (this.Table.Styles[this.Slot].Properties == null || this.Table.Styles[this.Slot].Properties.Length == 0);
				}

				public PairBitSet GetNode()
				{
					return this.Table.Styles[this.Slot].Bits;
				}

				public void SetNode(PairBitSet node)
				{
					this.Table.Styles[this.Slot].Bits = node;
				}

				public Constraint GetConstraint()
				{
					return this.Table.Styles[this.Slot].Constraint;
				}

				public void SetConstraint(Constraint constraint)
				{
					this.Table.Styles[this.Slot].Constraint = constraint;
				}

				public CharRange[] GetItems()
				{
					return this.Table.Styles[this.Slot].Properties;
				}

				public void SetItems(CharRange[] items)
				{
					this.Table.Styles[this.Slot].Properties = items;
				}

				/// <summary>
				/// A count of int.MaxValue marks a slot that is never counted or released.
				/// </summary>
				public void AddRef()
				{
					if (this.Table.Styles[this.Slot].RefCount != int.MaxValue)
					{
						this.Table.Styles[this.Slot].RefCount++;
					}
				}

				/// <summary>
				/// Reaching zero hands the slot back to its table; the cursor's slot is set to -1
				/// in every case, so this copy must not be used again.
				/// </summary>
				public void Release()
				{
					if (this.Table.Styles[this.Slot].RefCount != int.MaxValue)
					{
						this.Table.Styles[this.Slot].RefCount--;
						if (this.Table.Styles[this.Slot].RefCount == 0)
						{
							this.Table.p(this);
						}
					}
					this.Slot = -1;
				}
			}

#if DUPLICATE_BYTEQUEUE
			internal class ByteQueue
			{
				internal class Chunk
				{
					private const int DefaultSize = 4096;

					private byte[] buffer;

					private int count;

					private Chunk next;

					private int offset;

					public Chunk(int size)
					{
						this.Allocate(size);
					}

					private void Allocate(int size)
					{
						// Requests below 2048 bytes are raised to 2048, then doubled and rounded
						// up to a whole KiB, so a 2048 request gets 4096 bytes and 3000 gets 6144.
						if (size < 2048)
						{
							size = 2048;
						}
						size *= 2;
						size += 1023;
						size /= 1024;
						size *= 1024;
						this.buffer = new byte[size];
					}

					/// <summary>
					/// The caller must have filled the reserved region first; length is not checked
					/// against the buffer.
					/// </summary>
					public void Commit(int length)
					{
						this.count += length;
					}

					public bool Reserve(int size, out byte[] data, out int position)
					{
						// An empty chunk restarts at the front and may grow, so a request larger
						// than the current buffer still fits here.
						if (this.count == 0)
						{
							this.offset = 0;
							if (this.buffer.Length < size)
							{
								this.Allocate(size);
							}
						}
						bool result;
						if (this.buffer.Length - (this.offset + this.count) >= size)
						{
							data = this.buffer;
							position = this.offset + this.count;
							result = true;
						}
						else if (this.count < 64 && this.buffer.Length - this.count >= size)
						{
							Buffer.BlockCopy(this.buffer, this.offset, this.buffer, 0, this.count);
							this.offset = 0;
							data = this.buffer;
							position = this.offset + this.count;
							result = true;
						}
						else
						{
							data = null;
							position = 0;
							result = false;
						}
						return result;
					}

					public void Peek(out byte[] data, out int position, out int length)
					{
						data = this.buffer;
						position = this.offset;
						length = this.count;
					}

					public int Read(byte[] destination, int index, int length)
					{
						int num = Math.Min(length, this.count);
						Buffer.BlockCopy(this.buffer, this.offset, destination, index, num);
						this.count -= num;
						this.offset += num;
						return num;
					}

					/// <summary>
					/// No bounds check: length must not exceed Count(), or count goes negative.
					/// </summary>
					public void Discard(int length)
					{
						this.offset += length;
						this.count -= length;
					}

					public void Reset()
					{
						this.count = 0;
					}

					public int Count()
					{
						return this.count;
					}

					public Chunk GetNext()
					{
						return this.next;
					}

					public void SetNext(Chunk chunk)
					{
						this.next = chunk;
					}
				}

				private int length;

				private ByteQueue.Chunk freeList;

				private ByteQueue.Chunk head;

				private ByteQueue.Chunk tail;

				private void AllocateChunk(int size)
				{
					ByteQueue.Chunk chunk;
					if (this.freeList != null)
					{
						chunk = this.freeList;
						this.freeList = chunk.GetNext();
						chunk.SetNext(null);
					}
					else
					{
						chunk = new ByteQueue.Chunk(size);
					}
					if (this.tail == null)
					{
						this.head = chunk;
					}
					else
					{
						this.tail.SetNext(chunk);
					}
					this.tail = chunk;
				}

				/// <summary>
				/// Commit goes to the tail, so it must follow a Reserve with no other Reserve
				/// between them.
				/// </summary>
				public void Commit(int count)
				{
					this.tail.Commit(count);
					this.length += count;
				}

				/// <summary>
				/// After a failed reserve the new chunk is sized from the request, so the second
				/// Reserve is expected to succeed, unless a recycled chunk comes from the free list
				/// and is still too small, since its Reserve result is ignored.
				/// </summary>
				public void Reserve(int size, out byte[] data, out int position)
				{
					if (this.tail == null || !this.tail.Reserve(size, out data, out position))
					{
						this.AllocateChunk(size);
						this.tail.Reserve(size, out data, out position);
					}
				}

				public void Peek(out byte[] data, out int position, out int count)
				{
					this.head.Peek(out data, out position, out count);
				}

				/// <summary>
				/// Reads across chunks until count is met or the queue is empty; drained chunks go
				/// to the free list for reuse rather than being dropped.
				/// </summary>
				public int Read(byte[] destination, int index, int count)
				{
					int num = 0;
					while (this.head != null && count != 0)
					{
						int num2 = this.head.Read(destination, index, count);
						index += num2;
						count -= num2;
						num += num2;
						this.length -= num2;
						if (this.head.Count() == 0)
						{
							ByteQueue.Chunk chunk = this.head;
							this.head = chunk.GetNext();
							if (this.head == null)
							{
								this.tail = null;
							}
							chunk.SetNext(this.freeList);
							this.freeList = chunk;
						}
					}
					return num;
				}

				/// <summary>
				/// Discards only within the head chunk; count must not exceed what that chunk
				/// holds.
				/// </summary>
				public void Discard(int count)
				{
					this.head.Discard(count);
					this.length -= count;
					if (this.head.Count() == 0)
					{
						ByteQueue.Chunk chunk = this.head;
						this.head = chunk.GetNext();
						if (this.head == null)
						{
							this.tail = null;
						}
						chunk.SetNext(this.freeList);
						this.freeList = chunk;
					}
				}

				/// <summary>
				/// Chunks are kept on the free list rather than freed, so their buffers are reused.
				/// </summary>
				public void Clear()
				{
					while (this.head != null)
					{
						this.head.Reset();
						ByteQueue.Chunk chunk = this.head;
						this.head = chunk.GetNext();
						if (this.head == null)
						{
							this.tail = null;
						}
						chunk.SetNext(this.freeList);
						this.freeList = chunk;
					}
					this.length = 0;
				}

				public int Length()
				{
					return this.length;
				}
			}
#endif
		}
	}
}
