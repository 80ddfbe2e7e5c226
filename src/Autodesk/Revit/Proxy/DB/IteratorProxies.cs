using System;
using Autodesk.Revit.Proxy.Exceptions;
using std70;

namespace Autodesk.Revit.Proxy.DB
{
	/// <summary>
	/// The walk over a native vector of 8-byte GC-handle slots, whose first word is its begin and
	/// second its end. A forward iterator holds the address of its slot; a reverse one holds the
	/// address one past its slot, so it starts at end and is done when it reaches begin.
	/// </summary>
	internal static class NativeSlotVector
	{
		internal static unsafe int Count(void* vector)
		{
			long* words = (long*)vector;
			return (int)((words[1] - words[0]) / 8L);
		}

		/// <summary>
		/// A new 8-byte native iterator on the first element of the walk, or null for an empty vector.
		/// </summary>
		internal static unsafe void* NewIterator(void* vector, bool reverse)
		{
			long* words = (long*)vector;
			if (words[0] == words[1])
			{
				return null;
			}
			long* iterator = (long*)Module1.@new(8uL);
			*iterator = reverse ? words[1] : words[0];
			return iterator;
		}

		/// <summary>
		/// Advances the iterator; true while it is on an element. An iterator already at the end of
		/// its walk stays there.
		/// </summary>
		internal static unsafe bool Increment(void* iterator, void* vector, bool reverse)
		{
			long* words = (long*)vector;
			if (reverse)
			{
				if (*(long*)iterator == words[0])
				{
					return false;
				}
				*(long*)iterator -= 8L;
				return *(long*)iterator != words[0];
			}
			if (*(long*)iterator == words[1])
			{
				return false;
			}
			*(long*)iterator += 8L;
			return *(long*)iterator != words[1];
		}

		/// <summary>
		/// True when a forward iterator has passed the last element.
		/// </summary>
		internal static unsafe bool IsPastEnd(void* iterator, void* vector)
		{
			return *(long*)iterator == ((long*)vector)[1];
		}
	}

	internal abstract partial class CurveArrArrayIteratorProxy
	{
		internal unsafe CurveArrArrayIteratorProxy(CurveArrArrayProxy pContainer) : base((APIObject*)null)
		{
			m_pContainer = pContainer;
		}

		/// <summary>
		/// The first call creates the native iterator on the first element; each later call advances
		/// it. False once the walk has no element.
		/// </summary>
		public virtual bool MoveNext()
		{
			if (!hasIterator())
			{
				newIterator();
				return hasIterator();
			}
			return incrementIterator();
		}

		/// <summary>
		/// Frees the native iterator when the iterator is disposed or finalized.
		/// </summary>
		public override void ReleaseUnmanagedResources()
		{
			deleteIterator();
			base.ReleaseUnmanagedResources();
		}
	}

	internal partial class CurveArrArrayIteratorForwardProxy
	{
		private protected override unsafe bool hasIterator()
		{
			return m_pIterator != null;
		}

		private protected override unsafe void newIterator()
		{
			m_pIterator = (ConstHandleIterator*)NativeSlotVector.NewIterator(container(), false);
		}

		private protected override unsafe bool incrementIterator()
		{
			return NativeSlotVector.Increment(m_pIterator, container(), false);
		}

		private protected override unsafe CurveArrayProxy fromIterator()
		{
			if (!hasIterator() || NativeSlotVector.IsPastEnd(m_pIterator, container()))
			{
				throw new InvalidOperationExceptionProxy(new FunctionIdProxy("APIGeometryCurveArrArrayProxy.cpp", 30, "CurveArrArrayIteratorForwardProxy::fromIterator"), string.Empty);
			}
			CurveArrayProxy result = Module1.GetSlotTarget((HandleSlot*)Module1.GetConstIteratorNode(m_pIterator));
			GC.KeepAlive(this);
			return result;
		}
	}

	internal class CurveArrArrayIteratorReverseProxy : CurveArrArrayIteratorProxy
	{
		private unsafe HandleIterator* m_pIterator;

		internal unsafe CurveArrArrayIteratorReverseProxy(CurveArrArrayProxy pContainer) : base(pContainer)
		{
			m_pIterator = null;
		}

		private protected override unsafe bool hasIterator()
		{
			return m_pIterator != null;
		}

		private protected override unsafe void newIterator()
		{
			m_pIterator = (HandleIterator*)NativeSlotVector.NewIterator(container(), true);
		}

