using System;
using Autodesk.Revit.Proxy.Exceptions;

// The missing parts of the owning proxies over polymorphic native objects: their constructors and
// the release of an owned object. These objects are deleted as their dynamic type by the native
// deleting destructor (Destroy*(object, 1)); the finalizer route hands them to the hospice when
// there is one (Discard*), deletes them in place when IsInPlaceDeletionAllowed allows, and otherwise leaves them to
// the host.

namespace Autodesk.Revit.Proxy.DB
{
	internal partial class SurfaceProxy
	{
		/// <summary>
		/// A surface the host keeps. Surfaces are not referenceable, so a borrowed one is held by its
		/// pointer, without a weak link.
		/// </summary>
		unsafe protected global::Surface* m_pBorrowedObject;

		/// <summary>
		/// An owned surface is released with this proxy; a borrowed one stays with the host and is
		/// only held.
		/// </summary>
		internal unsafe SurfaceProxy(global::Surface* @object, bool owned)
		{
			if (@object == null)
			{
				throw new ArgumentNullExceptionProxy(new FunctionIdProxy("APISurfaceProxy.cpp", 30, "SurfaceProxy::SurfaceProxy"), "object");
			}
			if (owned)
			{
				m_pOwnedObject = @object;
			}
			else
			{
				m_pBorrowedObject = @object;
			}
			GC.KeepAlive(this);
		}

		~SurfaceProxy()
		{
			Dispose(false);
		}

		internal virtual unsafe void ReleaseUnmanagedResources(bool disposing)
		{
			global::Surface* pOwnedObject = m_pOwnedObject;
			if (pOwnedObject != null)
			{
				if (disposing)
				{
					global::Module1.DestroySurface(pOwnedObject, 1u);
				}
				else if (global::Module1.GetHospiceHolder() != null)
				{
					global::Module1.DiscardSurface(global::Module1.GetHospice(global::Module1.GetHospiceHolder()), m_pOwnedObject);
				}
				else if (global::Module1.IsInPlaceDeletionAllowed())
				{
					global::Module1.DestroySurface(m_pOwnedObject, 1u);
				}
				// Cleared on every route, so a second release does nothing.
				m_pOwnedObject = null;
			}
			// A borrowed surface is only let go of.
			m_pBorrowedObject = null;
		}
	}

