// Stand-in for the native kernel's C++ runtime heap (operator new and delete), which the module
// linked from its native half. Blocks are real zeroed unmanaged memory; every block that is live
// is known, so a free of an unknown or already freed block throws instead of corrupting memory.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;

internal static class NativeHeap
{
	private static readonly object s_lock = new object();

	private static readonly Dictionary<IntPtr, ulong> s_live = new Dictionary<IntPtr, ulong>();

	// The frees of each address since it was last allocated.
	private static readonly Dictionary<IntPtr, List<ulong?>> s_freed = new Dictionary<IntPtr, List<ulong?>>();

	internal static unsafe void* Allocate(ulong size)
	{
		void* block = NativeMemory.AllocZeroed((nuint)Math.Max(size, 1uL));
		lock (s_lock)
		{
			s_live.Add((IntPtr)block, size);
			s_freed.Remove((IntPtr)block);
		}
		NativeObjects.Born((IntPtr)block);
		return block;
	}

	/// <summary>
	/// Frees a live block; size is the size the caller deleted with, or null for an unsized delete.
	/// </summary>
	internal static unsafe void Free(void* block, ulong? size)
	{
		if (block == null)
		{
			return;
		}
		lock (s_lock)
		{
			if (!s_live.Remove((IntPtr)block))
			{
				throw new InvalidOperationException("Native heap: free of a block that is not live (0x" + ((long)block).ToString("X") + ").");
			}
			if (!s_freed.TryGetValue((IntPtr)block, out List<ulong?> sizes))
			{
				sizes = new List<ulong?>();
				s_freed.Add((IntPtr)block, sizes);
			}
			sizes.Add(size);
		}
		// The memory goes back, so nothing may keep pointing into it.
		NativeObjects.Released((IntPtr)block);
		NativeMemory.Free(block);
	}

	internal static bool IsLive(IntPtr block)
	{
		lock (s_lock)
		{
			return s_live.ContainsKey(block);
		}
	}

	/// <summary>
	/// The size a live block was allocated with.
	/// </summary>
	internal static ulong SizeOf(IntPtr block)
	{
		lock (s_lock)
		{
			return s_live[block];
		}
	}

	/// <summary>
	/// The frees of one block, in order, with the size each was deleted with.
	/// </summary>
	internal static List<ulong?> FreesOf(IntPtr block)
	{
		lock (s_lock)
		{
			return s_freed.TryGetValue(block, out List<ulong?> sizes) ? new List<ulong?>(sizes) : new List<ulong?>();
		}
	}
}

internal partial class Module1
{
	internal static unsafe void* @new(ulong size)
	{
		return NativeHeap.Allocate(size);
	}

	internal static unsafe partial void delete(void* p0, ulong p1)
	{
		NativeHeap.Free(p0, p1);
	}

	internal static unsafe partial void delete(void* p0)
	{
		NativeHeap.Free(p0, null);
	}
}
