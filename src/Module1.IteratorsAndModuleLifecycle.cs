/*
 * Moves data between native geometry containers and managed proxies, and supplies the small
 * pointer and iterator helpers that this needs, plus module startup and teardown hooks. Each
 * Marshal method turns a native object or handle into a proxy, mostly by passing it to a Take or
 * Wrap helper; the two owner-tagged overloads first map a zero handle to a null proxy. Iterator
 * helpers treat each iterator as one 64-bit position: equality compares that value, advance adds
 * the element stride in bytes, dereference reinterprets it as an element pointer, and Assign or
 * Copy load it from a container handle, with or without Unfancy. Release, deallocate, move and
 * memory-copy helpers handle ownership of native blocks, and the closing methods throw module-load
 * exceptions, register uninitializers and read or reset startup state fields shared with the rest
 * of Module1.
 */
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.PointClouds;
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

unsafe internal partial class Module1
{
	/// <summary>
	/// Refclass-tagged marshal with no null check of its own: the handle goes straight to
	/// TakePointCloudFilter, which fills managedObj. The tag argument is never read and only
	/// selects this overload; the other refclass marshals below follow the same pattern.
	/// </summary>
	internal unsafe static void MarshalPointCloudFilter(NativePointCloudFilterHandle* nativeObj, ref PointCloudFilterProxy managedObj, _api_proxytype_tag_refclass tag)
	{
		TakePointCloudFilter(nativeObj, ref managedObj);
	}

	internal unsafe static void MarshalOutline(NativeOutlineHandle* nativeObj, ref OutlineProxy managedObj, _api_proxytype_tag_refclass tag)
	{
		TakeOutline(nativeObj, ref managedObj);
	}

	internal unsafe static void MarshalSolidCurveIntersection(NativeSolidCurveIntersectionHandle* nativeObj, ref SolidCurveIntersectionProxy managedObj, _api_proxytype_tag_refclass tag)
	{
		TakeSolidCurveIntersection(nativeObj, ref managedObj);
	}

	internal unsafe static void MarshalSolid(GeometryHandle* nativeObj, ref SolidProxy managedObj, _api_proxytype_tag_refclass tag)
	{
		TakeSolid(nativeObj, ref managedObj);
	}

	internal unsafe static void MarshalTriangulatedSolidOrShell(NativeTriangulatedSolidHandle* nativeObj, ref TriangulatedSolidOrShellProxy managedObj, _api_proxytype_tag_refclass tag)
	{
		TakeTriangulatedSolidOrShell(nativeObj, ref managedObj);
	}

	/// <summary>
	/// Owner-tagged marshal: the handle's first eight bytes hold its native pointer, and zero means
	/// there is nothing to wrap, so managedObj becomes null instead of a proxy over an empty
	/// handle. MarshalEdgeEndPointRef further down passes the same kind of handle to
	/// TakeEdgeEndPoint with no such check.
	/// </summary>
	internal unsafe static void MarshalEdgeEndPoint(EdgeEndPointHandle* nativeObj, ref EdgeEndPointProxy managedObj, _api_proxytype_tag_owner tag)
	{
		if (*(long*)nativeObj == 0)
		{
			managedObj = null;
		}
		else
		{
			TakeEdgeEndPoint(nativeObj, ref managedObj);
		}
	}

	internal unsafe static void MarshalBoundingBoxXYZ(BoundedSpaceHandle* nativeObj, ref BoundingBoxXYZProxy managedObj, _api_proxytype_tag_refclass tag)
	{
		TakeBoundingBoxXYZ(nativeObj, ref managedObj);
	}

	/// <summary>
	/// Identity helper that returns its argument unchanged; PassThroughGNodePointers,
	/// PassThroughDoublePointers and the other PassThrough methods do the same for their types.
	/// </summary>
	internal unsafe static TimerBlock8* PassThroughPointer(TimerBlock8* t)
	{
		return t;
	}

	internal unsafe static void MarshalGeometryObject(GNodeHandle* nativeObj, ref GeometryObjectProxy managedObj, _api_proxytype_tag_owner tag)
	{
		// Same null rule as for edge end points: a zero native pointer yields a null managed
		// object; otherwise the node is taken out of the holder into an owning proxy.
		if (*(long*)nativeObj == 0)
		{
			managedObj = null;
		}
		else
		{
			managedObj = CoVisitorUtil.dynamicConstruct(TransferGNode(nativeObj), true);
		}
	}

	/// <summary>
	/// Unlike its neighbours, this takes a raw TessellatedBuildIssue pointer instead of a handle
	/// and hands it to WrapOwnedTessellatedBuildIssue.
	/// </summary>
	internal unsafe static void MarshalTessellatedBuildIssue(TessellatedBuildIssue* nativeObj, ref TessellatedBuildIssueProxy managedObj, _api_proxytype_tag_refclass tag)
	{
		WrapOwnedTessellatedBuildIssue(nativeObj, ref managedObj);
	}

	internal unsafe static void MarshalMesh(NativeMeshHandle* nativeObj, ref MeshProxy managedObj, _api_proxytype_tag_refclass tag)
	{
		TakeMesh(nativeObj, ref managedObj);
	}

