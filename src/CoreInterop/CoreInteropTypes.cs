/*
 * Empty structs marked as native C++ classes, used only as pointer types; code reaches what they
 * point at by casting those pointers.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace CoreInterop
{
	[NativeCppClass]
	internal struct blo
	{
	}

	[NativeCppClass]
	internal struct blt
	{
	}

	[NativeCppClass]
	internal struct bmr
	{
	}

	[NativeCppClass]
	internal struct bno
	{
	}

	[NativeCppClass]
	internal struct bnp
	{
	}

	[NativeCppClass]
	internal struct bnr
	{
	}

	[NativeCppClass]
	internal struct bob
	{
	}

	[NativeCppClass]
	internal struct bop
	{
	}

	/// <summary>
	/// FromNativeFaceAlignmentMap reads the first word behind this pointer as the native map's head
	/// node.
	/// </summary>
	[NativeCppClass]
	internal struct FaceAlignmentMapHandle
	{
	}
}
