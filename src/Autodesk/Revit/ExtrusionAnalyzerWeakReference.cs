/*
 * Keeps a native weak link to an ExtrusionAnalyzer. assign builds the link with
 * ProxyLink.newWeakPtr, and isValid and getValidPtr query it. Each call that reads the link ends
 * with GC.KeepAlive, so the finalizer cannot release the link mid-call. Every release path,
 * whether Dispose or the finalizer, goes through deleteWeakPointer, which nulls the field.
 */
namespace Autodesk.Revit
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    internal class ExtrusionAnalyzerWeakReference : IDisposable
    {
        private unsafe ExtrusionAnalyzerLink* m_weakPtr;

        ~ExtrusionAnalyzerWeakReference()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// Releases the previous link, then links a new one to pObject (to nothing if it is null).
        /// </summary>
        internal unsafe void assign(ExtrusionAnalyzer* pObject)
        {
            // The old link is released first, so reassigning does not leak it, and a throw from
            // newWeakPtr leaves the field null.
            this.deleteWeakPointer();
            this.m_weakPtr = (ExtrusionAnalyzerLink*)ProxyLink.newWeakPtr((ReferenceableClass*)pObject);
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

        private void DisposeWeakPointer()
        {
            this.deleteWeakPointer();
        }

        private void FinalizeWeakPointer()
        {
            this.deleteWeakPointer();
        }

        internal unsafe ExtrusionAnalyzer* getValidPtr()
        {
            // Unlike isValid, this checks both the link and the target read from it, through
            // validateManagedInstance and validateNativeInstance, before handing the pointer out.
            Module1.validateManagedInstance(this.m_weakPtr);
            ExtrusionAnalyzer* pExtrusionAnalyzer = (ExtrusionAnalyzer*) Module1.GetLinkedProxy((ProxyLink*) this.m_weakPtr);
            Module1.validateNativeInstance(pExtrusionAnalyzer);
            GC.KeepAlive(this);
            return pExtrusionAnalyzer;
        }

        private unsafe void deleteWeakPointer()
        {
            try
            {
                if (this.m_weakPtr != null)
                {
                    Module1.ReleaseExtrusionAnalyzerHandle(this.m_weakPtr, 1);
                }
            }
            finally
            {
                this.m_weakPtr = null;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches release the link, since it is native memory that the garbage collector
            // does not free.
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
