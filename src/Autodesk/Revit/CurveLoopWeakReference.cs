namespace Autodesk.Revit
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    /// <summary>
    /// Holds a native weak handle to a CurveLoop without owning the loop.
    /// </summary>
    internal class CurveLoopWeakReference : IDisposable
    {
        private unsafe CurveLoopWeakPtr* m_weakPtr;

        ~CurveLoopWeakReference()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Any previous handle is released first. A new 8-byte handle is then allocated and linked
        /// to pObject, or linked to null if pObject is null.
        /// </summary>
        internal unsafe void assign(CurveLoop* pObject)
        {
            this.deleteWeakPointer();
            CurveLoopWeakPtr* weakHandle = (CurveLoopWeakPtr*)Module1.@new(8UL);
            // flag is set only after linking succeeds, so the finally block frees the new handle
            // if ljx or ljy throws.
            bool flag = false;
            CurveLoopWeakPtr* ptr;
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
        /// The handle is checked before lju reads through it, and the native pointer it yields is
        /// checked before it is returned.
        /// </summary>
        internal unsafe CurveLoop* getValidPtr()
        {
            Module1.validateManagedInstance((void*)this.m_weakPtr);
            CurveLoop* nativeObject = (CurveLoop*)Module1.lju((ProxyLink*)this.m_weakPtr);
            Module1.validateNativeInstance((void*)nativeObject);
            GC.KeepAlive(this);
            return nativeObject;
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

        internal unsafe CurveLoopWeakReference()
        {
            this.m_weakPtr = null;
        }

        private void DisposeWeakPointer()
        {
            this.deleteWeakPointer();
        }

        private void FinalizeWeakPointer()
        {
            this.deleteWeakPointer();
        }

        /// <summary>
        /// The field is cleared in finally, so the handle is never released twice, even if
        /// ReleaseHandleBdk throws.
        /// </summary>
        private unsafe void deleteWeakPointer()
        {
            try
            {
                if (this.m_weakPtr != null)
                {
                    void* o = Module1.ReleaseHandleBdk(this.m_weakPtr, 1);
                }
            }
            finally
            {
                this.m_weakPtr = null;
            }
        }

        /// <summary>
        /// Both branches do the same work, so the finalizer and explicit disposal release the
        /// handle identically.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool A_0)
        {
            if (A_0)
            {
                this.deleteWeakPointer();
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
    }
}
