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
        protected readonly ExternallyTaggedBRepWeakRef m_wpRefObject;
        protected ClosestPointsPairBetweenTwoCurves* m_pOwnedObject;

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
                    // On Dispose the object goes through lqb and is then deleted with its
                    // 0x68-byte size.
                    ClosestPointsPairBetweenTwoCurves* ptr = pOwnedObject;
                    Module1.lqb(ptr);
                    Module1.delete((void*)ptr, 0x68UL);
                }
                else if (Module1.mfx() != null)
                    Module1.kbo(Module1.lpw(Module1.mfx()), this.m_pOwnedObject);
                else if (Module1.mfw())
                {
                    // Only reached from the finalizer path when mfx() is null. If mfw() is also
                    // false, no release call is made, though the pointer is still cleared below.
                    ClosestPointsPairBetweenTwoCurves* ptr = this.m_pOwnedObject;
                    if (ptr != null)
                    {
                        Module1.lqb(ptr);
                        Module1.delete((void*)ptr, 0x68UL);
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
                GC.KeepAlive((object)this);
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
            GC.KeepAlive((object)this);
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
            GC.SuppressFinalize((object)this);
            GC.KeepAlive((object)this);
        }

        private void ReleaseOnDispose()
        {
            this.ReleaseUnmanagedResources(true);
            GC.SuppressFinalize((object)this);
        }
    }
}
