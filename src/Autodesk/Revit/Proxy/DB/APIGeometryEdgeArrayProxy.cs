/*
 * Presents a native vector of edge handle slots as a managed collection with indexed access,
 * clearing, and forward or reverse enumeration. EdgeArrayProxy holds the native vector pointer,
 * and its iterators get that pointer back through container() on the proxy they were built from.
 * GetEnumerator creates a fresh forward iterator that starts with no native iterator, so Current
 * throws until one exists. Clear and the indexer end with GC.KeepAlive, so the proxy cannot be
 * finalized while native memory is in use.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Revit.Proxy.Exceptions;
using std70;

namespace Autodesk.Revit.Proxy.DB
{
    //
    // Proxy class EdgeArrayProxy
    //
    internal partial class EdgeArrayProxy : APIObjectProxy, IEnumerable
    {
        /// <summary>
        /// Native vector whose first word the indexer reads as the base address of contiguous
        /// 8-byte handle slots.
        /// </summary>
        private unsafe EdgeHandleVector* m_pContainer;
        private bool m_isReadOnly;

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void ReleaseManagedResources()
        {
        }

        unsafe public virtual void Clear()
        {
            // Clearing is refused with InvalidOperationExceptionProxy when the collection is
            // read-only; otherwise the native vector is emptied in place.
            if (IsReadOnly)
            {
                string text = "Collection is read-only";
                throw new InvalidOperationExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\Source\\APIGeometryEdgeArrayProxy.cpp", 27, "Autodesk::Revit::Proxy::DB::EdgeArrayProxy::Clear"), text);
            }
            Module1.ClearEdgeArray(container());

            GC.KeepAlive(this);
        }

        unsafe public virtual EdgeArrayIteratorProxy ForwardIterator()
        {
            // Each call returns a new, uninitialized iterator bound to this array; separate
            // iterators keep separate positions.
            return new EdgeArrayIteratorForwardProxy(this);
        }

        unsafe public virtual EdgeArrayIteratorProxy ReverseIterator()
        {
            return new EdgeArrayIteratorReverseProxy(this);
        }

        unsafe public virtual IEnumerator GetEnumerator()
        {
            // foreach therefore walks the array forward.
            return ForwardIterator();
        }

        unsafe internal EdgeHandleVector* container()
        {
            return this.m_pContainer;
        }

        unsafe public virtual EdgeProxy this[int index]
        {
            get
            {
                // Valid indices run from 0 to Size - 1. Index == Size is out of range, and for an
                // empty array every index is rejected.
                if (index < 0 || index >= Size)
                {
                    string arg = "index";
                    string text = "The index is outside of the range of permitted values for this collection.";
                    throw new ArgumentExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\Source\\APIGeometryEdgeArrayProxy.cpp", 27, "Autodesk::Revit::Proxy::DB::EdgeArrayProxy::Item::get"), text, arg);
                }
                EdgeHandleVector* pBase = container();
                // The slot address is the vector's first word plus index times 8; for example,
                // index 3 lands 24 bytes past that base. The slot is then mapped to its managed
                // EdgeProxy, which may be null.
                EdgeProxy? result = Module1.GetProxyFromGcHandleSlot((EdgeHandleSlot*)(index * 8L + *(long*)pBase));
                GC.KeepAlive(this);
                return result;
            }
        }
    }

    //
    // Base class EdgeArrayIteratorProxy
    //
    // Abstract base class for managed EdgeArray iterator proxy, 
    // does not depend on associated C community classes
    //
    // Generic class to serve as the iterator to the container
    // and uses the appropriate direction and other members provided by the container.
    //
    // Clients should not instantiate this class.
    //
    // Reset() will return the iterator to an uninitialized state.
    // Current throws for uninitialized states.
    //
    internal abstract partial class EdgeArrayIteratorProxy : APIObjectProxy, IEnumerator
    {

        /// <summary>
        /// Owning array proxy; container() reads the native vector through it, and this reference
        /// keeps that proxy reachable while iterating.
        /// </summary>
        private EdgeArrayProxy m_pContainer;

        /// <summary>
        /// On explicit disposal, managed cleanup runs first and the finally block guarantees base
        /// cleanup; the finalizer path runs only base cleanup.
        /// </summary>
        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void ReleaseManagedResources()
        {
        }

        [return: MarshalAs(UnmanagedType.U1)]
        private protected abstract bool hasIterator();
        private protected abstract void newIterator();
        private protected abstract void deleteIterator();
        [return: MarshalAs(UnmanagedType.U1)]
        private protected abstract bool incrementIterator();
        private protected abstract EdgeProxy fromIterator();

        // The following section tries to hide the differences between forward 
        // and reverse iterators.
        unsafe public virtual object Current
        {
            get
            {
                // Current is defined only while a native iterator exists; after construction or
                // Reset it throws.
                if (hasIterator())
                {
                    return fromIterator();
                }
                else
                {
                    throw new InvalidOperationExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\Source\\APIGeometryEdgeArrayProxy.cpp", 27, "Autodesk::Revit::Proxy::DB::EdgeArrayIteratorProxy::Current::get"), string.Empty);
                }
            }
        }

        unsafe public virtual void Reset()
        {
            // Reset deletes the native iterator, which leaves the enumerator uninitialized; with
            // no iterator there is nothing to delete.
            if (hasIterator())
            {
                deleteIterator();
            }
        }

        private protected unsafe EdgeHandleVector* container()
        {
            EdgeHandleVector* result = m_pContainer.container();
            // Keeps this iterator reachable until the native pointer is read.
            GC.KeepAlive(this);
            return result;
        }

    }


    internal partial class EdgeArrayIteratorForwardProxy : EdgeArrayIteratorProxy
    {
        unsafe std70.ConstEdgeHandleIterator* m_pIterator;

        unsafe internal EdgeArrayIteratorForwardProxy(EdgeArrayProxy pContainer) : base(pContainer)
        {
            // No native iterator until one is created.
            this.m_pIterator = null;
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    ReleaseManagedResources();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                base.Dispose(false);
            }
        }

        private void ReleaseManagedResources()
        {
        }

        unsafe private protected override void deleteIterator()
        {
            if (hasIterator())
            {
                // Frees the native iterator and nulls the field so the object records that none
                // exists.
                Module1.delete(m_pIterator, 8ul);
                m_pIterator = (std70.ConstEdgeHandleIterator*)null;
            }
        }

    }
}
