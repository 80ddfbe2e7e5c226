using System;
using System.Collections.Generic;
using Autodesk.Revit.Proxy.DB;

internal partial class Module1
{
	/// <summary>
	/// The C runtime's DllMain reason while a native DllMain call runs; none runs in a managed
	/// host, which reads as "no reason" (all bits set).
	/// </summary>
	internal static uint __scrt_native_dllmain_reason = uint.MaxValue;

	internal static __scrt_native_startup_state __scrt_current_native_startup_state;

	internal static bool hvv;

	internal static bool hwb;

	internal static bool hvt;

	internal static bool hvz;

	internal static int UnloadRegistered;

	internal static int ExitGuard;

	internal static CrtImplementationDetails.Progress StartupProgress;

	/// <summary>
	/// The array converters read a native std::vector: its first word is the begin pointer and its
	/// second the end pointer. Each element goes through its tagged element converter, in order,
	/// and the result is a new list.
	/// </summary>
	internal unsafe static void FromNativeDoubleArray(NativeDoubleListHandle* nativeObj, ref IList<double> managedObj, _api_proxytype_tag_arr tag)
	{
		List<double> list = new List<double>();
		long first = 0L;
		long last = ((long*)nativeObj)[1];
		std70.bmu* it = AssignFromHandleLoweredKd(nativeObj, (std70.bmu*)&first);
		for (; IteratorNotEqualBmu(it, (std70.bmu*)&last); AdvanceIteratorBy8Bmu(it))
		{
			double value = 0.0;
			FromNativeDouble(IteratorDereferenceDouble(it), ref value, default(_api_proxytype_tag_implicit));
			list.Add(value);
		}
		managedObj = list;
	}

	internal unsafe static void FromNativeUVArray(FlagBlock8* nativeObj, ref IList<UVProxy> managedObj, _api_proxytype_tag_arr tag)
	{
		List<UVProxy> list = new List<UVProxy>();
		long first = 0L;
		long last = ((long*)nativeObj)[1];
		std70.bmw* it = AssignFromHandleLoweredJu(nativeObj, (std70.bmw*)&first);
		for (; IteratorNotEqualBmw(it, (std70.bmw*)&last); AdvanceIteratorBy16(it))
		{
			double* uv = (double*)IteratorDereferenceUV(it);
			list.Add(new UVProxy(uv[0], uv[1]));
		}
		managedObj = list;
	}

	/// <summary>
	/// XYZ elements are three doubles, 24 bytes apart.
	/// </summary>
	internal unsafe static void FromNativeXyzArray(TimerBlock8* nativeObj, ref IList<XYZProxy> managedObj, _api_proxytype_tag_arr tag)
	{
		List<XYZProxy> list = new List<XYZProxy>();
		long first = 0L;
		long last = ((long*)nativeObj)[1];
		std70.abs* it = AssignFromLookup(nativeObj, (std70.abs*)&first);
		for (; NotEqualPointers(it, (std70.abs*)&last); Advance24(it))
		{
			double* xyz = (double*)Dereference(it);
			list.Add(new XYZProxy(xyz[0], xyz[1], xyz[2]));
		}
		managedObj = list;
	}

	/// <summary>
	/// Each element is itself an XYZ vector of 24 bytes (begin, end, end of capacity), so the walk
	/// steps 24 bytes; the 8-byte bmz iterator helpers do not fit a vector of vectors.
	/// </summary>
	internal unsafe static void FromNativeXyzListArray(XyzListVector* nativeObj, ref IList<IList<XYZProxy>> managedObj, _api_proxytype_tag_arr tag)
	{
		List<IList<XYZProxy>> list = new List<IList<XYZProxy>>();
		byte* last = ((byte**)nativeObj)[1];
		for (byte* element = *(byte**)nativeObj; element != last; element += 24)
		{
			IList<XYZProxy> points = null;
			FromNativeXyzArray((TimerBlock8*)element, ref points, tag);
			list.Add(points);
		}
		managedObj = list;
	}