	internal partial class ShapeBuilderProxy
	{
		/// <summary>
		/// An owned object is released with this proxy; a borrowed one is reached through the weak
		/// reference while the host keeps it.
		/// </summary>
		internal unsafe ShapeBuilderProxy(global::ShapeBuilder* @object, bool owned)
		{
			// The weak reference exists on both paths, since IsValidObject and Dispose use it.
			m_wpRefObject = new global::Autodesk.Revit.ShapeBuilderWeakRef();
			if (@object == null)
			{
				throw new ArgumentNullExceptionProxy(new FunctionIdProxy("APIShapeBuilderProxy.cpp", 30, "ShapeBuilderProxy::ShapeBuilderProxy"), "object");
			}
			if (owned)
			{
				m_pOwnedObject = @object;
			}
			else
			{
				m_wpRefObject.assign(@object);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Wraps an existing native object, which this proxy owns.
		/// </summary>
		internal unsafe ShapeBuilderProxy(global::ShapeBuilder* @object) : this(@object, true)
		{
		}

		internal virtual unsafe void ReleaseUnmanagedResources(bool disposing)
		{
			global::ShapeBuilder* pOwnedObject = m_pOwnedObject;
			if (pOwnedObject != null)
			{
				if (disposing)
				{
					global::Module1.DestroyShapeBuilder(pOwnedObject, 1u);
				}
				else if (global::Module1.GetHospiceHolder() != null)
				{
					global::Module1.DiscardShapeBuilder(global::Module1.GetHospice(global::Module1.GetHospiceHolder()), m_pOwnedObject);
				}
				else if (global::Module1.IsInPlaceDeletionAllowed())
				{
					global::Module1.DestroyShapeBuilder(m_pOwnedObject, 1u);
				}
				// Cleared on every route, so a second release does nothing.
				m_pOwnedObject = null;
			}
		}
	}

	internal partial class TriangulationInterfaceProxy
	{
		/// <summary>
		/// An owned object is released with this proxy; a borrowed one is reached through the weak
		/// reference while the host keeps it.
		/// </summary>
		internal unsafe TriangulationInterfaceProxy(global::TriangulationInterface* @object, bool owned)
		{
			// The weak reference exists on both paths, since IsValidObject and Dispose use it.
			m_wpRefObject = new global::Autodesk.Revit.TriangulationInterfaceWeakHandle();
			if (@object == null)
			{
				throw new ArgumentNullExceptionProxy(new FunctionIdProxy("APIFacetingUtilsProxy.cpp", 30, "TriangulationInterfaceProxy::TriangulationInterfaceProxy"), "object");
			}
			if (owned)
			{
				m_pOwnedObject = @object;
			}
			else
			{
				m_wpRefObject.assign(@object);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Wraps an existing native object, which this proxy owns.
		/// </summary>
		internal unsafe TriangulationInterfaceProxy(global::TriangulationInterface* @object) : this(@object, true)
		{
		}

		~TriangulationInterfaceProxy()
		{
			Dispose(false);
		}

		internal virtual unsafe void ReleaseUnmanagedResources(bool disposing)
		{
			global::TriangulationInterface* pOwnedObject = m_pOwnedObject;
			if (pOwnedObject != null)
			{
				if (disposing)
				{
					global::Module1.DestroyTriangulationInterface(pOwnedObject, 1u);
				}
				else if (global::Module1.GetHospiceHolder() != null)
				{
					global::Module1.DiscardTriangulationInterface(global::Module1.GetHospice(global::Module1.GetHospiceHolder()), m_pOwnedObject);
				}
				else if (global::Module1.IsInPlaceDeletionAllowed())
				{
					global::Module1.DestroyTriangulationInterface(m_pOwnedObject, 1u);
				}
				// Cleared on every route, so a second release does nothing.
				m_pOwnedObject = null;
			}
		}
	}

	internal partial class ExternallyTaggedGeometryObjectProxy
	{
		/// <summary>
		/// An owned object is released with this proxy; a borrowed one is reached through the weak
		/// reference while the host keeps it.
		/// </summary>
		internal unsafe ExternallyTaggedGeometryObjectProxy(global::ExternallyTaggedGeometryBase* @object, bool owned)
		{
			// The weak reference exists on both paths, since IsValidObject and Dispose use it.
			m_wpRefObject = new global::Autodesk.Revit.WeakPointerHandle();
			if (@object == null)
			{
				throw new ArgumentNullExceptionProxy(new FunctionIdProxy("APIExternallyTaggedGeometryBaseProxy.cpp", 30, "ExternallyTaggedGeometryObjectProxy::ExternallyTaggedGeometryObjectProxy"), "object");
			}
			if (owned)
			{
				m_pOwnedObject = @object;
			}
			else
			{
				m_wpRefObject.assign(@object);
			}
			GC.KeepAlive(this);
		}

		/// <summary>
		/// Wraps an existing native object, which this proxy owns.
		/// </summary>
		internal unsafe ExternallyTaggedGeometryObjectProxy(global::ExternallyTaggedGeometryBase* @object) : this(@object, true)
		{
		}

		~ExternallyTaggedGeometryObjectProxy()
		{
			Dispose(false);
		}

		internal virtual unsafe void ReleaseUnmanagedResources(bool disposing)
		{
			global::ExternallyTaggedGeometryBase* pOwnedObject = m_pOwnedObject;
			if (pOwnedObject != null)
			{
				if (disposing)
				{
					global::Module1.DestroyExternallyTaggedGeometryBase(pOwnedObject, 1u);
				}
				else if (global::Module1.GetHospiceHolder() != null)
				{
					global::Module1.DiscardExternallyTaggedGeometryBase(global::Module1.GetHospice(global::Module1.GetHospiceHolder()), m_pOwnedObject);
				}
				else if (global::Module1.IsInPlaceDeletionAllowed())
				{
					global::Module1.DestroyExternallyTaggedGeometryBase(m_pOwnedObject, 1u);
				}
				// Cleared on every route, so a second release does nothing.
				m_pOwnedObject = null;
			}
		}
	}

	internal partial class BRepBuilderEdgeGeometryProxy
	{
		/// <summary>
		/// An owned object is released with this proxy; a borrowed one is reached through the weak
		/// reference while the host keeps it.
		/// </summary>
		internal unsafe BRepBuilderEdgeGeometryProxy(global::BRepBuilderEdgeGeometry* @object, bool owned)
		{
			// The weak reference exists on both paths, since IsValidObject and Dispose use it.
			m_wpRefObject = new global::Autodesk.Revit.BRepBuilderEdgeGeometryWeakRef();
			if (@object == null)
			{
				throw new ArgumentNullExceptionProxy(new FunctionIdProxy("APIBRepBuilderEdgeGeometryProxy.cpp", 30, "BRepBuilderEdgeGeometryProxy::BRepBuilderEdgeGeometryProxy"), "object");
			}
			if (owned)
			{
				m_pOwnedObject = @object;
			}
			else
			{
				m_wpRefObject.assign(@object);
			}
			GC.KeepAlive(this);
		}

		internal virtual unsafe void ReleaseUnmanagedResources(bool disposing)
		{
			global::BRepBuilderEdgeGeometry* pOwnedObject = m_pOwnedObject;
			if (pOwnedObject != null)
			{
				if (disposing)
				{
					global::Module1.DestroyBRepBuilderEdgeGeometry(pOwnedObject, 1u);
				}
				else if (global::Module1.GetHospiceHolder() != null)
				{
					global::Module1.DiscardBRepBuilderEdgeGeometry(global::Module1.GetHospice(global::Module1.GetHospiceHolder()), m_pOwnedObject);
				}
				else if (global::Module1.IsInPlaceDeletionAllowed())
				{
					global::Module1.DestroyBRepBuilderEdgeGeometry(m_pOwnedObject, 1u);
				}
				// Cleared on every route, so a second release does nothing.
				m_pOwnedObject = null;
			}
		}
	}

	internal partial class BRepBuilderSurfaceGeometryProxy
	{
		/// <summary>
		/// An owned object is released with this proxy; a borrowed one is reached through the weak
		/// reference while the host keeps it.
		/// </summary>
		internal unsafe BRepBuilderSurfaceGeometryProxy(global::BRepBuilderSurfaceGeometry* @object, bool owned)
		{
			// The weak reference exists on both paths, since IsValidObject and Dispose use it.
			m_wpRefObject = new global::Autodesk.Revit.BRepBuilderSurfaceGeometryWeakRef();
			if (@object == null)
			{
				throw new ArgumentNullExceptionProxy(new FunctionIdProxy("APIBRepBuilderSurfaceGeometryProxy.cpp", 30, "BRepBuilderSurfaceGeometryProxy::BRepBuilderSurfaceGeometryProxy"), "object");
			}
			if (owned)
			{
				m_pOwnedObject = @object;
			}
			else
			{
				m_wpRefObject.assign(@object);
			}
			GC.KeepAlive(this);
		}

		internal virtual unsafe void ReleaseUnmanagedResources(bool disposing)
		{
			global::BRepBuilderSurfaceGeometry* pOwnedObject = m_pOwnedObject;
			if (pOwnedObject != null)
			{
				if (disposing)
				{
					global::Module1.DestroyBRepBuilderSurfaceGeometry(pOwnedObject, 1u);
				}
				else if (global::Module1.GetHospiceHolder() != null)
				{
					global::Module1.DiscardBRepBuilderSurfaceGeometry(global::Module1.GetHospice(global::Module1.GetHospiceHolder()), m_pOwnedObject);
				}
				else if (global::Module1.IsInPlaceDeletionAllowed())
				{
					global::Module1.DestroyBRepBuilderSurfaceGeometry(m_pOwnedObject, 1u);
				}
				// Cleared on every route, so a second release does nothing.
				m_pOwnedObject = null;
			}
		}
	}
}
