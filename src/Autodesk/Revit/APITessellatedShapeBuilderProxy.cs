/*
 * Wraps two native result types, TessellatedShapeBuilderResult and
 * MeshFromGeometryOperationResult, with the same owned-or-borrowed pattern. Each proxy keeps
 * either an owned pointer in m_pOwnedObject or a link in its weak handle, and getValidObject
 * resolves whichever is set, throwing InvalidObjectExceptionProxy when neither yields an object.
 * Unlike a plain link lookup, the weak handles here check the handle with validateManagedInstance,
 * resolve it through GetLinkedProxy and then check the result with validateNativeInstance.
 * Explicit Dispose frees an owned object at once and then releases the link, while finalizers may
 * hand the object to a DiscardedObjectsHospice. GC.KeepAlive calls keep each wrapper reachable
 * until its native calls have returned.
 */
using Autodesk.Revit;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
namespace Autodesk.Revit
{
    /// <summary>
    /// Holds at most one link to a TessellatedShapeBuilderResult; m_weakPtr is null before assign,
    /// after each release and after Dispose.
    /// </summary>
    internal class TessellatedShapeBuilderResultWeakHandle : System.IDisposable
    {
        /// <summary>
        /// Link from ProxyLink.newWeakPtr; this handle releases the link but never deletes the
        /// result it points at.
        /// </summary>
        private unsafe global::TessellatedShapeBuilderResultNativePointer* m_weakPtr;

        /// <summary>
        /// Releases the link when the handle was never disposed; SuppressFinalize in Dispose stops
        /// this after an explicit release.
        /// </summary>
        ~TessellatedShapeBuilderResultWeakHandle()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
        /// </summary>
        internal unsafe void assign(TessellatedShapeBuilderResult* pObject)
        {
            // Releasing first keeps one link per handle, so calling assign again does not lose the
            // earlier link without releasing it.
            this.deleteWeakPointer();
            this.m_weakPtr = (TessellatedShapeBuilderResultNativePointer*)ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
            // Keeps the handle alive until the new link is stored, so the finalizer cannot release
            // the field mid-assignment.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// True while the handle reaches a live native object. Never throws.
        /// </summary>
        internal unsafe bool isValid()
        {
            // Reads the link only through ProxyLink.isLinked, so a borrowed result that has gone
            // away reports false here rather than failing later.
            bool isValid = ProxyLink.isLinked((ProxyLink*)this.m_weakPtr);
            GC.KeepAlive(this);
            return isValid;
        }
        /// <summary>
        /// The handle itself is validated before GetLinkedProxy resolves it, and the resolved pointer is
        /// validated afterward. KeepAlive keeps this handle from being finalized, and its weak
        /// pointer released, while the native pointer is read.
        /// </summary>
        internal unsafe global::TessellatedShapeBuilderResult* getValidPtr()
        {
            global::Module1.validateManagedInstance(m_weakPtr);
            global::TessellatedShapeBuilderResult* result = (global::TessellatedShapeBuilderResult*)global::Module1.GetLinkedProxy((global::ProxyLink*)m_weakPtr);
            global::Module1.validateNativeInstance(result);
             GC.KeepAlive(this);
            return result;
        }
        /// <summary>
        /// The finally block nulls m_weakPtr even if ReleaseTessellatedShapeBuilderResultHandle
        /// throws, so no later call passes the same link to it again.
        /// </summary>
        private unsafe void deleteWeakPointer()
        {
            try
            {
                global::TessellatedShapeBuilderResultNativePointer* ptr0 = m_weakPtr;
                // Null means never assigned or already released, so the release call is skipped.
                if (ptr0 != null)
                {
                    global::Module1.ReleaseTessellatedShapeBuilderResultHandle(ptr0, 1u);
                }
            }
            finally
            {
                m_weakPtr = null;
            }
        }
        /// <summary>
        /// Both branches call deleteWeakPointer; because it nulls the field, a finalizer run after
        /// an explicit Dispose would find nothing to release.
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
        /// <summary>
        /// Dispose(true) releases the link, then SuppressFinalize stops the finalizer from
        /// repeating the work.
        /// </summary>
        public void Dispose()
        {
            Dispose(true);
             GC.SuppressFinalize(this);
             GC.KeepAlive(this);
        }
    }
    /// <summary>
    /// Same link handling as the shape builder handle, for MeshFromGeometryOperationResult;
    /// m_weakPtr is null until assign and again after each release.
    /// </summary>
    internal class MeshFromGeometryWeakHandle : System.IDisposable
    {
        /// <summary>
        /// Link from ProxyLink.newWeakPtr; released here, while the operation result itself is
        /// never deleted by this handle.
        /// </summary>
        private unsafe global::MeshFromGeometryNativePointer* m_weakPtr;

