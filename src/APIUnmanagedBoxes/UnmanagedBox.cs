/*
 * Eight-byte native value holding one long; Assign and Release hand its address, reinterpreted as
 * a GCHandleHolder pointer, to Module1 helpers.
 */
using System.Runtime;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace APIUnmanagedBoxes
{
	[NativeCppClass]
	[StructLayout(LayoutKind.Sequential, Size = 8)]
	internal struct UnmanagedBox
	{
		private long handle;

		[SpecialName]
		public unsafe static void Assign(UnmanagedBox* destination, UnmanagedBox* source)
		{
			// A null destination makes Assign do nothing.
			if (destination != null)
			{
				Module1.CopyGCHandle((GCHandleHolder*)destination, (GCHandleHolder*)source);
			}
		}

		[SpecialName]
		public unsafe static void Release(UnmanagedBox* box)
		{
			Module1.FreeGCHandle((GCHandleHolder*)box);
		}
	}
}
