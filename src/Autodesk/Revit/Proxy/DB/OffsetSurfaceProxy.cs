/*
 * Wraps a native OffsetSurf pointer as a SurfaceProxy and hands the owned flag to the base
 * constructor. Dispose(true) runs the release hook and suppresses finalization before base
 * disposal, while Dispose(false) runs only the hook and base disposal.
 */
using System;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Autodesk.Revit.Proxy.DB
{
	internal class OffsetSurfaceProxy : SurfaceProxy
	{
		internal unsafe OffsetSurfaceProxy(global::OffsetSurf* @object, [MarshalAs(UnmanagedType.U1)] bool owned)
			: base((global::Surface*)@object, owned)
		{
		}

		private void DisposeManaged()
		{
			ReleaseUnmanagedResources(true);
			GC.SuppressFinalize(this);
		}

		private void DisposeUnmanaged()
		{
			ReleaseUnmanagedResources(false);
		}

		internal virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
		}

		protected unsafe override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				try
				{
					DisposeManaged();
					// Returning here skips the false-path release below, yet the finally still
					// runs base.Dispose(true).
					return;
				}
				finally
				{
					base.Dispose(true);
				}
			}
			try
			{
				ReleaseUnmanagedResources(false);
			}
			finally
			{
				base.Dispose(false);
			}
		}
	}
}
