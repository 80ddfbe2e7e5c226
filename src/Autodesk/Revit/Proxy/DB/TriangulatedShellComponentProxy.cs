/*
 * Wraps a native TriangulatedShellComponent, either as an owned object or as a borrowed one
 * reached through a TriangulatedShellComponentWeakPointer. getValidObject is the single access
 * path. It returns the owned pointer when set, otherwise asks the weak pointer, and throws
 * InvalidObjectExceptionProxy when that yields null. Explicit disposal frees the owned object and
 * then releases the weak link in a finally. Finalization frees only the owned object, through the
 * hospice or in place.
 */
using System;
using Autodesk.Revit;
using System.Runtime.InteropServices;

namespace Autodesk.Revit.Proxy.DB
{
    internal unsafe class TriangulatedShellComponentProxy : IDisposable
    {
        /// <summary>
        /// Stays unlinked when the proxy owns its object, since assign is called only on the
        /// borrowed path.
        /// </summary>
        protected readonly TriangulatedShellComponentWeakPointer m_wpRefObject;
        /// <summary>
        /// Set only when owned is true, and nulled once released, so release happens at most once.
        /// </summary>
        protected TriangulatedShellComponent* m_pOwnedObject;

        /// <summary>
        /// An owned object is released with this proxy; a borrowed one is reached through the weak
        /// reference while the host keeps it.
        /// </summary>
        internal unsafe TriangulatedShellComponentProxy(global::TriangulatedShellComponent* @object, bool owned)
        {
            // The weak reference exists on both paths, since IsValidObject and Dispose use it.
            this.m_wpRefObject = new global::Autodesk.Revit.TriangulatedShellComponentWeakPointer();
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APIFacetingUtilsProxy.cpp", 30, "TriangulatedShellComponentProxy::TriangulatedShellComponentProxy"), "object");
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
        /// Runs only if no completed Dispose suppressed finalization. It passes false, so only the
        /// owned object is considered.
        /// </summary>
        ~TriangulatedShellComponentProxy()
        {
            this.Dispose(false);
        }

        internal virtual void ReleaseUnmanagedResources(
          [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            TriangulatedShellComponent* shellComponent = this.m_pOwnedObject;
            if (shellComponent != null)
            {
                if (disposing)
                {
                    // On Dispose the component goes through DestructTriangulatedShellComponent and is then deleted with its
                    // 40-byte size.
                    TriangulatedShellComponent* ptr = shellComponent;
                    Module1.DestructTriangulatedShellComponent(ptr);
                    Module1.delete(ptr, 40UL);
                }
                else if (Module1.GetHospiceHolder() != null)
                    Module1.DiscardTriangulatedShellComponent(Module1.GetHospice(Module1.GetHospiceHolder()), this.m_pOwnedObject);
                else if (Module1.IsInPlaceDeletionAllowed())
                {
                    // Only reached from the finalizer path when GetHospiceHolder() is null. When IsInPlaceDeletionAllowed() is
                    // false, no release happens, but the pointer is still cleared.
                    TriangulatedShellComponent* ptr = this.m_pOwnedObject;
                    if (ptr != null)
                    {
                        Module1.DestructTriangulatedShellComponent(ptr);
                        Module1.delete(ptr, 40UL);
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
                // Owned objects are reported valid without asking native code; borrowed ones are
                // valid only while their link is live.
                bool result = this.m_pOwnedObject != null ? true : this.m_wpRefObject.isValid();
                GC.KeepAlive(this);
                return result;
            }
        }

        protected TriangulatedShellComponent* getValidObject()
        {
            TriangulatedShellComponent* ptr1 = this.m_pOwnedObject;
            TriangulatedShellComponent* ptr2;
            // Example: a proxy built with owned=false has ptr1 null here, so the pointer comes
            // from getValidPtr, which checks both the handle and the target.
            if (ptr1 != null)
                ptr2 = ptr1;
            else
                ptr2 = this.m_wpRefObject.getValidPtr();
            // Hit once an owned object has been disposed, or when a borrowed lookup gives null.
            if (ptr2 == null)
                throw new Exceptions.InvalidObjectExceptionProxy(new Exceptions.FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APISolidUtilsProxy.cpp", 0x169U, "Autodesk::Revit::Proxy::DB::TriangulatedShellComponentProxy::getValidObject"), "Cannot access disposed object of type TriangulatedShellComponent.");
            GC.KeepAlive(this);
            return ptr2;
        }

        internal TriangulatedShellComponent* getNativeObjectAsTriangulatedShellComponent()
        {
            return this.getValidObject();
        }

        protected virtual void Dispose(
          [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    // If this throws, the finally still releases the weak link before the
                    // exception leaves Dispose.
                    this.ReleaseOnDispose();
                }
                finally
                {
                    ((IDisposable)this.m_wpRefObject).Dispose();
                }
            }
            else
            {
                // The weak pointer is skipped on this path and relies on its own finalizer.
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
        /// SuppressFinalize comes after the release, so a release that throws leaves the finalizer
        /// registered.
        /// </summary>
        private void ReleaseOnDispose()
        {
            this.ReleaseUnmanagedResources(true);
            GC.SuppressFinalize(this);
        }
    }
}
