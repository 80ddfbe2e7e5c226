using System;
using System.Collections;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
	/// <summary>
	/// An array of curves: a native vector of GC-handle slots, each holding a CurveProxy.
	/// </summary>
	internal partial class CurveArrayProxy : APIObjectProxy
	{
		private unsafe CurveHandleVector* m_pContainer;

		private bool m_isReadOnly;

		internal unsafe CurveArrayProxy(CurveHandleVector* container, bool isReadOnly) : base((APIObject*)null)
		{
			m_pContainer = container;
			m_isReadOnly = isReadOnly;
		}

		internal unsafe CurveHandleVector* container()
		{
			return m_pContainer;
		}

		public virtual unsafe int Size
		{
			get
			{
				int size = NativeSlotVector.Count(container());
				GC.KeepAlive(this);
				return size;
			}
		}

		/// <summary>
		/// Throws for indexes below 0 or at or beyond Size.
		/// </summary>
		public virtual unsafe CurveProxy this[int index]
		{
			get
			{
				if (index < 0 || index >= Size)
				{
					throw new ArgumentExceptionProxy(new FunctionIdProxy("APIGeometryCurveArrayProxy.cpp", 27, "CurveArrayProxy::Item::get"), "The index is outside of the range of permitted values for this collection.", "index");
				}
				// The container's first word points to its 8-byte slots.
				CurveProxy item = Module1.GetCurveSlotTarget((CurveHandleSlot*)(*(long*)container() + index * 8L));
				GC.KeepAlive(this);
				return item;
			}
		}

		/// <summary>
		/// Answers from the flag the collection was made with.
		/// </summary>
		internal override bool IsReadOnly
		{
			get
			{
				return m_isReadOnly;
			}
		}
	}

	/// <summary>
	/// An array of edge arrays: a native vector of GC-handle slots, each holding an EdgeArrayProxy.
	/// </summary>
	internal partial class EdgeArrayArrayProxy : APIObjectProxy, IEnumerable
	{
		private unsafe EdgeArrayHandleVector* m_pContainer;

		private bool m_isReadOnly;

		internal unsafe EdgeArrayArrayProxy(EdgeArrayHandleVector* container, bool isReadOnly) : base((APIObject*)null)
		{
			m_pContainer = container;
			m_isReadOnly = isReadOnly;
		}

		internal unsafe EdgeArrayHandleVector* container()
		{
			return m_pContainer;
		}

		public virtual unsafe int Size
		{
			get
			{
				int size = NativeSlotVector.Count(container());
				GC.KeepAlive(this);
				return size;
			}
		}

		/// <summary>
		/// Throws for indexes below 0 or at or beyond Size.
		/// </summary>
		public virtual unsafe EdgeArrayProxy this[int index]
		{
			get
			{
				if (index < 0 || index >= Size)
				{
					throw new ArgumentExceptionProxy(new FunctionIdProxy("APIGeometryEdgeArrayArrayProxy.cpp", 27, "EdgeArrayArrayProxy::Item::get"), "The index is outside of the range of permitted values for this collection.", "index");
				}
				// The container's first word points to its 8-byte slots.
				EdgeArrayProxy item = Module1.GetEdgeArraySlotTarget((EdgeArrayHandleSlot*)(*(long*)container() + index * 8L));
				GC.KeepAlive(this);
				return item;
			}
		}

		/// <summary>
		/// Empties the native container; a read-only collection throws and stays unchanged.
		/// </summary>
		public virtual unsafe void Clear()
		{
			if (IsReadOnly)
			{
				throw new InvalidOperationExceptionProxy(new FunctionIdProxy("APIGeometryEdgeArrayArrayProxy.cpp", 27, "EdgeArrayArrayProxy::Clear"), "Collection is read-only");
			}
			Module1.ClearEdgeArrayArray(container());
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Answers from the flag the collection was made with.
		/// </summary>
		internal override bool IsReadOnly
		{
			get
			{
				return m_isReadOnly;
			}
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
		private unsafe IntersectionResultHandleVector* m_pContainer;

		private bool m_isReadOnly;

		internal unsafe IntersectionResultArrayProxy(IntersectionResultHandleVector* container, bool isReadOnly) : base((APIObject*)null)
		{
			m_pContainer = container;
			m_isReadOnly = isReadOnly;
		}

		internal unsafe IntersectionResultHandleVector* container()
		{
			return m_pContainer;
		}

		/// <summary>
		/// Answers from the flag the collection was made with.
		/// </summary>
		internal override bool IsReadOnly
		{
			get
			{
				return m_isReadOnly;
			}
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

	/// <summary>
	/// An array of curve arrays: a native vector of GC-handle slots, each holding a CurveArrayProxy.
	/// </summary>
	internal partial class CurveArrArrayProxy
	{
		internal unsafe CurveArrArrayProxy(CurveArrayHandleVector* container, bool isReadOnly) : base((APIObject*)null)
		{
			m_pContainer = container;
			m_isReadOnly = isReadOnly;
		}

		public virtual unsafe int Size
		{
			get
			{
				int size = NativeSlotVector.Count(container());
				GC.KeepAlive(this);
				return size;
			}
		}

		/// <summary>
		/// Answers from the flag the collection was made with.
		/// </summary>
		internal override bool IsReadOnly
		{
			get
			{
				return m_isReadOnly;
			}
		}
	}

	/// <summary>
	/// An array of edges: a native vector of GC-handle slots, each holding an EdgeProxy.
	/// </summary>
	internal partial class EdgeArrayProxy
	{
		internal unsafe EdgeArrayProxy(EdgeHandleVector* container, bool isReadOnly) : base((APIObject*)null)
		{
			m_pContainer = container;
			m_isReadOnly = isReadOnly;
		}

		public virtual unsafe int Size
		{
			get
			{
				int size = NativeSlotVector.Count(container());
				GC.KeepAlive(this);
				return size;
			}
		}

		/// <summary>
		/// Answers from the flag the collection was made with.
		/// </summary>
		internal override bool IsReadOnly
		{
			get
			{
				return m_isReadOnly;
			}
		}
	}
}
