/*
 * Wraps a native CurveLoop and a native CurveLoopCIter for managed callers and controls when each
 * is freed. CurveLoopProxy either owns its loop, held in m_pOwnedObject, or borrows it through a
 * CurveLoopWeakReference; CurveLoopIteratorProxy always owns its iterator. Callers reach the
 * native object only through getNativeObjectAs..., which throws InvalidObjectExceptionProxy once
 * the pointer is gone. Dispose frees owned objects at once. The finalizer path hands them to the
 * GetHospiceHolder object, or frees them in place only when IsInPlaceDeletionAllowed returns true.
 */
namespace Autodesk.Revit.Proxy.DB
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Autodesk.Revit;
    using Autodesk.Revit.Proxy.Exceptions;

    internal class CurveLoopProxy : IDisposable
    {
        /// <summary>
        /// Always created, even for an owned loop; it is then never assigned, so IsValidObject
        /// relies on m_pOwnedObject instead.
        /// </summary>
        protected readonly Autodesk.Revit.CurveLoopWeakReference m_wpRefObject;
        /// <summary>
        /// Non-null only when the proxy owns the loop; nulled after release, which makes repeated
        /// release calls do nothing.
        /// </summary>
        protected unsafe global::CurveLoop* m_pOwnedObject;

        /// <summary>
        /// An owned object is released with this proxy; a borrowed one is reached through the weak
        /// reference while the host keeps it.
        /// </summary>
        internal unsafe CurveLoopProxy(global::CurveLoop* @object, bool owned)
        {
            // The weak reference exists on both paths, since IsValidObject and Dispose use it.
            this.m_wpRefObject = new global::Autodesk.Revit.CurveLoopWeakReference();
            // Checked after the weak reference is built, so a null argument throws while no native
            // object is held yet.
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APICurveLoopProxy.cpp", 30, "CurveLoopProxy::CurveLoopProxy"), "object");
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

        ~CurveLoopProxy()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Releases with disposing true, then suppresses finalization, so a later finalizer cannot
        /// take the hospice path for an object already freed.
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
        /// An owned loop goes through DestructCurveLoop and is then freed by FreeCurveLoop, not sized delete. On the
        /// finalizer path it is passed to the GetHospiceHolder object when one exists, and freed in place only
        /// when IsInPlaceDeletionAllowed allows. The pointer is nulled afterwards.
        /// </summary>
        internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (this.m_pOwnedObject != null)
            {
                if (disposing)
                {
                    Module1.DestructCurveLoop(this.m_pOwnedObject);
                    Module1.FreeCurveLoop(m_pOwnedObject);
                }
                else if (Module1.GetHospiceHolder() != null)
                {
                    Module1.DiscardCurveLoop(Module1.GetHospice(Module1.GetHospiceHolder()), this.m_pOwnedObject);
                }
                else if (Module1.IsInPlaceDeletionAllowed())
                {
                    if (this.m_pOwnedObject != null)
                    {
                        Module1.DestructCurveLoop(this.m_pOwnedObject);
                        Module1.FreeCurveLoop(m_pOwnedObject);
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
                // An owned pointer counts as valid without asking native code; only a borrowed
                // loop is checked through the weak link.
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

        protected unsafe global::CurveLoop* getValidObject()
        {
            global::CurveLoop* m_pOwnedObject = this.m_pOwnedObject;
            if (m_pOwnedObject == null)
            {
                m_pOwnedObject = this.m_wpRefObject.getValidPtr();
            }
            // Null here means the owned loop was released or the borrowed loop could not be
            // reached; the caller gets InvalidObjectExceptionProxy instead of a null pointer.
            if (m_pOwnedObject == null)
            {
                string msgStrRaw = "Cannot access disposed object of type CurveLoop.";
                throw new InvalidObjectExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APICurveLoopProxy.cpp", 0x1d7, "Autodesk::Revit::Proxy::DB::CurveLoopProxy::getValidObject"), msgStrRaw);
            }
            GC.KeepAlive(this);
            return m_pOwnedObject;
        }

        internal unsafe global::CurveLoop* getNativeObjectAsCurveLoop()
        {
            return this.getValidObject();
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                // The weak reference is disposed in finally, so its link is released even if
                // releasing the owned loop throws.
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
                // The finalizer path leaves m_wpRefObject alone, because that object has its own
                // finalizer that releases its link.
                this.ReleaseUnmanagedResources(false);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            // Suppressing finalization after an explicit release keeps
            // ReleaseUnmanagedResources(false) from running again later.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }

    /// <summary>
    /// Sole owner of a native CurveLoopCIter with no weak path, so once the pointer is released,
    /// getNativeObjectAsCurveLoopCIter throws.
    /// </summary>
    internal class CurveLoopIteratorProxy : IDisposable
    {
        protected unsafe global::CurveLoopCIter* m_pOwnedObject;

        /// <summary>
        /// Owns the given object. The pointer is stored before the null check, so a null argument
        /// leaves nothing to release.
        /// </summary>
        internal unsafe CurveLoopIteratorProxy(global::CurveLoopCIter* @object)
        {
            this.m_pOwnedObject = @object;
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APICurveLoopProxy.cpp", 30, "CurveLoopIteratorProxy::CurveLoopIteratorProxy"), "object");
            }
        }

        ~CurveLoopIteratorProxy()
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
        /// Disposing deletes directly; the finalizer path hands off to GetHospiceHolder when present, or else
        /// frees only when IsInPlaceDeletionAllowed holds.
        /// </summary>
        internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (this.m_pOwnedObject != null)
            {
                if (disposing)
                {
                    // Sized delete with no destructor call first, unlike CurveLoopProxy, which
                    // runs DestructCurveLoop before freeing.
                    Module1.delete(m_pOwnedObject, 0x18);
                }
                else if (Module1.GetHospiceHolder() != null)
                {
                    Module1.DiscardCurveLoopIterator(Module1.GetHospice(Module1.GetHospiceHolder()), this.m_pOwnedObject);
                }
                else if (Module1.IsInPlaceDeletionAllowed())
                {
                    Module1.delete(m_pOwnedObject, 0x18);
                }
                // Cleared on every branch, including the one where neither a hospice nor in-place
                // deletion applied and nothing was freed, so later calls never free twice.
                this.m_pOwnedObject = null;
            }
        }

        protected unsafe global::CurveLoopCIter* getValidObject()
        {
            global::CurveLoopCIter* m_pOwnedObject = this.m_pOwnedObject;
            // Null only after release; the call then fails with InvalidObjectExceptionProxy
            // instead of passing a null pointer on to native code.
            if (m_pOwnedObject == null)
            {
                string msgStrRaw = "Cannot access disposed object of type CurveLoopCIter.";
                throw new InvalidObjectExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APICurveLoopProxy.cpp", 0x243, "Autodesk::Revit::Proxy::DB::CurveLoopIteratorProxy::getValidObject"), msgStrRaw);
            }
            return m_pOwnedObject;
        }

        internal unsafe global::CurveLoopCIter* getNativeObjectAsCurveLoopCIter()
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
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
