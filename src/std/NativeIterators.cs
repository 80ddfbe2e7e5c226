/*
 * Declares empty structs flagged as native C++ classes in the std and std70 namespaces, none with
 * fields. Those given a StructLayout Size (8 bytes for each sized iterator, 16 for boc) reserve
 * exactly that many bytes, so they can stand by value inside other native layouts. The rest take
 * the one byte of any empty C# struct.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace std
{
	/// <summary>
	/// This struct has no size, so sizeof gives 1, and code that lays out a native object around it
	/// must not count on more space.
	/// </summary>
	[NativeCppClass]
	internal struct _Container_base0
	{
	}

	[NativeCppClass]
	internal struct _Fake_allocator
	{
	}

	[NativeCppClass]
	internal struct _Iterator_base0
	{
	}

	[NativeCppClass]
	internal struct _Iterator_base12
	{
	}

	[NativeCppClass]
	internal struct _Nontrivial_dummy_type
	{
	}

	[NativeCppClass]
	internal struct _One_then_variadic_args_t
	{
	}

	[NativeCppClass]
	internal struct _Zero_then_variadic_args_t
	{
	}

	[NativeCppClass]
	internal struct bnq
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct boc
	{
	}

	[NativeCppClass]
	internal struct boy
	{
	}

	[NativeCppClass]
	internal struct bpg
	{
	}

	[NativeCppClass]
	internal struct bqd
	{
	}

	/// <summary>
	/// The Size sets the stride of pointer arithmetic. With 8, element 3 of a run of these sits 24
	/// bytes from the first; without the Size the offset would be 3 bytes and the elements would
	/// overlap.
	/// </summary>
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct EdgeArrayHandleIterator
	{
	}

	[NativeCppClass]
	internal struct exception_ptr
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeReverseIterator
	{
	}

	[NativeCppClass]
	internal struct OpaqueBlock16_14
	{
	}

	[NativeCppClass]
	internal struct OpaqueBlock8_07
	{
	}

	[NativeCppClass]
	internal struct OpaqueBlock8_08
	{
	}

	[NativeCppClass]
	internal struct OpaqueBlock8_09
	{
	}
}

namespace std70
{
	[NativeCppClass]
	internal struct abs
	{
	}

	[NativeCppClass]
	internal struct bmq
	{
	}

	[NativeCppClass]
	internal struct bms
	{
	}

	[NativeCppClass]
	internal struct bmt
	{
	}

	[NativeCppClass]
	internal struct bmu
	{
	}

	[NativeCppClass]
	internal struct bmv
	{
	}

	[NativeCppClass]
	internal struct bmw
	{
	}

	[NativeCppClass]
	internal struct bmx
	{
	}

	[NativeCppClass]
	internal struct bmy
	{
	}

	[NativeCppClass]
	internal struct bmz
	{
	}

	[NativeCppClass]
	internal struct bna
	{
	}

	[NativeCppClass]
	internal struct bnb
	{
	}

	[NativeCppClass]
	internal struct bnc
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ConstEdgeArrayHandleIterator
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ConstEdgeHandleIterator
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct ConstHandleIterator
	{
	}

	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct NativeForwardIterator
	{
	}
}