	internal unsafe static void FromNativePolymeshFacetArray(NativePolymeshFacetListHandle* nativeObj, ref IList<PolymeshFacetProxy> managedObj, _api_proxytype_tag_arr tag)
	{
		List<PolymeshFacetProxy> list = new List<PolymeshFacetProxy>();
		long first = 0L;
		long last = ((long*)nativeObj)[1];
		std70.bmv* it = AssignFromHandleLoweredBgv(nativeObj, (std70.bmv*)&first);
		for (; IteratorNotEqualBmv(it, (std70.bmv*)&last); AdvanceIteratorBy12Bmv(it))
		{
			PolymeshFacetProxy facet = null;
			MarshalPolymeshFacetFromNative(IteratorDereferencePolymeshFacet(it), ref facet, default(_api_proxytype_tag_PolymeshFacet));
			list.Add(facet);
		}
		managedObj = list;
	}

	internal unsafe static void FromNativeMeshIssueArray(NativeMeshIssueListHandle* nativeObj, ref IList<MeshFromGeometryOperationIssueProxy> managedObj, _api_proxytype_tag_arr tag)
	{
		List<MeshFromGeometryOperationIssueProxy> list = new List<MeshFromGeometryOperationIssueProxy>();
		long first = 0L;
		long last = ((long*)nativeObj)[1];
		std70.bnc* it = AssignFromHandleLoweredBgk(nativeObj, (std70.bnc*)&first);
		for (; IteratorNotEqualBnc(it, (std70.bnc*)&last); AdvanceIteratorBy4(it))
		{
			MeshFromGeometryOperationIssueProxy issue = default(MeshFromGeometryOperationIssueProxy);
			MarshalMeshFromGeometryOperationIssue(IteratorDereferenceMeshIssue(it), ref issue, default(_api_proxytype_tag_enum));
			list.Add(issue);
		}
		managedObj = list;
	}

	/// <summary>
	/// Curve overlap points, facets and build issues are held in the vector by value, while their
	/// proxies own and free the object they get; so each element is copied into a block of its own
	/// (the sizes their proxies free) before it is handed over.
	/// </summary>
	internal unsafe static void FromNativeCurveOverlapPointArray(CurveOverlapPointVector* nativeObj, ref IList<CurveOverlapPointProxy> managedObj, _api_proxytype_tag_arr tag)
	{
		List<CurveOverlapPointProxy> list = new List<CurveOverlapPointProxy>();
		long first = 0L;
		long last = ((long*)nativeObj)[1];
		std70.bmq* it = AssignFromHandleLoweredBfm(nativeObj, (std70.bmq*)&first);
		for (; IteratorNotEqualBmq(it, (std70.bmq*)&last); AdvanceIteratorBy48Bmq(it))
		{
			CurveOverlapPoint* copy = (CurveOverlapPoint*)@new(48uL);
			Buffer.MemoryCopy(IteratorDereferenceCurveOverlapPoint(it), copy, 48L, 48L);
			CurveOverlapPointProxy point = null;
			MarshalCurveOverlapPointToNative(copy, ref point, default(_api_proxytype_tag_refclass));
			list.Add(point);
		}
		managedObj = list;
	}

	internal unsafe static void FromNativeTriOrQuadFacetArray(GeometryHandle2* nativeObj, ref IList<TriOrQuadFacetProxy> managedObj, _api_proxytype_tag_arr tag)
	{
		List<TriOrQuadFacetProxy> list = new List<TriOrQuadFacetProxy>();
		long first = 0L;
		long last = ((long*)nativeObj)[1];
		std70.bmt* it = AssignFromHandleLoweredBgc(nativeObj, (std70.bmt*)&first);
		for (; IteratorNotEqualBmt(it, (std70.bmt*)&last); AdvanceIteratorBy48(it))
		{
			TriOrQuadFacet* copy = (TriOrQuadFacet*)@new(48uL);
			Buffer.MemoryCopy(IteratorDereferenceTriOrQuadFacet(it), copy, 48L, 48L);
			TriOrQuadFacetProxy facet = null;
			MarshalTriOrQuadFacetToNative(copy, ref facet, default(_api_proxytype_tag_refclass));
			list.Add(facet);
		}
		managedObj = list;
	}

