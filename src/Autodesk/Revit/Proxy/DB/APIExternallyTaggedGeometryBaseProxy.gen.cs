/*
 * Wraps a native ExternallyTaggedGeometryBase that the proxy either owns directly or reaches
 * through a weak handle. getValidObject and IsValidObject both try the owned pointer first and
 * then the weak handle. getValidObject throws when neither yields an object, while IsValidObject
 * just returns false. Explicit disposal runs ReleaseUnmanagedResources(true) and then releases the
 * weak handle; finalization only runs ReleaseUnmanagedResources(false).
 */
using System;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
	internal partial class ExternallyTaggedGeometryObjectProxy : IDisposable
	{
		protected readonly WeakPointerHandle m_wpRefObject;

		unsafe protected global::ExternallyTaggedGeometryBase* m_pOwnedObject;

		private void OnDispose()
		{
			ReleaseUnmanagedResources(true);
			GC.SuppressFinalize(this);
		}

		private void OnFinalize()
		{
			ReleaseUnmanagedResources(false);
		}

		unsafe public bool IsValidObject
		{
			get
			{
				bool result;
				if (m_pOwnedObject != null)
				{
					result = true;
				}
				else
				{
					// With nothing owned, validity depends on whether the weak handle still links
					// to a live native object, and this path never throws.
					result = m_wpRefObject.isValid();
				}
				GC.KeepAlive(this);
				return result;
			}
		}

		unsafe protected global::ExternallyTaggedGeometryBase* getValidObject()
		{
			global::ExternallyTaggedGeometryBase* ptr;
			global::ExternallyTaggedGeometryBase* pOwnedObject = m_pOwnedObject;
			if (pOwnedObject != null)
			{
				ptr = pOwnedObject;
			}
			else
			{
				ptr = m_wpRefObject.getValidPtr();
			}
			// Both sources are empty, for example after disposal or once the weakly held object is
			// gone, so callers never receive null.
			if (ptr == null)
			{
				string message = "Cannot access disposed object of type ExternallyTaggedGeometryBase.";
				throw new InvalidObjectExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIExternallyTaggedGeometryBaseProxy.cpp", 93, "Autodesk::Revit::Proxy::DB::ExternallyTaggedGeometryObjectProxy::getValidObject"), message);
			}
			GC.KeepAlive(this);
			return ptr;
		}

		unsafe internal global::ExternallyTaggedGeometryBase* getNativeObjectAsExternallyTaggedGeometryBase()
		{
			return getValidObject();
		}

		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				// The finally block releases the weak handle even if OnDispose throws.
				try
				{
					OnDispose();
				}
				finally
				{
					((IDisposable)m_wpRefObject).Dispose();
				}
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
