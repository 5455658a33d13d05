using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// Класс "Менеджер памяти".
/// </summary>
static class NativeBlockPool
{
	private class Block
	{
		public IntPtr Pointer;
		public int Length;
		public bool IsFree;
		public Block(IntPtr pointer, int length) { Pointer = pointer; Length = length; IsFree = false; }
	}
	private static List<Block> flexList;
	private static int MaxUnit;
	private static int CountUnit;
	private static int CountAlloc;
	private static int MemAlloc;
	private static int MaxMem;
	private static int MinSize;
	/// <summary>
	/// Получает или устанавливает максимальное количество задействованных блоков, после которого
	/// память выделяется вне пула.
	/// </summary>
	public static int MaxInUse
	{
		get { lock (flexList) { return MaxUnit; } }
		// Clamped to 0..10; 0 sends every request outside the pool.
		set { lock (flexList) { MaxUnit = Math.Max(0, Math.Min(10, value)); } }
	}
	/// <summary>
	/// Получает количество выделенных блоков памяти.
	/// </summary>
	public static int BlockCount { get { lock (flexList) { return CountUnit; } } }
	/// <summary>
	/// Получает количество задействованных блоков памяти.
	/// </summary>
	public static int InUseCount { get { lock (flexList) { return CountAlloc; } } }
	/// <summary>
	/// Получает количество свободных блоков памяти.
	/// </summary>
	public static int FreeCount { get { lock (flexList) { return CountUnit - CountAlloc; } } }
	/// <summary>
	/// Получает общий объём памяти в блоках пула.
	/// </summary>
	public static int TotalBytes { get { lock (flexList) { return MemAlloc; } } }
	/// <summary>
	/// Получает или устанавливает максимальный размер блока памяти, хранимого в пуле.
	/// </summary>
	public static int MaxBytes { get { return MaxMem; } set { MaxMem = value; } }
	/// <summary>
	/// Получает или задает минимальный размер блока памяти, хранимого в пуле.
	/// </summary>
	public static int MinPooledSize { get { return MinSize; } set { MinSize = value; } }
	/// <summary>
	/// Статический конструктор.
	/// </summary>
	static NativeBlockPool()
	{
		MaxUnit = 3;
		CountUnit = 0;
		CountAlloc = 0;
		MemAlloc = 0;
		MaxMem = 20 * 1048576;	// 20 MB
		MinSize = 10 * 1024;	// 10 KB
		flexList = new List<Block>();
	}
	/// <summary>
	/// Выделяет блок памяти.
	/// </summary>
	/// <param name="size">Размер памяти.</param>
	/// <returns>Указатель на блок памяти.</returns>
	public static IntPtr Allocate(int size)
	{
		IntPtr Result;
		lock (flexList)
		{
			// Requests outside [MinSize, MaxMem], or made once MaxUnit blocks are in use, bypass
			// the pool; Free later releases them directly because their pointer is not in the
			// list.
			if ((CountAlloc >= MaxUnit) || (size > MaxMem) || (size < MinSize)) return Marshal.AllocHGlobal(size);
			// With no free block, a new pooled block is allocated and counted as both existing and
			// in use.
			if (CountUnit == CountAlloc)
			{
				Result = Marshal.AllocHGlobal(size);
				flexList.Add(new Block(Result, size));
				++CountAlloc;
				++CountUnit;
				MemAlloc += size;
				return Result;
			}
			int I = 0;
			while (I < CountUnit)
			{
				Block U = flexList[I];
				// First fit: a free block at least as large is reused as is, so its recorded
				// Length can exceed the requested size.
				if (U.IsFree && (U.Length >= size))
				{
					U.IsFree = false;
					++CountAlloc;
					return U.Pointer;
				}
				else
					++I;
			}
			// No free block was large enough, so the first free one is released and replaced by a
			// block of exactly the requested size, keeping the block count unchanged.
			I = 0;
			while (I < CountUnit)
			{
				Block U = flexList[I];
				if (U.IsFree)
				{
					Marshal.FreeHGlobal(U.Pointer);
					flexList.RemoveAt(I);
					--CountUnit;
					MemAlloc -= U.Length;
					IntPtr PTR = Marshal.AllocHGlobal(size);
					flexList.Add(new Block(PTR, size));
					++CountAlloc;
					++CountUnit;
					MemAlloc += size;
					return PTR;
				}
				else
					++I;
			}
			// Reached only if the counters disagree with the IsFree flags; the caller then gets
			// IntPtr.Zero.
			Result = IntPtr.Zero;
		}
		return Result;
	}
	/// <summary>
	/// Освобождает блок памяти.
	/// </summary>
	/// <param name="pointer">Указатель на блок памяти.</param>
	public static void Free(IntPtr pointer)
	{
		lock (flexList)
		{
			int I = 0;
			while (I < CountUnit)
				if (flexList[I].Pointer == pointer)
				{
					// Pooled blocks are only marked free and stay allocated until reused, replaced
					// or trimmed.
					flexList[I].IsFree = true;
					--CountAlloc;
					return;
				}
				else
					++I;
			Marshal.FreeHGlobal(pointer);
		}
	}
	/// <summary>
	/// Освобождает все неиспользуемые блоки памяти.
	/// </summary>
	/// <returns>Количество освобождённых блоков.</returns>
	public static int TrimFreeBlocks()
	{
		int Result = 0;
		lock (flexList)
		{
			int C = 0;
			// Walking backwards keeps the indices still to visit valid after RemoveAt.
			int I = CountUnit - 1;
			while (I >= 0)
			{
				if (flexList[I].IsFree)
				{
					Marshal.FreeHGlobal(flexList[I].Pointer);
					MemAlloc -= flexList[I].Length;
					flexList.RemoveAt(I);
					++C;
				}
				--I;
			}
			CountUnit -= C;
			Result = C;
		}
		return Result;
	}
}
