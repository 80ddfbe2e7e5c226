using System;

namespace Autodesk.Revit
{
  /// <summary>
  /// This class provides support for weak pointers used in proxy wrappers.
  /// </summary>
  internal class CurveUVWeakPointerHandle : IDisposable
  {
    private unsafe NativeWeakPointer* m_weakPtr;

    ~CurveUVWeakPointerHandle()
    {
      Dispose(false);
    }

    /// <summary>
    /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
    /// </summary>
    internal unsafe void assign(SurfParamSpaceCurve* pObject)
    {
      deleteWeakPointer();
      m_weakPtr = (NativeWeakPointer*)ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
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
    /// The target, validated with its link before it is returned.
    /// </summary>
    internal unsafe SurfParamSpaceCurve* getValidPtr()
    {
      SurfParamSpaceCurve* pObject = (SurfParamSpaceCurve*)ProxyLink.getValidPtr((ProxyLink*)m_weakPtr);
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
