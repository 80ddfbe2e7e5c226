// Stand-in for the C++ standard library and C runtime parts the module linked: native vectors
// (24 bytes: first, last, end of storage), map and list node helpers, allocation, and the memory
// copies.
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
	// Vector copy constructors over 8-byte elements.

	internal static unsafe void CopyConstructVector(NativeBuffer* h, NativeBuffer* other)
	{
		NativeStd.CopyVector(h, other);
	}

	internal static unsafe void CopyConstructVector(NativeDoubleListHandle* h, NativeDoubleListHandle* other)
	{
		NativeStd.CopyVector(h, other);
	}

	// Iterator unwrapping ("unfancy"): the stored address is the element address.

	internal static long Unfancy(long p)
	{
		return p;
	}

	internal static long Unfancy(IntPtr p)
	{
		return p;
	}

	internal static unsafe void* UnfancyPointer(long p)
	{
		return (void*)p;
	}

	// Allocation.

	/// <summary>
	/// Allocates count elements of the given size.
	/// </summary>
	internal static unsafe void* AllocateArray(ulong count, ulong size)
	{
		return @new(count * size);
	}

	internal static unsafe void Deallocate(void* p)
	{
		delete(p);
	}

	/// <summary>
	/// Frees one 16-byte block.
	/// </summary>
	internal static unsafe void FreeRdBlock(RdBlock* p)
	{
		delete(p, 16uL);
	}

	/// <summary>
	/// 4096 bytes or more: over-allocates, aligns the block to 32 bytes and keeps the real start
	/// in the word before it, as the C++ library does for large blocks.
	/// </summary>
	internal static unsafe void* AllocateAlignedBytes(ulong bytes)
	{
		byte* raw = (byte*)@new(bytes + 47uL);
		byte* aligned = (byte*)(((ulong)raw + 47uL) & ~31uL);
		((void**)aligned)[-1] = raw;
		return aligned;
	}

	internal static void ThrowLengthError()
	{
		throw new ArgumentOutOfRangeException("count", "string too long");
	}

	// The map of run-time classes: tree nodes are left, parent, right (8 bytes each), colour and
	// is-nil flags, then the value at offset 32 (the class pointer and an empty mapped value).

	/// <summary>
	/// Constructs the pair in the node: the key from the tuple that points at it, the mapped
	/// value empty.
	/// </summary>
	internal static unsafe void ConstructMapPair(sk* allocator, sw* pair, piecewise_construct_t* tag, sh* keyArgs, std.NativeValueSlot* valueArgs)
	{
		*(ARuntimeClass**)pair = **(ARuntimeClass***)keyArgs;
		((long*)pair)[1] = 0L;
	}

	/// <summary>
	/// The most nodes the allocator can hand out, as the 32-bit count its caller reads.
	/// </summary>
	internal static unsafe uint GetTreeNodeMaxCount(sk* allocator)
	{
		return (uint)Math.Min(ulong.MaxValue / 48uL, uint.MaxValue);
	}

	/// <summary>
	/// Allocates the tree's head node: it is its own left, parent and right, black, and nil.
	/// </summary>
	internal static unsafe void* AllocateTreeHead(sk* allocator)
	{
		byte* head = (byte*)@new(48uL);
		((byte**)head)[0] = head;
		((byte**)head)[1] = head;
		((byte**)head)[2] = head;
		head[24] = 1;
		head[25] = 1;
		return head;
	}

	/// <summary>
	/// Two tree iterators are equal when they are at the same node.
	/// </summary>
	internal static unsafe bool TreeIteratorsEqual(CoreInterop.bno* left, CoreInterop.bnp* right)
	{
		return *(long*)left == *(long*)right;
	}

	/// <summary>
	/// Constructs an iterator at no node.
	/// </summary>
	internal static unsafe void ConstructNullTreeIterator(std.OpaqueBlock8_09* iterator)
	{
		*(long*)iterator = 0L;
	}

	/// <summary>
	/// Destructor of a 16-byte tree (head node, size): frees every node and the head.
	/// </summary>
	internal static unsafe void DestructTree(std.boy* tree)
	{
		byte* head = *(byte**)tree;
		if (head != null)
		{
			NativeStd.FreeSubtree(head, ((byte**)head)[1]);
			delete(head);
		}
		*(long*)tree = 0L;
		((long*)tree)[1] = 0L;
	}

	// Memory copies.

	internal static unsafe void* memmove(void* destination, void* source, ulong count)
	{
		Buffer.MemoryCopy(source, destination, count, count);
		return destination;
	}

	/// <summary>
	/// memcpy_s: copies count bytes when they fit in destinationSize; otherwise clears the
	/// destination and returns ERANGE.
	/// </summary>
	internal static unsafe int memcpy_s(void* destination, ulong destinationSize, void* source, ulong count)
	{
		if (count > destinationSize)
		{
			NativeMemory.Clear(destination, (nuint)destinationSize);
			return 34;
		}
		Buffer.MemoryCopy(source, destination, destinationSize, count);
		return 0;
	}

}

/// <summary>
/// The vector copy and the tree teardown behind the CopyConstructVector overloads and DestructTree.
/// </summary>
internal static class NativeStd
{
	/// <summary>
	/// Makes h a vector of its own holding the elements of other.
	/// </summary>
	internal static unsafe void CopyVector(void* h, void* other)
	{
		ulong bytes = (ulong)(((byte**)other)[1] - *(byte**)other);
		byte* first = bytes == 0 ? null : (byte*)NativeHeap.Allocate(bytes);
		if (bytes != 0)
		{
			Buffer.MemoryCopy(*(byte**)other, first, bytes, bytes);
		}
		((byte**)h)[0] = first;
		((byte**)h)[1] = first + bytes;
		((byte**)h)[2] = first + bytes;
	}

	/// <summary>
	/// Frees node and everything below it (nil leaves point back at the head).
	/// </summary>
	internal static unsafe void FreeSubtree(byte* head, byte* node)
	{
		while (node != head && node[25] == 0)
		{
			FreeSubtree(head, ((byte**)node)[2]);
			byte* left = ((byte**)node)[0];
			NativeHeap.Free(node, null);
			node = left;
		}
	}
}
