/*
 * Declares native structs and classes that the module's managed code handles, each as a fieldless
 * struct marked with NativeCppClass so that it has a managed name. A struct with a StructLayout
 * Size gets exactly that many bytes, so managed code can reserve a copy in a local, field or array
 * and pass its address to native code. A struct with no Size keeps the one-byte size of an empty
 * C# struct, which is too small to hold any native object. Such a struct therefore serves only as
 * a pointer target. The layout attribute alone decides which of these two uses a type supports.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

// Native value types of the geometry kernel and its runtime that the module passes by pointer.

[NativeCppClass]
internal struct _api_proxytype_tag_arr
{
}

/// <summary>
/// The _api_proxytype_tag_ structs, from arr to xyz, form one family of fieldless, sizeless types,
/// so they are told apart by name and never by content.
/// </summary>
[NativeCppClass]
internal struct _api_proxytype_tag_astring
{
}

[NativeCppClass]
internal struct _api_proxytype_tag_elementid
{
}

[NativeCppClass]
internal struct _api_proxytype_tag_enum
{
}

[NativeCppClass]
internal struct _api_proxytype_tag_implicit
{
}

[NativeCppClass]
internal struct _api_proxytype_tag_map
{
}

[NativeCppClass]
internal struct _api_proxytype_tag_owner
{
}

[NativeCppClass]
internal struct _api_proxytype_tag_ownerarr
{
}

[NativeCppClass]
internal struct _api_proxytype_tag_ownerarrref
{
}

[NativeCppClass]
internal struct _api_proxytype_tag_PolymeshFacet
{
}

[NativeCppClass]
internal struct _api_proxytype_tag_refclass
{
}

[NativeCppClass]
internal struct _api_proxytype_tag_uv
{
}

[NativeCppClass]
internal struct _api_proxytype_tag_xyz
{
}

[NativeCppClass]
internal struct _Exact_args_t
{
}

[NativeCppClass]
internal struct _Fake_proxy_ptr_impl
{
}

/// <summary>
/// Declared without a Size, so managed code cannot embed a critical section in its own memory and
/// can only hold or pass a pointer to one.
/// </summary>
[NativeCppClass]
internal struct _RTL_CRITICAL_SECTION
{
}

[NativeCppClass]
internal struct AboSlot
{
}

[NativeCppClass]
internal struct AbpIterator
{
}

[NativeCppClass]
internal struct agu
{
}

[NativeCppClass]
internal struct agv
{
}

[NativeCppClass]
internal struct AllocatorHandle
{
}

[NativeCppClass]
internal struct AllocatorRef
{
}

[NativeCppClass]
internal struct AnySlot
{
}

[NativeCppClass]
internal struct AObject
{
}

[NativeCppClass]
internal struct APICoVisitorBase
{
}

/// <summary>
/// At 80 bytes, a visitor can be reserved in managed memory and its address handed to native code.
/// Its 144-byte options struct is larger than the visitor, so it cannot sit inside it and is kept
/// as a separate block.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 80)]
[NativeCppClass]
internal struct APIGVisitor
{
}

/// <summary>
/// The runtime reserves exactly 144 bytes per copy, so a managed array of three options takes 432
/// bytes with no gaps.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 144)]
[NativeCppClass]
internal struct APIGVisitorOptions
{
}

[NativeCppClass]
internal struct APIObject
{
}

[NativeCppClass]
internal struct ApplicationException
{
}

[NativeCppClass]
internal struct ARuntimeClass
{
}

[NativeCppClass]
internal struct AString
{
}

[NativeCppClass]
internal struct AtlNode
{
}

[NativeCppClass]
internal struct AttachInfoProxy
{
}

[NativeCppClass]
internal struct AugmentationGeometryObject
{
}

[NativeCppClass]
internal struct big
{
}

[NativeCppClass]
internal struct BoundedSpace
{
}

[NativeCppClass]
internal struct BoundedSpaceHandle
{
}

[NativeCppClass]
internal struct bpq
{
}

[NativeCppClass]
internal struct BRepBuilder
{
}

[NativeCppClass]
internal struct BRepBuilderEdgeGeometry
{
}

/// <summary>
/// Link structs like this one are 8 bytes whatever they pair with. BRepBuilderEdgeGeometry itself
/// sets no size, so only the Link can be held in managed memory.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct BRepBuilderEdgeGeometryLink
{
}

/// <summary>
/// 4 bytes, half a Link. Because the array stride equals the declared Size, ten ids take 40 bytes
/// with no padding.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct BRepBuilderGeometryId
{
}

/// <summary>
/// 56 bytes, the same declared size as NurbsSurfaceData. Copying BRepBuilderPersistentIdsLink moves
/// 8 bytes, not the 56 of this block.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct BRepBuilderPersistentIds
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct BRepBuilderPersistentIdsLink
{
}

[NativeCppClass]
internal struct BRepBuilderSurfaceGeometry
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct BRepBuilderSurfaceGeometryLink
{
}

[NativeCppClass]
internal struct BRepSurfGeomHandle
{
}

[NativeCppClass]
internal struct CDumpContext
{
}

/// <summary>
/// The native exceptions from here through CheckoutElementsRequestTooLargeException set no size and
/// are seen only by pointer. Several share a stem with an Err code, such as CentralModelMissing.
/// </summary>
[NativeCppClass]
internal struct CentralFileCommunicationException
{
}

[NativeCppClass]
internal struct CentralModelAccessDeniedException
{
}

[NativeCppClass]
internal struct CentralModelAlreadyExistsException
{
}

[NativeCppClass]
internal struct CentralModelContentionException
{
}

[NativeCppClass]
internal struct CentralModelException
{
}

[NativeCppClass]
internal struct CentralModelHasNewVersionException
{
}

[NativeCppClass]
internal struct CentralModelIncompatibleException
{
}

[NativeCppClass]
internal struct CentralModelIncompatibleMergeException
{
}

[NativeCppClass]
internal struct CentralModelIncompatibleOverwrittenException
{
}

[NativeCppClass]
internal struct CentralModelIncompatibleRelinquishException
{
}

[NativeCppClass]
internal struct CentralModelIncompatibleRollbackException
{
}

[NativeCppClass]
internal struct CentralModelIncompatibleSTCWithoutSaveException
{
}

[NativeCppClass]
internal struct CentralModelIsOldVersionException
{
}

[NativeCppClass]
internal struct CentralModelMissingException
{
}

[NativeCppClass]
internal struct CentralModelVersionArchivedException
{
}

[NativeCppClass]
internal struct CentralModelVersionArchivedOnCheckoutElementsException
{
}

[NativeCppClass]
internal struct CentralModelVersionArchivedOnCheckoutWorksetsException
{
}

[NativeCppClass]
internal struct CheckoutElementsRequestTooLargeException
{
}

[NativeCppClass]
internal struct cl
{
}

/// <summary>
/// 104 bytes. Every sized struct in this file has a multiple of 8 bytes, except those of 4 or 12
/// bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 104)]
[NativeCppClass]
internal struct ClosestPointsPairBetweenTwoCurves
{
}

/// <summary>
/// 248 bytes, the same declared size as CylSurf, so one 248-byte buffer fits either. ConeSurfHandle
/// and CylSurfHandle set no size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 248)]
[NativeCppClass]
internal struct ConeSurf
{
}

[NativeCppClass]
internal struct ConeSurfHandle
{
}

/// <summary>
/// This iterator and the other 8-byte iterators and slots, such as CurveHandleIterator, can be held
/// in a managed local whose address is passed to native calls.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ConstCurveHandleIterator
{
}

[NativeCppClass]
internal struct ControlledDocAccess
{
}

[NativeCppClass]
internal struct CoVisitorProxy
{
}

/// <summary>
/// 16 bytes, twice a Link. CurveExtentsHandle sets no size, so a managed copy of the extents needs
/// this struct rather than the handle.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct CurveExtents
{
}

[NativeCppClass]
internal struct CurveExtentsHandle
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CurveHandleIterator
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CurveHandleSlot
{
}

/// <summary>
/// 24 bytes, so an array of four results spans 96 bytes. CurveIntersectResultOption sets no size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct CurveIntersectResult
{
}

[NativeCppClass]
internal struct CurveIntersectResultOption
{
}

[NativeCppClass]
internal struct CurveLoop
{
}

/// <summary>
/// 24 bytes, three times the 8-byte curve iterators, so it cannot be stored where a
/// CurveHandleIterator is expected.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct CurveLoopCIter
{
}

[NativeCppClass]
internal struct CurveLoopHandle
{
}

[NativeCppClass]
internal struct CurveLoopIterHandle
{
}

[NativeCppClass]
internal struct CurveLoopOpenFlagSettingAccessor
{
}

/// <summary>
/// 48 bytes, the same as Pick and TriOrQuadFacet. CurveOverlapPointType and CurveOverlapPointVector
/// set no size and are handled by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct CurveOverlapPoint
{
}

[NativeCppClass]
internal struct CurveOverlapPointType
{
}

[StructLayout(LayoutKind.Sequential, Size = 248)]
[NativeCppClass]
internal struct CylSurf
{
}

[NativeCppClass]
internal struct CylSurfHandle
{
}

[NativeCppClass]
internal struct DeltaWord
{
}

/// <summary>
/// Holds a nested CriticalBlock, named from managed code as DiscardedObjectsHospice.CriticalBlock.
/// Neither struct sets a size.
/// </summary>
[NativeCppClass]
internal struct DiscardedObjectsHospice
{
	[NativeCppClass]
	public struct CriticalBlock
	{
	}
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct EdgeArrayHandleSlot
{
}

/// <summary>
/// 32 bytes, the same as EdgePnt. EdgeEndPointLink is 8 bytes and EdgeEndPointHandle sets no size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct EdgeEndPoint
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct EdgeEndPointLink
{
}

[NativeCppClass]
internal struct EdgeGeomHandle
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct EdgeHandleIterator
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct EdgeHandleSlot
{
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct EdgePnt
{
}

[NativeCppClass]
internal struct EdgePntSlot
{
}

[NativeCppClass]
internal struct el
{
}

// Copied by value between ElementIdProxy and native: a 64-bit id.
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ElementId
{
}

/// <summary>
/// 40 bytes. ElemPickType, with Point and Curve, is a separate enum, and ElemPickSlot sets no size,
/// so it is used by pointer.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct ElemPick
{
}

[NativeCppClass]
internal struct ElemPickSlot
{
}

[NativeCppClass]
internal struct Envelope
{
}

[NativeCppClass]
internal struct eo
{
}

[NativeCppClass]
internal struct EoaType
{
}

[NativeCppClass]
internal struct ExternalGeometryId
{
}

[NativeCppClass]
internal struct ExternallyTaggedGeometryBase
{
}

[NativeCppClass]
internal struct ExternallyTaggedGeometryObject
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ExternallyTaggedGeometryObjects
{
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct ExternallyTaggedSolid
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ExternallyTaggedSolidLink
{
}

/// <summary>
/// 376 bytes, the largest declared size in this file, against 8 for ExtrusionAnalyzerLink. Copying
/// the Link moves 8 bytes and leaves the analyzer's 376 in place.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 376)]
[NativeCppClass]
internal struct ExtrusionAnalyzer
{
}

[NativeCppClass]
internal struct ExtrusionAnalyzerHandle
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ExtrusionAnalyzerLink
{
}

[NativeCppClass]
internal struct Face
{
}

/// <summary>
/// 16 bytes, although Face and Surface set no size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct FaceAPIUtils
{
}

/// <summary>
/// 8 bytes, the same as NativeWeakPointer, PolymeshWeakPointer and NativeWeakTarget.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct FaceWeakPointer
{
}

[NativeCppClass]
internal struct FieldLocation
{
}

[NativeCppClass]
internal struct FlagBlock8
{
}

/// <summary>
/// 96 bytes. FrameHandle sets no size, so only Frame itself can be copied into managed memory.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 96)]
[NativeCppClass]
internal struct Frame
{
}

[NativeCppClass]
internal struct FrameHandle
{
}

/// <summary>
/// GArc and the other G-prefixed structs whose stem is a GNodeType member, such as GEdge for Edge =
/// 1, declare no size. GPolyMesh, at 72 bytes, is the one exception among them.
/// </summary>
[NativeCppClass]
internal struct GArc
{
}

[NativeCppClass]
internal struct GBRep
{
}

[NativeCppClass]
internal struct GBRepHandle
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct GCHandleHolder
{
}

[NativeCppClass]
internal struct GCurve
{
}

[NativeCppClass]
internal struct GCylindricalHelix
{
}

[NativeCppClass]
internal struct GEdge
{
}

[NativeCppClass]
internal struct GEdgeLoop
{
}

[NativeCppClass]
internal struct GEllipse
{
}

/// <summary>
/// 88 bytes, and it shares its name with GNodeType's Geometry = 11. GeometryHandle and
/// GeometryHandle2 set no size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 88)]
[NativeCppClass]
internal struct Geometry
{
}

[NativeCppClass]
internal struct GeometryHandle
{
}

[NativeCppClass]
internal struct GeometryHandle2
{
}

[NativeCppClass]
internal struct GeomIdHandle
{
}

[NativeCppClass]
internal struct GFace
{
}

[NativeCppClass]
internal struct GFaceSlot
{
}

[NativeCppClass]
internal struct GHermiteSpline
{
}

[NativeCppClass]
internal struct GInstance
{
}

[NativeCppClass]
internal struct GLine
{
}

/// <summary>
/// 4 bytes, like BRepBuilderGeometryId. GLodSlot sets no size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct GLod
{
}

[NativeCppClass]
internal struct GLodSlot
{
}

[NativeCppClass]
internal struct GNode
{
}

[NativeCppClass]
internal struct GNodeHandle
{
}

[NativeCppClass]
internal struct GNurbSpline
{
}

[NativeCppClass]
internal struct GPoint
{
}

[NativeCppClass]
internal struct GPolyCurve
{
}

[NativeCppClass]
internal struct GPolyLine
{
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct GPolyMesh
{
}

[NativeCppClass]
internal struct GRep
{
}

/// <summary>
/// HandleIterator and HandleSlot are 8 bytes each, like the curve and edge iterators and slots.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct HandleIterator
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct HandleSlot
{
}

[NativeCppClass]
internal struct HashWord
{
}

/// <summary>
/// 264 bytes, 16 more than ConeSurf and CylSurf, so a 248-byte buffer sized for those surfaces is
/// too small for this one.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 264)]
[NativeCppClass]
internal struct HermiteSurf
{
}

[NativeCppClass]
internal struct HermiteSurfHandle
{
}

[NativeCppClass]
internal struct HookWord
{
}

[NativeCppClass]
internal struct Int64Wrapper
{
}

[NativeCppClass]
internal struct IntSlot
{
}

[NativeCppClass]
internal struct jl
{
}

[NativeCppClass]
internal struct JmIterator
{
}

[NativeCppClass]
internal struct JumpCell
{
}

/// <summary>
/// The NativePointer structs are 8 bytes whatever their partner's size. The results beside them,
/// MeshFromGeometryOperationResult and TessellatedShapeBuilderResult, are 40 and 48 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct MeshFromGeometryNativePointer
{
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct MeshFromGeometryOperationResult
{
}

/// <summary>
/// This handle and every struct through NativeTriangulatedSolidHandle set no size, so managed code
/// keeps only pointers to them. This handle is separate from the 24-byte CurveIntersectResult.
/// </summary>
[NativeCppClass]
internal struct CurveIntersectResultHandle
{
}

[NativeCppClass]
internal struct CurveOverlapPointHandle
{
}

[NativeCppClass]
internal struct EdgeEndPointHandle
{
}

[NativeCppClass]
internal struct NativeCurveListHandle
{
}

[NativeCppClass]
internal struct NativeCurveLoopListHandle
{
}

[NativeCppClass]
internal struct NativeCurveLoopListRefHandle
{
}

[NativeCppClass]
internal struct NativeDoubleListHandle
{
}

[NativeCppClass]
internal struct NativeEmptyHandle
{
}

[NativeCppClass]
internal struct NativeGeometryObjectOwnerListHandle
{
}

[NativeCppClass]
internal struct CurveArrayHandleVector
{
}

[NativeCppClass]
internal struct CurveHandleVector
{
}

[NativeCppClass]
internal struct EdgeArrayHandleVector
{
}

[NativeCppClass]
internal struct EdgeHandleVector
{
}

[NativeCppClass]
internal struct IntersectionResultHandleVector
{
}

[NativeCppClass]
internal struct XyzListVector
{
}

[NativeCppClass]
internal struct CurveOverlapPointVector
{
}

/// <summary>
/// The four NativeHandleSlot structs differ only in their last letter. With no fields or size, the
/// name alone tells them apart.
/// </summary>
[NativeCppClass]
internal struct NativeHandleSlotF
{
}

[NativeCppClass]
internal struct NativeHandleSlotS
{
}

[NativeCppClass]
internal struct NativeHandleSlotT
{
}

[NativeCppClass]
internal struct NativeHandleSlotU
{
}

[NativeCppClass]
internal struct NativeIntersectionResult
{
}

[NativeCppClass]
internal struct NativeMeshHandle
{
}

[NativeCppClass]
internal struct NativeMeshIssueListHandle
{
}

[NativeCppClass]
internal struct NativeMeshResultHandle
{
}

[NativeCppClass]
internal struct NativeNurbsDataHandle
{
}

[NativeCppClass]
internal struct NativeOutlineHandle
{
}

[NativeCppClass]
internal struct NativePlaneHandle
{
}

[NativeCppClass]
internal struct NativePointCloudFilterHandle
{
}

[NativeCppClass]
internal struct NativePolymeshFacetListHandle
{
}

[NativeCppClass]
internal struct NativeReference
{
}

[NativeCppClass]
internal struct NativeSolidCurveIntersectionHandle
{
}

[NativeCppClass]
internal struct NativeSolidListHandle
{
}

[NativeCppClass]
internal struct NativeTessellatedIssueHandle
{
}

[NativeCppClass]
internal struct NativeTessellatedIssueListHandle
{
}

[NativeCppClass]
internal struct NativeTessellatedResultHandle
{
}

[NativeCppClass]
internal struct NativeTriangulatedSolidHandle
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeWeakPointer
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct NativeWeakTarget
{
}

/// <summary>
/// 56 bytes, while NativeNurbsDataHandle sets no size, so a managed copy of the data fits but a
/// copy of the handle does not.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 56)]
[NativeCppClass]
internal struct NurbsSurfaceData
{
}

[NativeCppClass]
internal struct ObjectSlot
{
}

[NativeCppClass]
internal struct od
{
}

[NativeCppClass]
internal struct oe
{
}

[NativeCppClass]
internal struct OffsetBlock8
{
}

[NativeCppClass]
internal struct OffsetSurf
{
}

[NativeCppClass]
internal struct OpaqueBlock16_09
{
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct OpaqueBlock40_01
{
}

[NativeCppClass]
internal struct OutdatedDirectlyOpenedCentralException
{
}

[NativeCppClass]
internal struct Outline
{
}

[NativeCppClass]
internal struct OwningPointer
{
}

[NativeCppClass]
internal struct PatternPlacer
{
}

/// <summary>
/// 48 bytes, 8 more than ElemPick. PickSlot and SubPick set no size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct Pick
{
}

[NativeCppClass]
internal struct PickSlot
{
}

[NativeCppClass]
internal struct piecewise_construct_t
{
}

/// <summary>
/// 216 bytes. NativePlaneHandle sets no size, so only the Plane struct can be copied whole.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 216)]
[NativeCppClass]
internal struct Plane
{
}

[NativeCppClass]
internal struct PointCloudFilter
{
}

[NativeCppClass]
internal struct PointerPair
{
}

[NativeCppClass]
internal struct PointerRange
{
}

[NativeCppClass]
internal struct PointerRef
{
}

[NativeCppClass]
internal struct PointerSource
{
}

/// <summary>
/// 12 bytes, one of two sizes here that are not a multiple of 8. A managed array has a 12-byte
/// stride, so facet 2 starts at byte 24.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct PolymeshFacet
{
}

/// <summary>
/// 24 bytes, twice a facet, while PolymeshWeakPointer is 8.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct PolymeshTopology
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PolymeshWeakPointer
{
}

[NativeCppClass]
internal struct PositionBlock8
{
}

[NativeCppClass]
internal struct PrivateReferenceCount
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal partial struct ProxyLink
{
}

/// <summary>
/// Sets no size, unlike the 8-byte ProxyLink before it.
/// </summary>
[NativeCppClass]
internal struct ProxyObject
{
}

[NativeCppClass]
internal struct px
{
}

[NativeCppClass]
internal struct pz
{
}

[NativeCppClass]
internal struct RdAllocator
{
}

[NativeCppClass]
internal struct RdBlock
{
}

[NativeCppClass]
internal struct RdSlot
{
}

/// <summary>
/// Holds the nested ProxyHolder, named as ReferenceableClass.ProxyHolder. Neither struct sets a
/// size.
/// </summary>
[NativeCppClass]
internal struct ReferenceableClass
{
	[NativeCppClass]
	public struct ProxyHolder
	{
	}
}

[NativeCppClass]
internal struct ReferenceCount
{
}

/// <summary>
/// The RevitServer native exceptions through RevitServerUnauthorizedNativeException set no size.
/// Four of them carry the exact name of an Err code once NativeException is dropped, such as
/// RevitServerUnauthorized.
/// </summary>
[NativeCppClass]
internal struct RevitServerCollaborationNotAvailableNativeException
{
}

[NativeCppClass]
internal struct RevitServerCommunicationNativeException
{
}

[NativeCppClass]
internal struct RevitServerInternalNativeException
{
}

[NativeCppClass]
internal struct RevitServerLowDiskSpaceNativeException
{
}

[NativeCppClass]
internal struct RevitServerModelAlreadyExistsNativeException
{
}

[NativeCppClass]
internal struct RevitServerModelNameBreaksConventionNativeException
{
}

[NativeCppClass]
internal struct RevitServerNativeException
{
}

[NativeCppClass]
internal struct RevitServerUnauthenticatedUserNativeException
{
}

[NativeCppClass]
internal struct RevitServerUnauthorizedNativeException
{
}

[NativeCppClass]
internal struct RuledSurf
{
}

[NativeCppClass]
internal struct se
{
}

[NativeCppClass]
internal struct ServerModelCorruptedException
{
}

[NativeCppClass]
internal struct SetComparisonResult
{
}

[NativeCppClass]
internal struct sg
{
}

[NativeCppClass]
internal struct sh
{
}

[NativeCppClass]
internal struct ShapeBuilder
{
}

/// <summary>
/// 8 bytes, while ShapeBuilder sets no size, so managed code can hold this Link but not a
/// ShapeBuilder copy.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ShapeBuilderLink
{
}

[NativeCppClass]
internal struct SizedBlock
{
}

[NativeCppClass]
internal struct sk
{
}

[NativeCppClass]
internal struct SlotHandle
{
}

[NativeCppClass]
internal struct SolidCurveEnumHandle
{
}

/// <summary>
/// 40 bytes, beside a 16-byte enumerator and an 8-byte Link. SolidCurveIntersectionOptions sets no
/// size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct SolidCurveIntersection
{
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct SolidCurveIntersectionEnumerator
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct SolidCurveIntersectionLink
{
}

[NativeCppClass]
internal struct SolidCurveIntersectionOptions
{
}

[NativeCppClass]
internal struct SolidGeometryOptions
{
}

[NativeCppClass]
internal struct SolidOrShellTessellationControls
{
}

[NativeCppClass]
internal struct SubPick
{
}

[NativeCppClass]
internal struct Surface
{
}

/// <summary>
/// 32 bytes, the same as EdgePnt and TriangleInShellComponent.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct SurfParamSpaceCurve
{
}

[NativeCppClass]
internal struct SurfRev
{
}

[NativeCppClass]
internal struct sw
{
}

[NativeCppClass]
internal struct sz
{
}

[NativeCppClass]
internal struct ta
{
}

[NativeCppClass]
internal struct tagVARIANT
{
}

/// <summary>
/// 12 bytes, the other size here that is not a multiple of 8, so an array of five issues spans 60
/// bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 12)]
[NativeCppClass]
internal struct TessellatedBuildIssue
{
}

/// <summary>
/// 40 bytes, beside an 8-byte TessellatedFaceNativePointer. TessellatedShapeBuilder itself sets no
/// size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct TessellatedFace
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TessellatedFaceNativePointer
{
}

[NativeCppClass]
internal struct TessellatedShapeBuilder
{
}

/// <summary>
/// 48 bytes, 8 more than MeshFromGeometryOperationResult, and like it paired with an 8-byte
/// NativePointer struct.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct TessellatedShapeBuilderResult
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TessellatedShapeBuilderResultNativePointer
{
}

[NativeCppClass]
internal struct tg
{
}

[NativeCppClass]
internal struct ThreadSafeReferenceCount
{
}

[NativeCppClass]
internal struct TimerBlock8
{
}

[NativeCppClass]
internal struct tj
{
}

[NativeCppClass]
internal struct Trf
{
}

[NativeCppClass]
internal struct TrfUV
{
}

/// <summary>
/// The triangulated types are 32 bytes for a triangle, 40 for a shell component and 24 for a solid
/// or shell, each beside its own 8-byte Link.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct TriangleInShellComponent
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TriangleInShellComponentLink
{
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct TriangulatedShellComponent
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TriangulatedShellComponentLink
{
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct TriangulatedSolidOrShell
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TriangulatedSolidOrShellLink
{
}

/// <summary>
/// The three TriangulationInterface structs set no size, unlike the 8-byte
/// TriangulationInterfaceNativePointer.
/// </summary>
[NativeCppClass]
internal struct TriangulationInterface
{
}

[NativeCppClass]
internal struct TriangulationInterfaceForTriangulatedShellComponent
{
}

[NativeCppClass]
internal struct TriangulationInterfaceForTriangulatedSolidOrShell
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct TriangulationInterfaceNativePointer
{
}

[NativeCppClass]
internal struct TriFacetHandle
{
}

/// <summary>
/// 48 bytes, four times a 12-byte PolymeshFacet. TriFacetHandle sets no size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct TriOrQuadFacet
{
}

/// <summary>
/// Holds a nested _Bxty, as ValueAllocator does, so only the outer type tells TypedAllocator._Bxty
/// from ValueAllocator._Bxty.
/// </summary>
[NativeCppClass]
internal struct TypedAllocator
{
	[NativeCppClass]
	public struct _Bxty
	{
	}
}

/// <summary>
/// The four Unmanaged…Box structs, for curves, curve arrays, edges and edge arrays, are 8 bytes
/// each, so each can sit in a managed field or local and be copied by value.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UnmanagedCurveArrayBox
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UnmanagedCurveBox
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UnmanagedEdgeArrayBox
{
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct UnmanagedEdgeBox
{
}

/// <summary>
/// 8 bytes, while CurveLoop, CurveLoopHandle and CurveLoopIterHandle set no size.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct CurveLoopLink
{
}

[NativeCppClass]
internal struct ValueAllocator
{
	[NativeCppClass]
	public struct _Bxty
	{
	}
}

[NativeCppClass]
internal struct ValueHandle
{
}

/// <summary>
/// 8 bytes, so an array of 100 pairs spans 800 bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct VertexPair
{
}

[NativeCppClass]
internal struct VoidAllocator
{
}

[NativeCppClass]
internal struct VoidSlot
{
}

[NativeCppClass]
internal struct wd
{
}

[NativeCppClass]
internal struct WireframeBuilder
{
}

/// <summary>
/// Sets no size, unlike the 8-byte iterators above, so it is used through a pointer rather than
/// copied into a managed local.
/// </summary>
[NativeCppClass]
internal struct XyzIterator
{
}

/// <summary>
/// Sizeless like PointerPair, so neither can be copied into managed memory.
/// </summary>
[NativeCppClass]
internal struct ZeroPointerPair
{
}