	/// <summary>
	/// Reads the native value as a 32-bit int and casts it to the proxy enum, so both enums must
	/// use the same numeric values. A value with no named member still converts without an
	/// exception and becomes an unnamed enum value.
	/// </summary>
	internal unsafe static void MarshalMeshFromGeometryOperationIssue(MeshFromGeometryOperationIssue.Enum* nativeObj, ref MeshFromGeometryOperationIssueProxy managedObj, _api_proxytype_tag_enum tag)
	{
		managedObj = (MeshFromGeometryOperationIssueProxy)(*(int*)nativeObj);
	}

	internal unsafe static void MarshalMeshFromGeometryOperationResult(NativeMeshResultHandle* nativeObj, ref MeshFromGeometryOperationResultProxy managedObj, _api_proxytype_tag_refclass tag)
	{
		TakeMeshFromGeometryOperationResult(nativeObj, ref managedObj);
	}

	internal unsafe static void MarshalTessellatedShapeBuilderResult(NativeTessellatedResultHandle* nativeObj, ref TessellatedShapeBuilderResultProxy managedObj, _api_proxytype_tag_refclass tag)
	{
		TakeTessellatedShapeBuilderResult(nativeObj, ref managedObj);
	}

	/// <summary>
	/// Exchanges the two GNode** values in place through a temporary. If both arguments point to
	/// the same slot, the value is left as it was.
	/// </summary>
	internal unsafe static void SwapGNodePointers(GNode*** _Left, GNode*** _Right)
	{
		GNode** gNodePtr = *_Left;
		*_Left = *_Right;
		*_Right = gNodePtr;
	}

	internal unsafe static void SwapDoublePointers(double** _Left, double** _Right)
	{
		double* d = *_Left;
		*_Left = *_Right;
		*_Right = d;
	}

	/// <summary>
	/// Negates TreeIteratorsEqual. U1 marshals the bool as a single byte for native callers, and
	/// every bool-returning helper here uses it.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsDifferentNode(CoreInterop.bno* _Left, CoreInterop.bnp* _Right)
	{
		return !TreeIteratorsEqual(_Left, _Right);
	}

	/// <summary>
	/// Compares only the first eight bytes, the raw position, so two iterators are equal exactly
	/// when they point at the same address.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqual(std70.bnb* _Left, std70.bnb* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	/// <summary>
	/// Adds the 12-byte element stride in place and returns the same iterator so calls can be
	/// chained. For example, a position of 1000 becomes 1012, and two steps reach 1024.
	/// </summary>
	internal unsafe static std70.bnb* AdvanceIteratorBy12(std70.bnb* _It)
	{
		*(long*)_It += 12;
		return _It;
	}

