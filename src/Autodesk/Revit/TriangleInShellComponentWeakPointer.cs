/*
 * Holds a weak link from managed code to a native TriangleInShellComponent. assign replaces any
 * earlier link with a freshly allocated 8-byte link handle. isValid reports whether that link
 * still reaches its target, and getValidPtr resolves it to the native pointer after validation.
 * Dispose and the finalizer both release the handle through ReleaseTriangleInShellComponentHandle
 * and null the field, so a second release is skipped.
 */
using System;
using System.Runtime.InteropServices;

namespace Autodesk.Revit
{
    internal unsafe class TriangleInShellComponentWeakPointer : IDisposable
    {
        /// <summary>
        /// Null until assign stores a handle, and null again after each release.
        /// </summary>
        private TriangleInShellComponentLink* m_weakPtr;

        ~TriangleInShellComponentWeakPointer()
        {
            this.Dispose(false);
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
        /// Starts unlinked, so isValid and getValidPtr see a null handle until assign runs.
        /// </summary>
        internal TriangleInShellComponentWeakPointer()
        {
            this.m_weakPtr = null;
        }

        internal void assign(
          TriangleInShellComponent* pObject)
        {
            this.deleteWeakPointer();
            // Allocated before linking. If @new returns null, the null branch still completes and
            // m_weakPtr ends up null.
            TriangleInShellComponentLink* weakHandle = (TriangleInShellComponentLink*)Module1.@new(8UL);
            // flag is set only after linking succeeds. If AsReferenceableClass or SetLinkedProxy throws, the finally block
            // deletes the new handle, and m_weakPtr stays null from deleteWeakPointer.
            bool flag = false;
            TriangleInShellComponentLink* ptr;
            try
            {
                if (weakHandle != null)
                {
                    ReferenceableClass* target;
                    // A null pObject links the handle to no target rather than being rejected.
                    if (pObject != null)
                        target = Module1.AsReferenceableClass((ReferenceableClass*)pObject);
                    else
                        target = null;
                    Module1.SetLinkedProxy((ProxyLink*)weakHandle, target);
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
                    Module1.delete(weakHandle, 8UL);
            }
            // Stored only after the try completes, so a failed link never leaves a partly built
            // handle in the field.
            this.m_weakPtr = ptr;
            GC.KeepAlive(this);
        }

        /// <summary>
        /// The handle is checked before GetLinkedProxy reads through it, and the native pointer it yields is
        /// checked before it is returned.
        /// </summary>
        internal TriangleInShellComponent* getValidPtr()
        {
            Module1.validateManagedInstance(m_weakPtr);
            TriangleInShellComponent* nativeObject = (TriangleInShellComponent*)Module1.GetLinkedProxy((ProxyLink*)this.m_weakPtr);
            Module1.validateNativeInstance(nativeObject);
            GC.KeepAlive(this);
            return nativeObject;
        }

        private void deleteWeakPointer()
        {
            try
            {
                TriangleInShellComponentLink* weakHandle = this.m_weakPtr;
                if (weakHandle != null)
                    Module1.ReleaseTriangleInShellComponentHandle(weakHandle, 1U);
            }
            finally
            {
                this.m_weakPtr = null;
            }
        }

        /// <summary>
        /// Both branches end in deleteWeakPointer; they differ only in the call path.
        /// </summary>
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
