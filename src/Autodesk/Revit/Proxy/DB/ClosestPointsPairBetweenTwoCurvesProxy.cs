using System;
using Autodesk.Revit;

namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Wraps a native ClosestPointsPairBetweenTwoCurves that is either owned through m_pOwnedObject
    /// or reached through the weak reference m_wpRefObject. When both exist, the owned pointer
    /// wins.
    /// </summary>
    internal unsafe class ClosestPointsPairBetweenTwoCurvesProxy : IDisposable
    {
        protected readonly ClosestPointsPairBetweenTwoCurvesWeakRef m_wpRefObject;
        protected ClosestPointsPairBetweenTwoCurves* m_pOwnedObject;

        /// <summary>
        /// An owned object is released with this proxy; a borrowed one is reached through the weak
        /// reference while the host keeps it.
        /// </summary>
        internal unsafe ClosestPointsPairBetweenTwoCurvesProxy(global::ClosestPointsPairBetweenTwoCurves* @object, bool owned)
        {
            // The weak reference exists on both paths, since IsValidObject and Dispose use it.
            this.m_wpRefObject = new global::Autodesk.Revit.ClosestPointsPairBetweenTwoCurvesWeakRef();
            if (@object == null)
            {
                throw new global::Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new global::Autodesk.Revit.Proxy.Exceptions.FunctionIdProxy("APIClosestPointsPairBetweenTwoCurvesProxy.cpp", 30, "ClosestPointsPairBetweenTwoCurvesProxy::ClosestPointsPairBetweenTwoCurvesProxy"), "object");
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

        ~ClosestPointsPairBetweenTwoCurvesProxy()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// disposing is true from Dispose and false from the finalizer path. Every branch ends with
        /// m_pOwnedObject null, so a repeated call does nothing.
        /// </summary>
        internal virtual void ReleaseUnmanagedResources(
            bool disposing)
        {
            ClosestPointsPairBetweenTwoCurves* pOwnedObject = this.m_pOwnedObject;
            if (pOwnedObject != null)
            {
                if (disposing)
                {
                    // On Dispose the object goes through DestructClosestPointsPair and is then deleted with its
                    // 0x68-byte size.
                    ClosestPointsPairBetweenTwoCurves* ptr = pOwnedObject;
                    Module1.DestructClosestPointsPair(ptr);
                    Module1.delete(ptr, 0x68UL);
                }
                else if (Module1.GetHospiceHolder() != null)
                    Module1.DiscardClosestPointsPair(Module1.GetHospice(Module1.GetHospiceHolder()), this.m_pOwnedObject);
                else if (Module1.IsInPlaceDeletionAllowed())
                {
                    // Only reached from the finalizer path when GetHospiceHolder() is null. If IsInPlaceDeletionAllowed() is also
                    // false, no release call is made, though the pointer is still cleared below.
                    ClosestPointsPairBetweenTwoCurves* ptr = this.m_pOwnedObject;
                    if (ptr != null)
                    {
                        Module1.DestructClosestPointsPair(ptr);
                        Module1.delete(ptr, 0x68UL);
                    }
                }
                // Once this is null, getValidObject falls back to the weak reference.
                this.m_pOwnedObject = null;
            }
        }

        public bool IsValidObject
        {
            get
            {
                if (this.m_pOwnedObject != null)
                    return true;
                // With no owned object, validity comes only from the weak reference. KeepAlive
                // stops this wrapper from being finalized while that check runs.
                bool result = this.m_wpRefObject.isValid();
                GC.KeepAlive(this);
                return result;
            }
        }

        /// <summary>
        /// Returns the owned pointer if set, otherwise the weak reference's target. Throws
        /// InvalidObjectExceptionProxy when both are null.
        /// </summary>
        protected ClosestPointsPairBetweenTwoCurves* getValidObject()
        {
            ClosestPointsPairBetweenTwoCurves* ptr1 = this.m_pOwnedObject;
            ClosestPointsPairBetweenTwoCurves* ptr2;
            if (ptr1 != null)
                ptr2 = ptr1;
            else
                ptr2 = this.m_wpRefObject.getValidPtr();
            if (ptr2 == null)
                throw new Exceptions.InvalidObjectExceptionProxy(new Exceptions.FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIClosestPointsPairBetweenTwoCurvesProxy.cpp", 0x117U, "Autodesk::Revit::Proxy::DB::ClosestPointsPairBetweenTwoCurvesProxy::getValidObject"), "Cannot access disposed object of type ClosestPointsPairBetweenTwoCurves.");
            GC.KeepAlive(this);
            return ptr2;
        }

        internal ClosestPointsPairBetweenTwoCurves* getNativeObjectAsClosestPointsPairBetweenTwoCurves()
        {
            return this.getValidObject();
        }

        protected virtual void Dispose(
          bool disposing)
        {
            // The weak reference is disposed in finally, so it is released even if freeing the
            // owned object throws.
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
                // The finalizer path releases only the owned native object and leaves
                // m_wpRefObject alone.
                this.ReleaseUnmanagedResources(false);
            }
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }

        private void ReleaseOnDispose()
        {
            this.ReleaseUnmanagedResources(true);
            GC.SuppressFinalize(this);
        }
    }
}

namespace Autodesk.Revit
{
    /// <summary>
    /// Weak handle to a native ClosestPointsPairBetweenTwoCurves, over a plain native weak link.
    /// </summary>
    internal unsafe class ClosestPointsPairBetweenTwoCurvesWeakRef : IDisposable
    {
        private ProxyLink* m_weakPtr;

        ~ClosestPointsPairBetweenTwoCurvesWeakRef()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
        /// </summary>
        internal unsafe void assign(ClosestPointsPairBetweenTwoCurves* pObject)
        {
            this.deleteWeakPointer();
            this.m_weakPtr = ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The target, validated with its link before it is returned.
        /// </summary>
        internal unsafe ClosestPointsPairBetweenTwoCurves* getValidPtr()
        {
            ClosestPointsPairBetweenTwoCurves* pObject = (ClosestPointsPairBetweenTwoCurves*)ProxyLink.getValidPtr(this.m_weakPtr);
            GC.KeepAlive(this);
            return pObject;
        }

        /// <summary>
        /// True while the handle reaches a live native object. Never throws.
        /// </summary>
        internal unsafe bool isValid()
        {
            bool isValid = ProxyLink.isLinked(this.m_weakPtr);
            GC.KeepAlive(this);
            return isValid;
        }

        private void deleteWeakPointer()
        {
            try
            {
                ProxyLink* weakHandle = this.m_weakPtr;
                if (weakHandle != null)
                    ProxyLink.deleteWeakPtr(weakHandle);
            }
            finally
            {
                // Cleared in finally, so the link is released at most once.
                this.m_weakPtr = null;
            }
        }

        protected virtual void Dispose(bool disposing)
        {
            this.deleteWeakPointer();
        }

        public void Dispose()
        {
            this.Dispose(true);
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
