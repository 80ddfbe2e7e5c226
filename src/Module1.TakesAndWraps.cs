using System;
using System.Runtime.InteropServices;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.PointClouds;
using Autodesk.Revit.Proxy.Exceptions;

internal partial class Module1
{
	/// <summary>
	/// The take routines move the pointer out of its holder into a proxy that owns it, so the
	/// holder reads as empty afterwards. An empty holder gives a null proxy and stays empty.
	/// </summary>
	internal unsafe static void TakeConicalSurface(ConeSurfHandle* nativeObj, ref ConicalSurfaceProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new ConicalSurfaceProxy(TransferConeSurf(nativeObj), true);
		}
	}

	internal unsafe static void TakeCylindricalSurface(CylSurfHandle* nativeObj, ref CylindricalSurfaceProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new CylindricalSurfaceProxy(TransferCylSurf(nativeObj), true);
		}
	}

	internal unsafe static void TakeHermiteSurface(HermiteSurfHandle* nativeObj, ref HermiteSurfaceProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new HermiteSurfaceProxy(TransferHermiteSurf(nativeObj), true);
		}
	}

	internal unsafe static void TakePlane(NativePlaneHandle* nativeObj, ref PlaneProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new PlaneProxy(TransferPlane(nativeObj), true);
		}
	}

	internal unsafe static void TakeSurface(NativeEmptyHandle* nativeObj, ref SurfaceProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			TakeSurface(ReleaseSurfacePointer(nativeObj), ref managedObj);
		}
	}

	/// <summary>
	/// A surface proxy only ever owns its surface (the surface classes are not referenceable), so a
	/// surface handed over by pointer becomes the proxy's. A null pointer gives a null proxy. No
	/// query tells a surface's subtype, so the proxy is the base SurfaceProxy.
	/// </summary>
	internal unsafe static void TakeSurface(Surface* nativeObj, ref SurfaceProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new SurfaceProxy(nativeObj, true);
		}
	}

	internal unsafe static void TakeCurveLoop(CurveLoopHandle* nativeObj, ref CurveLoopProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new CurveLoopProxy(TransferCurveLoop(nativeObj), true);
		}
	}

	internal unsafe static void TakeOutline(NativeOutlineHandle* nativeObj, ref OutlineProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new OutlineProxy(TakeOutlineHandle(nativeObj));
		}
	}

	internal unsafe static void TakePointCloudFilter(NativePointCloudFilterHandle* nativeObj, ref PointCloudFilterProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new PointCloudFilterProxy(TakePointCloudFilterHandle(nativeObj));
		}
	}

	internal unsafe static void TakeBoundingBoxXYZ(BoundedSpaceHandle* nativeObj, ref BoundingBoxXYZProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new BoundingBoxXYZProxy(TransferBoundedSpace(nativeObj));
		}
	}

	internal unsafe static void TakeBoundingBox(BoundedSpaceHandle* nativeObj, ref BoundingBoxXYZProxy managedObj)
	{
		TakeBoundingBoxXYZ(nativeObj, ref managedObj);
	}

	/// <summary>
	/// Takes the mesh out of its holder into an owning proxy; unlike the wrap of a mesh pointer it
	/// does not mark the proxy read-only.
	/// </summary>
	internal unsafe static void TakeMesh(NativeMeshHandle* nativeObj, ref MeshProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new MeshProxy(TransferPolyMesh(nativeObj), true);
		}
	}

	/// <summary>
	/// Solids held as Geometry: the take overload that the GeometryHandle marshallers call.
	/// </summary>
	internal unsafe static void TakeSolid(GeometryHandle* nativeObj, ref SolidProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new SolidProxy(TransferGeometry(nativeObj), true);
		}
	}

	/// <summary>
	/// Solids held as GBRep. TakeSolid(GBRepHandle*) makes the empty-holder check and hands a
	/// non-empty holder here.
	/// </summary>
	internal unsafe static void TakeNonEmptySolid(GBRepHandle* nativeObj, ref SolidProxy managedObj)
	{
		managedObj = new SolidProxy(TransferGBRep(nativeObj), true);
	}

	internal unsafe static void TakeSolidFromGBRep(GBRepHandle* nativeObj, ref SolidProxy managedObj)
	{
		TakeSolid(nativeObj, ref managedObj);
	}

	internal unsafe static void TakeNonEmptyBRepBuilderEdgeGeometry(EdgeGeomHandle* nativeObj, ref BRepBuilderEdgeGeometryProxy managedObj)
	{
		managedObj = new BRepBuilderEdgeGeometryProxy(TransferBRepBuilderEdgeGeometry(nativeObj), true);
	}

	internal unsafe static void TakeNonEmptyBRepBuilderSurfaceGeometry(BRepSurfGeomHandle* nativeObj, ref BRepBuilderSurfaceGeometryProxy managedObj)
	{
		managedObj = new BRepBuilderSurfaceGeometryProxy(TransferBRepBuilderSurfaceGeometry(nativeObj), true);
	}

	internal unsafe static void TakeNonEmptyExternallyTaggedBRep(JumpCell* nativeObj, ref ExternallyTaggedBRepProxy managedObj)
	{
		managedObj = new ExternallyTaggedBRepProxy(TransferExternallyTaggedSolid(nativeObj), true);
	}

	/// <summary>
	/// Takes the curve out of its holder and wraps it by its node type, owned. An empty holder gives
	/// null.
	/// </summary>
	internal unsafe static void TakeCurve(NativeReference* nativeObj, ref CurveProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			managedObj = (CurveProxy)CoVisitorUtil.dynamicConstruct((GNode*)ReleaseGCurve(nativeObj), true);
		}
	}

	internal unsafe static void TakeCurveUV(DeltaWord* nativeObj, ref CurveUVProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new CurveUVProxy(ReleaseSurfParamSpaceCurve(nativeObj), true);
		}
	}

	/// <summary>
	/// Geometry reached by a plain node pointer stays with the native side: the proxy borrows it,
	/// built by the node's type. A null pointer gives a null proxy. The callers mark the result
	/// read-only.
	/// </summary>
	internal unsafe static void WrapNativeGeometryObject(GNode* nativeObj, ref GeometryObjectProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = CoVisitorUtil.CreateGeometryObject(nativeObj);
		}
	}

	internal unsafe static void NativeToManagedGNode(GNode* nativeObj, ref GeometryObjectProxy managedObj)
	{
		WrapNativeGeometryObject(nativeObj, ref managedObj);
	}

	/// <summary>
	/// A borrowed face, built by the face's node type through the face creator.
	/// </summary>
	internal unsafe static void WrapNativeFace(GFace* nativeObj, ref FaceProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = (FaceProxy)Face_GFace_CustomCreator(nativeObj, false);
		}
	}

	internal unsafe static void ConvertFace(GFace* nativeObj, ref FaceProxy managedObj)
	{
		WrapNativeFace(nativeObj, ref managedObj);
	}

	internal unsafe static void TakeFace(GFace* nativeObj, ref FaceProxy managedObj)
	{
		WrapNativeFace(nativeObj, ref managedObj);
	}

	internal unsafe static void WrapNativeEdge(GEdge* nativeObj, ref EdgeProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = (EdgeProxy)EdgeProxy_GEdge_Creator(nativeObj, false);
		}
	}

	internal unsafe static void ConvertEdge(GEdge* nativeObj, ref EdgeProxy managedObj)
	{
		WrapNativeEdge(nativeObj, ref managedObj);
	}

	internal unsafe static void TakeEdge(GEdge* nativeObj, ref EdgeProxy managedObj)
	{
		WrapNativeEdge(nativeObj, ref managedObj);
	}

	internal unsafe static void WrapNativeMesh(GPolyMesh* nativeObj, ref MeshProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = (MeshProxy)MeshProxy_GPolyMesh_Creator(nativeObj, false);
		}
	}

	internal unsafe static void ConvertMesh(GPolyMesh* nativeObj, ref MeshProxy managedObj)
	{
		WrapNativeMesh(nativeObj, ref managedObj);
	}

	internal unsafe static void TakeMesh(GPolyMesh* nativeObj, ref MeshProxy managedObj)
	{
		WrapNativeMesh(nativeObj, ref managedObj);
	}

	/// <summary>
	/// The proxies below only ever own their native object (they keep no weak link to borrow
	/// through; their one-argument constructor is the owning one), so an object handed over by
	/// pointer becomes the proxy's, which frees it. A null pointer gives a null proxy. The array
	/// converters copy each element before handing it here, because a vector's elements cannot be
	/// freed one by one.
	/// </summary>
	internal unsafe static void TakeCurveOverlapPoint(CurveOverlapPoint* nativeObj, ref CurveOverlapPointProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new CurveOverlapPointProxy(nativeObj);
		}
	}

	internal unsafe static void ConvertCurveOverlapPoint(CurveOverlapPoint* nativeObj, ref CurveOverlapPointProxy managedObj)
	{
		TakeCurveOverlapPoint(nativeObj, ref managedObj);
	}

	internal unsafe static void TakeTriOrQuadFacet(TriOrQuadFacet* nativeObj, ref TriOrQuadFacetProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new TriOrQuadFacetProxy(nativeObj);
		}
	}

	internal unsafe static void ConvertTriOrQuadFacet(TriOrQuadFacet* nativeObj, ref TriOrQuadFacetProxy managedObj)
	{
		TakeTriOrQuadFacet(nativeObj, ref managedObj);
	}

	internal unsafe static void WrapOwnedTessellatedBuildIssue(TessellatedBuildIssue* nativeObj, ref TessellatedBuildIssueProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new TessellatedBuildIssueProxy(nativeObj);
		}
	}

	internal unsafe static void TakeCurveExtents(CurveExtents* nativeObj, ref CurveExtentsProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new CurveExtentsProxy(nativeObj);
		}
	}

	internal unsafe static void WrapNativeCurveExtents(CurveExtents* nativeObj, ref CurveExtentsProxy managedObj)
	{
		TakeCurveExtents(nativeObj, ref managedObj);
	}

	internal unsafe static void TakeSolidCurveIntersectionEnumerator(SolidCurveIntersectionEnumerator* nativeObj, ref SolidCurveIntersectionEnumeratorProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new SolidCurveIntersectionEnumeratorProxy(nativeObj);
		}
	}

	internal unsafe static void WrapNativeSolidCurveIntersectionEnumerator(SolidCurveIntersectionEnumerator* nativeObj, ref SolidCurveIntersectionEnumeratorProxy managedObj)
	{
		TakeSolidCurveIntersectionEnumerator(nativeObj, ref managedObj);
	}

	internal unsafe static void WrapNativeCurveIntersectResult(CurveIntersectResult* nativeObj, ref CurveIntersectResultProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new CurveIntersectResultProxy(nativeObj);
		}
	}

	internal unsafe static void WrapNativeCurveLoopIterator(CurveLoopCIter* nativeObj, ref CurveLoopIteratorProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new CurveLoopIteratorProxy(nativeObj);
		}
	}

	internal unsafe static void WrapNativeExternalGeometryId(ExternalGeometryId* nativeObj, ref ExternalGeometryIdProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new ExternalGeometryIdProxy(nativeObj);
		}
	}

	/// <summary>
	/// Value proxies hold the native pointer they are given and free nothing.
	/// </summary>
	internal unsafe static void WrapNativeFrame(Frame* nativeObj, ref FrameProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new FrameProxy(nativeObj);
		}
	}

	internal unsafe static void WrapNativeBRepBuilderGeometryId(BRepBuilderGeometryId* nativeObj, ref BRepBuilderGeometryIdProxy managedObj)
	{
		if (nativeObj == null)
		{
			managedObj = null;
		}
		else
		{
			managedObj = new BRepBuilderGeometryIdProxy(nativeObj);
		}
	}

	internal unsafe static IntersectionResultProxy WrapIntersectionResult(NativeIntersectionResult* h)
	{
		return ReadIntersectionResultHandle(h);
	}

	/// <summary>
	/// The visitor's first word is the GC-handle slot of the geometry element it fills, the slot
	/// the GeometryElement handle helpers manage. The slot is pointed at the new element; an empty
	/// slot gets its handle first.
	/// </summary>
	internal unsafe static void SetVisitorGeometryElement(CoVisitorProxy* h, GeometryElementProxy result)
	{
		if (*(long*)h == 0L)
		{
			InitGeometryElementHandle((APIUnmanagedBoxes.UnmanagedGeometryElementBox*)h, result);
		}
		else
		{
			GCHandle gcHandle = (GCHandle)new IntPtr(*(long*)h);
			gcHandle.Target = result;
		}
	}

	/// <summary>
	/// Values are copied field by field: an XYZ is three doubles, a UV two, in that order.
	/// </summary>
	internal unsafe static void ConvertXYZToNative(XYZProxy managedObj, XYZUtils.XYZ* nativeObj, ManagedProxyToNativeParameter convParam)
	{
		double* xyz = (double*)nativeObj;
		xyz[0] = managedObj.X;
		xyz[1] = managedObj.Y;
		xyz[2] = managedObj.Z;
	}

	internal unsafe static void ConvertUVToNative(UVProxy managedObj, UVUtils.UV* nativeObj, ManagedProxyToNativeParameter convParam)
	{
		double* uv = (double*)nativeObj;
		uv[0] = managedObj.U;
		uv[1] = managedObj.V;
	}

	internal unsafe static void MarshalUVToNative(UVProxy managedObj, UVUtils.UV* nativeObj, ManagedProxyToNativeParameter convParam)
	{
		ConvertUVToNative(managedObj, nativeObj, convParam);
	}

	internal unsafe static void MarshalElementIdToNative(ElementIdProxy managedObj, ElementId* nativeObj, ManagedProxyToNativeParameter convParam)
	{
		*nativeObj = managedObj.Id;
	}

	/// <summary>
	/// Same null handling as the other managed-to-native converters: no convParam leaves the slot
	/// unwritten, the null-allowing option writes null, and any other option throws.
	/// </summary>
	internal unsafe static void MarshalPlaneToNative(PlaneProxy managedObj, Plane** nativeObj, ManagedProxyToNativeParameter convParam)
	{
		if (managedObj == null)
		{
			if (convParam == null)
			{
				return;
			}

			if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
			{
				*nativeObj = null;
				return;
			}

			throw new ArgumentNullExceptionProxy(new FunctionIdProxy("APIPlaneProxyTypeConverter.h", 79, "APIPlaneProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
		}

		*nativeObj = (Plane*)managedObj.getNativeObjectAsSurface();
	}

	internal unsafe static void MarshalExternallyTaggedObjectToNative(ExternallyTaggedNonBRepProxy managedObj, ExternallyTaggedGeometryObject** nativeObj, ManagedProxyToNativeParameter convParam)
	{
		if (managedObj == null)
		{
			if (convParam == null)
			{
				return;
			}

			if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
			{
				*nativeObj = null;
				return;
			}

			throw new ArgumentNullExceptionProxy(new FunctionIdProxy("APIExternallyTaggedGeometryObjectProxyTypeConverter.h", 79, "APIExternallyTaggedGeometryObjectProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
		}

		*nativeObj = (ExternallyTaggedGeometryObject*)managedObj.getNativeObjectAsExternallyTaggedGeometryBase();
	}

	internal unsafe static void MarshalAugmentationObjectToNative(AugmentationGeometryObjectProxy managedObj, AugmentationGeometryObject** nativeObj, ManagedProxyToNativeParameter convParam)
	{
		if (managedObj == null)
		{
			if (convParam == null)
			{
				return;
			}

			if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
			{
				*nativeObj = null;
				return;
			}

			throw new ArgumentNullExceptionProxy(new FunctionIdProxy("APIAugmentationGeometryObjectProxyTypeConverter.h", 79, "APIAugmentationGeometryObjectProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
		}

		*nativeObj = (AugmentationGeometryObject*)managedObj.getNativeObjectAsExternallyTaggedGeometryBase();
	}

	internal unsafe static void MarshalBRepBuilderToNative(BRepBuilderProxy managedObj, BRepBuilder** nativeObj, ManagedProxyToNativeParameter convParam)
	{
		if (managedObj == null)
		{
			if (convParam == null)
			{
				return;
			}

			if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
			{
				*nativeObj = null;
				return;
			}

			throw new ArgumentNullExceptionProxy(new FunctionIdProxy("APIBRepBuilderProxyTypeConverter.h", 79, "APIBRepBuilderProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
		}

		*nativeObj = (BRepBuilder*)managedObj.getNativeObjectAsShapeBuilder();
	}

	/// <summary>
	/// The text is assigned to the native string the caller passes in. A null string follows the
	/// null handling above; where null is allowed the native string is made empty.
	/// </summary>
	internal unsafe static void MarshalStringToNative(string managedObj, AString* nativeObj, ManagedProxyToNativeParameter convParam)
	{
		if (managedObj == null)
		{
			if (convParam == null)
			{
				return;
			}

			if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
			{
				AssignString((ATL.CStringT*)nativeObj, string.Empty);
				return;
			}

			throw new ArgumentNullExceptionProxy(new FunctionIdProxy("APIAStringTypeConverter.h", 79, "APIAStringTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
		}

		AssignString((ATL.CStringT*)nativeObj, managedObj);
	}

	/// <summary>
	/// Teardown: second names of the native destructors and class frees.
	/// </summary>
	internal unsafe static void DisposeCurveLoop(CurveLoop* h)
	{
		DestructCurveLoop(h);
	}

	internal unsafe static void DisposePlane(Plane* h)
	{
		DestructPlane(h);
	}

	internal unsafe static void DeleteCurveLoop(void* p)
	{
		FreeCurveLoop((CurveLoop*)p);
	}

	internal unsafe static void DeletePlane(void* p)
	{
		FreePlane((Plane*)p);
	}

	/// <summary>
	/// The class free of ExternallyTaggedSolid, the unsized route of its deleting destructor.
	/// </summary>
	internal unsafe static void FreeRawMemory(ExternallyTaggedSolid* p)
	{
		FreeExternallyTaggedSolid(p);
	}

	internal unsafe static void FreeSizedMemory(void* p, ulong size)
	{
		delete(p, size);
	}

	internal unsafe static void DeleteNative(void* p, ulong size)
	{
		delete(p, size);
	}

	internal unsafe static void CopyMemoryChecked(void* dst, ulong dstSize, void* src, ulong count)
	{
		memcpy_s(dst, dstSize, src, count);
	}
}
