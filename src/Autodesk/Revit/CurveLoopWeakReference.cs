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
        private unsafe CurveLoopLink* m_weakPtr;

        ~CurveLoopWeakReference()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
        /// </summary>
        internal unsafe void assign(CurveLoop* pObject)
        {
            this.deleteWeakPointer();
            this.m_weakPtr = (CurveLoopLink*)ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The target, validated with its link before it is returned.
        /// </summary>
        internal unsafe CurveLoop* getValidPtr()
        {
            CurveLoop* pObject = (CurveLoop*)ProxyLink.getValidPtr((ProxyLink*)this.m_weakPtr);
            GC.KeepAlive(this);
            return pObject;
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
        /// ReleaseCurveLoopHandle throws.
        /// </summary>
        private unsafe void deleteWeakPointer()
        {
            try
            {
                if (this.m_weakPtr != null)
                {
                    Module1.ReleaseCurveLoopHandle(this.m_weakPtr, 1);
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
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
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
