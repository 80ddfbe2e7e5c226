/*
 * Holds a native weak link to an EdgeEndPoint so managed code can ask whether that native object
 * is still reachable and fetch it only after checks. assign releases any earlier link before
 * building a new one. getValidPtr and isValid read through the stored link. Dispose and the
 * finalizer both release it through deleteWeakPointer. The link pointer is the only state, and it
 * is null before the first assign and after any release.
 */
namespace Autodesk.Revit
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    internal class EdgeEndPointWeakReference : IDisposable
    {
        /// <summary>
        /// Null until assign stores a link, and set back to null by every release path.
        /// </summary>
        private unsafe EdgeEndPointLink* m_weakPtr;

        ~EdgeEndPointWeakReference()
        {
            this.Dispose(false);
        }

        /// <summary>
        /// True while the handle reaches a live native object. Never throws.
        /// </summary>
        internal unsafe bool isValid()
        {
            bool isValid = ProxyLink.isLinked((ProxyLink*)this.m_weakPtr);
            // Keeps this wrapper reachable until the native call returns, so the finalizer cannot
            // release the link while it is being read.
            GC.KeepAlive(this);
            return isValid;
        }

        internal unsafe EdgeEndPointWeakReference()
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

        internal unsafe void assign(EdgeEndPoint* pObject)
        {
            this.deleteWeakPointer();
            // Each assign allocates a fresh 8-byte link; a null allocation leaves the field null
            // instead of throwing here.
            EdgeEndPointLink* link = (EdgeEndPointLink*) Module1.@new(8);
            bool flag = false;
            EdgeEndPointLink* h;
            try
            {
                if (link != null)
                {
                    ReferenceableClass* o;
                    if (pObject != null)
                    {
                        o = Module1.AsReferenceableClass((ReferenceableClass*) pObject);
                    }
                    else
                    {
                        o = null;
                    }
                    Module1.SetLinkedProxy((ProxyLink*) link, o);
                    h = link;
                    flag = true;
                }
                else
                {
                    h = null;
                    flag = true;
                }
            }
            finally
            {
                // The flag is set only on success, so the fresh 8-byte link is freed if AsReferenceableClass or SetLinkedProxy
                // throws before being stored.
                if (!flag)
                {
                    Module1.delete(link, 8);
                }
            }
            // Stored only after the try block completes, so a throw leaves the field at the null
            // that deleteWeakPointer set.
            this.m_weakPtr = h;
            GC.KeepAlive(this);
        }

        internal unsafe EdgeEndPoint* getValidPtr()
        {
            // The link passes validateManagedInstance before its target is read, and the target
            // passes validateNativeInstance before it is returned;
            // EdgeEndPointProxy.getValidObject still checks the result for null.
            Module1.validateManagedInstance(this.m_weakPtr);
            EdgeEndPoint* pEdgeEndPoint = (EdgeEndPoint*) Module1.GetLinkedProxy((ProxyLink*) this.m_weakPtr);
            Module1.validateNativeInstance(pEdgeEndPoint);
            GC.KeepAlive(this);
            return pEdgeEndPoint;
        }

        private unsafe void deleteWeakPointer()
        {
            try
            {
                if (this.m_weakPtr != null)
                {
                    Module1.ReleaseEdgeEndPointHandle(this.m_weakPtr, 1);
                }
            }
            finally
            {
                // Cleared in finally, so a throwing release leaves no stale pointer and a second
                // call does nothing.
                this.m_weakPtr = null;
            }
        }

        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            // Both branches release the link, because it is native memory that the garbage
            // collector does not free.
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
            // After an explicit release the finalizer is not needed; if it ran anyway,
            // deleteWeakPointer would find a null field and do nothing.
            GC.SuppressFinalize(this);
            GC.KeepAlive(this);
        }
    }
}
