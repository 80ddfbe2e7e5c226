using System;
using System.Collections;

namespace Autodesk.Revit.Proxy.DB
{
	/// <summary>
	/// An array of curves: a native vector of GC-handle slots, each holding a CurveProxy.
	/// </summary>
	internal partial class CurveArrayProxy : APIObjectProxy
	{
		private unsafe NativeHandleB* m_pContainer;

		private bool m_isReadOnly;

		internal unsafe CurveArrayProxy(NativeHandleB* container, bool isReadOnly) : base((APIObject*)null)
		{
			m_pContainer = container;
			m_isReadOnly = isReadOnly;
		}

		internal unsafe NativeHandleB* container()
		{
			return m_pContainer;
		}
	}

	/// <summary>
	/// An array of edge arrays: a native vector of GC-handle slots, each holding an EdgeArrayProxy.
	/// </summary>
	internal partial class EdgeArrayArrayProxy : APIObjectProxy, IEnumerable
	{
		private unsafe NativeHandleC* m_pContainer;

		private bool m_isReadOnly;

		internal unsafe EdgeArrayArrayProxy(NativeHandleC* container, bool isReadOnly) : base((APIObject*)null)
		{
			m_pContainer = container;
			m_isReadOnly = isReadOnly;
		}

		internal unsafe NativeHandleC* container()
		{
			return m_pContainer;
		}

		public virtual EdgeArrayArrayIteratorProxy ForwardIterator()
		{
			return new EdgeArrayArrayIteratorForwardProxy(this);
		}

		public virtual EdgeArrayArrayIteratorProxy ReverseIterator()
		{
			return new EdgeArrayArrayIteratorReverseProxy(this);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return ForwardIterator();
		}
	}

	/// <summary>
	/// An array of intersection results: a native vector of GC-handle slots, each holding an
	/// IntersectionResultProxy.
	/// </summary>
	internal partial class IntersectionResultArrayProxy : APIObjectProxy, IEnumerable
	{
		private unsafe NativeHandleE* m_pContainer;

		private bool m_isReadOnly;

		internal unsafe IntersectionResultArrayProxy(NativeHandleE* container, bool isReadOnly) : base((APIObject*)null)
		{
			m_pContainer = container;
			m_isReadOnly = isReadOnly;
		}

		internal unsafe NativeHandleE* container()
		{
			return m_pContainer;
		}

		public virtual IntersectionResultArrayIteratorProxy ForwardIterator()
		{
			return new IntersectionResultArrayIteratorForwardProxy(this);
		}

		public virtual IntersectionResultArrayIteratorProxy ReverseIterator()
		{
			return new IntersectionResultArrayIteratorReverseProxy(this);
		}

		public virtual IEnumerator GetEnumerator()
		{
			return ForwardIterator();
		}
	}
}
