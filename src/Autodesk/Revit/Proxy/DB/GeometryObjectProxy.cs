/*
 * Proxies over native geometry nodes, all built on APIObjectProxy, which stores one pointer and
 * deletes it on release only while the owned flag is set. Each subclass constructor casts its
 * typed pointer to the base type and passes ownership through. Each typed getter casts that stored
 * pointer back and does not check the node's real type, so a getter is correct only on the proxy
 * class dispatch chose for the node. Const and write getters return the same address. An object
 * can also hold its parent element and hand out a reference that leads back to it.
 */
namespace Autodesk.Revit.Proxy.DB
{
	/// <summary>
	/// Proxy over a native geometry node. An owned node is deleted when the proxy is released; a
	/// borrowed one stays with the host.
	/// </summary>
	internal class GeometryObjectProxy : APIObjectProxy
	{
		/// <summary>
		/// A strong reference, so the parent element stays reachable for the GC while this object
		/// is.
		/// </summary>
		private GeometryElementProxy m_parent;

		internal unsafe GeometryObjectProxy(GNode* @object, bool owned) : base((APIObject*)@object, owned)
		{
		}

		/// <summary>
		/// Delegates to the base one-argument constructor, which passes false, so the node is
		/// borrowed.
		/// </summary>
		internal unsafe GeometryObjectProxy(GNode* @object) : base((APIObject*)@object)
		{
		}

		/// <summary>
		/// Keeps the element that holds this object alive as long as this object is.
		/// </summary>
		internal void setBackwardReference(GeometryElementProxy parent)
		{
			m_parent = parent;
		}

		/// <summary>
		/// A reference that leads the API user back to this geometry object.
		/// </summary>
		internal unsafe ReferenceProxy getReferenceForAPIUser()
		{
			// The reference wraps a null pick and is tied to this proxy only through
			// m_geometryObject, which keeps this proxy reachable while the reference is.
			ReferenceProxy reference = new ReferenceProxy((Pick*)null);
			reference.m_geometryObject = this;
			return reference;
		}

		internal unsafe GNode* getNativeObjectAsGNode()
		{
			return (GNode*)getAPIObject();
		}

		internal unsafe GNode* getNativeObjectAsConstGNode()
		{
			// Returns the same address as the write getter above; the split only marks intent.
			return (GNode*)getAPIObject();
		}
	}

	internal class CurveProxy : GeometryObjectProxy
	{
		internal unsafe CurveProxy(GCurve* @object, bool owned) : base((GNode*)@object, owned)
		{
		}

		internal unsafe CurveProxy(GCurve* @object) : base((GNode*)@object)
		{
		}

		internal unsafe GCurve* getGCurve()
		{
			// Reads through the const node getter, so curve subclasses that build on getGCurve
			// share its unchecked cast.
			return (GCurve*)getNativeObjectAsConstGNode();
		}

		internal unsafe GCurve* getNativeObjectAsConstGCurve()
		{
			return getGCurve();
		}
	}

	internal class FaceProxy : GeometryObjectProxy
	{
		internal unsafe FaceProxy(GFace* @object, bool owned) : base((GNode*)@object, owned)
		{
		}

		internal unsafe FaceProxy(GFace* @object) : base((GNode*)@object)
		{
		}

		internal unsafe GFace* getNativeObjectAsConstGFace()
		{
			return (GFace*)getNativeObjectAsConstGNode();
		}

		/// <summary>
		/// The cone surface the face lies on, or null when its surface is no cone.
		/// </summary>
		private protected unsafe ConeSurf* getCone()
		{
			// Private protected, so only face subclasses in this assembly can ask for the cone.
			return Module1.GetFaceCone(getNativeObjectAsConstGFace());
		}
	}

	internal class MeshProxy : GeometryObjectProxy
	{
		internal unsafe MeshProxy(GPolyMesh* @object, bool owned) : base((GNode*)@object, owned)
		{
		}
	}

	internal class ArcProxy : CurveProxy
	{
		internal unsafe ArcProxy(GArc* @object, bool owned) : base((GCurve*)@object, owned)
		{
		}
	}

	internal class CylindricalHelixProxy : CurveProxy
	{
		internal unsafe CylindricalHelixProxy(GCylindricalHelix* @object, bool owned) : base((GCurve*)@object, owned)
		{
		}
	}

	internal class HermiteSplineProxy : CurveProxy
	{
		internal unsafe HermiteSplineProxy(GHermiteSpline* @object, bool owned) : base((GCurve*)@object, owned)
		{
		}
	}

	internal class NurbSplineProxy : CurveProxy
	{
		internal unsafe NurbSplineProxy(GNurbSpline* @object, bool owned) : base((GCurve*)@object, owned)
		{
		}
	}

	internal class PolyLineProxy : CurveProxy
	{
		internal unsafe PolyLineProxy(GPolyLine* @object, bool owned) : base((GCurve*)@object, owned)
		{
		}
	}

	internal partial class EdgeProxy
	{
		private protected unsafe GEdge* getGEdge()
		{
			return (GEdge*)getNativeObjectAsConstGNode();
		}

		internal unsafe GEdge* getNativeObjectAsConstGEdge()
		{
			return getGEdge();
		}
	}

	internal partial class EllipseProxy
	{
		private protected unsafe GEllipse* getGEllipse()
		{
			// A bare cast of the stored node; the result is an ellipse only when dispatch made
			// this proxy for an ellipse node.
			return (GEllipse*)getGCurve();
		}
	}

	internal partial class LineProxy
	{
		private protected unsafe GLine* getGLine()
		{
			return (GLine*)getGCurve();
		}

		private protected unsafe GLine* getGLineForWrite()
		{
			// Same address as getGLine, reached through the non-const node getter.
			return (GLine*)getNativeObjectAsGNode();
		}
	}

	internal partial class PointProxy
	{
		internal unsafe GPoint* getNativeObjectAsGPoint()
		{
			return (GPoint*)getNativeObjectAsGNode();
		}
	}

	internal partial class SolidProxy
	{
		internal unsafe GBRep* getNativeObjectAsConstGBRep()
		{
			return (GBRep*)getNativeObjectAsConstGNode();
		}

		internal unsafe Geometry* getNativeObjectAsConstGeometry()
		{
			// Dispatch makes a SolidProxy for both BRep and Geometry nodes, so which of these
			// views is valid depends on the node's type.
			return (Geometry*)getNativeObjectAsConstGNode();
		}

		internal unsafe Geometry* getNativeObjectAsGeometry()
		{
			return (Geometry*)getNativeObjectAsGNode();
		}
	}
}