	internal unsafe static void FromNativeTessellatedBuildIssueArray(NativeTessellatedIssueListHandle* nativeObj, ref IList<TessellatedBuildIssueProxy> managedObj, _api_proxytype_tag_arr tag)
	{
		List<TessellatedBuildIssueProxy> list = new List<TessellatedBuildIssueProxy>();
		long first = 0L;
		long last = ((long*)nativeObj)[1];
		std70.bnb* it = AssignFromHandleLoweredBhd(nativeObj, (std70.bnb*)&first);
		for (; IteratorNotEqual(it, (std70.bnb*)&last); AdvanceIteratorBy12(it))
		{
			TessellatedBuildIssue* copy = (TessellatedBuildIssue*)@new(12uL);
			Buffer.MemoryCopy(IteratorDereferenceTessellatedBuildIssue(it), copy, 12L, 12L);
			TessellatedBuildIssueProxy issue = null;
			MarshalTessellatedBuildIssue(copy, ref issue, default(_api_proxytype_tag_refclass));
			list.Add(issue);
		}
		managedObj = list;
	}

	/// <summary>
	/// Owner arrays hold one owning holder per element; each object is taken out of its holder, so
	/// the holders are left empty.
	/// </summary>
	internal unsafe static void FromNativeSolidArray(NativeSolidListHandle* nativeObj, ref IList<SolidProxy> managedObj, _api_proxytype_tag_ownerarr tag)
	{
		List<SolidProxy> list = new List<SolidProxy>();
		long first = 0L;
		long last = ((long*)nativeObj)[1];
		std70.bmx* it = AssignFromHandleLoweredBig((big*)nativeObj, (std70.bmx*)&first);
		for (; IteratorNotEqualBmx(it, (std70.bmx*)&last); AdvanceIteratorBy8Bmx(it))
		{
			SolidProxy solid = null;
			MarshalSolidFromNative(IteratorDereferenceSolid(it), ref solid, default(_api_proxytype_tag_owner));
			list.Add(solid);
		}
		managedObj = list;
	}

	internal unsafe static void FromNativeEdgeEndPointArray(HookWord* nativeObj, ref IList<EdgeEndPointProxy> managedObj, _api_proxytype_tag_ownerarr tag)
	{
		List<EdgeEndPointProxy> list = new List<EdgeEndPointProxy>();
		long first = 0L;
		long last = ((long*)nativeObj)[1];
		std70.bmy* it = AssignFromHandleLowered((PositionBlock8*)nativeObj, (std70.bmy*)&first);
		for (; IteratorNotEqualBmy(it, (std70.bmy*)&last); AdvanceIteratorBy8(it))
		{
			EdgeEndPointProxy endPoint = null;
			MarshalEdgeEndPoint(IteratorDereferenceEdgeEndPoint(it), ref endPoint, default(_api_proxytype_tag_owner));
			list.Add(endPoint);
		}
		managedObj = list;
	}

	internal unsafe static void FromNativeGeometryObjectArray(NativeGeometryObjectOwnerListHandle* nativeObj, ref IList<GeometryObjectProxy> managedObj, _api_proxytype_tag_ownerarr tag)
	{
		List<GeometryObjectProxy> list = new List<GeometryObjectProxy>();
		long first = 0L;
		long last = ((long*)nativeObj)[1];
		std70.bna* it = AssignFromHandleLoweredEo((eo*)nativeObj, (std70.bna*)&first);
		for (; IteratorNotEqualBna(it, (std70.bna*)&last); AdvanceIteratorBy8Bna(it))
		{
			GeometryObjectProxy geometry = null;
			MarshalGeometryObject(IteratorDereferenceGeometryObject(it), ref geometry, default(_api_proxytype_tag_owner));
			list.Add(geometry);
		}
		managedObj = list;
	}

