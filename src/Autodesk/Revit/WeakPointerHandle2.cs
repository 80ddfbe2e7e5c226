using System;

namespace Autodesk.Revit
{
  /// <summary>
  /// This class provides support for weak pointers used in proxy wrappers.
  /// </summary>
  internal class WeakPointerHandle2 : IDisposable
  {
    private unsafe NativeWeakPointer* m_weakPtr;

    ~WeakPointerHandle2()
    {
      Dispose(false);
    }

    /// <summary>
    /// Points the handle at the given object, releasing the previous link first. A null object
    /// still gets a link, one that refers to nothing.
    /// </summary>
    internal unsafe void assign(SurfParamSpaceCurve* pObject)
    {
      deleteWeakPointer();
      NativeWeakPointer* pLink = (NativeWeakPointer*)Module1.@new(8uL);
      // Set only once the link is built, so the finally block frees the block of a failed one.
      bool constructed = false;
      NativeWeakPointer* pResult;
      try
      {
        if (pLink != null)
        {
          ReferenceableClass* pReferenceable = pObject != null ? Module1.ljx((ReferenceableClass*)pObject) : null;
          Module1.ljy((ProxyLink*)pLink, pReferenceable);
          pResult = pLink;
        }
        else
        {
          pResult = null;
        }
        constructed = true;
      }
      finally
      {
        if (!constructed)
          Module1.delete(pLink, 8uL);
      }
      m_weakPtr = pResult;
      GC.KeepAlive(this);
    }

    /// <summary>
    /// True while the handle reaches a live native object. Never throws.
    /// </summary>
    internal unsafe bool isValid()
    {
      bool isValid = m_weakPtr != null && ProxyLink.getStrongPointer((ProxyLink*)m_weakPtr) != null;
      GC.KeepAlive(this);
      return isValid;
    }

    /// <summary>
    /// Returns valid pointer.
    /// </summary>
    internal unsafe SurfParamSpaceCurve* getValidPtr()
    {
      Module1.validateManagedInstance(m_weakPtr);
      SurfParamSpaceCurve* pObject = (SurfParamSpaceCurve*)ProxyLink.getStrongPointer((ProxyLink*)m_weakPtr);
      Module1.validateNativeInstance(pObject);
      GC.KeepAlive(this);
      return pObject;
    }

    /// <summary>
    /// Releases the allocated storage.
    /// </summary>
    private void deleteWeakPointer()
    {
      // The pointer is cleared in finally, so a throwing native delete still leaves the handle
      // unable to delete it a second time.
      try
      {
        unsafe
        {
           if (m_weakPtr != null)
              ProxyLink.deleteWeakPtr(m_weakPtr);
        }
      }
      finally
      {
        unsafe
        {
          m_weakPtr = null;
        }
      }
    }

    /// <summary>
    /// A dispose function.
    /// </summary>
    protected virtual void Dispose(bool disposing)
    {
      // Finalization and explicit disposal do the same thing here.
      if (disposing)
      {
        deleteWeakPointer();
      }
      else
      {
        deleteWeakPointer();
      }
    }

    /// <summary>
    /// Release all unmanaged resources.
    /// </summary>
    public void Dispose()
    {
      Dispose(true);
      GC.SuppressFinalize(this);
      GC.KeepAlive(this);
    }
  }
}
