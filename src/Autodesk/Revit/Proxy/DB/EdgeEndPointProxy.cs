/*
 * Wraps three native geometry results for managed code. EdgeEndPointProxy owns its EdgeEndPoint or
 * borrows it through an EdgeEndPointWeakReference, while CurveOverlapPointProxy and
 * CurveIntersectResultProxy always own theirs. Each class hands out its native object through
 * getValidObject, which throws InvalidObjectExceptionProxy once the pointer is gone. Each release
 * goes through ReleaseUnmanagedResources: Dispose frees at once, and the finalizer path hands the
 * object to the GetHospiceHolder object or frees it in place only when IsInPlaceDeletionAllowed
 * returns true. Clearing the pointer after release is what makes repeated Dispose calls harmless.
 */
namespace Autodesk.Revit.Proxy.DB
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Autodesk.Revit;
    using Autodesk.Revit.Proxy.Exceptions;

    internal class EdgeEndPointProxy : IDisposable
    {
        /// <summary>
        /// Created for every proxy; for an owned object it is never assigned, so it holds no link.
        /// </summary>
        protected readonly Autodesk.Revit.EdgeEndPointWeakReference m_wpRefObject;
        /// <summary>
        /// Set only when owned is true; getValidObject and IsValidObject check it before the weak
        /// link.
        /// </summary>
        protected unsafe global::EdgeEndPoint* m_pOwnedObject;

        /// <summary>
        /// An owned object is released with this proxy; a borrowed one is reached through the weak
        /// reference while the host keeps it.
        /// </summary>
        internal unsafe EdgeEndPointProxy(global::EdgeEndPoint* @object, bool owned)
        {
            // The weak reference exists on both paths, since IsValidObject and Dispose use it.
            this.m_wpRefObject = new global::Autodesk.Revit.EdgeEndPointWeakReference();
            // The weak reference already exists when this throws, so the half-built object's
            // finalizer finds a null m_pOwnedObject and frees nothing.
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APIEdgeEndPointProxy.cpp", 30, "EdgeEndPointProxy::EdgeEndPointProxy"), "object");
            }
            if (owned)
            {
                this.m_pOwnedObject = @object;
            }
            else
            {
                // Borrowed case: the native object stays with its owner, and later access is
                // checked through the link.
                this.m_wpRefObject.assign(@object);
            }
            GC.KeepAlive(this);
        }

        ~EdgeEndPointProxy()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Called from Dispose(true). Suppressing finalization here means the hospice branch is
        /// reached only by a finalizer that runs without an earlier Dispose.
        /// </summary>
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
        /// Only an owned pointer is released here; the weak target belongs to native code.
        /// Disposing runs DestroyEdgeEndPoint and then frees 0x20 bytes. The finalizer path defers to the GetHospiceHolder
        /// object when present, and otherwise frees in place only when IsInPlaceDeletionAllowed allows. The pointer is
        /// cleared afterwards, so later calls do nothing.
        /// </summary>
        internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (this.m_pOwnedObject != null)
            {
                if (disposing)
                {
                    Module1.DestroyEdgeEndPoint(this.m_pOwnedObject);
                    // The order matters: delete frees the memory that DestroyEdgeEndPoint works
                    // on, so swapping them would run cleanup on freed memory.
                    Module1.delete(m_pOwnedObject, 0x20);
                }
                else if (Module1.GetHospiceHolder() != null)
                {
                    // On the finalizer path a hospice, when one exists, takes the object instead
                    // of it being freed on the finalizer thread.
                    Module1.DiscardEdgeEndPoint(Module1.GetHospice(Module1.GetHospiceHolder()), this.m_pOwnedObject);
                }
                else if (Module1.IsInPlaceDeletionAllowed())
                {
                    if (this.m_pOwnedObject != null)
                    {
                        Module1.DestroyEdgeEndPoint(this.m_pOwnedObject);
                        Module1.delete(m_pOwnedObject, 0x20);
                    }
                }
                this.m_pOwnedObject = null;
            }
        }

        public unsafe bool IsValidObject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag2;
                // Owned means valid without a native query; a borrowed object is valid only while
                // its link still reaches it.
                if (this.m_pOwnedObject != null)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = this.m_wpRefObject.isValid();
                }
                GC.KeepAlive(this);
                return flag2;
            }
        }

        protected unsafe global::EdgeEndPoint* getValidObject()
        {
            // Example: an owned proxy returns m_pOwnedObject directly, while a borrowed one has a
            // null field here and goes on to the weak reference.
            global::EdgeEndPoint* m_pOwnedObject = this.m_pOwnedObject;
            if (m_pOwnedObject == null)
            {
                m_pOwnedObject = this.m_wpRefObject.getValidPtr();
            }
            // Null after an owned object was released, or when the weak reference yields null;
            // either way the caller gets InvalidObjectExceptionProxy.
            if (m_pOwnedObject == null)
            {
                string msgStrRaw = "Cannot access disposed object of type EdgeEndPoint.";
                throw new InvalidObjectExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APISolidUtilsProxy.cpp", 0x5ef, "Autodesk::Revit::Proxy::DB::EdgeEndPointProxy::getValidObject"), msgStrRaw);
            }
            GC.KeepAlive(this);
            return m_pOwnedObject;
        }

        /// <summary>
        /// Returns the same checked pointer as getValidObject, so it throws instead of returning
        /// null.
        /// </summary>
        internal unsafe global::EdgeEndPoint* getNativeObjectAsEdgeEndPoint()
        {
            return this.getValidObject();
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The weak link is disposed in finally, so it is released even when freeing the
                // owned object throws.
                try
                {
                    this.DisposeNative();
                }
                finally
                {
                    this.m_wpRefObject.Dispose();
                }
            }
            else
            {
                // The finalizer path releases only the owned object and leaves m_wpRefObject to
                // its own finalizer.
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

    /// <summary>
    /// Sole owner of a native CurveOverlapPoint with no borrowed mode, so a null pointer means the
    /// object was released.
    /// </summary>
    internal class CurveOverlapPointProxy : IDisposable
    {
        protected unsafe global::CurveOverlapPoint* m_pOwnedObject;

        /// <summary>
        /// Owns the given object. The pointer is stored before the null check, so a null argument
        /// leaves nothing to release.
        /// </summary>
        internal unsafe CurveOverlapPointProxy(global::CurveOverlapPoint* @object)
        {
            this.m_pOwnedObject = @object;
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APICurveOverlapPointProxy.cpp", 30, "CurveOverlapPointProxy::CurveOverlapPointProxy"), "object");
            }
        }

        ~CurveOverlapPointProxy()
        {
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
        /// Disposing frees 0x30 bytes directly, while the finalizer path hands off to the GetHospiceHolder
        /// object or frees in place only when IsInPlaceDeletionAllowed holds. The pointer is nulled afterwards.
        /// </summary>
        internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (this.m_pOwnedObject != null)
            {
                if (disposing)
                {
                    // Freed by sized delete alone, with no separate destroy call, unlike
                    // EdgeEndPointProxy and CurveIntersectResultProxy.
                    Module1.delete(m_pOwnedObject, 0x30);
                }
                else if (Module1.GetHospiceHolder() != null)
                {
                    Module1.DiscardCurveOverlapPoint(Module1.GetHospice(Module1.GetHospiceHolder()), this.m_pOwnedObject);
                }
                else if (Module1.IsInPlaceDeletionAllowed())
                {
                    Module1.delete(m_pOwnedObject, 0x30);
                }
                // Cleared even when no branch freed the object, so a later call never frees it
                // twice.
                this.m_pOwnedObject = null;
            }
        }

        protected unsafe global::CurveOverlapPoint* getValidObject()
        {
            global::CurveOverlapPoint* m_pOwnedObject = this.m_pOwnedObject;
            // A null pointer here follows an earlier release, since the constructor throws on
            // null.
            if (m_pOwnedObject == null)
            {
                string msgStrRaw = "Cannot access disposed object of type CurveOverlapPoint.";
                throw new InvalidObjectExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APICurveIntersectResultProxy.cpp", 0x91, "Autodesk::Revit::Proxy::DB::CurveOverlapPointProxy::getValidObject"), msgStrRaw);
            }
            return m_pOwnedObject;
        }

        internal unsafe global::CurveOverlapPoint* getNativeObjectAsCurveOverlapPoint()
        {
            return this.getValidObject();
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // Releases and stops the finalizer; Dispose() then calls SuppressFinalize again,
                // which changes nothing further.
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

    /// <summary>
    /// Solely owns a native CurveIntersectResult; DestructCurveIntersectResult runs before the memory is freed.
    /// </summary>
    internal class CurveIntersectResultProxy : IDisposable
    {
        protected unsafe global::CurveIntersectResult* m_pOwnedObject;

        /// <summary>
        /// Owns the given object. The pointer is stored before the null check, so a null argument
        /// leaves nothing to release.
        /// </summary>
        internal unsafe CurveIntersectResultProxy(global::CurveIntersectResult* @object)
        {
            this.m_pOwnedObject = @object;
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APICurveIntersectResultProxy.cpp", 30, "CurveIntersectResultProxy::CurveIntersectResultProxy"), "object");
            }
        }

        ~CurveIntersectResultProxy()
        {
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
        /// The release order must stay DestructCurveIntersectResult and then delete; on the finalizer path the object goes
        /// to GetHospiceHolder when one exists. The cleared pointer makes repeat calls do nothing.
        /// </summary>
        internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (this.m_pOwnedObject != null)
            {
                if (disposing)
                {
                    Module1.DestructCurveIntersectResult(this.m_pOwnedObject);
                    // The same order as for EdgeEndPoint: the destruct call uses the object, so it
                    // has to come before delete frees it.
                    Module1.delete(m_pOwnedObject, 0x18);
                }
                else if (Module1.GetHospiceHolder() != null)
                {
                    Module1.DiscardCurveIntersectResult(Module1.GetHospice(Module1.GetHospiceHolder()), this.m_pOwnedObject);
                }
                else if (Module1.IsInPlaceDeletionAllowed())
                {
                    if (this.m_pOwnedObject != null)
                    {
                        Module1.DestructCurveIntersectResult(this.m_pOwnedObject);
                        Module1.delete(m_pOwnedObject, 0x18);
                    }
                }
                this.m_pOwnedObject = null;
            }
        }

        protected unsafe global::CurveIntersectResult* getValidObject()
        {
            // Only the owned pointer is checked, since this class has no weak path.
            global::CurveIntersectResult* m_pOwnedObject = this.m_pOwnedObject;
            if (m_pOwnedObject == null)
            {
                string msgStrRaw = "Cannot access disposed object of type CurveIntersectResult.";
                throw new InvalidObjectExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APICurveIntersectResultProxy.cpp", 0x102, "Autodesk::Revit::Proxy::DB::CurveIntersectResultProxy::getValidObject"), msgStrRaw);
            }
            return m_pOwnedObject;
        }

        internal unsafe global::CurveIntersectResult* getNativeObjectAsCurveIntersectResult()
        {
            return this.getValidObject();
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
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
            // GC.KeepAlive keeps the wrapper reachable until Dispose has finished with the native
            // object.
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
