/*
 * Enumerates the native result vector behind an IntersectionResultArrayProxy. Forward and reverse
 * subclasses each hold a native iterator pointer that starts null. The base class drives them only
 * through the abstract hasIterator/newIterator/deleteIterator/incrementIterator/fromIterator
 * steps. The remaining classes are thin proxies for native geometry (faces, instance, line, point,
 * profile, solid). Each passes its native pointer to a base proxy, sometimes with an ownership
 * flag and sometimes relying on the base default.
 */
using System;
using Autodesk.Revit;
using Autodesk.Revit.Proxy.Exceptions;

namespace Autodesk.Revit.Proxy.DB
{
	internal abstract partial class IntersectionResultArrayIteratorProxy : APIObjectProxy, System.Collections.IEnumerator
	{
		/// <summary>
		/// The array being enumerated; container() reads the native vector through it on every
		/// access.
		/// </summary>
		private IntersectionResultArrayProxy m_pContainer;

		unsafe private protected abstract bool hasIterator();

		unsafe private protected abstract void newIterator();

		unsafe private protected abstract void deleteIterator();

		unsafe private protected abstract bool incrementIterator();

		unsafe private protected abstract IntersectionResultProxy fromIterator();

		private void OnDispose()
		{
		}

		public virtual object Current
		{
			get
			{
				// No native iterator exists before one is created or after Reset, so reading
				// Current then throws instead of returning stale data.
				if (hasIterator())
				{
					return fromIterator();
				}
				else
				{
					string pcszFunctionName = "Autodesk::Revit::Proxy::DB::IntersectionResultArrayIteratorProxy::Current::get";
					throw new InvalidOperationExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\Source\\APIIntersectionResultArrayProxy.cpp", 27, pcszFunctionName), string.Empty);
				}
			}
		}

		/// <summary>
		/// Reset discards the native iterator rather than rewinding it, so Current throws until an
		/// iterator exists again. Calling it twice is harmless because of the hasIterator check.
		/// </summary>
		unsafe public virtual void Reset()
		{
			if (hasIterator())
			{
				deleteIterator();
			}
		}

