namespace Autodesk.Revit.Proxy.DB
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;
    using Autodesk.Revit;
    using Autodesk.Revit.Proxy.Exceptions;

    /// <summary>
    /// Wraps a native SolidCurveIntersection either by owning it (m_pOwnedObject) or by a weak
    /// reference (m_wpRefObject); an owned pointer always takes precedence over the weak one.
    /// </summary>
    internal class SolidCurveIntersectionProxy : IDisposable
    {
        protected readonly Autodesk.Revit.SolidCurveIntersectionWeakPointer m_wpRefObject;
        protected unsafe global::SolidCurveIntersection* m_pOwnedObject;

        /// <summary>
        /// An owned object is released with this proxy; a borrowed one is reached through the weak
        /// reference while the host keeps it.
        /// </summary>
        internal unsafe SolidCurveIntersectionProxy(global::SolidCurveIntersection* @object, bool owned)
        {
            // The weak reference exists on both paths, since IsValidObject and Dispose use it.
            this.m_wpRefObject = new global::Autodesk.Revit.SolidCurveIntersectionWeakPointer();
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APISolidUtilsProxy.cpp", 30, "SolidCurveIntersectionProxy::SolidCurveIntersectionProxy"), "object");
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

        ~SolidCurveIntersectionProxy()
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
        /// With disposing true the native object is destroyed here; on the finalizer path it is
        /// handed to the object returned by GetHospiceHolder when one exists, and deleted in place only when IsInPlaceDeletionAllowed
        /// allows it. The pointer is cleared in every case, so a second call does nothing.
        /// </summary>
        internal unsafe virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (this.m_pOwnedObject != null)
            {
                if (disposing)
                {
                    Module1.DestructSolidCurveIntersection(this.m_pOwnedObject);
                    // The size passed to delete must match the native allocation; change it only
                    // together with the native type.
                    Module1.delete(m_pOwnedObject, 40);
                }
                else if (Module1.GetHospiceHolder() != null)
                {
                    Module1.DiscardSolidCurveIntersection(Module1.GetHospice(Module1.GetHospiceHolder()), this.m_pOwnedObject);
                }
                else if (Module1.IsInPlaceDeletionAllowed())
                {
                    if (this.m_pOwnedObject != null)
                    {
                        Module1.DestructSolidCurveIntersection(this.m_pOwnedObject);
                        Module1.delete(m_pOwnedObject, 40);
                    }
                }
                this.m_pOwnedObject = null;
            }
        }

        /// <summary>
        /// Owned objects always count as valid; otherwise validity comes from the weak reference.
        /// </summary>
        public unsafe bool IsValidObject
        {
            [return: MarshalAs(UnmanagedType.U1)]
            get
            {
                bool flag2;
                if (this.m_pOwnedObject != null)
                {
                    flag2 = true;
                }
                else
                {
                    flag2 = this.m_wpRefObject.isValid();
                }
                // Keeps this wrapper reachable until the pointer checks finish, so the finalizer
                // cannot release the native object mid-call.
                GC.KeepAlive(this);
                return flag2;
            }
        }

        /// <summary>
        /// Returns the owned pointer, or else the weak target; throws InvalidObjectExceptionProxy
        /// when neither is available.
        /// </summary>
        protected unsafe global::SolidCurveIntersection* getValidObject()
        {
            global::SolidCurveIntersection* m_pOwnedObject = this.m_pOwnedObject;
            if (m_pOwnedObject == null)
            {
                m_pOwnedObject = this.m_wpRefObject.getValidPtr();
            }
            if (m_pOwnedObject == null)
            {
                string msgStrRaw = "Cannot access disposed object of type SolidCurveIntersection.";
                throw new InvalidObjectExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APISolidUtilsProxy.cpp", 0x42e, "Autodesk::Revit::Proxy::DB::SolidCurveIntersectionProxy::getValidObject"), msgStrRaw);
            }
            GC.KeepAlive(this);
            return m_pOwnedObject;
        }

        internal unsafe global::SolidCurveIntersection* getNativeObjectAsSolidCurveIntersection()
        {
            return this.getValidObject();
        }

        /// <summary>
        /// The number of curve segments the curve has inside the solid.
        /// </summary>
        internal unsafe int SegmentCount
        {
            get
            {
                int count = Module1.GetSolidCurveIntersectionSegmentCount(this.getValidObject());
                GC.KeepAlive(this);
                return count;
            }
        }

        /// <summary>
        /// The curve segment at index, wrapped as the proxy of its curve kind. The segment belongs
        /// to the intersection, so the proxy does not own it.
        /// </summary>
        internal unsafe CurveProxy GetCurveSegment(int index)
        {
            global::GCurve* segment = Module1.GetSolidCurveIntersectionSegment(this.getValidObject(), index);
            CurveProxy curve = (CurveProxy)CoVisitorUtil.dynamicConstruct((global::GNode*)segment, false);
            GC.KeepAlive(this);
            return curve;
        }

        /// <summary>
        /// The weak reference is disposed in a finally block, so it is released even if freeing the
        /// owned object throws.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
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
