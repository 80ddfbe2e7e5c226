using System;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit
{
	internal class WeakPointerHandle : IDisposable
	{
		unsafe private NativeWeakTarget* m_weakPtr;

		~WeakPointerHandle()
		{
			Dispose(false);
		}

		/// <summary>
		/// Releases the previous link, then links a new one to pObject (to nothing if it is null).
		/// </summary>
		unsafe internal void assign(global::ExternallyTaggedGeometryBase* pObject)
		{
			deleteWeakPointer();
			m_weakPtr = (NativeWeakTarget*)ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The target, validated with its link before it is returned.
		/// </summary>
		unsafe internal global::ExternallyTaggedGeometryBase* getValidPtr()
		{
			global::ExternallyTaggedGeometryBase* pObject = (global::ExternallyTaggedGeometryBase*)ProxyLink.getValidPtr((ProxyLink*)m_weakPtr);
			GC.KeepAlive(this);
			return pObject;
		}

		/// <summary>
		/// True while the handle reaches a live native object. Never throws.
		/// </summary>
		unsafe internal bool isValid()
		{
			bool isValid = ProxyLink.isLinked((ProxyLink*)m_weakPtr);
			GC.KeepAlive(this);
			return isValid;
		}

		private void OnDispose()
		{
			deleteWeakPointer();
		}

		private void OnFinalize()
		{
			deleteWeakPointer();
		}

		/// <summary>
		/// The finally clears the pointer even if the release throws, so the handle is never
		/// released twice.
		/// </summary>
		unsafe private void deleteWeakPointer()
		{
			try
			{
				NativeWeakTarget* weakPtr = m_weakPtr;
				if (weakPtr != null)
				{
					global::Module1.ReleaseExternallyTaggedGeometryBaseHandle(weakPtr, 1u);
				}
			}
			finally
			{
				m_weakPtr = null;
			}
		}

		/// <summary>
		/// The native weak handle is released the same way from Dispose and from the finalizer.
		/// </summary>
		protected virtual void Dispose(bool disposing)
		{
			if (disposing)
			{
				deleteWeakPointer();
			}
			else
			{
				deleteWeakPointer();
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