		unsafe private protected IntersectionResultHandleVector* container()
		{
			IntersectionResultHandleVector* result = m_pContainer.container();
			// Keeps this proxy reachable until the native pointer has been fetched, so
			// finalization cannot run in between.
			GC.KeepAlive(this);
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				// Subclass cleanup runs first, and base disposal still happens if it throws.
				try
				{
					OnDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
	}

	internal partial class IntersectionResultArrayIteratorForwardProxy : IntersectionResultArrayIteratorProxy
	{
		/// <summary>
		/// Native forward iterator; null means no position is held.
		/// </summary>
		unsafe private std70.NativeForwardIterator* m_pIterator;

		unsafe internal IntersectionResultArrayIteratorForwardProxy(IntersectionResultArrayProxy pContainer) : base(pContainer)
		{
			m_pIterator = null;
		}

		private void OnDispose()
		{
		}

		unsafe private protected override void deleteIterator()
		{
			if (hasIterator())
			{
				// Frees the native iterator and nulls the field so a second delete or a later
				// hasIterator check sees no iterator.
				global::Module1.delete(m_pIterator, 8ul);
				m_pIterator = null;
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					OnDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
	}

	internal partial class IntersectionResultArrayIteratorReverseProxy : IntersectionResultArrayIteratorProxy
	{
		/// <summary>
		/// Native reverse iterator; null means no position is held.
		/// </summary>
		unsafe private std.NativeReverseIterator* m_pIterator;

		unsafe internal IntersectionResultArrayIteratorReverseProxy(IntersectionResultArrayProxy pContainer) : base(pContainer)
		{
			m_pIterator = null;
		}

		private void OnDispose()
		{
		}

		unsafe private protected override void deleteIterator()
		{
			if (hasIterator())
			{
				global::Module1.delete(m_pIterator, 8ul);
				m_pIterator = null;
			}
		}

		unsafe private protected override IntersectionResultProxy fromIterator()
		{
			if (!hasIterator())
			{
				string pcszFunctionName = "Autodesk::Revit::Proxy::DB::IntersectionResultArrayIteratorReverseProxy::fromIterator";
				throw new InvalidOperationExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\Source\\APIIntersectionResultArrayProxy.cpp", 27, pcszFunctionName), string.Empty);
			}
			std.NativeReverseIterator* pOwnedObject = m_pIterator;
			IntersectionResultHandleVector* ptr = container();
			// The first 64-bit word of the iterator is compared with the first word of the
			// container. When they are equal, nothing lies before the position, so the walk has
			// ended and reading would run off the front.
			if (*(long*)pOwnedObject == *(long*)ptr)
			{
				string pcszFunctionName2 = "Autodesk::Revit::Proxy::DB::IntersectionResultArrayIteratorReverseProxy::fromIterator";
				throw new InvalidOperationExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\Source\\APIIntersectionResultArrayProxy.cpp", 27, pcszFunctionName2), string.Empty);
			}
			// As with standard reverse iterators, the element returned is the one just before the
			// stored position, reached through DecrementPointer8.
			IntersectionResultProxy result = global::Module1.WrapIntersectionResult((NativeIntersectionResult*)global::Module1.DecrementPointer8(pOwnedObject));
			GC.KeepAlive(this);
			return result;
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing)
			{
				try
				{
					OnDispose();
				}
				finally
				{
					base.Dispose(true);
				}
			}
			else
			{
				base.Dispose(disposing);
			}
		}
	}

	/// <summary>
	/// Adds no behavior. Both constructors hand the native face to FaceProxy, and only one passes
	/// an explicit ownership flag.
	/// </summary>
	internal class HermiteFaceProxy : FaceProxy
	{
		unsafe internal HermiteFaceProxy(global::GFace* @object, bool owned) : base(@object, owned)
		{
		}

		unsafe internal HermiteFaceProxy(global::GFace* @object) : base(@object)
		{
		}
	}

	internal class GeometryInstanceProxy : GeometryObjectProxy
	{
		/// <summary>
		/// A native instance is wrapped as a generic GNode, so all behavior comes from
		/// GeometryObjectProxy.
		/// </summary>
		unsafe internal GeometryInstanceProxy(global::GInstance* @object, bool owned) : base((global::GNode*)@object, owned)
		{
		}

		unsafe internal GeometryInstanceProxy(global::GInstance* @object) : base((global::GNode*)@object)
		{
		}
	}

	internal partial class LineProxy : CurveProxy
	{
		unsafe internal LineProxy(global::GLine* @object, bool owned) : base((global::GCurve*)@object, owned)
		{
		}

		/// <summary>
		/// Writable access to the native line; the const variant below goes through the read-only
		/// accessor.
		/// </summary>
		unsafe internal global::GLine* getNativeObjectAsGLine()
		{
			return getGLineForWrite();
		}

		unsafe internal global::GLine* getNativeObjectAsConstGLine()
		{
			return getGLine();
		}
	}

	internal class PlanarFaceProxy : FaceProxy
	{
		unsafe internal PlanarFaceProxy(global::GFace* @object, bool owned) : base(@object, owned)
		{
		}

		unsafe internal PlanarFaceProxy(global::GFace* @object) : base(@object)
		{
		}
	}

	internal partial class PointProxy : GeometryObjectProxy
	{
		unsafe internal PointProxy(global::GPoint* @object, bool owned) : base((global::GNode*)@object, owned)
		{
		}

		unsafe internal PointProxy(global::GPoint* @object) : base((global::GNode*)@object)
		{
		}
	}

	internal class ProfileProxy : GeometryObjectProxy
	{
		/// <summary>
		/// autoDestruct is passed as the base class's ownership flag.
		/// </summary>
		unsafe internal ProfileProxy(global::GPolyCurve* pGPolyCurve, bool autoDestruct) : base((global::GNode*)pGPolyCurve, autoDestruct)
		{
		}
	}

	internal class RevolvedFaceProxy : FaceProxy
	{
		unsafe internal RevolvedFaceProxy(global::GFace* @object, bool owned) : base(@object, owned)
		{
		}

		unsafe internal RevolvedFaceProxy(global::GFace* @object) : base(@object)
		{
		}
	}

	internal class RuledFaceProxy : FaceProxy
	{
		unsafe internal RuledFaceProxy(global::GFace* @object, bool owned) : base(@object, owned)
		{
		}

		unsafe internal RuledFaceProxy(global::GFace* @object) : base(@object)
		{
		}
	}

	internal partial class SolidProxy : GeometryObjectProxy
	{
		/// <summary>
		/// Both a Geometry and a GBRep pointer are accepted and stored as a GNode.
		/// </summary>
		unsafe internal SolidProxy(global::Geometry* @object, bool owned) : base((global::GNode*)@object, owned)
		{
		}

		unsafe internal SolidProxy(global::GBRep* @object, bool owned) : base((global::GNode*)@object, owned)
		{
		}

		unsafe internal SolidProxy(global::GBRep* @object) : base((global::GNode*)@object)
		{
		}

		/// <summary>
		/// Returns the read-only native view; neither helper offers write access.
		/// </summary>
		unsafe private protected global::GBRep* getGBRep()
		{
			return getNativeObjectAsConstGBRep();
		}

		unsafe private protected global::Geometry* getGeometry()
		{
			return getNativeObjectAsConstGeometry();
		}
	}
}
