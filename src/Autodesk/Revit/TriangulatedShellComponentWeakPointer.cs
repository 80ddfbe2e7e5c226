using System;
using System.Runtime.InteropServices;

namespace Autodesk.Revit
{
    /// <summary>
    /// Weak handle to a native TriangulatedShellComponent. Both Dispose and the finalizer path end
    /// in deleteWeakPointer.
    /// </summary>
    internal unsafe class TriangulatedShellComponentWeakPointer : IDisposable
    {
        private TriangulatedShellComponentLink* m_weakPtr;

        ~TriangulatedShellComponentWeakPointer()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
        /// </summary>
        internal unsafe void assign(TriangulatedShellComponent* pObject)
        {
            this.deleteWeakPointer();
            this.m_weakPtr = (TriangulatedShellComponentLink*)ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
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
        /// Validates the handle before GetLinkedProxy dereferences it, and validates the resulting native
        /// pointer before returning it.
        /// </summary>
        internal TriangulatedShellComponent* getValidPtr()
        {
            Module1.validateManagedInstance(m_weakPtr);
            TriangulatedShellComponent* nativeObject = (TriangulatedShellComponent*)Module1.GetLinkedProxy((ProxyLink*)this.m_weakPtr);
            Module1.validateNativeInstance(nativeObject);
            GC.KeepAlive(this);
            return nativeObject;
        }

        private void deleteWeakPointer()
        {
            try
            {
                TriangulatedShellComponentLink* weakHandle = this.m_weakPtr;
                if (weakHandle != null)
                    Module1.ReleaseTriangulatedShellComponentHandle(weakHandle, 1U);
            }
            finally
            {
                // Reset in finally, so the handle is released at most once even if the release
                // call throws.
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
