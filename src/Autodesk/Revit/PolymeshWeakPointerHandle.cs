using System;

namespace Autodesk.Revit
{
  /// <summary>
  /// This class provides support for weak pointers used in proxy wrappers.
  /// </summary>
  internal class PolymeshWeakPointerHandle : IDisposable
  {
    private unsafe PolymeshWeakPointer* m_weakPtr;

    ~PolymeshWeakPointerHandle()
    {
      Dispose(false);
    }

    /// <summary>
    /// Points the handle at the given object, releasing the previous link first. A null object
    /// still gets a link, one that refers to nothing.
    /// </summary>
    internal unsafe void assign(PolymeshTopology* pObject)
    {
      deleteWeakPointer();
      PolymeshWeakPointer* pLink = (PolymeshWeakPointer*)Module1.@new(8uL);
      // Set only once the link is built, so the finally block frees the block of a failed one.
      bool constructed = false;
      PolymeshWeakPointer* pResult;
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
    /// Releases the allocated storage.
    /// </summary>
    private void deleteWeakPointer()
    {
      // The pointer is cleared in finally, so a second disposal is a no-op even if the native
      // delete threw.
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
      // Both paths do the same work, so finalization frees the weak pointer as well.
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

    /// <summary>
    /// Returns valid pointer.
    /// </summary>
    internal unsafe PolymeshTopology* getValidPtr()
    {
      // Both the weak pointer and the strong pointer it resolves to are validated before
      // returning; KeepAlive keeps this handle reachable while that happens.
      Module1.validateManagedInstance(m_weakPtr);
      PolymeshTopology* pObject = (PolymeshTopology*)ProxyLink.getStrongPointer((ProxyLink*)m_weakPtr);
      Module1.validateNativeInstance(pObject);
      GC.KeepAlive(this);
      return pObject;
    }
  }
}
