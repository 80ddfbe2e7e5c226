/*
 * Resolves the native Surface behind this proxy, preferring an owned pointer over a borrowed one.
 * It throws InvalidObjectExceptionProxy once both are null. Disposal sends
 * ReleaseUnmanagedResources true for explicit disposal and false when finalizing.
 */
using System;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
	internal partial class SurfaceProxy : IDisposable
	{
		unsafe protected global::Surface* m_pOwnedObject;

		private void OnDispose()
		{
			ReleaseUnmanagedResources(true);
			GC.SuppressFinalize(this);
		}

		private void OnFinalize()
		{
			ReleaseUnmanagedResources(false);
		}

		unsafe protected global::Surface* getValidObject()
		{
			// An owned pointer takes precedence, so a borrowed one is used only when nothing is
			// owned. If both are null, the call fails below.
			global::Surface* pSurface = m_pOwnedObject != null ? m_pOwnedObject : m_pBorrowedObject;
			if (pSurface == null)
			{
				string message = "Cannot access disposed object of type Surface.";
				throw new InvalidObjectExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APISurfaceProxy.cpp", 176, "Autodesk::Revit::Proxy::DB::SurfaceProxy::getValidObject"), message);
			}
			return pSurface;
		}

		unsafe internal global::Surface* getNativeObjectAsSurface()
		{
			return getValidObject();
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Unlike the tagged-geometry proxy, there is no weak handle here to release after
				// the unmanaged cleanup.
				OnDispose();
			}
			else
			{
				OnFinalize();
			}
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
			GC.KeepAlive(this);
		}
	}
}
