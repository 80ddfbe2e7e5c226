/*
 * Wraps a native TriangleInShellComponent, either owning it or borrowing it through a
 * TriangleInShellComponentWeakPointer. Every access goes through getValidObject. It prefers the
 * owned pointer, falls back to the weak pointer, and throws InvalidObjectExceptionProxy when
 * neither yields an object. Dispose releases the owned object and then disposes the weak pointer,
 * while the finalizer releases only the owned object. The GC.KeepAlive calls keep the proxy
 * reachable until the native calls that read its fields have returned.
 */
using System;
using Autodesk.Revit;
using System.Runtime.InteropServices;

namespace Autodesk.Revit.Proxy.DB
{
    internal unsafe class TriangleInShellComponentProxy : IDisposable
    {
        /// <summary>
        /// Left unlinked for an owned object, because the constructor only assigns it when owned is
        /// false.
        /// </summary>
        protected readonly TriangleInShellComponentWeakPointer m_wpRefObject;
        /// <summary>
        /// Non-null only for an owned object. It is cleared after release, after which
        /// getValidObject and IsValidObject depend on the weak pointer alone.
        /// </summary>
        protected TriangleInShellComponent* m_pOwnedObject;

        /// <summary>
        /// An owned object is released with this proxy; a borrowed one is reached through the weak
        /// reference while the host keeps it.
        /// </summary>
        internal unsafe TriangleInShellComponentProxy(global::TriangleInShellComponent* @object, bool owned)
        {
            // The weak reference exists on both paths, since IsValidObject and Dispose use it.
            this.m_wpRefObject = new global::Autodesk.Revit.TriangleInShellComponentWeakPointer();
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APIFacetingUtilsProxy.cpp", 30, "TriangleInShellComponentProxy::TriangleInShellComponentProxy"), "object");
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
        /// Runs only when finalization was not suppressed by a completed Dispose. It leaves
        /// m_wpRefObject to that object's own finalizer.
        /// </summary>
        ~TriangleInShellComponentProxy()
        {
            this.Dispose(false);
        }

        internal virtual void ReleaseUnmanagedResources(
          [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            TriangleInShellComponent* triangleInShellComponent = this.m_pOwnedObject;
            if (triangleInShellComponent != null)
            {
                if (disposing)
                {
                    // On Dispose the component goes through DestructTriangleInShellComponent and is then deleted with its
                    // 0x20-byte size.
                    TriangleInShellComponent* ptr = triangleInShellComponent;
                    Module1.DestructTriangleInShellComponent(ptr);
                    Module1.delete(ptr, 0x20UL);
                }
                else if (Module1.GetHospiceHolder() != null)
                    Module1.DiscardTriangleInShellComponent(Module1.GetHospice(Module1.GetHospiceHolder()), this.m_pOwnedObject);
                else if (Module1.IsInPlaceDeletionAllowed())
                {
                    // Only reached from the finalizer path when GetHospiceHolder() is null. If IsInPlaceDeletionAllowed() is false,
                    // nothing is released, but the pointer is still nulled.
                    TriangleInShellComponent* ptr = this.m_pOwnedObject;
                    if (ptr != null)
                    {
                        Module1.DestructTriangleInShellComponent(ptr);
                        Module1.delete(ptr, 0x20UL);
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
                // An owned pointer counts as valid with no native check; otherwise the answer is
                // whatever the weak pointer's link reports.
                bool result = this.m_pOwnedObject != null ? true : this.m_wpRefObject.isValid();
                GC.KeepAlive(this);
                return result;
            }
        }

        protected TriangleInShellComponent* getValidObject()
        {
            TriangleInShellComponent* ptr1 = this.m_pOwnedObject;
            TriangleInShellComponent* ptr2;
            // Example: owned=true leaves ptr1 non-null, so no weak lookup happens. Owned=false
            // leaves ptr1 null, so getValidPtr, which validates the handle and its target itself,
            // supplies the pointer.
            if (ptr1 != null)
                ptr2 = ptr1;
            else
                ptr2 = this.m_wpRefObject.getValidPtr();
            // Reached after an owned object has been released, or when the weak lookup returns
            // null.
            if (ptr2 == null)
                throw new Exceptions.InvalidObjectExceptionProxy(new Exceptions.FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APISolidUtilsProxy.cpp", 0xA9U, "Autodesk::Revit::Proxy::DB::TriangleInShellComponentProxy::getValidObject"), "Cannot access disposed object of type TriangleInShellComponent.");
            GC.KeepAlive(this);
            return ptr2;
        }

        internal TriangleInShellComponent* getNativeObjectAsTriangleInShellComponent()
        {
            return this.getValidObject();
        }

        protected virtual void Dispose(
          [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // The weak pointer is disposed in a finally, so its link is released even if freeing
            // the owned object throws.
            if (disposing)
            {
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
                // Finalizer path: the weak pointer is not touched here.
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
        /// Frees the owned object first, and suppresses finalization only after that release
        /// returns without throwing.
        /// </summary>
        private void ReleaseOnDispose()
        {
            this.ReleaseUnmanagedResources(true);
            GC.SuppressFinalize(this);
        }
    }
}
