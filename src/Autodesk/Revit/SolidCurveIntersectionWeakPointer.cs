using System;
using System.Runtime.InteropServices;

namespace Autodesk.Revit
{
    /// <summary>
    /// Weak handle to a native SolidCurveIntersection. Dispose and the finalizer path both end in
    /// deleteWeakPointer.
    /// </summary>
    internal unsafe class SolidCurveIntersectionWeakPointer : IDisposable
    {
        private SolidCurveIntersectionLink* m_weakPtr;

        ~SolidCurveIntersectionWeakPointer()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
        /// </summary>
        internal unsafe void assign(SolidCurveIntersection* pObject)
        {
            this.deleteWeakPointer();
            this.m_weakPtr = (SolidCurveIntersectionLink*)ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
            GC.KeepAlive(this);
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
        /// The handle is validated before GetLinkedProxy uses it, and the native pointer is validated before
        /// it is returned.
        /// </summary>
        internal SolidCurveIntersection* getValidPtr()
        {
            Module1.validateManagedInstance(m_weakPtr);
            SolidCurveIntersection* nativeObject = (SolidCurveIntersection*)Module1.GetLinkedProxy((ProxyLink*)this.m_weakPtr);
            Module1.validateNativeInstance(nativeObject);
            GC.KeepAlive(this);
            return nativeObject;
        }

        private void deleteWeakPointer()
        {
            try
            {
                SolidCurveIntersectionLink* weakHandle = this.m_weakPtr;
                if (weakHandle != null)
                    Module1.ReleaseSolidCurveIntersectionHandle(weakHandle, 1U);
            }
            finally
            {
                // Cleared in finally, so the handle is released at most once, even if releasing it
                // throws.
                this.m_weakPtr = null;
            }
        }

        protected virtual void Dispose(
          [MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                this.ReleaseOnDispose();
            }
            else
            {
                this.deleteWeakPointer();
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
            this.deleteWeakPointer();
        }
    }
}
