/*
 * Owns a native TessellatedBuildIssue outright, with no weak handle, so once it is released
 * getValidObject throws instead of looking for a link. Explicit Dispose deletes the issue at once,
 * while the finalizer path follows the hospice and in-place deletion rules in
 * ReleaseUnmanagedResources. Both paths null the pointer, so the issue is handled at most once.
 */
using Autodesk.Revit;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Autodesk.Revit.Proxy.DB
{
    internal class TessellatedBuildIssueProxy : System.IDisposable
    {
        protected unsafe global::TessellatedBuildIssue* m_pOwnedObject;
        internal unsafe TessellatedBuildIssueProxy(global::TessellatedBuildIssue* @object)
        {

            // Stored before the null check, so a null argument leaves m_pOwnedObject null and the
            // finalizer of the half-built object has nothing to release.
            m_pOwnedObject = @object;
            if (@object == null)
            {
                string paramName = "object";
                throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APITessBuildIssueProxy.cpp", 24, "Autodesk::Revit::Proxy::DB::TessellatedBuildIssueProxy::TessellatedBuildIssueProxy"),
                    paramName);
            }
        }

        /// <summary>
        /// Runs only when Dispose was never called, since Dispose(true) suppresses finalization.
        /// </summary>
        ~TessellatedBuildIssueProxy()
        {
            this.Dispose(false);
        }
        /// <summary>
        /// Unlike the other owners, explicit disposal calls delete directly with no preceding
        /// native call. The finalizer path hands the object to the hospice through DiscardTessellatedBuildIssue when one
        /// exists, otherwise deletes it only if IsInPlaceDeletionAllowed() is true. The pointer is always nulled
        /// afterward.
        /// </summary>
        internal virtual unsafe void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            global::TessellatedBuildIssue* ptr0 = m_pOwnedObject;
            // Null means already released, so calling Dispose again does nothing.
            if (ptr0 != null)
            {
                if (disposing)
                {
                    global::Module1.delete(ptr0, 12);
                }
                else
                {
                    if (global::Module1.GetHospiceHolder() != null)
                    {
                        global::Module1.DiscardTessellatedBuildIssue(global::Module1.GetHospice(global::Module1.GetHospiceHolder()), m_pOwnedObject);
                    }
                    else
                    {
                        if (global::Module1.IsInPlaceDeletionAllowed())
                        {
                            global::Module1.delete(m_pOwnedObject, 12);
                        }
                    }
                }
                m_pOwnedObject = null;
            }
        }
        protected unsafe global::TessellatedBuildIssue* getValidObject()
        {
            global::TessellatedBuildIssue* ptr0 = m_pOwnedObject;
            // With no weak handle to fall back on, a released issue always ends here with
            // InvalidObjectExceptionProxy.
            if (ptr0 == null)
            {
                System.String desc = "Cannot access disposed object of type TessellatedBuildIssue.";
                throw new Autodesk.Revit.Proxy.Exceptions.InvalidObjectExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APITessBuildIssueProxy.cpp", 154, "Autodesk::Revit::Proxy::DB::TessellatedBuildIssueProxy::getValidObject"),
                    desc);
            }
            return m_pOwnedObject;
        }
        internal unsafe global::TessellatedBuildIssue* getNativeObjectAsTessellatedBuildIssue()
        {
            return getValidObject();
        }
        /// <summary>
        /// The explicit path suppresses finalization once the issue is freed; the finalizer path
        /// just releases.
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
