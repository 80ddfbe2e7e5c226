/*
 * Owns a native TriOrQuadFacet outright, with no weak handle, and frees it through
 * DeleteTriOrQuadFacet rather than a destructor call followed by delete. getValidObject returns
 * the owned pointer until release and throws InvalidObjectExceptionProxy after that. Explicit
 * Dispose frees the facet at once, while the finalizer path may hand it to a hospice instead. The
 * pointer is nulled on every path, so a repeat call does nothing.
 */
using Autodesk.Revit;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Autodesk.Revit.Proxy.DB
{
    internal class TriOrQuadFacetProxy : System.IDisposable
    {
        protected unsafe  global::TriOrQuadFacet* m_pOwnedObject;

        /// <summary>
        /// Owns the given object. The pointer is stored before the null check, so a null argument
        /// leaves nothing to release.
        /// </summary>
        internal unsafe TriOrQuadFacetProxy(global::TriOrQuadFacet* @object)
        {
            this.m_pOwnedObject = @object;
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APIFacetingUtilsProxy.cpp", 30, "TriOrQuadFacetProxy::TriOrQuadFacetProxy"), "object");
            }
        }

        /// <summary>
        /// Runs only if Dispose was never called, since an explicit Dispose suppresses
        /// finalization.
        /// </summary>
        ~TriOrQuadFacetProxy()
        {
            this.Dispose(false);
        }
        /// <summary>
        /// Explicit disposal frees the facet through DeleteTriOrQuadFacet. The finalizer path routes it to the
        /// hospice through DiscardTriOrQuadFacet when GetHospiceHolder() yields one, and otherwise frees it only if IsInPlaceDeletionAllowed() is true.
        /// The pointer is nulled in every case, so repeated calls are no-ops.
        /// </summary>
        internal virtual unsafe void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            global::TriOrQuadFacet* ptr0 = m_pOwnedObject;
            // A null field means already released, or that the constructor got null, so there is
            // nothing to free.
            if (ptr0 != null)
            {
                if (disposing)
                {
                    global::Module1.DeleteTriOrQuadFacet(ptr0);
                }
                else
                {
                    if (global::Module1.GetHospiceHolder() != null)
                    {
                        global::Module1.DiscardTriOrQuadFacet(global::Module1.GetHospice(global::Module1.GetHospiceHolder()), m_pOwnedObject);
                    }
                    else
                    {
                        if (global::Module1.IsInPlaceDeletionAllowed())
                        {
                            global::Module1.DeleteTriOrQuadFacet(m_pOwnedObject);
                        }
                    }
                }
                m_pOwnedObject = null;
            }
        }
        protected unsafe global::TriOrQuadFacet* getValidObject()
        {
            global::TriOrQuadFacet* ptr0 = m_pOwnedObject;
            // No weak handle exists, so a released facet always fails here rather than being
            // looked up elsewhere.
            if (ptr0 == null)
            {
                System.String desc = "Cannot access disposed object of type TriOrQuadFacet.";
                throw new Autodesk.Revit.Proxy.Exceptions.InvalidObjectExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIFacetingUtilsProxy.cpp", 127, "Autodesk::Revit::Proxy::DB::TriOrQuadFacetProxy::getValidObject"),
                    desc);
            }
            return m_pOwnedObject;
        }
        internal unsafe global::TriOrQuadFacet* getNativeObjectAsTriOrQuadFacet()
        {
            return getValidObject();
        }
        /// <summary>
        /// The explicit path frees the facet and then suppresses finalization; the finalizer path
        /// only releases it.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                ReleaseUnmanagedResources(true);
                 GC.SuppressFinalize(this);
            }
            else
            {
                ReleaseUnmanagedResources(false);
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
