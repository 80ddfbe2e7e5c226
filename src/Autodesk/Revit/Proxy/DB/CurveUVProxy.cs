using System;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
  /// <summary>
  /// This class provides support for weak pointers used in the proxy wrappers.
  /// </summary>
  internal class CurveUVProxy : IDisposable
  {
    /// <summary>
    /// The object is either owned, through m_pOwnedObject, or only referenced through this weak
    /// handle; a non-null owned pointer takes precedence.
    /// </summary>
    protected readonly Autodesk.Revit.CurveUVWeakPointerHandle m_wpRefObject;

    protected unsafe SurfParamSpaceCurve* m_pOwnedObject;

    /// <summary>
    /// An owned object is released with this proxy; a borrowed one is reached through the weak
    /// reference while the host keeps it.
    /// </summary>
    internal unsafe CurveUVProxy(global::SurfParamSpaceCurve* @object, bool owned)
    {
      // The weak reference exists on both paths, since IsValidObject and Dispose use it.
      this.m_wpRefObject = new global::Autodesk.Revit.CurveUVWeakPointerHandle();
      if (@object == null)
      {
        throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APISurfParamSpaceCurveProxy.cpp", 30, "CurveUVProxy::CurveUVProxy"), "object");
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

    ~CurveUVProxy()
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
    ///   Terminates the lifetime of the SurfParamSpaceCurve.
    /// </summary>
    internal unsafe virtual void ReleaseUnmanagedResources(bool disposing)
    {
      SurfParamSpaceCurve* pOwnedObject = m_pOwnedObject;
      if (pOwnedObject != null)
      {
        // On dispose the native curve is destroyed right away. On finalization it is handed to the
        // discarded-objects hospice when one exists, is destroyed directly only if IsInPlaceDeletionAllowed allows it,
        // and otherwise is not freed here.
        if (disposing)
        {
          SurfParamSpaceCurve* pAPIObject = pOwnedObject;
          Module1.DestructSurfParamSpaceCurve(pAPIObject);
          Module1.delete(pAPIObject, 32ul);
        }
        else
        {

          if (Module1.GetHospiceHolder() != null)
          {
            DiscardedObjectsHospice* discardedObjectsHospice = Module1.GetHospice(Module1.GetHospiceHolder());
            Module1.DiscardSurfParamSpaceCurve(discardedObjectsHospice, m_pOwnedObject);
          }
          else if (Module1.IsInPlaceDeletionAllowed())
          {
            SurfParamSpaceCurve* pAPIObject = m_pOwnedObject;
            if (pAPIObject != null)
            {
              Module1.DestructSurfParamSpaceCurve(pAPIObject);
              Module1.delete(pAPIObject, 32ul);
            }
          }
        }
        // Cleared in every branch, so a second release does nothing.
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
        // An owned object counts as valid without asking the weak handle.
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
    protected unsafe SurfParamSpaceCurve* getValidObject()
    {
      SurfParamSpaceCurve* pObject;
      SurfParamSpaceCurve* pOwnedObject = m_pOwnedObject;
      if (pOwnedObject != null)
      {
        pObject = pOwnedObject;
      }
      else
      {
        pObject = m_wpRefObject.getValidPtr();
      }

      // Throws rather than returning null, so callers always get a usable pointer.
      if (pObject == null)
      {
        String stringLiteral = "Cannot access disposed object of type SurfParamSpaceCurve.";
        throw new InvalidObjectExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APISurfParamSpaceCurveProxy.cpp", 214, "Autodesk::Revit::Proxy::DB::CurveUVProxy::getValidObject"), stringLiteral);
      }

      GC.KeepAlive(this);
      return pObject;
    }

    /// <summary>
    /// Returns the native object as an SurfParamSpaceCurve.
    /// </summary>
    internal unsafe SurfParamSpaceCurve* getNativeObjectAsSurfParamSpaceCurve()
    {
      return getValidObject();
    }

    /// <summary>
    /// Releases allocated resources.
    /// </summary>
    /// <param name="disposing">true if the method was called from the Dispose method.</param>
    protected virtual void Dispose(bool disposing)
    {
      // The weak handle is disposed in finally, so it is released even if destroying the owned
      // object throws.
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
        // The finalizer path leaves the weak handle alone, since it may already have been
        // finalized.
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