		private protected override unsafe void deleteIterator()
		{
			if (hasIterator())
			{
				Module1.delete(m_pIterator, 8ul);
				m_pIterator = null;
			}
		}

		private protected override unsafe bool incrementIterator()
		{
			return NativeSlotVector.Increment(m_pIterator, container(), true);
		}

		private protected override unsafe CurveArrayProxy fromIterator()
		{
			if (!hasIterator() || *(long*)m_pIterator == *(long*)container())
			{
				throw new InvalidOperationExceptionProxy(new FunctionIdProxy("APIGeometryCurveArrArrayProxy.cpp", 30, "CurveArrArrayIteratorReverseProxy::fromIterator"), string.Empty);
			}
			CurveArrayProxy result = Module1.GetSlotTarget((HandleSlot*)Module1.GetIteratorNode(m_pIterator));
			GC.KeepAlive(this);
			return result;
		}
	}

	internal abstract partial class EdgeArrayIteratorProxy
	{
		internal unsafe EdgeArrayIteratorProxy(EdgeArrayProxy pContainer) : base((APIObject*)null)
		{
			m_pContainer = pContainer;
		}

		/// <summary>
		/// The first call creates the native iterator on the first element; each later call advances
		/// it. False once the walk has no element.
		/// </summary>
		public virtual bool MoveNext()
		{
			if (!hasIterator())
			{
				newIterator();
				return hasIterator();
			}
			return incrementIterator();
		}

		/// <summary>
		/// Frees the native iterator when the iterator is disposed or finalized.
		/// </summary>
		public override void ReleaseUnmanagedResources()
		{
			deleteIterator();
			base.ReleaseUnmanagedResources();
		}
	}

	internal partial class EdgeArrayIteratorForwardProxy
	{
		private protected override unsafe bool hasIterator()
		{
			return m_pIterator != null;
		}

		private protected override unsafe void newIterator()
		{
			m_pIterator = (ConstEdgeHandleIterator*)NativeSlotVector.NewIterator(container(), false);
		}

		private protected override unsafe bool incrementIterator()
		{
			return NativeSlotVector.Increment(m_pIterator, container(), false);
		}

		private protected override unsafe EdgeProxy fromIterator()
		{
			if (!hasIterator() || NativeSlotVector.IsPastEnd(m_pIterator, container()))
			{
				throw new InvalidOperationExceptionProxy(new FunctionIdProxy("APIGeometryEdgeArrayProxy.cpp", 27, "EdgeArrayIteratorForwardProxy::fromIterator"), string.Empty);
			}
			EdgeProxy result = Module1.GetProxyFromGcHandleSlot((EdgeHandleSlot*)Module1.GetConstEdgeIteratorNode(m_pIterator));
			GC.KeepAlive(this);
			return result;
		}
	}

	internal class EdgeArrayIteratorReverseProxy : EdgeArrayIteratorProxy
	{
		private unsafe EdgeHandleIterator* m_pIterator;

		internal unsafe EdgeArrayIteratorReverseProxy(EdgeArrayProxy pContainer) : base(pContainer)
		{
			m_pIterator = null;
		}

		private protected override unsafe bool hasIterator()
		{
			return m_pIterator != null;
		}

		private protected override unsafe void newIterator()
		{
			m_pIterator = (EdgeHandleIterator*)NativeSlotVector.NewIterator(container(), true);
		}

		private protected override unsafe void deleteIterator()
		{
			if (hasIterator())
			{
				Module1.delete(m_pIterator, 8ul);
				m_pIterator = null;
			}
		}

		private protected override unsafe bool incrementIterator()
		{
			return NativeSlotVector.Increment(m_pIterator, container(), true);
		}

		private protected override unsafe EdgeProxy fromIterator()
		{
			if (!hasIterator() || *(long*)m_pIterator == *(long*)container())
			{
				throw new InvalidOperationExceptionProxy(new FunctionIdProxy("APIGeometryEdgeArrayProxy.cpp", 27, "EdgeArrayIteratorReverseProxy::fromIterator"), string.Empty);
			}
			EdgeProxy result = Module1.GetProxyFromGcHandleSlot((EdgeHandleSlot*)Module1.GetEdgeIteratorNode(m_pIterator));
			GC.KeepAlive(this);
			return result;
		}
	}

	internal abstract partial class EdgeArrayArrayIteratorProxy
	{
		internal unsafe EdgeArrayArrayIteratorProxy(EdgeArrayArrayProxy pContainer) : base((APIObject*)null)
		{
			m_pContainer = pContainer;
		}

