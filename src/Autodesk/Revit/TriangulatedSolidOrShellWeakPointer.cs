using System;
using System.Runtime.InteropServices;

namespace Autodesk.Revit
{
    /// <summary>
    /// Weak handle to a native TriangulatedSolidOrShell. Dispose and the finalizer path both
    /// release it through deleteWeakPointer.
    /// </summary>
    internal unsafe class TriangulatedSolidOrShellWeakPointer : IDisposable
    {
        private TriangulatedSolidOrShellLink* m_weakPtr;

        ~TriangulatedSolidOrShellWeakPointer()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
        /// </summary>
        internal unsafe void assign(TriangulatedSolidOrShell* pObject)
        {
            this.deleteWeakPointer();
            this.m_weakPtr = (TriangulatedSolidOrShellLink*)ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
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
        /// Checks the handle before GetLinkedProxy reads it, and checks the returned native pointer before
        /// handing it out.
        /// </summary>
        internal TriangulatedSolidOrShell* getValidPtr()
        {
            Module1.validateManagedInstance(m_weakPtr);
            TriangulatedSolidOrShell* nativeObject = (TriangulatedSolidOrShell*)Module1.GetLinkedProxy((ProxyLink*)this.m_weakPtr);
            Module1.validateNativeInstance(nativeObject);
            GC.KeepAlive(this);
            return nativeObject;
        }

        private void deleteWeakPointer()
        {
            try
            {
                TriangulatedSolidOrShellLink* weakHandle = this.m_weakPtr;
                if (weakHandle != null)
                    Module1.ReleaseTriangulatedSolidOrShellHandle(weakHandle, 1U);
            }
            finally
            {
                // Nulled in finally, so the handle is never released twice, even after a throwing
                // release.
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
