using System;
using Autodesk.Revit.Proxy.Exceptions;
using Autodesk.Revit.Proxy.DB;

namespace Autodesk.Revit
{
  /// <summary>
  /// This class provides support for weak pointers used in proxy wrappers.
  /// </summary>
  internal class FaceWeakPointerHandle : IDisposable
  {
    private unsafe FaceWeakPointer* m_weakPtr;

    ~FaceWeakPointerHandle()
    {
      Dispose(false);
    }

    /// <summary>
    /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
    /// </summary>
    internal unsafe void assign(FaceAPIUtils* pObject)
    {
      deleteWeakPointer();
      m_weakPtr = (FaceWeakPointer*)ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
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
      // The pointer is cleared in finally, so even if the native delete throws, a later call will
      // not delete it twice.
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
      // Both branches do the same work, so finalization and explicit disposal free the weak
      // pointer alike.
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

      // This object will be cleaned up by the Dispose method.
      // Therefore, you should call GC.SupressFinalize to
      // take this object off the finalization queue
      // and prevent finalization code for this object
      // from executing a second time.
      GC.SuppressFinalize(this);
      // Keeps this object reachable until disposal has finished, so it is not finalized in the
      // middle of the call.
      GC.KeepAlive(this);
    }

    /// <summary>
    /// Returns valid pointer.
    /// </summary>
    internal unsafe FaceAPIUtils* getValidPtr()
    {
      // Validation runs on the weak pointer and again on the strong pointer it resolves to, so a
      // released native face is caught before its pointer is returned.
      Module1.validateManagedInstance(m_weakPtr);
      FaceAPIUtils* pObject = (FaceAPIUtils*)ProxyLink.getStrongPointer((ProxyLink*)m_weakPtr);
      Module1.validateNativeInstance(pObject);
      GC.KeepAlive(this);
      return pObject;
    }
  }
}
