using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;
namespace Autodesk.Revit.Proxy.DB
{
    /// <summary>
    /// Iterates over the curve segments of the solid curve intersection in sequential order.
    /// </summary>
    internal class SolidCurveIntersectionProxyEnumerator : System.Collections.Generic.IEnumerator<CurveProxy>
    {
        /// <summary>
        /// The source is fixed at construction and never null after the constructor returns, so
        /// later members read it without checking.
        /// </summary>
        private SolidCurveIntersectionProxy m_intersection;
        /// <summary>
        /// Position in the source: -1 before the first MoveNext, 0 to SegmentCount - 1 on an item,
        /// SegmentCount or more once done.
        /// </summary>
        private int m_index;

        public SolidCurveIntersectionProxyEnumerator(SolidCurveIntersectionProxy intersection)
        {
            m_intersection = intersection;
            // Checked after the assignment but before Reset, so a missing source fails at once
            // rather than on the first IsDone call.
            if (m_intersection == null)
            {
                throw new InternalExceptionProxy(new FunctionIdProxy("Source\\APISolidCurveIntersectionProxyHandwritten.cpp", 26, "SolidCurveIntersectionProxyEnumerator::SolidCurveIntersectionProxyEnumerator"), "Uninitialized intersection.");
            }
            this.Reset();
        }

        /// <summary>
        /// Reset the iterator to the initial state before any iteration has occurred.
        /// </summary>
        public virtual void Reset()
        {
            // Starting at -1 makes the first MoveNext land on segment 0, as IEnumerator callers
            // expect.
            m_index = -1;
        }

        /// <summary>
        /// Check whether the iterator is at the end of the collection.
        /// </summary>
        /// <returns>True if the current iterator is pointing to the end of the collection, false otherwise.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool IsDone()
        {
            // SegmentCount is read on every call rather than cached. With zero segments, the first
            // MoveNext moves to 0 and returns false.
            return m_index >= m_intersection.SegmentCount;
        }

        /// <summary>
        /// Move the iterator forwards to the next item in the collection.
        /// </summary>
        /// <returns>True if the iteration has not completed, false otherwise.</returns>
        [return: MarshalAs(UnmanagedType.U1)]
        public virtual bool MoveNext()
        {
            // The index keeps growing on repeated calls past the end. IsDone uses >= so it stays
            // true and MoveNext keeps returning false.
            m_index++;
            return !IsDone();
        }

        /// <summary>
        /// The item in the collection pointed to by the iterator.
        /// </summary>
        public virtual CurveProxy Current
        {
            get
            {
                // The end check runs before the negative check, so an index past the end reports
                // "no more curves" first.
                if (IsDone())
                {
                    throw new InvalidOperationExceptionProxy(new FunctionIdProxy("Source\\APISolidCurveIntersectionProxyHandwritten.cpp", 51, "SolidCurveIntersectionProxyEnumerator::Current::get"), "There are no more curves in the iterator.");
                }

                int currIndex = m_index;
                // Catches access before the first MoveNext or right after Reset, when the index is
                // -1.
                if (currIndex < 0)
                {
                    throw new InvalidOperationExceptionProxy(new FunctionIdProxy("Source\\APISolidCurveIntersectionProxyHandwritten.cpp", 53, "SolidCurveIntersectionProxyEnumerator::Current::get"), "Iteration has not started. Use MoveNext() before accessing members.");
                }

                // Each read asks the source again, so two reads of Current at one position make
                // two calls to GetCurveSegment.
                return m_intersection.GetCurveSegment(currIndex);
            }
        }
        object System.Collections.IEnumerator.Current
        {
            get { return this.Current; }
        }

        #region IDisposable Members
        /// <summary>
        /// Nothing to release, since the enumerator owns no native resource; the overload is here
        /// only for subclasses.
        /// </summary>
        protected virtual void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }
        public void Dispose()
        {
            Dispose(true);
            // With no finalizer declared here, this call only matters if a subclass adds one.
            GC.SuppressFinalize(this);
        }
        #endregion
    }
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB.Structural
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB.Enterprise
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.GraphicsInterface
{
}
namespace Proxy.MDF.CrtRenderingSystem
{
}
namespace Proxy.AdRenderingSystem
{
}
namespace Proxy.AdAssetBase
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.GraphicsAPI.Utility
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB.Shared
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
namespace Autodesk.Revit.Proxy.DB
{
}
