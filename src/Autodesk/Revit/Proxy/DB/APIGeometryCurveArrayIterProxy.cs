/*
 * Wraps a native iterator over a native array of curve-array handles as a managed enumerator. The
 * abstract base keeps the owning container proxy and reaches the native container through it. Each
 * derived class holds its own native iterator pointer and supplies the five abstract hooks.
 * Current and Reset work only through those hooks, so they behave the same whichever derived class
 * is used.
 */
using System;
using System.Collections;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Revit.Proxy.Exceptions;
using std70;

namespace Autodesk.Revit.Proxy.DB
{
    // Generic class to serve as the iterator to the container
    // and uses the appropriate direction and other members provided by the container.
    //
    // Clients should not instantiate this class.
    //
    // Reset() will return the iterator to an uninitialized state.
    // Current throws for uninitialized states.
    //

    internal abstract partial class CurveArrArrayIteratorProxy : APIObjectProxy, IEnumerator
    {
        /// <summary>
        /// Owning container proxy; container() reads the native vector through it, and holding this
        /// reference keeps that proxy reachable while the iterator exists.
        /// </summary>
        private CurveArrArrayProxy m_pContainer;

        /// <summary>
        /// On explicit disposal, managed cleanup runs first and the finally block makes sure base
        /// cleanup still runs if that step throws; the finalizer path runs only base cleanup.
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
        private protected abstract CurveArrayProxy fromIterator();

        // The following section tries to hide the differences between forward 
        // and reverse iterators.
        unsafe public virtual object Current
        {
            // The element at the current position is returned only when a native iterator exists;
            // after construction or Reset there is none, so this throws
            // InvalidOperationExceptionProxy.
            get
            {
                if (hasIterator())
                {
                    return fromIterator();
                }
                else
                {
                    throw new InvalidOperationExceptionProxy(
                        new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\Source\\APIGeometryCurveArrArrayProxy.cpp", 30, "Autodesk::Revit::Proxy::DB::CurveArrArrayIteratorProxy::Current::get"), string.Empty);
                }
            }
        }

        unsafe public virtual void Reset()
        {
            // Deleting the native iterator is what returns the enumerator to its uninitialized
            // state; with no iterator there is nothing to do.
            if (hasIterator())
            {
                deleteIterator();
            }
        }

        private protected unsafe CurveArrayHandleVector* container()
        {
            CurveArrayHandleVector* result = m_pContainer.container();
            // Keeps this proxy reachable until the native pointer has been read, so finalization
            // cannot run in the middle of the call.
            GC.KeepAlive(this);
            return result;
        }

    }

    internal partial class CurveArrArrayIteratorForwardProxy : CurveArrArrayIteratorProxy
    {
        unsafe std70.ConstHandleIterator* m_pIterator;

        unsafe internal CurveArrArrayIteratorForwardProxy(CurveArrArrayProxy pContainer) : base(pContainer)
        {
            // Starts with no native iterator, so Current throws until one is created.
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
                // Frees the native iterator, then nulls the pointer so the object records that no
                // iterator remains.
                Module1.delete(m_pIterator, 8ul);
                m_pIterator = null;
            }
        }



    }
}
