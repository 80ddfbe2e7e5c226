/*
 * Maps a native geometry node to the proxy class for its node type. dynamicConstruct reads the
 * type once, then loops. A listed type returns a new proxy over the same pointer with the owned
 * flag passed through. None returns null. Any other type is replaced by its parent type and tried
 * again.
 */
namespace Autodesk.Revit.Proxy.DB
{
	internal partial class CoVisitorUtil
	{
		/// <summary>
		/// The proxy subtype for the node's type, owning the node or not as asked. A type with no
		/// proxy of its own takes its parent type's, as CreateGeometryProxy does; None gives null.
		/// </summary>
		internal static unsafe GeometryObjectProxy dynamicConstruct(GNode* pGNode, bool owned)
		{
			GNodeType type = Module1.getGNodeType(pGNode);
			// The loop only ends when a case returns, so it ends only if the parent chain of each
			// unlisted type reaches a listed type or None.
			while (true)
			{
				switch (type)
				{
					case GNodeType.None:
						return null;
					case GNodeType.Arc:
						return new ArcProxy((GArc*)pGNode, owned);
					case GNodeType.Edge:
						return new EdgeProxy((GEdge*)pGNode, owned);
					case GNodeType.Face:
						return new FaceProxy((GFace*)pGNode, owned);
					case GNodeType.PlanarFace:
						return new PlanarFaceProxy((GFace*)pGNode, owned);
					case GNodeType.ConicalFace:
						return new ConicalFaceProxy((GFace*)pGNode, owned);
					case GNodeType.CylindricalFace:
						return new CylindricalFaceProxy((GFace*)pGNode, owned);
					case GNodeType.HermiteFace:
						return new HermiteFaceProxy((GFace*)pGNode, owned);
					case GNodeType.RevolvedFace:
						return new RevolvedFaceProxy((GFace*)pGNode, owned);
					case GNodeType.RuledFace:
						return new RuledFaceProxy((GFace*)pGNode, owned);
					case GNodeType.Curve:
						return new CurveProxy((GCurve*)pGNode, owned);
					case GNodeType.BRep:
						// BRep and Geometry nodes both become SolidProxy, each through the
						// constructor for its own pointer type.
						return new SolidProxy((GBRep*)pGNode, owned);
					case GNodeType.Geometry:
						return new SolidProxy((Geometry*)pGNode, owned);
					case GNodeType.Instance:
						return new GeometryInstanceProxy((GInstance*)pGNode, owned);
					case GNodeType.Rep:
						return new GeometryElementProxy((GRep*)pGNode, owned);
					case GNodeType.Ellipse:
						return new EllipseProxy((GEllipse*)pGNode, owned);
					case GNodeType.HermiteSpline:
						return new HermiteSplineProxy((GHermiteSpline*)pGNode, owned);
					case GNodeType.Line:
						return new LineProxy((GLine*)pGNode, owned);
					case GNodeType.GNode:
						// A bare GNode gets the base proxy, which also ends any parent chain that
						// climbs this far.
						return new GeometryObjectProxy(pGNode, owned);
					case GNodeType.NurbSpline:
						return new NurbSplineProxy((GNurbSpline*)pGNode, owned);
					case GNodeType.Point:
						return new PointProxy((GPoint*)pGNode, owned);
					case GNodeType.PolyCurve:
						return new ProfileProxy((GPolyCurve*)pGNode, owned);
					case GNodeType.PolyLine:
						return new PolyLineProxy((GPolyLine*)pGNode, owned);
					case GNodeType.PolyMesh:
						return new MeshProxy((GPolyMesh*)pGNode, owned);
					case GNodeType.CylindricalHelix:
						return new CylindricalHelixProxy((GCylindricalHelix*)pGNode, owned);
					default:
						// Only the type being matched changes; the proxy still wraps the original
						// pointer, as an instance of an ancestor's proxy class.
						type = Module1.getParentGNodeType(type);
						break;
				}
			}
		}
	}
}
