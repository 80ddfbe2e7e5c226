/*
 * Wraps a native WireframeBuilder pointer as a ShapeBuilderProxy, either given by the caller or
 * made by Module1.ConstructWireframeBuilder. Disposal runs an empty virtual hook, then base
 * disposal in a finally.
 */
using System;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Autodesk.Revit.Proxy.DB
{
	internal class WireframeBuilderProxy : ShapeBuilderProxy
	{
		/// <summary>
		/// Passes the pointer, cast to ShapeBuilder, and the owned flag to the base.
		/// </summary>
		internal unsafe WireframeBuilderProxy(global::WireframeBuilder* @object, [MarshalAs(UnmanagedType.U1)] bool owned)
			: base((global::ShapeBuilder*)@object, owned)
		{
		}

		/// <summary>
		/// Calls the base's one-argument constructor, which takes no ownership flag.
		/// </summary>
		internal unsafe WireframeBuilderProxy(global::WireframeBuilder* @object)
			: base((global::ShapeBuilder*)@object)
		{
		}

		/// <summary>
		/// The builder comes from Module1.ConstructWireframeBuilder() and is created with owned set to true, so this
		/// proxy is responsible for it.
		/// </summary>
		internal unsafe WireframeBuilderProxy()
			: base(Module1.ConstructWireframeBuilder(), true)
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
					// Returning inside the try skips the false-path code below, but the finally
					// still runs.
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
