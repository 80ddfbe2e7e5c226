using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace APIUnmanagedBoxes
{
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	[NativeCppClass]
	internal struct UnmanagedCookieBox
	{
	}

	[NativeCppClass]
	internal struct UnmanagedOffsetBox
	{
	}

	[NativeCppClass]
	internal struct UnmanagedTokenBox
	{
	}
}
