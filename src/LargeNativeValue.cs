/*
 * Opaque native value with a sequential 130-byte layout and one declared long.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 130)]
[UnsafeValueType]
internal struct LargeNativeValue
{
	private long storage;
}
