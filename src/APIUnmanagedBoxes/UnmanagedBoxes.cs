/*
 * Empty native class markers used as pointer types; only the intersection-result box fixes a size
 * of 8 bytes.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace APIUnmanagedBoxes
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct UnmanagedIntersectionResultBox
	{
	}

	[NativeCppClass]
	internal struct UnmanagedGeometryElementBox
	{
	}

	[NativeCppClass]
	internal struct UnmanagedOptionsBox
	{
	}
}
