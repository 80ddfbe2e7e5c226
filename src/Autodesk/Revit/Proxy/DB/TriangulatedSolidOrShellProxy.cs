/*
 * Wraps a native TriangulatedSolidOrShell that the proxy either owns outright or borrows through a
 * TriangulatedSolidOrShellWeakPointer. Reads go through getValidObject, which takes the owned
 * pointer if present and otherwise the weak pointer's target, throwing InvalidObjectExceptionProxy
 * on null. Dispose destructs and deletes an owned object, then always disposes the weak pointer.
 * The finalizer handles only the owned object, using the hospice when available.
 */
using System;
using Autodesk.Revit;
using System.Runtime.InteropServices;

namespace Autodesk.Revit.Proxy.DB
{
    internal unsafe class TriangulatedSolidOrShellProxy : IDisposable
    {
        /// <summary>
        /// Unassigned when the proxy owns the object; only the borrowed path links it in the
        /// constructor.
        /// </summary>
        protected readonly TriangulatedSolidOrShellWeakPointer m_wpRefObject;
        /// <summary>
        /// Holds the object only on the owned path; nulling it after release makes repeated
        /// disposal a no-op for this field.
        /// </summary>
        protected TriangulatedSolidOrShell* m_pOwnedObject;

        /// <summary>
        /// An owned object is released with this proxy; a borrowed one is reached through the weak
        /// reference while the host keeps it.
        /// </summary>
        internal unsafe TriangulatedSolidOrShellProxy(global::TriangulatedSolidOrShell* @object, bool owned)
        {
            // The weak reference exists on both paths, since IsValidObject and Dispose use it.
            this.m_wpRefObject = new global::Autodesk.Revit.TriangulatedSolidOrShellWeakPointer();
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APIFacetingUtilsProxy.cpp", 30, "TriangulatedSolidOrShellProxy::TriangulatedSolidOrShellProxy"), "object");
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

        /// <summary>
        /// Runs when Dispose did not finish and suppress finalization, and touches only the owned
        /// object.
        /// </summary>
        ~TriangulatedSolidOrShellProxy()
        {
            this.Dispose(false);
        }

        internal virtual void ReleaseUnmanagedResources(
          [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            TriangulatedSolidOrShell* orShell = this.m_pOwnedObject;
            if (orShell != null)
            {
                if (disposing)
                {
                    // On Dispose the object goes through DestructTriangulatedSolidOrShell and is then deleted with its 24-byte
                    // size.
                    TriangulatedSolidOrShell* ptr = orShell;
                    Module1.DestructTriangulatedSolidOrShell(ptr);
                    Module1.delete(ptr, 24UL);
                }
                else if (Module1.GetHospiceHolder() != null)
                    Module1.DiscardTriangulatedSolidOrShell(Module1.GetHospice(Module1.GetHospiceHolder()), this.m_pOwnedObject);
                else if (Module1.IsInPlaceDeletionAllowed())
                {
                    // Only reached from the finalizer path when GetHospiceHolder() is null. If IsInPlaceDeletionAllowed() is false,
                    // no release call is made, but the field is still cleared.
                    TriangulatedSolidOrShell* ptr = this.m_pOwnedObject;
                    if (ptr != null)
                    {
                        Module1.DestructTriangulatedSolidOrShell(ptr);
                        Module1.delete(ptr, 24UL);
                    }
                }
                this.m_pOwnedObject = null;
            }
        }

        public bool IsValidObject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                // True at once for an owned object; a borrowed one depends on whether its native
                // link is still live.
                bool result = this.m_pOwnedObject != null ? true : this.m_wpRefObject.isValid();
                GC.KeepAlive(this);
                return result;
            }
        }

        protected TriangulatedSolidOrShell* getValidObject()
        {
            TriangulatedSolidOrShell* ptr1 = this.m_pOwnedObject;
            TriangulatedSolidOrShell* ptr2;
            // Example: owned=true returns the stored pointer directly; owned=false goes to
            // getValidPtr, which validates the handle and the resolved target before returning.
            if (ptr1 != null)
                ptr2 = ptr1;
            else
                ptr2 = this.m_wpRefObject.getValidPtr();
            // Thrown after an owned object is released, or when the borrowed lookup returns null.
            if (ptr2 == null)
                throw new Exceptions.InvalidObjectExceptionProxy(new Exceptions.FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APISolidUtilsProxy.cpp", 0x1D0U, "Autodesk::Revit::Proxy::DB::TriangulatedSolidOrShellProxy::getValidObject"), "Cannot access disposed object of type TriangulatedSolidOrShell.");
            GC.KeepAlive(this);
            return ptr2;
        }

        internal TriangulatedSolidOrShell* getNativeObjectAsTriangulatedSolidOrShell()
        {
            return this.getValidObject();
        }

        protected virtual void Dispose(
          [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The try and finally order frees the owned object first and still releases the
                // weak link if that step throws.
                try
                {
                    this.ReleaseOnDispose();
                }
                finally
                {
                    ((IDisposable)this.m_wpRefObject).Dispose();
                }
            }
            else
            {
                // The weak pointer is not released here; its own finalizer covers it.
                this.ReleaseUnmanagedResources(false);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Finalization is suppressed only when the owned object was released without an exception.
        /// </summary>
        private void ReleaseOnDispose()
        {
            this.ReleaseUnmanagedResources(true);
            GC.SuppressFinalize(this);
        }
    }
}
