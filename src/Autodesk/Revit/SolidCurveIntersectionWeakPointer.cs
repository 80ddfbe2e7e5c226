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

        ~SolidCurveIntersectionWeakPointer()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Any previous handle is released first. A new 8-byte handle is then allocated and linked
        /// to pObject, or linked to null if pObject is null.
        /// </summary>
        internal unsafe void assign(SolidCurveIntersection* pObject)
        {
            this.deleteWeakPointer();
            SolidCurveIntersectionWeakHandle* weakHandle = (SolidCurveIntersectionWeakHandle*)Module1.@new(8UL);
            // flag is set only after linking succeeds, so the finally block frees the new handle
            // if ljx or ljy throws.
            bool flag = false;
            SolidCurveIntersectionWeakHandle* ptr;
            try
            {
                if (weakHandle != null)
                {
                    ReferenceableClass* target;
                    if (pObject != null)
                        target = Module1.ljx((ReferenceableClass*)pObject);
                    else
                        target = null;
                    Module1.ljy((ProxyLink*)weakHandle, target);
                    ptr = weakHandle;
                    flag = true;
                }
                else
                {
                    ptr = null;
                    flag = true;
                }
            }
            finally
            {
                if (!flag)
                    Module1.delete((void*)weakHandle, 8UL);
            }
            this.m_weakPtr = ptr;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// True while the handle reaches a live native object. Never throws.
        /// </summary>
        internal unsafe bool isValid()
        {
            bool isValid = this.m_weakPtr != null && Module1.lju((ProxyLink*)this.m_weakPtr) != null;
            GC.KeepAlive(this);
            return isValid;
        }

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
