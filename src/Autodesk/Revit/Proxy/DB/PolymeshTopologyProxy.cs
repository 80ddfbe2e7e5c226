using System;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
  /// <summary>
  /// This class provides support for weak pointers used in API proxy wrappers.
  /// </summary>
  internal class PolymeshTopologyProxy : IDisposable
  {
    protected readonly Autodesk.Revit.PolymeshWeakPointerHandle m_wpRefObject;

    protected unsafe PolymeshTopology* m_pOwnedObject;

    /// <summary>
    /// An owned object is released with this proxy; a borrowed one is reached through the weak
    /// reference while the host keeps it.
    /// </summary>
    internal unsafe PolymeshTopologyProxy(global::PolymeshTopology* @object, bool owned)
    {
      // The weak reference exists on both paths, since IsValidObject and Dispose use it.
      this.m_wpRefObject = new global::Autodesk.Revit.PolymeshWeakPointerHandle();
      if (@object == null)
      {
        throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APIPolymeshTopologyProxy.cpp", 30, "PolymeshTopologyProxy::PolymeshTopologyProxy"), "object");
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

    ~PolymeshTopologyProxy()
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
    ///   Terminates the lifetime of the PolymeshTopology.
    /// </summary>
    internal unsafe virtual void ReleaseUnmanagedResources(bool disposing)
    {
      PolymeshTopology* pOwnedObject = m_pOwnedObject;
      if (pOwnedObject != null)
      {
        // Dispose destroys the native topology now. During finalization it is passed to the
        // hospice if there is one, deleted directly only when IsInPlaceDeletionAllowed allows it, and otherwise left
        // alone.
        if (disposing)
        {
          PolymeshTopology* pAPIObject = pOwnedObject;
          Module1.DestructPolymeshTopology(pAPIObject);
          Module1.delete(pAPIObject, 24ul);
        }
        else
        {
          if (Module1.GetHospiceHolder() != null)
          {
            DiscardedObjectsHospice* discardedObjectsHospice = Module1.GetHospice(Module1.GetHospiceHolder());
            Module1.DiscardPolymeshTopology(discardedObjectsHospice, m_pOwnedObject);
          }
          else if (Module1.IsInPlaceDeletionAllowed())
          {
            PolymeshTopology* pAPIObject = m_pOwnedObject;
            if (pAPIObject != null)
            {
              Module1.DestructPolymeshTopology(pAPIObject);
              Module1.delete(pAPIObject, 24ul);
            }
          }
        }

        // Clearing the pointer makes any further release a no-op.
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
        // Only a borrowed object needs the weak handle's validity check; an owned one is taken as
        // valid.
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
    protected unsafe PolymeshTopology* getValidObject()
    {
      PolymeshTopology* pObject;
      PolymeshTopology* pOwnedObject = m_pOwnedObject;
      if (pOwnedObject != null)
      {
        pObject = pOwnedObject;
      }
      else
      {
        pObject = m_wpRefObject.getValidPtr();
      }

      // A null result means the object was disposed, and it is reported as an exception, never
      // returned.
      if (pObject == null)
      {
        String stringLiteral = "Cannot access disposed object of type PolymeshTopology.";
        throw new InvalidObjectExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIPolymeshTopologyProxy.cpp", 341, "Autodesk::Revit::Proxy::DB::PolymeshTopologyProxy::getValidObject"), stringLiteral);
      }

      GC.KeepAlive(this);
      return pObject;
    }

    /// <summary>
    /// Returns the native object as an PolymeshTopology.
    /// </summary>
    internal unsafe PolymeshTopology* getNativeObjectAsPolymeshTopology()
    {
      return getValidObject();
    }

    /// <summary>
    /// Releases allocated resources.
    /// </summary>
    /// <param name="disposing">true if the method was called from the Dispose method.</param>
    protected virtual void Dispose(bool disposing)
    {
      // The weak handle is disposed in finally, so it is freed even when destroy throws.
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
        // Finalization does not touch the weak handle, which may already be gone.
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
