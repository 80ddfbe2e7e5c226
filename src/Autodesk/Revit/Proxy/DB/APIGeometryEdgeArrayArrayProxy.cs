/*
 * Exposes a native vector of edge-array handles to managed code through iterator proxies that walk
 * it forward or in reverse. The abstract base holds the shared logic: it keeps the container
 * proxy, gets the native iterator from derived classes through five hooks, and throws when Current
 * is read with no iterator. The forward and reverse classes each hold a differently typed native
 * iterator pointer, start with it null, and free it in deleteIterator. The reverse class also
 * turns its position into an EdgeArrayProxy, guarding against a read at its end.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Revit.Proxy.Exceptions;
using std;

namespace Autodesk.Revit.Proxy.DB
{

    //
    // Internal proxy class EdgeArrayArrayIterator
    //  Abstract base class for managed EdgeArrayArray iterator proxy, 
    //  does not depend on associated C community classes
    //
    internal abstract partial class EdgeArrayArrayIteratorProxy : APIObjectProxy, IEnumerator
    {

        /// <summary>
        /// Owning container proxy; container() reaches the native vector through it, and holding it
        /// keeps that proxy reachable for the iterator's lifetime.
        /// </summary>
        private EdgeArrayArrayProxy m_pContainer;

        /// <summary>
        /// On explicit disposal, managed cleanup runs first and the finally block makes sure base
        /// cleanup still happens if it throws; the finalizer path goes straight to base cleanup.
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
        private protected abstract EdgeArrayProxy fromIterator();

        // The following section tries to hide the differences between forward 
        // and reverse iterators.
        unsafe public virtual object Current
        {
            get
            {
                // With no native iterator, as after construction or Reset, there is no current
                // element, so the getter throws instead of calling fromIterator.
                if (hasIterator())
                {
                    return fromIterator();
                }
                else
                {
                    throw new InvalidOperationExceptionProxy(
                        new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\Source\\APIGeometryEdgeArrayArrayProxy.cpp", 27, "Autodesk::Revit::Proxy::DB::EdgeArrayArrayIteratorProxy::Current::get"), string.Empty);
                }
            }
        }

        unsafe public virtual void Reset()
        {
            // Reset works by deleting the native iterator; the next access finds no iterator and
            // treats the enumerator as uninitialized.
            if (hasIterator())
            {
                deleteIterator();
            }
        }

        private protected unsafe EdgeArrayHandleVector* container()
        {
            EdgeArrayHandleVector* result = m_pContainer.container();
            // Keeps this iterator reachable until the pointer is fetched, so finalization cannot
            // run during the call.
            GC.KeepAlive(this);
            return result;
        }

    }


    internal partial class EdgeArrayArrayIteratorForwardProxy : EdgeArrayArrayIteratorProxy
    {
        unsafe std70.ConstEdgeArrayHandleIterator* m_pIterator;

        unsafe internal EdgeArrayArrayIteratorForwardProxy(EdgeArrayArrayProxy pContainer) : base(pContainer)
        {
            // No native iterator yet; Current throws until one is created.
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
                // Frees the native iterator, then nulls the field so the object no longer points
                // at freed memory.
                Module1.delete(m_pIterator, 8ul);
                m_pIterator = (std70.ConstEdgeArrayHandleIterator*)null;
            }
        }

    }


    internal partial class EdgeArrayArrayIteratorReverseProxy : EdgeArrayArrayIteratorProxy
    {
        unsafe std.EdgeArrayHandleIterator* m_pIterator;

        unsafe internal EdgeArrayArrayIteratorReverseProxy(EdgeArrayArrayProxy pContainer) : base(pContainer)
        {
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
                Module1.delete(m_pIterator, 8ul);
                m_pIterator = (std.EdgeArrayHandleIterator*)null;
            }
        }

        unsafe private protected override EdgeArrayProxy fromIterator()
        {
            // Same guard as Current, repeated here because this method reads the iterator
            // directly.
            if (!hasIterator())
            {
                throw new InvalidOperationExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\Source\\APIGeometryEdgeArrayArrayProxy.cpp", 27, "Autodesk::Revit::Proxy::DB::EdgeArrayArrayIteratorReverseProxy::fromIterator"), string.Empty);
            }
            std.EdgeArrayHandleIterator* pIter_r = this.m_pIterator;
            // Compares the iterator's stored position with the container's leading pointer. When
            // they are equal, the reverse walk is at its end and there is no slot to read, so it
            // throws.
            if (*(long*)pIter_r == *(long*)this.container())
            {
                throw new InvalidOperationExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\Source\\APIGeometryEdgeArrayArrayProxy.cpp", 27, "Autodesk::Revit::Proxy::DB::EdgeArrayArrayIteratorReverseProxy::fromIterator")
                {
                }, string.Empty);
            }
            // Turns the iterator position into its handle slot, then into the managed proxy that
            // slot refers to; the result may be null.
            EdgeArrayProxy? result = Module1.GetEdgeArraySlotTarget((EdgeArrayHandleSlot*)Module1.GetEdgeArrayIteratorNode(pIter_r));
            GC.KeepAlive(this);
            return result;
        }

    }
}
