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

	private static readonly List<(IntPtr Block, ulong? Size)> s_freed = new List<(IntPtr, ulong?)>();

	internal static unsafe void* Allocate(ulong size)
	{
		void* block = NativeMemory.AllocZeroed((nuint)Math.Max(size, 1uL));
		lock (s_lock)
		{
			s_live.Add((IntPtr)block, size);
		}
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
			s_freed.Add(((IntPtr)block, size));
		}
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
	/// The frees of one block, in order, with the size each was deleted with.
	/// </summary>
	internal static List<ulong?> FreesOf(IntPtr block)
	{
		List<ulong?> sizes = new List<ulong?>();
		lock (s_lock)
		{
			foreach ((IntPtr Block, ulong? Size) free in s_freed)
			{
				if (free.Block == block)
				{
					sizes.Add(free.Size);
				}
			}
		}
		return sizes;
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