	internal unsafe static void FromNativeCurveLoopArray(NativeCurveLoopListHandle* nativeObj, ref IList<CurveLoopProxy> managedObj, _api_proxytype_tag_ownerarr tag)
	{
		List<CurveLoopProxy> list = new List<CurveLoopProxy>();
		long first = 0L;
		long last = ((long*)nativeObj)[1];
		std70.bms* it = AssignFromHandleLoweredBhf((NativeHandleSlotF*)nativeObj, (std70.bms*)&first);
		for (; IteratorNotEqualBms(it, (std70.bms*)&last); AdvanceIteratorBy8Bms(it))
		{
			CurveLoopProxy loop = null;
			FromNativeCurveLoop(IteratorDereferenceBfn(it), ref loop, default(_api_proxytype_tag_owner));
			list.Add(loop);
		}
		managedObj = list;
	}

	/// <summary>
	/// Walks a native std::map in key order. The map's first word is its head node, which also
	/// stands in for every missing child; a node keeps its left, parent and right links in its first
	/// three words and its key-value pair 32 bytes in (here the face pointer, then the alignment).
	/// The key goes through the face wrap and the value through the alignment enum converter.
	/// </summary>
	internal unsafe static void FromNativeFaceAlignmentMap(CoreInterop.FaceAlignmentMapHandle* nativeObj, ref IDictionary<FaceProxy, ExtrusionAnalyzerFaceAlignmentProxy> managedObj, _api_proxytype_tag_map tag)
	{
		Dictionary<FaceProxy, ExtrusionAnalyzerFaceAlignmentProxy> map = new Dictionary<FaceProxy, ExtrusionAnalyzerFaceAlignmentProxy>();
		long* head = *(long**)nativeObj;
		long node = head[0];
		while (node != (long)head)
		{
			byte* pair = (byte*)NodeValueOffset32((std.OpaqueBlock8_08*)&node);
			FaceProxy face = null;
			ExtrusionAnalyzerFaceAlignmentProxy alignment = default(ExtrusionAnalyzerFaceAlignmentProxy);
			FromNativeFace(*(GFace**)pair, ref face, default(_api_proxytype_tag_refclass));
			MarshalExtrusionAnalyzerFaceAlignmentFromNative((ExtrusionAnalyzerFaceAlignment.Enum*)(pair + 8), ref alignment, default(_api_proxytype_tag_enum));
			map.Add(face, alignment);
			node = (long)NextMapNode((long*)node, head);
		}
		managedObj = map;
	}

	/// <summary>
	/// The in-order successor of a map node: the leftmost node of its right subtree, or else the
	/// first ancestor it lies left of. Past the last node this is the head.
	/// </summary>
	private unsafe static long* NextMapNode(long* node, long* head)
	{
		long* next = (long*)node[2];
		if (next != head)
		{
			while ((long*)next[0] != head)
			{
				next = (long*)next[0];
			}
			return next;
		}
		next = (long*)node[1];
		while (next != head && node == (long*)next[2])
		{
			node = next;
			next = (long*)next[1];
		}
		return next;
	}

	/// <summary>
	/// The to-native array converters fill the native std::vector the caller passes in: storage
	/// for all elements is allocated on the native heap, begin, end and end of capacity are set,
	/// and each element is written by its tagged element converter, in order. An empty list leaves
	/// an empty vector with no storage.
	/// </summary>
	private unsafe static void* AllocateVectorStorage(void* vector, int count, ulong elementSize)
	{
		byte* storage = (count == 0) ? null : (byte*)@new((ulong)count * elementSize);
		long* words = (long*)vector;
		words[0] = (long)storage;
		words[1] = (long)(storage + (ulong)count * elementSize);
		words[2] = words[1];
		return storage;
	}

