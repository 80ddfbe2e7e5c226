using System;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
  /// <summary>
  /// This class provides support for weak pointers used in the proxy wrappers.
  /// </summary>
  internal class FaceAPIUtilsProxy : IDisposable
  {
    protected readonly Autodesk.Revit.FaceWeakPointerHandle m_wpRefObject;

    protected unsafe FaceAPIUtils* m_pOwnedObject;

    /// <summary>
    /// An owned object is released with this proxy; a borrowed one is reached through the weak
    /// reference while the host keeps it.
    /// </summary>
    internal unsafe FaceAPIUtilsProxy(global::FaceAPIUtils* @object, bool owned)
    {
      // The weak reference exists on both paths, since IsValidObject and Dispose use it.
      this.m_wpRefObject = new global::Autodesk.Revit.FaceWeakPointerHandle();
      if (@object == null)
      {
        throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APIFaceAPIUtilsProxy.cpp", 30, "FaceAPIUtilsProxy::FaceAPIUtilsProxy"), "object");
      }
      if (owned)
      {
        this.m_pOwnedObject = @object;
      }
      else
      {
        this.m_wpRefObject.assign(@object);
      }
      GC.KeepAlive(this);
    }

    ~FaceAPIUtilsProxy()
    {
      this.Dispose(false);
    }

    private void destroy()
    {
      ReleaseUnmanagedResources(true);
      GC.SuppressFinalize(this);
    }

    private void finalizeObject()
    {
      ReleaseUnmanagedResources(false);
    }

    /// <summary>
    /// A dispose function.
    ///   Terminates the lifetime of the FaceAPIUtils.
    /// </summary>
    internal unsafe virtual void ReleaseUnmanagedResources(bool disposing)
    {
      FaceAPIUtils* pOwnedObject = m_pOwnedObject;
      if (pOwnedObject != null)
      {
        // Dispose destroys the native utilities at once. Finalization goes through the hospice
        // when it exists, otherwise deletes only if IsInPlaceDeletionAllowed allows, and otherwise skips freeing.
        if (disposing)
        {
          FaceAPIUtils* pAPIObject = pOwnedObject;
          Module1.DestructFaceApiUtils(pAPIObject);
          Module1.delete(pAPIObject, 16ul);
        }
        else
        {

          if (Module1.GetHospiceHolder() != null)
          {
            DiscardedObjectsHospice* discardedObjectsHospice = Module1.GetHospice(Module1.GetHospiceHolder());
            Module1.DiscardFaceApiUtils(discardedObjectsHospice, m_pOwnedObject);
          }
          else if (Module1.IsInPlaceDeletionAllowed())
          {
            FaceAPIUtils* pAPIObject = m_pOwnedObject;
            if (pAPIObject != null)
            {
              Module1.DestructFaceApiUtils(pAPIObject);
              Module1.delete(pAPIObject, 16ul);
            }
          }
        }
        // Cleared on every path, so repeated release is harmless.
        m_pOwnedObject = null;
      }
    }

    /// <summary>
    /// Indicates if the proxy is attached to a valid object.
    /// </summary>
    public unsafe bool IsValidObject
    {
      get
      {
        bool validObject;
        // An owned object is valid by definition; only a weakly referenced one is checked.
        if (m_pOwnedObject == null)
        {
          validObject = m_wpRefObject.isValid();
        }
        else
        {
          validObject = true;
        }

        GC.KeepAlive(this);
        return validObject;
      }
    }

    /// <summary>
    /// Returns valid pointer.
    /// </summary>
    protected unsafe FaceAPIUtils* getValidObject()
    {
      FaceAPIUtils* pObject;

      FaceAPIUtils* pOwnedObject = m_pOwnedObject;
      if (pOwnedObject != null)
      {
        pObject = pOwnedObject;
      }
      else
      {
        pObject = m_wpRefObject.getValidPtr();
      }

      // Disposed objects cause an exception here, so callers never see a null pointer.
      if (pObject == null)
      {
        String stringLiteral = "Cannot access disposed object of type FaceAPIUtils.";
        throw new InvalidObjectExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIFaceAPIProxy.cpp", 134, "Autodesk::Revit::Proxy::DB::FaceAPIUtilsProxy::getValidObject"), stringLiteral);
      }

      GC.KeepAlive( this ) ;
      return pObject;
    }

    /// <summary>
    /// Returns the native object as an FaceAPIUtils.
    /// </summary>
    internal unsafe FaceAPIUtils* getNativeObjectAsFaceAPIUtils()
    {
      return getValidObject();
    }

    /// <summary>
    /// Releases allocated resources.
    /// </summary>
    /// <param name="disposing">true if the method was called from the Dispose method.</param>
    protected virtual void Dispose(bool disposing)
    {
      // Disposing the weak handle in finally keeps it from leaking if destroy throws.
      if (disposing)
      {
        try
        {
          destroy();
        }
        finally
        {
          m_wpRefObject.Dispose();
        }
      }
      else
      {
        // On the finalizer path only this object's own native pointer is handled.
        finalizeObject();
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
