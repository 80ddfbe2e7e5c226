/*
 * Holds geometry values in two ways. Coordinate and index proxies copy their numbers into get-only
 * properties at construction and cannot change afterwards. The pointer wrappers keep one native
 * pointer exactly as given and return it unchanged from their getNativeObjectAs accessor. The
 * wrappers do not copy, check or free what the pointer reaches, so whoever made the native object
 * must keep it alive for as long as the wrapper is used.
 */
namespace Autodesk.Revit.Proxy.DB
{
	/// <summary>
	/// A point or vector, copied to and from the native 24-byte XYZ.
	/// </summary>
	internal class XYZProxy
	{
		/// <summary>
		/// The components are stored as given; NaN or infinite values are not rejected here.
		/// </summary>
		internal XYZProxy(double x, double y, double z)
		{
			X = x;
			Y = y;
			Z = z;
		}

		internal double X { get; }

		internal double Y { get; }

		internal double Z { get; }
	}

	/// <summary>
	/// A 2D parameter point, copied to and from the native 16-byte UV.
	/// </summary>
	internal class UVProxy
	{
		/// <summary>
		/// As with XYZProxy, the two parameters are stored unchecked and cannot be changed later.
		/// </summary>
		internal UVProxy(double u, double v)
		{
			U = u;
			V = v;
		}

		internal double U { get; }

		internal double V { get; }
	}

	/// <summary>
	/// An element id, held by value.
	/// </summary>
	internal class ElementIdProxy
	{
		/// <summary>
		/// Keeps the id value handed in; later changes to the caller's variable do not reach this
		/// proxy.
		/// </summary>
		internal ElementIdProxy(ElementId id)
		{
			Id = id;
		}

		internal ElementId Id { get; }
	}

	/// <summary>
	/// One facet of a polymesh: the indices of its three vertices.
	/// </summary>
	internal class PolymeshFacetProxy
	{
		/// <summary>
		/// The indices are not checked against any vertex count, so a negative or out-of-range
		/// index is kept as it is.
		/// </summary>
		internal PolymeshFacetProxy(int v1, int v2, int v3)
		{
			V1 = v1;
			V2 = v2;
			V3 = v3;
		}

		internal int V1 { get; }

		internal int V2 { get; }

		internal int V3 { get; }

		/// <summary>
		/// The proxy's properties are get-only, so a fresh instance replaces whatever managedObj
		/// held before rather than being filled in.
		/// </summary>
		internal static unsafe void FromNative(PolymeshFacet* nativeObj, ref PolymeshFacetProxy managedObj)
		{
			// Reads the facet as three consecutive ints in vertex order. For example, native ints
			// 4, 7, 9 give V1 = 4, V2 = 7, V3 = 9. A null nativeObj is dereferenced without a
			// check.
			int* indices = (int*)nativeObj;
			managedObj = new PolymeshFacetProxy(indices[0], indices[1], indices[2]);
		}

		/// <summary>
		/// Only forwards to FromNative, so both entry points produce the same result.
		/// </summary>
		internal static unsafe void MarshalFromNative(PolymeshFacet* nativeObj, ref PolymeshFacetProxy managedObj)
		{
			FromNative(nativeObj, ref managedObj);
		}

	}

	/// <summary>
	/// An element of an intersection-result array, held by the array's GC-handle slots.
	/// </summary>
	internal class IntersectionResultProxy
	{
	}

	/// <summary>
	/// Native set-comparison result; values cross from native as ints.
	/// </summary>
	internal enum SetComparisonResultProxy
	{
	}

	/// <summary>
	/// Native mesh-from-geometry issue; values cross from native as ints.
	/// </summary>
	internal enum MeshFromGeometryOperationIssueProxy
	{
	}

	internal class TransformProxy
	{
		/// <summary>
		/// Not owned: no finalizer or release code frees it, and it may be null.
		/// </summary>
		private unsafe Trf* m_pObject;

		internal unsafe TransformProxy(Trf* @object)
		{
			m_pObject = @object;
		}

		/// <summary>
		/// Returns the stored pointer unchanged, so it is only as valid as the native Trf it came
		/// from.
		/// </summary>
		internal unsafe Trf* getNativeObjectAsTrf()
		{
			return m_pObject;
		}
	}

	internal class Transform2DProxy
	{
		/// <summary>
		/// Like TransformProxy, it keeps a borrowed pointer and does no validation.
		/// </summary>
		private unsafe TrfUV* m_pObject;

		internal unsafe Transform2DProxy(TrfUV* @object)
		{
			m_pObject = @object;
		}

		internal unsafe TrfUV* getNativeObjectAsTrfUV()
		{
			return m_pObject;
		}
	}