	internal unsafe static void ToNativeXyzArray(ref IList<XYZProxy> managedObj, TimerBlock8* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_arr tag)
	{
		int count = managedObj.Count;
		AllocateVectorStorage(nativeObj, count, 24uL);
		for (int i = 0; i < count; i++)
		{
			MarshalXyzToNativeTagged(managedObj[i], GetXyzAt(nativeObj, i), convParam, default(_api_proxytype_tag_xyz));
		}
	}

	internal unsafe static void ToNativeXyzListArray(ref IList<IList<XYZProxy>> managedObj, XyzListVector* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_arr tag)
	{
		int count = managedObj.Count;
		byte* lists = (byte*)AllocateVectorStorage(nativeObj, count, 24uL);
		for (int i = 0; i < count; i++)
		{
			IList<XYZProxy> points = managedObj[i];
			ToNativeXyzArray(ref points, (TimerBlock8*)(lists + 24L * i), convParam, tag);
		}
	}

	internal unsafe static void ToNativeDoubleArray(ref IList<double> managedObj, NativeDoubleListHandle* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_arr tag)
	{
		int count = managedObj.Count;
		double* values = (double*)AllocateVectorStorage(nativeObj, count, 8uL);
		for (int i = 0; i < count; i++)
		{
			double value = managedObj[i];
			ToNativeDouble(ref value, values + i, convParam, default(_api_proxytype_tag_implicit));
		}
	}

	internal unsafe static void ToNativeCurveArray(ref IList<CurveProxy> managedObj, NativeCurveListHandle* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_arr tag)
	{
		int count = managedObj.Count;
		GCurve** curves = (GCurve**)AllocateVectorStorage(nativeObj, count, 8uL);
		for (int i = 0; i < count; i++)
		{
			CurveProxy curve = managedObj[i];
			ToNativeCurve(ref curve, curves + i, convParam, default(_api_proxytype_tag_refclass));
		}
	}

	/// <summary>
	/// The owner-array-reference converters write references: the proxies keep their objects.
	/// </summary>
	internal unsafe static void ToNativePlaneArray(ref IList<PlaneProxy> managedObj, NativeHandleSlotS* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_ownerarrref tag)
	{
		int count = managedObj.Count;
		Plane** planes = (Plane**)AllocateVectorStorage(nativeObj, count, 8uL);
		for (int i = 0; i < count; i++)
		{
			PlaneProxy plane = managedObj[i];
			ToNativePlane(ref plane, planes + i, convParam, default(_api_proxytype_tag_refclass));
		}
	}

	internal unsafe static void ToNativeCurveLoopArray(ref IList<CurveLoopProxy> managedObj, NativeCurveLoopListRefHandle* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_ownerarrref tag)
	{
		int count = managedObj.Count;
		CurveLoop** loops = (CurveLoop**)AllocateVectorStorage(nativeObj, count, 8uL);
		for (int i = 0; i < count; i++)
		{
			CurveLoopProxy loop = managedObj[i];
			ToNativeCurveLoop(ref loop, loops + i, convParam, default(_api_proxytype_tag_refclass));
		}
	}

	internal unsafe static void ToNativeGeometryObjectArray(ref IList<GeometryObjectProxy> managedObj, OffsetBlock8* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_arr tag)
	{
		int count = managedObj.Count;
		GNode** nodes = (GNode**)AllocateVectorStorage(nativeObj, count, 8uL);
		for (int i = 0; i < count; i++)
		{
			GeometryObjectProxy geometry = managedObj[i];
			ToNativeGeometryObject(ref geometry, nodes + i, convParam, default(_api_proxytype_tag_refclass));
		}
	}

	internal unsafe static void ToNativeGeometryObjectArray(ref IList<GeometryObjectProxy> managedObj, NativeBuffer* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_arr tag)
	{
		ToNativeGeometryObjectArray(ref managedObj, (OffsetBlock8*)nativeObj, convParam, tag);
	}
}
