/*
 * Exposes a native vector of curve-array handles as an indexable, enumerable collection. The
 * indexer checks the index against Size, finds the slot from the vector's start pointer and
 * returns that slot's target as a CurveArrayProxy. Clear empties the native vector unless the
 * collection is read-only. Enumeration uses a forward iterator built over this collection.
 */
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;
using System;
using System.Collections;
using System.Runtime.InteropServices;

namespace Autodesk.Revit.Proxy.DB
{
	internal partial class CurveArrArrayProxy : APIObjectProxy, IEnumerable
	{
		#region Fields

		private unsafe CurveArrayHandleVector* m_pContainer;

		private bool m_isReadOnly;

		#endregion

		#region Helpers

		internal unsafe CurveArrayHandleVector* container()
		{
			return m_pContainer;
		}

		#endregion

		#region Public and Internal Methods

		public virtual unsafe CurveArrayProxy this[int index]
		{
			get
			{
				if (index >= 0 && index < Size)
				{
					CurveArrayHandleVector* pContainer = container();
					// The vector's first 8 bytes are read as the slot array's address, and the
					// slot sits index * 8 bytes past it, so index 2 reads 16 bytes in.
					CurveArrayProxy item = Module1.GetSlotTarget((HandleSlot*)(*(long*)pContainer + index * 8L));
					// Keeps this proxy reachable until the native read ends, so the GC cannot
					// finalize it while the pointer is in use.
					GC.KeepAlive(this);
					return item;
				}
				// Negative indexes and indexes at or past Size end here.
				throw new ArgumentExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\Source\\APIGeometryCurveArrArrayProxy.cpp", 30, "Autodesk::Revit::Proxy::DB::CurveArrArrayProxy::Item::get"), "The index is outside of the range of permitted values for this collection.", "index");
			}
		}

		public virtual unsafe void Clear()
		{
			if (IsReadOnly)
			{
				throw new InvalidOperationExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\Source\\APIGeometryCurveArrArrayProxy.cpp", 30, "Autodesk::Revit::Proxy::DB::CurveArrArrayProxy::Clear"), "Collection is read-only");
			}
			Module1.ClearCurveArrayArray(container());
			GC.KeepAlive(this);
		}

		public virtual unsafe CurveArrArrayIteratorProxy ForwardIterator()
		{
			return new CurveArrArrayIteratorForwardProxy(this);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return ForwardIterator();
		}

		public virtual CurveArrArrayIteratorProxy ReverseIterator()
		{
			return new CurveArrArrayIteratorReverseProxy(this);
		}

		#endregion

		#region Protected Methods

		protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
		{
			if (disposing)
			{
				// The finally block runs base disposal even if DestroyProxy throws.
				try
				{
					DestroyProxy();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(false);
			}
		}

		#endregion

		#region Destructor

		private void DestroyProxy()
		{
		}

		#endregion
	}
}
