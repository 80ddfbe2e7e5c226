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
    /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
    /// </summary>
    internal unsafe void assign(PolymeshTopology* pObject)
    {
      deleteWeakPointer();
      m_weakPtr = (PolymeshWeakPointer*)ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
      GC.KeepAlive(this);
    }

    /// <summary>
    /// True while the handle reaches a live native object. Never throws.
    /// </summary>
    internal unsafe bool isValid()
    {
      bool isValid = ProxyLink.isLinked((ProxyLink*)m_weakPtr);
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