	internal class FrameProxy
	{
		/// <summary>
		/// The same borrowed-pointer pattern applies to every wrapper below: the constructor stores
		/// the pointer and the getter returns it.
		/// </summary>
		private unsafe Frame* m_pObject;

		internal unsafe FrameProxy(Frame* @object)
		{
			m_pObject = @object;
		}

		internal unsafe Frame* getNativeObjectAsFrame()
		{
			return m_pObject;
		}
	}

	internal class BoundingBoxXYZProxy
	{
		/// <summary>
		/// The native type is BoundedSpace even though the proxy name refers to a bounding box; the
		/// accessor exposes it under that native name.
		/// </summary>
		private unsafe BoundedSpace* m_pObject;

		internal unsafe BoundingBoxXYZProxy(BoundedSpace* @object)
		{
			m_pObject = @object;
		}

		internal unsafe BoundedSpace* getNativeObjectAsBoundedSpace()
		{
			return m_pObject;
		}
	}

	internal class BoundingBoxUVProxy
	{
		/// <summary>
		/// The native type here is Envelope, which the accessor returns under that name.
		/// </summary>
		private unsafe Envelope* m_pObject;

		internal unsafe BoundingBoxUVProxy(Envelope* @object)
		{
			m_pObject = @object;
		}

		internal unsafe Envelope* getNativeObjectAsEnvelope()
		{
			return m_pObject;
		}
	}

	internal class OutlineProxy
	{
		private unsafe Outline* m_pObject;

		internal unsafe OutlineProxy(Outline* @object)
		{
			m_pObject = @object;
		}

		internal unsafe Outline* getNativeObjectAsOutline()
		{
			return m_pObject;
		}
	}

	internal class NurbsSurfaceDataProxy
	{
		private unsafe NurbsSurfaceData* m_pObject;

		internal unsafe NurbsSurfaceDataProxy(NurbsSurfaceData* @object)
		{
			m_pObject = @object;
		}

		internal unsafe NurbsSurfaceData* getNativeObjectAsNurbsSurfaceData()
		{
			return m_pObject;
		}
	}

	internal class BRepBuilderGeometryIdProxy
	{
		private unsafe BRepBuilderGeometryId* m_pObject;

		internal unsafe BRepBuilderGeometryIdProxy(BRepBuilderGeometryId* @object)
		{
			m_pObject = @object;
		}

		internal unsafe BRepBuilderGeometryId* getNativeObjectAsBRepBuilderGeometryId()
		{
			return m_pObject;
		}
	}

	internal class PatternPlacerProxy
	{
		private unsafe PatternPlacer* m_pObject;

		internal unsafe PatternPlacerProxy(PatternPlacer* @object)
		{
			m_pObject = @object;
		}

		internal unsafe PatternPlacer* getNativeObjectAsPatternPlacer()
		{
			return m_pObject;
		}
	}

	internal class SolidCurveIntersectionOptionsProxy
	{
		private unsafe SolidCurveIntersectionOptions* m_pObject;

		internal unsafe SolidCurveIntersectionOptionsProxy(SolidCurveIntersectionOptions* @object)
		{
			m_pObject = @object;
		}

		internal unsafe SolidCurveIntersectionOptions* getNativeObjectAsSolidCurveIntersectionOptions()
		{
			return m_pObject;
		}
	}

	internal class SolidGeometryOptionsProxy
	{
		private unsafe SolidGeometryOptions* m_pObject;

		internal unsafe SolidGeometryOptionsProxy(SolidGeometryOptions* @object)
		{
			m_pObject = @object;
		}

		internal unsafe SolidGeometryOptions* getNativeObjectAsSolidGeometryOptions()
		{
			return m_pObject;
		}
	}

	internal class SolidOrShellTessellationControlsProxy
	{
		private unsafe SolidOrShellTessellationControls* m_pObject;

		internal unsafe SolidOrShellTessellationControlsProxy(SolidOrShellTessellationControls* @object)
		{
			m_pObject = @object;
		}

		internal unsafe SolidOrShellTessellationControls* getNativeObjectAsSolidOrShellTessellationControls()
		{
			return m_pObject;
		}
	}
}

namespace Autodesk.Revit.Proxy.DB.PointClouds
{
	internal class PointCloudFilterProxy
	{
		/// <summary>
		/// This is the same borrowed-pointer wrapper, placed in the point-cloud namespace. Nothing
		/// releases the filter when the proxy is collected.
		/// </summary>
		private unsafe PointCloudFilter* m_pObject;

		internal unsafe PointCloudFilterProxy(PointCloudFilter* @object)
		{
			m_pObject = @object;
		}

		internal unsafe PointCloudFilter* getNativeObjectAsPointCloudFilter()
		{
			return m_pObject;
		}
	}
}
