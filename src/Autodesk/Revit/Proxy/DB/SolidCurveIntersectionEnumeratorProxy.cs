/*
 * Gives managed code sole ownership of a native SolidCurveIntersectionEnumerator. The constructor
 * stores the pointer and rejects null. getNativeObjectAsSolidCurveIntersectionEnumerator hands the
 * pointer out through getValidObject, which throws InvalidObjectExceptionProxy after release.
 * Dispose and the finalizer both end in ReleaseUnmanagedResources. Explicit disposal frees the
 * object at once and suppresses finalization, while a finalizer that runs without Dispose hands
 * the object to the GetHospiceHolder object, or frees it only when IsInPlaceDeletionAllowed
 * returns true.
 */
namespace Autodesk.Revit.Proxy.DB
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Autodesk.Revit.Proxy.Exceptions;

    internal class SolidCurveIntersectionEnumeratorProxy : IDisposable
    {
        /// <summary>
        /// The only state: non-null from construction until the first release.
        /// </summary>
        protected unsafe global::SolidCurveIntersectionEnumerator* m_pOwnedObject;

        /// <summary>
        /// Owns the given object. The pointer is stored before the null check, so a null argument
        /// leaves nothing to release.
        /// </summary>
        internal unsafe SolidCurveIntersectionEnumeratorProxy(global::SolidCurveIntersectionEnumerator* @object)
        {
            this.m_pOwnedObject = @object;
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APISolidUtilsProxy.cpp", 30, "SolidCurveIntersectionEnumeratorProxy::SolidCurveIntersectionEnumeratorProxy"), "object");
            }
        }

        ~SolidCurveIntersectionEnumeratorProxy()
        {
            // Reached only if Dispose was never called, since Dispose suppresses finalization; the
            // pointer may still be non-null here.
            this.Dispose(false);
        }

        private void DisposeNative()
        {
            this.ReleaseUnmanagedResources(true);
            GC.SuppressFinalize(this);
        }

        private void FinalizeNative()
        {
            this.ReleaseUnmanagedResources(false);
        }

        /// <summary>
        /// Disposing deletes directly; on the finalizer path deletion goes through the GetHospiceHolder object
        /// when it exists, or happens in place only when IsInPlaceDeletionAllowed holds. The pointer is nulled
        /// afterwards, making repeated calls harmless.
        /// </summary>
        internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (this.m_pOwnedObject != null)
            {
                if (disposing)
                {
                    // Freed by sized delete alone; no separate destruct call precedes it.
                    Module1.delete(m_pOwnedObject, 0x10);
                }
                else if (Module1.GetHospiceHolder() != null)
                {
                    Module1.DiscardSolidCurveIntersectionEnumerator(Module1.GetHospice(Module1.GetHospiceHolder()), this.m_pOwnedObject);
                }
                else if (Module1.IsInPlaceDeletionAllowed())
                {
                    Module1.delete(m_pOwnedObject, 0x10);
                }
                this.m_pOwnedObject = null;
            }
        }

        protected unsafe global::SolidCurveIntersectionEnumerator* getValidObject()
        {
            global::SolidCurveIntersectionEnumerator* m_pOwnedObject = this.m_pOwnedObject;
            // After release this throws instead of giving native code a freed pointer.
            if (m_pOwnedObject == null)
            {
                string msgStrRaw = "Cannot access disposed object of type SolidCurveIntersectionEnumerator.";
                throw new InvalidObjectExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APISolidUtilsProxy.cpp", 0x4e1, "Autodesk::Revit::Proxy::DB::SolidCurveIntersectionEnumeratorProxy::getValidObject"), msgStrRaw);
            }
            return m_pOwnedObject;
        }

        internal unsafe global::SolidCurveIntersectionEnumerator* getNativeObjectAsSolidCurveIntersectionEnumerator()
        {
            return this.getValidObject();
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Suppressing here means that after an explicit release the finalizer never
                // reaches the hospice branch.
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
            // GC.KeepAlive below keeps the wrapper reachable until this release has finished with
            // the native object.
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
