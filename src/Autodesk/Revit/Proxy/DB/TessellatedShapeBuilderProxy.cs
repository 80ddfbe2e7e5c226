/*
 * Wraps a native TessellatedShapeBuilder pointer as a ShapeBuilderProxy, either an existing
 * pointer or one built by Module1. Dispose(true) calls the hook with true and suppresses
 * finalization, and Dispose(false) calls it with false. Both paths then reach base disposal
 * through a finally.
 */
using System;
using System.Runtime;
using System.Runtime.ConstrainedExecution;
using System.Runtime.InteropServices;
using System.Runtime.CompilerServices;

namespace Autodesk.Revit.Proxy.DB
{
	internal class TessellatedShapeBuilderProxy : ShapeBuilderProxy
	{
		/// <summary>
		/// The owned flag goes straight to the base constructor, and this class keeps no state of
		/// its own.
		/// </summary>
		internal unsafe TessellatedShapeBuilderProxy(global::TessellatedShapeBuilder* @object, [MarshalAs(UnmanagedType.U1)] bool owned)
			: base((global::ShapeBuilder*)@object, owned)
		{
		}

		/// <summary>
		/// Uses the base's single-pointer constructor, which takes no ownership flag.
		/// </summary>
		internal unsafe TessellatedShapeBuilderProxy(global::TessellatedShapeBuilder* @object)
			: base((global::ShapeBuilder*)@object)
		{
		}

		/// <summary>
		/// The builder comes from Module1.ConstructTessellatedShapeBuilder() and is created with owned set to true, so this
		/// proxy is responsible for it.
		/// </summary>
		internal unsafe TessellatedShapeBuilderProxy()
			: base((global::ShapeBuilder*)Module1.ConstructTessellatedShapeBuilder(), true)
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