		/// <summary>
		/// The first call creates the native iterator on the first element; each later call advances
		/// it. False once the walk has no element.
		/// </summary>
		public virtual bool MoveNext()
		{
			if (!hasIterator())
			{
				newIterator();
				return hasIterator();
			}
			return incrementIterator();
		}

		/// <summary>
		/// Frees the native iterator when the iterator is disposed or finalized.
		/// </summary>
		public override void ReleaseUnmanagedResources()
		{
			deleteIterator();
			base.ReleaseUnmanagedResources();
		}
	}

	internal partial class EdgeArrayArrayIteratorForwardProxy
	{
		private protected override unsafe bool hasIterator()
		{
			return m_pIterator != null;
		}

		private protected override unsafe void newIterator()
		{
			m_pIterator = (ConstEdgeArrayHandleIterator*)NativeSlotVector.NewIterator(container(), false);
		}

		private protected override unsafe bool incrementIterator()
		{
			return NativeSlotVector.Increment(m_pIterator, container(), false);
		}

		private protected override unsafe EdgeArrayProxy fromIterator()
		{
			if (!hasIterator() || NativeSlotVector.IsPastEnd(m_pIterator, container()))
			{
				throw new InvalidOperationExceptionProxy(new FunctionIdProxy("APIGeometryEdgeArrayArrayProxy.cpp", 27, "EdgeArrayArrayIteratorForwardProxy::fromIterator"), string.Empty);
			}
			EdgeArrayProxy result = Module1.GetBoxedEdgeArrayProxy(Module1.GetConstEdgeArrayIteratorNode(m_pIterator));
			GC.KeepAlive(this);
			return result;
		}
	}

	internal partial class EdgeArrayArrayIteratorReverseProxy
	{
		private protected override unsafe bool hasIterator()
		{
			return m_pIterator != null;
		}

		private protected override unsafe void newIterator()
		{
			m_pIterator = (std.EdgeArrayHandleIterator*)NativeSlotVector.NewIterator(container(), true);
		}

		private protected override unsafe bool incrementIterator()
		{
			return NativeSlotVector.Increment(m_pIterator, container(), true);
		}
	}

	internal abstract partial class IntersectionResultArrayIteratorProxy
	{
		internal unsafe IntersectionResultArrayIteratorProxy(IntersectionResultArrayProxy pContainer) : base((APIObject*)null)
		{
			m_pContainer = pContainer;
		}

		/// <summary>
		/// The first call creates the native iterator on the first element; each later call advances
		/// it. False once the walk has no element.
		/// </summary>
		public virtual bool MoveNext()
		{
			if (!hasIterator())
			{
				newIterator();
				return hasIterator();
			}
			return incrementIterator();
		}

		/// <summary>
		/// Frees the native iterator when the iterator is disposed or finalized.
		/// </summary>
		public override void ReleaseUnmanagedResources()
		{
			deleteIterator();
			base.ReleaseUnmanagedResources();
		}
	}

	internal partial class IntersectionResultArrayIteratorForwardProxy
	{
		private protected override unsafe bool hasIterator()
		{
			return m_pIterator != null;
		}

		private protected override unsafe void newIterator()
		{
			m_pIterator = (std70.NativeForwardIterator*)NativeSlotVector.NewIterator(container(), false);
		}

		private protected override unsafe bool incrementIterator()
		{
			return NativeSlotVector.Increment(m_pIterator, container(), false);
		}

		private protected override unsafe IntersectionResultProxy fromIterator()
		{
			if (!hasIterator() || NativeSlotVector.IsPastEnd(m_pIterator, container()))
			{
				throw new InvalidOperationExceptionProxy(new FunctionIdProxy("APIIntersectionResultArrayProxy.cpp", 27, "IntersectionResultArrayIteratorForwardProxy::fromIterator"), string.Empty);
			}
			IntersectionResultProxy result = Module1.GetIntersectionResult(Module1.GetPointerValue(m_pIterator));
			GC.KeepAlive(this);
			return result;
		}
	}

	internal partial class IntersectionResultArrayIteratorReverseProxy
	{
		private protected override unsafe bool hasIterator()
		{
			return m_pIterator != null;
		}

		private protected override unsafe void newIterator()
		{
			m_pIterator = (std.NativeReverseIterator*)NativeSlotVector.NewIterator(container(), true);
		}

		private protected override unsafe bool incrementIterator()
		{
			return NativeSlotVector.Increment(m_pIterator, container(), true);
		}
	}
}
