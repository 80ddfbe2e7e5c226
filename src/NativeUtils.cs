/*
 * Declares empty structs flagged as native C++ classes; the two with a StructLayout Size reserve
 * that many bytes, and the others take one.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace UVUtils
{
	[StructLayout(LayoutKind.Sequential, Size = 16)]
	[NativeCppClass]
	internal struct UV
	{
	}
}

namespace XYZUtils
{
	[StructLayout(LayoutKind.Sequential, Size = 24)]
	[NativeCppClass]
	internal struct XYZ
	{
	}
}

namespace a
{
	[NativeCppClass]
	internal struct hx
	{
	}

	[NativeCppClass]
	internal struct IvPointer
	{
	}
}
