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
        private SolidCurveIntersectionWeakHandle* m_weakPtr;

        /// <summary>
        /// The handle is validated before lju uses it, and the native pointer is validated before
        /// it is returned.
        /// </summary>
        internal SolidCurveIntersection* getValidPtr()
        {
            Module1.validateManagedInstance((void*)this.m_weakPtr);
            SolidCurveIntersection* nativeObject = (SolidCurveIntersection*)Module1.lju((ProxyLink*)this.m_weakPtr);
            Module1.validateNativeInstance((void*)nativeObject);
            GC.KeepAlive((object)this);
            return nativeObject;
        }

        private void deleteWeakPointer()
        {
            try
            {
                SolidCurveIntersectionWeakHandle* weakHandle = this.m_weakPtr;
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
            GC.SuppressFinalize((object)this);
            GC.KeepAlive((object)this);
        }

        private void ReleaseOnDispose()
        {
            this.deleteWeakPointer();
        }
    }
}