	/// <summary>
	/// Reinterprets the position as an element pointer with no end or bounds check, so callers must
	/// test against the end iterator with IteratorNotEqual first.
	/// </summary>
	internal unsafe static TessellatedBuildIssue* IteratorDereferenceTessellatedBuildIssue(std70.bnb* _It)
	{
		return *(TessellatedBuildIssue**)_It;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqualBmy(std70.bmy* _Left, std70.bmy* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	/// <summary>
	/// Eight-byte stride, one pointer-sized element per step: position 2000 becomes 2008.
	/// </summary>
	internal unsafe static std70.bmy* AdvanceIteratorBy8(std70.bmy* _It)
	{
		*(long*)_It += 8;
		return _It;
	}

	internal unsafe static EdgeEndPointHandle* IteratorDereferenceEdgeEndPoint(std70.bmy* _It)
	{
		return *(EdgeEndPointHandle**)_It;
	}

	/// <summary>
	/// The handle's raw value passes through Unfancy before becoming the iterator position;
	/// Copy...HandleToIterator stores the raw value unchanged.
	/// </summary>
	internal unsafe static std70.bmy* AssignFromHandleLowered(PositionBlock8* handle, std70.bmy* iterator)
	{
		*(long*)iterator = Unfancy(*(long*)handle);
		return iterator;
	}

	/// <summary>
	/// Gives the same position as AssignFromHandleLowered only when Unfancy leaves the value
	/// unchanged.
	/// </summary>
	internal unsafe static std70.bmy* CopyHandleToIterator(PositionBlock8* handle, std70.bmy* iterator)
	{
		*(long*)iterator = *(long*)handle;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqualBmx(std70.bmx* _Left, std70.bmx* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	internal unsafe static std70.bmx* AdvanceIteratorBy8Bmx(std70.bmx* _It)
	{
		*(long*)_It += 8;
		return _It;
	}

	internal unsafe static GeometryHandle* IteratorDereferenceSolid(std70.bmx* _It)
	{
		return *(GeometryHandle**)_It;
	}

	/// <summary>
	/// Same as AssignFromHandleLowered, for the bmx iterator kind and the big handle.
	/// </summary>
	internal unsafe static std70.bmx* AssignFromHandleLoweredBig(big* handle, std70.bmx* iterator)
	{
		*(long*)iterator = Unfancy(*(long*)handle);
		return iterator;
	}

	internal unsafe static std70.bmx* CopyBigHandleToIterator(big* handle, std70.bmx* iterator)
	{
		*(long*)iterator = *(long*)handle;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqualBmv(std70.bmv* _Left, std70.bmv* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	/// <summary>
	/// 12-byte stride for polymesh facet positions: 3000 becomes 3012.
	/// </summary>
	internal unsafe static std70.bmv* AdvanceIteratorBy12Bmv(std70.bmv* _It)
	{
		*(long*)_It += 12;
		return _It;
	}

	internal unsafe static PolymeshFacet* IteratorDereferencePolymeshFacet(std70.bmv* _It)
	{
		return *(PolymeshFacet**)_It;
	}

	/// <summary>
	/// Takes a handle slot, not an iterator, and reads the plane pointer stored in its first eight
	/// bytes without moving anything.
	/// </summary>
	internal unsafe static NativePlaneHandle* IteratorDereferenceTessellatedShape(NativeHandleSlotU* handle)
	{
		return *(NativePlaneHandle**)handle;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqualBnc(std70.bnc* _Left, std70.bnc* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	/// <summary>
	/// The four-byte stride matches the 32-bit values that MarshalMeshFromGeometryOperationIssue
	/// reads, so each step moves to the next issue value: 400 becomes 404.
	/// </summary>
	internal unsafe static std70.bnc* AdvanceIteratorBy4(std70.bnc* _It)
	{
		*(long*)_It += 4;
		return _It;
	}

	internal unsafe static MeshFromGeometryOperationIssue.Enum* IteratorDereferenceMeshIssue(std70.bnc* _It)
	{
		return *(MeshFromGeometryOperationIssue.Enum**)_It;
	}

	/// <summary>
	/// Loads the issue-list handle's raw value through Unfancy into the iterator;
	/// CopyBgkHandleToIterator below stores it unconverted.
	/// </summary>
	internal unsafe static std70.bnc* AssignFromHandleLoweredBgk(NativeMeshIssueListHandle* handle, std70.bnc* iterator)
	{
		*(long*)iterator = Unfancy(*(long*)handle);
		return iterator;
	}

	internal unsafe static std70.bnc* CopyBgkHandleToIterator(NativeMeshIssueListHandle* handle, std70.bnc* iterator)
	{
		*(long*)iterator = *(long*)handle;
		return iterator;
	}

	internal unsafe static std70.bnb* AssignFromHandleLoweredBhd(NativeTessellatedIssueListHandle* handle, std70.bnb* iterator)
	{
		*(long*)iterator = Unfancy(*(long*)handle);
		return iterator;
	}

	internal unsafe static std70.bnb* CopyBhdHandleToIterator(NativeTessellatedIssueListHandle* handle, std70.bnb* iterator)
	{
		*(long*)iterator = *(long*)handle;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqualBmz(std70.bmz* _Left, std70.bmz* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	internal unsafe static std70.bmz* AdvanceIteratorBy8Bmz(std70.bmz* _It)
	{
		*(long*)_It += 8;
		return _It;
	}

	/// <summary>
	/// Dereference for the bmz kind, whose elements are reached through TimerBlock8 pointers and
	/// whose stride is eight bytes.
	/// </summary>
	internal unsafe static TimerBlock8* IteratorDereferenceFace(std70.bmz* _It)
	{
		return *(TimerBlock8**)_It;
	}

	internal unsafe static std70.bmz* AssignFromHandleLoweredBgf(XyzListVector* handle, std70.bmz* iterator)
	{
		*(long*)iterator = Unfancy(*(long*)handle);
		return iterator;
	}

	internal unsafe static std70.bmz* CopyBgfHandleToIterator(XyzListVector* handle, std70.bmz* iterator)
	{
		*(long*)iterator = *(long*)handle;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqualBmt(std70.bmt* _Left, std70.bmt* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	/// <summary>
	/// 48-byte stride for tri-or-quad facets: from position 960 one step gives 1008 and two steps
	/// give 1056.
	/// </summary>
	internal unsafe static std70.bmt* AdvanceIteratorBy48(std70.bmt* _It)
	{
		*(long*)_It += 48;
		return _It;
	}

	internal unsafe static TriOrQuadFacet* IteratorDereferenceTriOrQuadFacet(std70.bmt* _It)
	{
		return *(TriOrQuadFacet**)_It;
	}

	internal unsafe static std70.bmt* AssignFromHandleLoweredBgc(GeometryHandle2* handle, std70.bmt* iterator)
	{
		*(long*)iterator = Unfancy(*(long*)handle);
		return iterator;
	}

	internal unsafe static std70.bmt* CopyBgcHandleToIterator(GeometryHandle2* handle, std70.bmt* iterator)
	{
		*(long*)iterator = *(long*)handle;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqualBms(std70.bms* _Left, std70.bms* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	internal unsafe static std70.bms* AdvanceIteratorBy8Bms(std70.bms* _It)
	{
		*(long*)_It += 8;
		return _It;
	}

	internal unsafe static CurveLoopHandle* IteratorDereferenceBfn(std70.bms* _It)
	{
		return *(CurveLoopHandle**)_It;
	}

	/// <summary>
	/// Like IteratorDereferenceTessellatedShape, this reads a curve-loop pointer from a handle slot
	/// instead of from an iterator.
	/// </summary>
	internal unsafe static CurveLoopHandle* IteratorDereferenceBhf(NativeHandleSlotF* handle)
	{
		return *(CurveLoopHandle**)handle;
	}

	internal unsafe static std70.bms* AssignFromHandleLoweredBhf(NativeHandleSlotF* handle, std70.bms* iterator)
	{
		*(long*)iterator = Unfancy(*(long*)handle);
		return iterator;
	}

	internal unsafe static std70.bms* CopyBhfHandleToIterator(NativeHandleSlotF* handle, std70.bms* iterator)
	{
		*(long*)iterator = *(long*)handle;
		return iterator;
	}

	/// <summary>
	/// Releases nothing and leaves the handle unchanged; ReleaseCrsBnp and ReleaseCrsBmr below are
	/// also empty.
	/// </summary>
	internal unsafe static void ReleaseCrsBnr(CoreInterop.bnr* handle)
	{
	}

	internal unsafe static void ReleaseCrsBnp(CoreInterop.bnp* handle)
	{
	}

	internal unsafe static void ReleaseCrsBmr(CoreInterop.bmr* handle)
	{
	}

	/// <summary>
	/// Frees the native block held in the handle's first eight bytes: DestructTree runs on the block first,
	/// then Deallocate releases its storage, and the handle is zeroed so a second release finds zero and
	/// does nothing.
	/// </summary>
	internal unsafe static void ReleaseCrsBlo(CoreInterop.blo* handle)
	{
		long ptr = *(long*)handle;
		if (ptr != 0)
		{
			DestructTree((std.boy*)ptr);
			Deallocate((void*)(*(long*)handle));
			*(long*)handle = 0;
		}
	}

	[SpecialName]
	internal unsafe static CoreInterop.blt* CrsBltAssign(CoreInterop.blt* target, CoreInterop.blt* source)
	{
		return target;
	}

	/// <summary>
	/// Destroys and frees the end point, then zeroes the handle even when it was already null. A
	/// repeat call therefore finds null and frees nothing, and a later MarshalEdgeEndPoint on the
	/// handle yields a null proxy.
	/// </summary>
	internal unsafe static void ReleaseEdgeEndPoint(EdgeEndPointHandle* handle)
	{
		EdgeEndPoint* edgeEndPointPtr = *(EdgeEndPoint**)handle;
		if (edgeEndPointPtr != null)
		{
			DestroyEdgeEndPoint(edgeEndPointPtr);
			// The sized delete is given 32 bytes as the size of the EdgeEndPoint block.
			delete(edgeEndPointPtr, 32ul);
		}
		*(long*)handle = 0;
	}

	internal unsafe static std70.bmv* AssignFromHandleLoweredBgv(NativePolymeshFacetListHandle* handle, std70.bmv* iterator)
	{
		*(long*)iterator = Unfancy(*(long*)handle);
		return iterator;
	}

	internal unsafe static std70.bmv* CopyBgvHandleToIterator(NativePolymeshFacetListHandle* handle, std70.bmv* iterator)
	{
		*(long*)iterator = *(long*)handle;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqualBmq(std70.bmq* _Left, std70.bmq* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	/// <summary>
	/// 48-byte stride for curve-overlap points, the same as the bmt kind: 480 becomes 528.
	/// </summary>
	internal unsafe static std70.bmq* AdvanceIteratorBy48Bmq(std70.bmq* _It)
	{
		*(long*)_It += 48;
		return _It;
	}

	internal unsafe static CurveOverlapPoint* IteratorDereferenceCurveOverlapPoint(std70.bmq* _It)
	{
		return *(CurveOverlapPoint**)_It;
	}

	internal unsafe static std70.bmq* AssignFromHandleLoweredBfm(CurveOverlapPointVector* handle, std70.bmq* iterator)
	{
		*(long*)iterator = Unfancy(*(long*)handle);
		return iterator;
	}

	internal unsafe static std70.bmq* CopyBfmHandleToIterator(CurveOverlapPointVector* handle, std70.bmq* iterator)
	{
		*(long*)iterator = *(long*)handle;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqualBmu(std70.bmu* _Left, std70.bmu* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	internal unsafe static std70.bmu* AdvanceIteratorBy8Bmu(std70.bmu* _It)
	{
		*(long*)_It += 8;
		return _It;
	}

	/// <summary>
	/// Returns the position as a double pointer; with the eight-byte stride of
	/// AdvanceIteratorBy8Bmu, each step moves exactly one double.
	/// </summary>
	internal unsafe static double* IteratorDereferenceDouble(std70.bmu* _It)
	{
		return *(double**)_It;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqualBna(std70.bna* _Left, std70.bna* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	internal unsafe static std70.bna* AdvanceIteratorBy8Bna(std70.bna* _It)
	{
		*(long*)_It += 8;
		return _It;
	}

	internal unsafe static GNodeHandle* IteratorDereferenceGeometryObject(std70.bna* _It)
	{
		return *(GNodeHandle**)_It;
	}

	internal unsafe static std70.bna* AssignFromHandleLoweredEo(eo* handle, std70.bna* iterator)
	{
		*(long*)iterator = Unfancy(*(long*)handle);
		return iterator;
	}

	internal unsafe static std70.bna* CopyEoHandleToIterator(eo* handle, std70.bna* iterator)
	{
		*(long*)iterator = *(long*)handle;
		return iterator;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorNotEqualBmw(std70.bmw* _Left, std70.bmw* _Right)
	{
		return *(long*)_Left != *(long*)_Right;
	}

	/// <summary>
	/// 16-byte stride for UV elements: position 1600 becomes 1616.
	/// </summary>
	internal unsafe static std70.bmw* AdvanceIteratorBy16(std70.bmw* _It)
	{
		*(long*)_It += 16;
		return _It;
	}

	internal unsafe static UVUtils.UV* IteratorDereferenceUV(std70.bmw* _It)
	{
		return *(UVUtils.UV**)_It;
	}

	internal unsafe static std70.bmw* AssignFromHandleLoweredJu(FlagBlock8* handle, std70.bmw* iterator)
	{
		*(long*)iterator = Unfancy(*(long*)handle);
		return iterator;
	}

	internal unsafe static std70.bmw* CopyJuHandleToIterator(FlagBlock8* handle, std70.bmw* iterator)
	{
		*(long*)iterator = *(long*)handle;
		return iterator;
	}

	internal unsafe static std70.bmu* AssignFromHandleLoweredKd(NativeDoubleListHandle* handle, std70.bmu* iterator)
	{
		*(long*)iterator = Unfancy(*(long*)handle);
		return iterator;
	}

	internal unsafe static std70.bmu* CopyKdHandleToIterator(NativeDoubleListHandle* handle, std70.bmu* iterator)
	{
		*(long*)iterator = *(long*)handle;
		return iterator;
	}

	/// <summary>
	/// A zero position is the empty iterator state, and two iterators set up this way compare equal
	/// under IteratorEqualBee.
	/// </summary>
	internal unsafe static std.OpaqueBlock8_08* InitializeNodeIterator(std.OpaqueBlock8_08* iterator)
	{
		*(long*)iterator = 0;
		return iterator;
	}

	internal unsafe static std.OpaqueBlock8_07* InitializeListIterator(std.OpaqueBlock8_07* iterator)
	{
		*(long*)iterator = 0;
		return iterator;
	}

	internal unsafe static void MarshalEdgeEndPointRef(EdgeEndPointHandle* nativeObj, ref EdgeEndPointProxy managedObj, _api_proxytype_tag_refclass tag)
	{
		TakeEdgeEndPoint(nativeObj, ref managedObj);
	}

	/// <summary>
	/// Refclass variant: the node comes from PeekGNode, not TransferGNode, and goes to
	/// WrapNativeGeometryObject, with no zero check here.
	/// </summary>
	internal unsafe static void MarshalGeometryObjectRef(GNodeHandle* nativeObj, ref GeometryObjectProxy managedObj, _api_proxytype_tag_refclass tag)
	{
		WrapNativeGeometryObject(PeekGNode(nativeObj), ref managedObj);
	}

	internal unsafe static GNode*** PassThroughGNodePointers(GNode*** _Arg)
	{
		return _Arg;
	}

	internal unsafe static double** PassThroughDoublePointers(double** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Only DestructTree runs on the block; the allocator is not read, and the overload taking a
	/// count is the one that calls Deallocate.
	/// </summary>
	internal unsafe static void DeallocateCrsBob(CoreInterop.bob* _Al, std.boc* _Ptr)
	{
		DestructTree((std.boy*)_Ptr);
	}

	/// <summary>
	/// The count is not read; Deallocate frees the block by its pointer alone.
	/// </summary>
	internal unsafe static void DeallocateCrsBobCount(CoreInterop.bob* _Al, std.boc* _Ptr, ulong _Count)
	{
		Deallocate(_Ptr);
	}

	internal unsafe static void NoOpCrsBop(CoreInterop.bop* handle)
	{
	}

	internal unsafe static void NoOpCrsBno(CoreInterop.bno* handle)
	{
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqualBnb(std70.bnb* _Left, std70.bnb* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	/// <summary>
	/// Stores the element pointer as the position; IteratorDereferenceTessellatedBuildIssue reads
	/// the same value back.
	/// </summary>
	internal unsafe static std70.bnb* SetIteratorTessellatedBuildIssue(std70.bnb* _Val, TessellatedBuildIssue* _Ptr)
	{
		*(TessellatedBuildIssue**)_Val = _Ptr;
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqualBmy(std70.bmy* _Left, std70.bmy* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal unsafe static std70.bmy* SetIteratorBfo(std70.bmy* _Val, EdgeEndPointHandle* _Ptr)
	{
		*(EdgeEndPointHandle**)_Val = _Ptr;
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqualBmx(std70.bmx* _Left, std70.bmx* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal unsafe static std70.bmx* SetIteratorAda(std70.bmx* _Val, GeometryHandle* _Ptr)
	{
		*(GeometryHandle**)_Val = _Ptr;
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqualBmv(std70.bmv* _Left, std70.bmv* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal unsafe static std70.bmv* SetIteratorPolymeshFacet(std70.bmv* _Val, PolymeshFacet* _Ptr)
	{
		*(PolymeshFacet**)_Val = _Ptr;
		return _Val;
	}

	/// <summary>
	/// count is in eight-byte elements, so count 3 moves 24 bytes. memmove copes with overlapping
	/// source and destination, which lets elements shift within one buffer. toTypeTrivial is not
	/// read.
	/// </summary>
	internal unsafe static void MoveMemoryBytes(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool toTypeTrivial)
	{
		memmove(toObj, fromObj, count * 8);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqualBnc(std70.bnc* _Left, std70.bnc* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal unsafe static std70.bnc* SetIteratorMeshIssue(std70.bnc* _Val, MeshFromGeometryOperationIssue.Enum* _Ptr)
	{
		*(MeshFromGeometryOperationIssue.Enum**)_Val = _Ptr;
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqualBmz(std70.bmz* _Left, std70.bmz* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal unsafe static std70.bmz* SetIteratorKa(std70.bmz* _Val, TimerBlock8* _Ptr)
	{
		*(TimerBlock8**)_Val = _Ptr;
		return _Val;
	}

	internal unsafe static void MoveMemoryBytesAlt(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool toTypeTrivial)
	{
		memmove(toObj, fromObj, count * 8);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqualBmt(std70.bmt* _Left, std70.bmt* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal unsafe static std70.bmt* SetIteratorTriOrQuadFacet(std70.bmt* _Val, TriOrQuadFacet* _Ptr)
	{
		*(TriOrQuadFacet**)_Val = _Ptr;
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqualBms(std70.bms* _Left, std70.bms* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal unsafe static std70.bms* SetIteratorBfn(std70.bms* _Val, CurveLoopHandle* _Ptr)
	{
		*(CurveLoopHandle**)_Val = _Ptr;
		return _Val;
	}

	internal unsafe static void MoveMemoryBytesCopy(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool toTypeTrivial)
	{
		memmove(toObj, fromObj, count * 8);
	}

	internal unsafe static std.OpaqueBlock8_09* InitializeIteratorBase(std.OpaqueBlock8_09* iterator)
	{
		*(long*)iterator = 0;
		return iterator;
	}

	/// <summary>
	/// Resets the iterator through ConstructNullTreeIterator using the base view, which relies on
	/// both blocks keeping the position in their first eight bytes.
	/// </summary>
	internal unsafe static std.OpaqueBlock8_08* ClearNodeIterator(std.OpaqueBlock8_08* iterator)
	{
		ConstructNullTreeIterator((std.OpaqueBlock8_09*)iterator);
		return iterator;
	}

	/// <summary>
	/// Copies only the first eight bytes of the source node into the iterator as its position.
	/// </summary>
	internal unsafe static std.OpaqueBlock8_08* CopyNodeFromRaw(std.boy* _Src, std.OpaqueBlock8_08* _This)
	{
		*(long*)_This = *(long*)_Src;
		return _This;
	}

	/// <summary>
	/// Plain pointer reinterpretations with no check; the Cast and Dereference helpers below all
	/// treat the blo handle as a slot that holds a boc pointer.
	/// </summary>
	internal unsafe static CoreInterop.bob* CastToCrsBob(CoreInterop.blo* handle)
	{
		return (CoreInterop.bob*)handle;
	}

	internal unsafe static std.boc** CastToStdBocArray(CoreInterop.blo* handle)
	{
		return (std.boc**)handle;
	}

	internal unsafe static std.boc* DereferenceCrsBlo(CoreInterop.blo* handle)
	{
		return *(std.boc**)handle;
	}

	internal unsafe static std.boc* DereferenceCrsBloAlt(CoreInterop.blo* handle)
	{
		return *(std.boc**)handle;
	}

	/// <summary>
	/// Nonzero means the handle still holds a block; ReleaseCrsBlo sets it back to zero after
	/// freeing.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasCrsBloValue(CoreInterop.blo* handle)
	{
		return *(long*)handle != 0;
	}

	internal unsafe static void MoveMemoryBytesFlag(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool toTypeTrivial)
	{
		memmove(toObj, fromObj, count * 8);
	}

	/// <summary>
	/// memcpy_s receives the destination capacity and the length to copy, both count * 8; for count 4
	/// both are 32 bytes.
	/// </summary>
	internal unsafe static void CopyMemoryBlock(void* toObj, void* fromObj, ulong count)
	{
		ulong num = count * 8;
		memcpy_s(toObj, num, fromObj, num);
	}

	/// <summary>
	/// Overwrites the handle's pointer with curveLoop, and any earlier value is simply replaced.
	/// The overload that takes a second handle moves the pointer instead.
	/// </summary>
	internal unsafe static CurveLoopHandle* AssignCurveLoop(CurveLoopHandle* target, CurveLoop* curveLoop)
	{
		*(CurveLoop**)target = curveLoop;
		return target;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqualBmq(std70.bmq* _Left, std70.bmq* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal unsafe static std70.bmq* SetIteratorCurveOverlapPoint(std70.bmq* _Val, CurveOverlapPoint* _Ptr)
	{
		*(CurveOverlapPoint**)_Val = _Ptr;
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqualBmu(std70.bmu* _Left, std70.bmu* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal unsafe static std70.bmu* SetIteratorDouble(std70.bmu* _Val, double* _Ptr)
	{
		*(double**)_Val = _Ptr;
		return _Val;
	}

	internal unsafe static void CopyMemoryBlockAlt(void* toObj, void* fromObj, ulong count)
	{
		ulong num = count * 8;
		memcpy_s(toObj, num, fromObj, num);
	}

	internal unsafe static void MoveMemoryBytesBlock(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool toTypeTrivial)
	{
		memmove(toObj, fromObj, count * 8);
	}

	internal unsafe static void CopyMemoryBlockBytes(void* toObj, void* fromObj, ulong count)
	{
		ulong num = count * 8;
		memcpy_s(toObj, num, fromObj, num);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqualBna(std70.bna* _Left, std70.bna* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal unsafe static std70.bna* SetIteratorEp(std70.bna* _Val, GNodeHandle* _Ptr)
	{
		*(GNodeHandle**)_Val = _Ptr;
		return _Val;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqualBmw(std70.bmw* _Left, std70.bmw* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal unsafe static std70.bmw* SetIteratorUV(std70.bmw* _Val, UVUtils.UV* _Ptr)
	{
		*(UVUtils.UV**)_Val = _Ptr;
		return _Val;
	}

	/// <summary>
	/// _Plist is not stored; the iterator keeps only the node pointer, so two iterators on the same
	/// node compare equal whatever list was passed.
	/// </summary>
	internal unsafe static std.OpaqueBlock8_08* InitializeNodeIterator(std.OpaqueBlock8_08* iterator, std.bpg* _Pnode, std.OpaqueBlock16_14* _Plist)
	{
		*(std.bpg**)iterator = _Pnode;
		return iterator;
	}

	internal unsafe static std.OpaqueBlock8_07* InitializeListIterator(std.OpaqueBlock8_07* iterator, std.bpg* _Pnode, std.OpaqueBlock16_14* _Plist)
	{
		*(std.bpg**)iterator = _Pnode;
		return iterator;
	}

	internal unsafe static void DeallocateCrsBobAlt(CoreInterop.bob* _Al, std.boc* _Ptr)
	{
		DestructTree((std.boy*)_Ptr);
	}

	internal unsafe static std.OpaqueBlock8_09* InitializeIteratorBase(std.OpaqueBlock8_09* iterator, std.bpg* _Pnode, std.OpaqueBlock16_14* _Plist)
	{
		*(std.bpg**)iterator = _Pnode;
		return iterator;
	}

	/// <summary>
	/// The node's value sits 32 bytes past the node's start, so a node at 5000 has its value at
	/// 5032. A zero position would give address 32, so the iterator must point at a node.
	/// </summary>
	internal unsafe static std.bnq* NodeValueOffset32(std.OpaqueBlock8_08* iterator)
	{
		return (std.bnq*)(*(byte**)iterator + 32);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IteratorEqualBee(std.OpaqueBlock8_07* _Left, std.OpaqueBlock8_07* _Right)
	{
		return *(long*)_Left == *(long*)_Right;
	}

	internal unsafe static std.OpaqueBlock8_07* ClearIteratorBee(std.OpaqueBlock8_07* _It)
	{
		ConstructNullTreeIterator((std.OpaqueBlock8_09*)_It);
		return _It;
	}

	internal unsafe static std.OpaqueBlock16_14* CastToStdBph(std.boy* value)
	{
		return (std.OpaqueBlock16_14*)value;
	}

	internal unsafe static std.OpaqueBlock16_14* CastToStdBphAlt(std.boy* value)
	{
		return (std.OpaqueBlock16_14*)value;
	}

	internal unsafe static std.OpaqueBlock8_07* CopyNodeFromRaw(std.boy* _Src, std.OpaqueBlock8_07* _This)
	{
		*(long*)_This = *(long*)_Src;
		return _This;
	}

	internal unsafe static std.boc** CastToStdBocArrayAlt(CoreInterop.blo* handle)
	{
		return (std.boc**)handle;
	}

	/// <summary>
	/// Frees the block with Deallocate; the allocator and count are not read.
	/// </summary>
	internal unsafe static void DeallocateRawBlock(CoreInterop.bob* allocator, void* block, ulong count)
	{
		Deallocate(block);
	}

	/// <summary>
	/// Runs DestructTree on the block; when bit 0 of flags is set the 16-byte object is also freed. The
	/// handle is returned either way, so a caller that set the bit must not use it afterwards.
	/// </summary>
	internal unsafe static void* DeallocateStdBoc(std.boc* handle, uint flags)
	{
		DestructTree((std.boy*)handle);
		// Only bit 0 counts: flags 1 or 3 free the object, while flags 0 or 2 only run
		// DestructTree on it.
		if ((flags & 1) != 0)
		{
			delete(handle, 16ul);
		}
		return handle;
	}

	internal unsafe static void ReleaseStdBoc(std.boc* handle)
	{
		DestructTree((std.boy*)handle);
	}

	internal unsafe static NativePlaneHandle* PassThroughAdw(NativePlaneHandle* _Arg)
	{
		return _Arg;
	}

	internal unsafe static CurveLoopHandle* PassThroughBfn(CurveLoopHandle* _Arg)
	{
		return _Arg;
	}

	internal unsafe static std.OpaqueBlock16_14* PassThroughStdBph(std.OpaqueBlock16_14* _Val)
	{
		return _Val;
	}

	internal unsafe static std.OpaqueBlock16_14* PassThroughStdBphAlt(std.OpaqueBlock16_14* _Val)
	{
		return _Val;
	}

	internal unsafe static std.bnq* NodeValueOffset32Bee(std.OpaqueBlock8_07* _It)
	{
		return (std.bnq*)(*(byte**)_It + 32);
	}

	/// <summary>
	/// Transfers ownership: source is nulled before target takes the pointer, so only target holds
	/// it afterwards. Target's previous pointer is replaced, not released. If target and source are
	/// the same handle, the pointer is read, cleared and written back, so a self-move keeps it.
	/// </summary>
	internal unsafe static NativePlaneHandle* MoveAssignPlane(NativePlaneHandle* target, NativePlaneHandle* source)
	{
		Plane* plane = *(Plane**)source;
		*(Plane**)source = null;
		*(Plane**)target = plane;
		return target;
	}

	/// <summary>
	/// Same move pattern as MoveAssignPlane, for curve loops: source ends up null and target holds
	/// the pointer.
	/// </summary>
	internal unsafe static CurveLoopHandle* AssignCurveLoop(CurveLoopHandle* target, CurveLoopHandle* source)
	{
		CurveLoop* curveLoopPtr = *(CurveLoop**)source;
		*(CurveLoop**)source = null;
		*(CurveLoop**)target = curveLoopPtr;
		return target;
	}

	internal unsafe static bpq* CastToBpq(std.boy* value)
	{
		return (bpq*)value;
	}

	internal unsafe static bpq* CastToBpqFromBqd(std.bqd* value)
	{
		return (bpq*)value;
	}

	/// <summary>
	/// Writes the new value into the slot and returns the old one. For a slot holding p with new
	/// value q, the slot ends as q and p is returned.
	/// </summary>
	internal unsafe static std.bpg* ExchangePointerValue(std.bpg** _Val, std.bpg** _New_val)
	{
		std.bpg* oldValue = *_Val;
		*_Val = *_New_val;
		return oldValue;
	}

	internal unsafe static void NoOpStdBpgPointer(std.bpg** _Obj)
	{
	}

	internal unsafe static std.bnq* PassThroughStdBnq(std.bnq* _Val)
	{
		return _Val;
	}

	internal unsafe static void NoOpAllocatorBpq(bpq* _Al, std.bnq* _Ptr)
	{
	}

	internal unsafe static void NoOpBpqNode(bpq* allocator, std.bnq* node)
	{
	}

	internal unsafe static void NoOpIteratorBase(std._Iterator_base0* iterator, void* container)
	{
	}

	/// <summary>
	/// count 5 gives 40 bytes. The destination size given to memcpy_s equals the copy length, so
	/// the destination must really hold count * 8 bytes.
	/// </summary>
	internal unsafe static void CopyMemoryBlockEight(void* toObj, void* fromObj, ulong count)
	{
		ulong num = count * 8;
		memcpy_s(toObj, num, fromObj, num);
	}

	/// <summary>
	/// 24-byte elements: count 2 copies 48 bytes, with the destination size again equal to the
	/// length.
	/// </summary>
	internal unsafe static void CopyMemoryBlockTwentyFour(void* toObj, void* fromObj, ulong count)
	{
		ulong num = count * 24;
		memcpy_s(toObj, num, fromObj, num);
	}

	/// <summary>
	/// Placement delete has nothing to free, because placement new below allocates nothing.
	/// </summary>
	internal unsafe static void delete(void* block, void* where, e.__clr_placement_new_t tag)
	{
	}

	/// <summary>
	/// Returns where unchanged; size is not checked against the space available there.
	/// </summary>
	internal unsafe static void* PlacementNew(ulong size, void* where, e.__clr_placement_new_t tag)
	{
		return where;
	}

	/// <summary>
	/// Throws with both the first failure and the one raised while handling it, so neither
	/// exception is lost to the caller.
	/// </summary>
	internal static void ThrowNestedLoadFailure(Exception innerException, Exception nestedException)
	{
		throw new CrtImplementationDetails.ModuleLoadExceptionHandlerException("A nested exception occurred after the primary exception that caused the C++ module to fail to load.\n", innerException, nestedException);
	}

	/// <summary>
	/// Throws without an inner exception; the overload below attaches the one that caused the
	/// failure.
	/// </summary>
	internal static void ThrowModuleLoadException(string errorMessage)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage);
	}

	internal static void ThrowModuleLoadException(string errorMessage, Exception innerException)
	{
		throw new CrtImplementationDetails.ModuleLoadException(errorMessage, innerException);
	}

	/// <summary>
	/// Adds the handler to the shared ModuleUninitializer through its AddHandler method.
	/// </summary>
	internal static void RegisterModuleUninitializer(EventHandler handler)
	{
		CrtImplementationDetails.ModuleUninitializer._ModuleUninitializer.AddHandler(handler);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool __scrt_is_safe_for_managed_code()
	{
		// Values 0 and 1 return false and every other value returns true; for example, 2 gives
		// true.
		switch (__scrt_native_dllmain_reason)
		{
		case 0u:
		case 1u:
			return false;
		default:
			return true;
		}
	}

	[SecuritySafeCritical]
	internal unsafe static int KeepAliveCookie(void* cookie)
	{
		// Returns 0 in every case; the cookie argument is not read.
		GC.KeepAlive(int.MaxValue);
		return 0;
	}

	[SecuritySafeCritical]
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeStartupPending()
	{
		// Pending when per-process initialization is pending without hvv, or when native
		// initialization is pending without hwb while native startup is still uninitialized.
		return (IsPerProcessInitializationPending() && !hvv) || (IsNativeInitializationPending() && !hwb && __scrt_current_native_startup_state == __scrt_native_startup_state.uninitialized);
	}

	/// <summary>
	/// Returns the hvt field as it stands.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal static bool IsNativeStateFlagSet()
	{
		return hvt;
	}

	/// <summary>
	/// ResetUnloadRegistered, ResetExitGuard and ResetStateFlagZ each clear one shared field, so
	/// the next check of it sees zero or false.
	/// </summary>
	internal static void ResetUnloadRegistered()
	{
		UnloadRegistered = 0;
	}

	internal static void ResetExitGuard()
	{
		ExitGuard = 0;
	}

	internal static void ResetStateFlagZ()
	{
		hvz = false;
	}

	internal static void ResetProgressState()
	{
		// Assigning default sets StartupProgress to the zero value of its type.
		StartupProgress = default(CrtImplementationDetails.Progress);
	}
}
