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
		/// Points the handle at the given object, releasing the previous link first; the new 8-byte
		/// link is freed again if building it throws.
		/// </summary>
		unsafe internal void assign(global::ExternallyTaggedGeometryBase* pObject)
		{
			deleteWeakPointer();
			NativeWeakTarget* weakPtr = (NativeWeakTarget*)global::Module1.@new(8uL);
			bool constructed = false;
			NativeWeakTarget* result;
			try
			{
				if (weakPtr != null)
				{
					ReferenceableClass* target = pObject != null ? global::Module1.ljx((ReferenceableClass*)pObject) : null;
					global::Module1.ljy((ProxyLink*)weakPtr, target);
					result = weakPtr;
				}
				else
				{
					result = null;
				}
				constructed = true;
			}
			finally
			{
				if (!constructed)
				{
					global::Module1.delete(weakPtr, 8uL);
				}
			}
			m_weakPtr = result;
			GC.KeepAlive(this);
		}

		/// <summary>
		/// The link is validated before lju reads it, and the target before it is returned.
		/// </summary>
		unsafe internal global::ExternallyTaggedGeometryBase* getValidPtr()
		{
			global::Module1.validateManagedInstance(m_weakPtr);
			global::ExternallyTaggedGeometryBase* pObject = (global::ExternallyTaggedGeometryBase*)global::Module1.lju((ProxyLink*)m_weakPtr);
			global::Module1.validateNativeInstance(pObject);
			GC.KeepAlive(this);
			return pObject;
		}

		/// <summary>
		/// True while the handle reaches a live native object. Never throws.
		/// </summary>
		unsafe internal bool isValid()
		{
			bool isValid = m_weakPtr != null && global::Module1.lju((ProxyLink*)m_weakPtr) != null;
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
					void* unused = global::Module1.ReleaseHandleBcx(weakPtr, 1u);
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
		protected virtual void Dispose(bool A_0)
		{
			if (A_0)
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