        /// <summary>
        /// Releases the link when no explicit Dispose happened; Dispose suppresses this otherwise.
        /// </summary>
        ~MeshFromGeometryWeakHandle()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
        /// </summary>
        internal unsafe void assign(MeshFromGeometryOperationResult* pObject)
        {
            // The old link is released before the new one is stored, so repeated assign calls
            // never leave a link unreleased.
            this.deleteWeakPointer();
            this.m_weakPtr = (MeshFromGeometryNativePointer*)ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
            // Keeps the handle reachable until m_weakPtr holds the new link.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// True while the handle reaches a live native object. Never throws.
        /// </summary>
        internal unsafe bool isValid()
        {
            // Asks the native link only; false means the borrowed result can no longer be reached
            // through this handle.
            bool isValid = ProxyLink.isLinked((ProxyLink*)this.m_weakPtr);
            GC.KeepAlive(this);
            return isValid;
        }
        /// <summary>
        /// Validates the handle, resolves it through GetLinkedProxy, then validates the result. KeepAlive
        /// protects the handle during the lookup.
        /// </summary>
        internal unsafe global::MeshFromGeometryOperationResult* getValidPtr()
        {
            global::Module1.validateManagedInstance(m_weakPtr);
            global::MeshFromGeometryOperationResult* result = (global::MeshFromGeometryOperationResult*)global::Module1.GetLinkedProxy((global::ProxyLink*)m_weakPtr);
            global::Module1.validateNativeInstance(result);
             GC.KeepAlive(this);
            return result;
        }
        /// <summary>
        /// Nulling in finally makes ReleaseMeshFromGeometryOperationResultHandle run at most once
        /// per link, even if the call throws.
        /// </summary>
        private unsafe void deleteWeakPointer()
        {
            try
            {
                global::MeshFromGeometryNativePointer* ptr0 = m_weakPtr;
                if (ptr0 != null)
                {
                    global::Module1.ReleaseMeshFromGeometryOperationResultHandle(ptr0, 1u);
                }
            }
            finally
            {
                m_weakPtr = null;
            }
        }
        /// <summary>
        /// Both branches release the link the same way, and the nulled field makes any repeat call
        /// a no-op.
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
    /// Exactly one of m_pOwnedObject and the weak link is set by the constructor. Example: built
    /// with owned = true, IsValidObject is true without a native check and Dispose runs
    /// DestructTessellatedShapeBuilderResult and delete; built with owned = false, IsValidObject
    /// follows the link and Dispose releases only the link.
    /// </summary>
    internal class TessellatedShapeBuilderResultProxy : System.IDisposable
    {
        protected readonly Autodesk.Revit.TessellatedShapeBuilderResultWeakHandle m_wpRefObject;
        /// <summary>
        /// Non-null only while this proxy owns the result; after release, getValidObject falls back
        /// to the weak handle.
        /// </summary>
        protected unsafe global::TessellatedShapeBuilderResult* m_pOwnedObject;

        /// <summary>
        /// An owned object is released with this proxy; a borrowed one is reached through the weak
        /// reference while the host keeps it.
        /// </summary>
        internal unsafe TessellatedShapeBuilderResultProxy(global::TessellatedShapeBuilderResult* @object, bool owned)
        {
            // The weak reference exists on both paths, since IsValidObject and Dispose use it.
            this.m_wpRefObject = new global::Autodesk.Revit.TessellatedShapeBuilderResultWeakHandle();
            // Runs after the weak handle is created; if it throws, the finalizer still runs but
            // finds no owned result to free.
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APITessellatedShapeBuilderProxy.cpp", 30, "TessellatedShapeBuilderResultProxy::TessellatedShapeBuilderResultProxy"), "object");
            }
            if (owned)
            {
                this.m_pOwnedObject = @object;
            }
            else
            {
                this.m_wpRefObject.assign(@object);
            }
            // Keeps the proxy reachable through assign, so its finalizer cannot run while
            // construction is in progress.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Handles only the owned result; the weak handle has its own finalizer for the link.
        /// </summary>
        ~TessellatedShapeBuilderResultProxy()
        {
            this.Dispose(false);
        }
        private void Destroy()
        {
            ReleaseUnmanagedResources(true);
             GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Explicit disposal calls DestructTessellatedShapeBuilderResult, then delete. On the finalizer path the result goes to the
        /// hospice through DiscardTessellatedShapeBuilderResult when GetHospiceHolder() yields one, is freed only if IsInPlaceDeletionAllowed() is true, and is
        /// otherwise dropped. The pointer is always nulled.
        /// </summary>
        internal virtual unsafe void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            global::TessellatedShapeBuilderResult* struct0;
            struct0 = m_pOwnedObject;
            // Null means borrowed or already released, so disposing twice frees the result once.
            if (struct0 != null)
            {
                global::TessellatedShapeBuilderResult* ptr0;
                if (disposing)
                {
                    ptr0 = m_pOwnedObject;
                    global::Module1.DestructTessellatedShapeBuilderResult(ptr0);
                    global::Module1.delete(ptr0, 48);
                }
                else
                {
                    if (global::Module1.GetHospiceHolder() != null)
                    {
                        global::DiscardedObjectsHospice* ptr1 = global::Module1.GetHospice(global::Module1.GetHospiceHolder());
                        global::TessellatedShapeBuilderResult* ptr2 = m_pOwnedObject;
                        global::Module1.DiscardTessellatedShapeBuilderResult(ptr1, ptr2);
                    }
                    else
                    {
                        if (global::Module1.IsInPlaceDeletionAllowed())
                        {
                            ptr0 = m_pOwnedObject;
                            if (ptr0 != null)
                            {
                                global::Module1.DestructTessellatedShapeBuilderResult(ptr0);
                                global::Module1.delete(ptr0, 48);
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
                // An owned result is reported valid without any native check; a borrowed one is
                // checked through its link.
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
        protected unsafe global::TessellatedShapeBuilderResult* getValidObject()
        {
            global::TessellatedShapeBuilderResult* result;
            global::TessellatedShapeBuilderResult* ptr0 = m_pOwnedObject;
            if (ptr0 != null)
            {
                result = ptr0;
            }
            else
            {
                result = m_wpRefObject.getValidPtr();
            }
            // Reached when the owned result was released and the weak handle yields no object
            // either.
            if (result == null)
            {
                System.String desc = "Cannot access disposed object of type TessellatedShapeBuilderResult.";
                throw new Autodesk.Revit.Proxy.Exceptions.InvalidObjectExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APITessellatedShapeBuilderProxy.cpp", 363, "Autodesk::Revit::Proxy::DB::TessellatedShapeBuilderResultProxy::getValidObject"),
                    desc);
            }
             // Keeps the proxy from being finalized, which would release the owned result, before
             // the pointer is returned.
             GC.KeepAlive(this);
            return result;
        }
        internal unsafe global::TessellatedShapeBuilderResult* getNativeObjectAsTessellatedShapeBuilderResult()
        {
            return getValidObject();
        }
        /// <summary>
        /// Destroy frees the owned result and the finally block releases the link even if that
        /// throws. The finalizer path frees only the owned result.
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
    /// <summary>
    /// Owns a MeshFromGeometryOperationResult or borrows it through MeshFromGeometryWeakHandle,
    /// with the same rules as the shape builder result proxy. Example: built with owned = false,
    /// Dispose finds m_pOwnedObject null, frees nothing and releases only the link.
    /// </summary>
    internal class MeshFromGeometryOperationResultProxy : System.IDisposable
    {
        protected readonly Autodesk.Revit.MeshFromGeometryWeakHandle m_wpRefObject;
        /// <summary>
        /// Set only for an owned result and nulled by ReleaseUnmanagedResources, after which
        /// getValidObject asks the weak handle.
        /// </summary>
        protected unsafe global::MeshFromGeometryOperationResult* m_pOwnedObject;

        /// <summary>
        /// An owned object is released with this proxy; a borrowed one is reached through the weak
        /// reference while the host keeps it.
        /// </summary>
        internal unsafe MeshFromGeometryOperationResultProxy(global::MeshFromGeometryOperationResult* @object, bool owned)
        {
            // The weak reference exists on both paths, since IsValidObject and Dispose use it.
            this.m_wpRefObject = new global::Autodesk.Revit.MeshFromGeometryWeakHandle();
            // The weak handle already exists here; a throw leaves an object whose finalizer finds
            // nothing owned to release.
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APIMeshFromGeometryOperationResultProxy.cpp", 30, "MeshFromGeometryOperationResultProxy::MeshFromGeometryOperationResultProxy"), "object");
            }
            if (owned)
            {
                this.m_pOwnedObject = @object;
            }
            else
            {
                this.m_wpRefObject.assign(@object);
            }
            // Keeps the proxy reachable until assign has finished linking the borrowed result.
            GC.KeepAlive(this);
        }

        /// <summary>
        /// Covers the owned result only; the link is released by the weak handle's own finalizer.
        /// </summary>
        ~MeshFromGeometryOperationResultProxy()
        {
            this.Dispose(false);
        }
        private void Destroy()
        {
            ReleaseUnmanagedResources(true);
             GC.SuppressFinalize(this);
        }
        /// <summary>
        /// Explicit disposal runs DestructMeshFromGeometryOperationResult, then delete. The finalizer path defers through DiscardMeshFromGeometryOperationResult when a
        /// hospice is available, frees only if IsInPlaceDeletionAllowed() is true, and is otherwise a no-op.
        /// m_pOwnedObject is nulled afterward in all cases.
        /// </summary>
        internal virtual unsafe void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            global::MeshFromGeometryOperationResult* struct0;
            struct0 = m_pOwnedObject;
            // A null field means borrowed or already released, which makes repeated release calls
            // harmless.
            if (struct0 != null)
            {
                global::MeshFromGeometryOperationResult* ptr0;
                if (disposing)
                {
                    ptr0 = m_pOwnedObject;
                    global::Module1.DestructMeshFromGeometryOperationResult(ptr0);
                    global::Module1.delete(ptr0, 40);
                }
                else
                {
                    if (global::Module1.GetHospiceHolder() != null)
                    {
                        global::DiscardedObjectsHospice* ptr1 = global::Module1.GetHospice(global::Module1.GetHospiceHolder());
                        global::MeshFromGeometryOperationResult* ptr2 = m_pOwnedObject;
                        global::Module1.DiscardMeshFromGeometryOperationResult(ptr1, ptr2);
                    }
                    else
                    {
                        if (global::Module1.IsInPlaceDeletionAllowed())
                        {
                            ptr0 = m_pOwnedObject;
                            if (ptr0 != null)
                            {
                                global::Module1.DestructMeshFromGeometryOperationResult(ptr0);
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
                // An owned pointer is treated as valid directly; only a borrowed result is checked
                // through the link.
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
        protected unsafe global::MeshFromGeometryOperationResult* getValidObject()
        {
            global::MeshFromGeometryOperationResult* result;
            global::MeshFromGeometryOperationResult* ptr0 = m_pOwnedObject;
            if (ptr0 != null)
            {
                result = ptr0;
            }
            else
            {
                result = m_wpRefObject.getValidPtr();
            }
            // Thrown once neither the owned pointer nor the weak handle yields a result.
            if (result == null)
            {
                System.String desc = "Cannot access disposed object of type MeshFromGeometryOperationResult.";
                throw new Autodesk.Revit.Proxy.Exceptions.InvalidObjectExceptionProxy(new Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APITessellatedShapeBuilderProxy.cpp", 518, "Autodesk::Revit::Proxy::DB::MeshFromGeometryOperationResultProxy::getValidObject"),
                    desc);
            }
             GC.KeepAlive(this);
            return result;
        }
        internal unsafe global::MeshFromGeometryOperationResult* getNativeObjectAsMeshFromGeometryOperationResult()
        {
            return getValidObject();
        }
        /// <summary>
        /// The link is released in finally, so it is released even if freeing the owned result
        /// throws.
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
