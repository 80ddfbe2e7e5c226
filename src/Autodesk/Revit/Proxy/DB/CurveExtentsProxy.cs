/*
 * Owns exactly one native CurveExtents and frees it. It has no weak reference. Callers reach the
 * object through getNativeObjectAsCurveExtents, which throws once the pointer is gone. Dispose
 * deletes it at once. The finalizer hands it to the hospice when one exists, or else deletes it in
 * place when that is allowed. Every branch clears the pointer, so a second release finds null and
 * does nothing.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.Revit.Proxy.DB
{
    internal unsafe class CurveExtentsProxy : IDisposable
    {
        protected CurveExtents* m_pOwnedObject;

        /// <summary>
        /// Owns the given object. The pointer is stored before the null check, so a null argument
        /// leaves nothing to release.
        /// </summary>
        internal unsafe CurveExtentsProxy(global::CurveExtents* @object)
        {
            this.m_pOwnedObject = @object;
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APISolidUtilsProxy.cpp", 30, "CurveExtentsProxy::CurveExtentsProxy"), "object");
            }
        }

        ~CurveExtentsProxy()
        {
            this.Dispose(false);
        }

        internal virtual void ReleaseUnmanagedResources(
          [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            CurveExtents* curveExtents = this.m_pOwnedObject;
            if (curveExtents != null)
            {
                // No destruct call comes before the 16-byte delete on any branch, unlike the
                // weak-reference proxies beside this one.
                if (disposing)
                    Module1.delete(curveExtents, 16UL);
                else if (Module1.GetHospiceHolder() != null)
                    Module1.DiscardCurveExtents(Module1.GetHospice(Module1.GetHospiceHolder()), this.m_pOwnedObject);
                else if (Module1.IsInPlaceDeletionAllowed())
                    Module1.delete(m_pOwnedObject, 16UL);
                // Cleared on every branch, even when the finalizer found neither a hospice nor
                // in-place deletion allowed, so later getValidObject calls throw.
                this.m_pOwnedObject = null;
            }
        }

        protected CurveExtents* getValidObject()
        {
            CurveExtents* curveExtents = this.m_pOwnedObject;
            // A null pointer here means the object has already been released.
            if (curveExtents == null)
                throw new Exceptions.InvalidObjectExceptionProxy(new Exceptions.FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APISolidUtilsProxy.cpp", 0x38FU, "Autodesk::Revit::Proxy::DB::CurveExtentsProxy::getValidObject"), "Cannot access disposed object of type CurveExtents.");
            return curveExtents;
        }

        internal CurveExtents* getNativeObjectAsCurveExtents()
        {
            return this.getValidObject();
        }

        /// <summary>
        /// With no weak reference to dispose, the two branches differ only in the flag passed to
        /// ReleaseUnmanagedResources.
        /// </summary>
        protected virtual void Dispose(
          [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseUnmanagedResources(true);
                GC.SuppressFinalize(this);
            }
            else
            {
                this.ReleaseUnmanagedResources(false);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
