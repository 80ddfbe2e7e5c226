/*
 * Wraps a native TessellatedFace pointer for managed code in one of two modes.
 * TessellatedFaceProxy either owns the pointer in m_pOwnedObject and frees it on disposal, or
 * borrows it through a TessellatedFaceWeakHandle, which holds a native ProxyLink to the face
 * rather than the face itself. Every access goes through getValidObject, which prefers the owned
 * pointer, falls back to the link and throws when neither yields a face. Explicit disposal
 * releases the owned face first and then the handle's link, while the finalizer path handles only
 * the owned face and may pass it to a hospice instead of freeing it. The GC.KeepAlive calls keep
 * each wrapper reachable until its native calls return, so a finalizer cannot release a pointer
 * that is still in use.
 */
using Autodesk.Revit;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Autodesk.Revit
{
    /// <summary>
    /// Holds at most one native link at a time, and m_weakPtr is null before assign, after each
    /// release and after Dispose.
    /// </summary>
    internal class TessellatedFaceWeakHandle : System.IDisposable
    {
        /// <summary>
        /// Link created by ProxyLink.newWeakPtr and released in deleteWeakPointer; the handle
        /// itself never deletes the face it points at.
        /// </summary>
        private unsafe global::TessellatedFaceNativePointer* m_weakPtr;

        /// <summary>
        /// Releases the link when Dispose was never called; after an explicit Dispose,
        /// SuppressFinalize stops this from running.
        /// </summary>
        ~TessellatedFaceWeakHandle()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
        /// </summary>
        internal unsafe void assign(TessellatedFace* pObject)
        {
            // Releasing first keeps one link per handle; if assign simply overwrote the field, a
            // second assign would lose the first link without releasing it.
            this.deleteWeakPointer();
            this.m_weakPtr = (TessellatedFaceNativePointer*)ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
            // Keeps the handle reachable until the new link is stored, so its finalizer cannot
            // release the field while it is being replaced.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The target, validated with its link before it is returned.
        /// </summary>
        internal unsafe TessellatedFace* getValidPtr()
        {
            TessellatedFace* pObject = (TessellatedFace*)ProxyLink.getValidPtr((ProxyLink*)this.m_weakPtr);
            // Without this the handle could be finalized right after m_weakPtr is read, releasing
            // the link while ProxyLink.getValidPtr still uses it.
            GC.KeepAlive(this);
            return pObject;
        }

        /// <summary>
        /// True while the handle reaches a live native object. Never throws.
        /// </summary>
        internal unsafe bool isValid()
        {
            bool isValid = ProxyLink.isLinked((ProxyLink*)this.m_weakPtr);
            GC.KeepAlive(this);
            return isValid;
        }
        /// <summary>
        /// A new handle starts unlinked; the owning proxy calls assign only for a borrowed face.
        /// </summary>
        internal unsafe TessellatedFaceWeakHandle()
        {
            m_weakPtr = null;
        }
        /// <summary>
        /// Nulling in finally guarantees ReleaseTessellatedFaceHandle runs at most once per handle, even if it
        /// throws.
        /// </summary>
        private unsafe void deleteWeakPointer()
        {
            try
            {
                global::TessellatedFaceNativePointer* ptr0 = m_weakPtr;
                // Null means the handle was never assigned or was already released, so nothing is
                // passed to the release call.
                if (ptr0 != null)
                {
                    global::Module1.ReleaseTessellatedFaceHandle(ptr0, 1u);
                }
            }
            finally
            {
                m_weakPtr = null;
            }
        }
        /// <summary>
        /// Both branches call deleteWeakPointer; a repeat call does nothing because the first one
        /// leaves m_weakPtr null.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                deleteWeakPointer();
            }
            else
            {
                deleteWeakPointer();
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
namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// The constructor fills exactly one of m_pOwnedObject and the weak link. Built with owned =
    /// false, m_pOwnedObject stays null, IsValidObject asks the link, and Dispose frees no face but
    /// releases the link; built with owned = true, Dispose runs DestructTessellatedFace and delete
    /// on the pointer.
    /// </summary>
    internal class TessellatedFaceProxy : System.IDisposable
    {
        protected readonly Autodesk.Revit.TessellatedFaceWeakHandle m_wpRefObject;
        /// <summary>
        /// Non-null only while this proxy owns the face; once ReleaseUnmanagedResources nulls it,
        /// getValidObject turns to the weak handle instead.
        /// </summary>
        protected unsafe global::TessellatedFace* m_pOwnedObject;

        /// <summary>
        /// An owned object is released with this proxy; a borrowed one is reached through the weak
        /// reference while the host keeps it.
        /// </summary>
        internal unsafe TessellatedFaceProxy(global::TessellatedFace* @object, bool owned)
        {
            // The weak reference exists on both paths, since IsValidObject and Dispose use it.
            this.m_wpRefObject = new global::Autodesk.Revit.TessellatedFaceWeakHandle();
            // This check runs after the weak handle exists. If it throws, the proxy's finalizer
            // still runs but finds m_pOwnedObject null and frees nothing, and the unassigned
            // handle has no link to release.
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APITessellatedShapeBuilderProxy.cpp", 30, "TessellatedFaceProxy::TessellatedFaceProxy"), "object");
            }
            if (owned)
            {
                this.m_pOwnedObject = @object;
            }
            else
            {
                this.m_wpRefObject.assign(@object);
            }
            // Keeps the proxy reachable until construction ends, so its finalizer cannot run while
            // assign is still linking the face.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Only the owned face is handled on this path; the weak handle is finalized separately by
        /// its own finalizer.
        /// </summary>
        ~TessellatedFaceProxy()
        {
            this.Dispose(false);
        }
        private void Destroy()
        {
            ReleaseUnmanagedResources(true);
             GC.SuppressFinalize(this);
        }
        /// <summary>
        /// On an explicit dispose DestructTessellatedFace runs before delete. On the finalizer path the face goes to
        /// the hospice through DiscardTessellatedFace when GetHospiceHolder() yields one, is freed only when IsInPlaceDeletionAllowed() is true, and is
        /// otherwise left alone. The pointer is nulled in every case.
        /// </summary>
        internal virtual unsafe void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            global::TessellatedFace* struct0;
            struct0 = m_pOwnedObject;
            // Null means the face is borrowed or was already released, so a second call does
            // nothing.
            if (struct0 != null)
            {
                global::TessellatedFace* ptr0;
                if (disposing)
                {
                    ptr0 = m_pOwnedObject;
                    global::Module1.DestructTessellatedFace(ptr0);
                    global::Module1.delete(ptr0, 40);
                }
                else
                {
                    if (global::Module1.GetHospiceHolder() != null)
                    {
                        global::DiscardedObjectsHospice* ptr1 = global::Module1.GetHospice(global::Module1.GetHospiceHolder());
                        global::TessellatedFace* ptr2 = m_pOwnedObject;
                        global::Module1.DiscardTessellatedFace(ptr1, ptr2);
                    }
                    else
                    {
                        if (global::Module1.IsInPlaceDeletionAllowed())
                        {
                            ptr0 = m_pOwnedObject;
                            if (ptr0 != null)
                            {
                                global::Module1.DestructTessellatedFace(ptr0);
                                global::Module1.delete(ptr0, 40);
                            }
                        }
                    }
                }
                m_pOwnedObject = null;
            }
        }
        public unsafe System.Boolean IsValidObject
        {
            [return: MarshalAs(UnmanagedType.U1)] get
            {
                System.Boolean result;
                // An owned pointer counts as valid without asking the native side; only a borrowed
                // face is checked through its link.
                if (m_pOwnedObject != null)
                {
                    result = true;
                }
                else
                {
                    result = m_wpRefObject.isValid();
                }
                 GC.KeepAlive(this);
                return result;
            }
        }
        protected unsafe global::TessellatedFace* getValidObject()
        {
            global::TessellatedFace* result;
            global::TessellatedFace* ptr0 = m_pOwnedObject;
            if (ptr0 != null)
            {
                result = ptr0;
            }
            else
            {
                result = m_wpRefObject.getValidPtr();
            }
            // Reached when the owned face was released and the weak handle does not yield a face
            // either.
            if (result == null)
            {
                System.String desc = "Cannot access disposed object of type TessellatedFace.";
                throw new Autodesk.Revit.Proxy.Exceptions.InvalidObjectExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APITessellatedShapeBuilderProxy.cpp", 188, "Autodesk::Revit::Proxy::DB::TessellatedFaceProxy::getValidObject"),
                    desc);
            }
             // Keeps the proxy from being finalized, and its owned face released, before the
             // pointer reaches the caller.
             GC.KeepAlive(this);
            return result;
        }
        /// <summary>
        /// Internal accessor with exactly the checks of getValidObject, including the throw when no
        /// face is reachable.
        /// </summary>
        internal unsafe global::TessellatedFace* getNativeObjectAsTessellatedFace()
        {
            return getValidObject();
        }
        /// <summary>
        /// The explicit path frees the owned face through Destroy and releases the link in finally,
        /// so the link is released even if freeing the face throws. The finalizer path touches only
        /// the owned face.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    Destroy();
                }
                finally
                {
                    m_wpRefObject.Dispose();
                }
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
