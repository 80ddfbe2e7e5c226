using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// A native vector of geometry-node pointers (first, last, end of storage) whose contents are only
/// reached through Module1 helpers.
/// </summary>
[NativeCppClass]
[StructLayout(LayoutKind.Sequential, Size = 24)]
internal struct NativeBuffer
{
	private long value;

	[SpecialName]
	public unsafe static void Assign(NativeBuffer* destination, NativeBuffer* source)
	{
		// A null destination is ignored. Otherwise the slot is zeroed before the copy runs.
		if (destination != null)
		{
			*(long*)destination = 0L;
			Module1.CopyConstructVector(destination, source);
		}
	}
}
