/*
 * Converts geometry proxy objects between managed and native form, and manages the small native
 * holders that link the two sides. Each marshaller takes a tag argument it never reads, so
 * overloads differ by tag type. Owner-tagged marshallers treat a zero first word in the holder as
 * null. Enum-tagged ones reinterpret the value as an int. Refclass ones forward to Take or Convert
 * helpers. Get and Set pairs read and write a linked-proxy slot, and Release methods clear that
 * slot. Dispose methods destroy the pointed-to object, zero the slot, and free the holder itself
 * when bit 0 of flags is set.
 */
using System;
using System.Runtime.InteropServices;

internal partial class Module1
{
    /// <summary>
    /// Forwards the proxy and the address of the native pointer slot to
    /// ConvertPointCloudFilterToNative. The ref is only read, and tag is never used; its type
    /// serves to pick this overload.
    /// </summary>
    internal unsafe static void MarshalPointCloudFilterToNative(ref Autodesk.Revit.Proxy.DB.PointClouds.PointCloudFilterProxy managedObj, PointCloudFilter** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ConvertPointCloudFilterToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Same forwarding shape as the point cloud filter marshaller, through ConvertOutlineToNative.
    /// </summary>
    internal unsafe static void MarshalOutlineToNative(ref Autodesk.Revit.Proxy.DB.OutlineProxy managedObj, Outline** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ConvertOutlineToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Owner-tagged: reads the holder's first eight bytes as an integer. Zero means an empty
    /// holder, so managedObj becomes null and TakeOutline is never called. Any nonzero value passes
    /// the holder and managedObj by ref to TakeOutline.
    /// </summary>
    internal unsafe static void MarshalOutlineFromNative(NativeOutlineHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.OutlineProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L) {managedObj = null;} else {TakeOutline(nativeObj, ref managedObj);}
    }

    /// <summary>
    /// Delegates the whole conversion to the proxy type's own static MarshalFromNative, with no
    /// null check here.
    /// </summary>
    internal unsafe static void MarshalPolymeshFacetFromNative(PolymeshFacet* nativeObj, ref Autodesk.Revit.Proxy.DB.PolymeshFacetProxy managedObj, _api_proxytype_tag_PolymeshFacet tag)
    {
        Autodesk.Revit.Proxy.DB.PolymeshFacetProxy.MarshalFromNative(nativeObj, ref managedObj);
    }

    /// <summary>
    /// TakeMesh runs first, with managedObj by ref. The null check keeps SetReadOnlyInternal from
    /// being called when no proxy came back.
    /// </summary>
    internal unsafe static void MarshalMeshFromNative(GPolyMesh* nativeObj, ref Autodesk.Revit.Proxy.DB.MeshProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeMesh(nativeObj, ref managedObj);
        if (managedObj != null)
        {
            managedObj.SetReadOnlyInternal(true);
        }
    }

    /// <summary>
    /// Forwards to ConvertTriangleInShellComponentToNative, ignoring the ref and the tag.
    /// </summary>
    internal unsafe static void MarshalTriangleInShellComponentToNative(ref Autodesk.Revit.Proxy.DB.TriangleInShellComponentProxy managedObj, TriangleInShellComponent** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ConvertTriangleInShellComponentToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Tests the native pointer itself for null, unlike the owner-tagged marshallers that test a
    /// holder's stored word. A non-null pointer is wrapped in a new proxy whose second constructor
    /// argument is false, replacing whatever managedObj held before.
    /// </summary>
    internal unsafe static void MarshalTriangleInShellComponentFromNative(TriangleInShellComponent* nativeObj, ref Autodesk.Revit.Proxy.DB.TriangleInShellComponentProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        if (nativeObj == null) { managedObj = null; }
        else { managedObj = new Autodesk.Revit.Proxy.DB.TriangleInShellComponentProxy(nativeObj, false); }
    }

    /// <summary>
    /// Same null-or-wrap pattern as the triangle marshaller above, producing a new proxy around the
    /// pointer with false as the second argument.
    /// </summary>
    internal unsafe static void MarshalTriangulatedShellComponentFromNative(TriangulatedShellComponent* nativeObj, ref Autodesk.Revit.Proxy.DB.TriangulatedShellComponentProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        if (nativeObj == null) { managedObj = null; }
        else { managedObj = new Autodesk.Revit.Proxy.DB.TriangulatedShellComponentProxy(nativeObj, false); }
    }

    /// <summary>
    /// Reinterprets the four bytes at nativeObj as an int and casts it to the proxy enum. The cast
    /// checks nothing, so a native value of 2 becomes the proxy value whose underlying number is 2,
    /// whether or not that value is named.
    /// </summary>
    internal unsafe static void MarshalSolidCurveIntersectionModeFromNative(SolidCurveIntersectionMode.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.SolidCurveIntersectionModeProxy managedObj, _api_proxytype_tag_enum tag)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.SolidCurveIntersectionModeProxy)(*(int*)(nativeObj));
    }

    /// <summary>
    /// Inverse of the marshaller above: writes the enum's underlying int into the four bytes at
    /// nativeObj. convParam and tag are unused.
    /// </summary>
    internal unsafe static void MarshalSolidCurveIntersectionModeToNative(ref Autodesk.Revit.Proxy.DB.SolidCurveIntersectionModeProxy managedObj, SolidCurveIntersectionMode.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum tag)
    {
        *(int*)(nativeObj) = (int)managedObj;
    }

    /// <summary>
    /// Passes the pointer straight to TakeCurveExtents with no null test here.
    /// </summary>
    internal unsafe static void MarshalCurveExtentsFromNative(CurveExtents* nativeObj, ref Autodesk.Revit.Proxy.DB.CurveExtentsProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeCurveExtents(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Passes the pointer straight to TakeSolidCurveIntersectionEnumerator with no null test here.
    /// </summary>
    internal unsafe static void MarshalSolidCurveIntersectionEnumeratorFromNative(SolidCurveIntersectionEnumerator* nativeObj, ref Autodesk.Revit.Proxy.DB.SolidCurveIntersectionEnumeratorProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeSolidCurveIntersectionEnumerator(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Owner-tagged: a zero first word in the holder yields null; otherwise
    /// TakeSolidCurveIntersection receives the holder.
    /// </summary>
    internal unsafe static void MarshalSolidCurveIntersectionFromNative(NativeSolidCurveIntersectionHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.SolidCurveIntersectionProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L) {managedObj = null;} else {TakeSolidCurveIntersection(nativeObj, ref managedObj);}
    }

    /// <summary>
    /// The call has three arguments and no ref, so it resolves to a different MarshalEdgeToNative
    /// overload, not back to this four-argument one.
    /// </summary>
    internal unsafe static void MarshalEdgeToNative(ref Autodesk.Revit.Proxy.DB.EdgeProxy managedObj, GEdge** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalEdgeToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Same take-then-mark pattern as the mesh marshaller: TakeEdge fills managedObj, and only a
    /// non-null result is passed to SetReadOnlyInternal(true).
    /// </summary>
    internal unsafe static void MarshalEdgeFromNative(GEdge* nativeObj, ref Autodesk.Revit.Proxy.DB.EdgeProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeEdge(nativeObj, ref managedObj);
        if (managedObj != null)
        {
            managedObj.SetReadOnlyInternal(true);
        }
    }

    /// <summary>
    /// Like the edge marshaller, this resolves to the three-argument, non-ref overload of the same
    /// name.
    /// </summary>
    internal unsafe static void MarshalEdgeEndPointToNative(ref Autodesk.Revit.Proxy.DB.EdgeEndPointProxy managedObj, EdgeEndPoint** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalEdgeEndPointToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Owner-tagged solid: a zero first word in the GeometryHandle gives null; otherwise TakeSolid
    /// receives the handle.
    /// </summary>
    internal unsafe static void MarshalSolidFromNative(GeometryHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.SolidProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L) {managedObj = null;} else {TakeSolid(nativeObj, ref managedObj);}
    }

    /// <summary>
    /// Hands the solid proxy to ManagedToNativeConstGBRep, which is given the address of the GBRep
    /// pointer slot.
    /// </summary>
    internal unsafe static void MarshalSolidToNative(ref Autodesk.Revit.Proxy.DB.SolidProxy managedObj, GBRep** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ManagedToNativeConstGBRep(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Forwards to ConvertSolidOrShellTessellationControlsToNative.
    /// </summary>
    internal unsafe static void MarshalSolidOrShellTessellationControlsToNative(ref Autodesk.Revit.Proxy.DB.SolidOrShellTessellationControlsProxy managedObj, SolidOrShellTessellationControls** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ConvertSolidOrShellTessellationControlsToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Owner-tagged: zero in the holder's first word yields null; otherwise
    /// TakeTriangulatedSolidOrShell receives the holder.
    /// </summary>
    internal unsafe static void MarshalTriangulatedSolidOrShellFromNative(NativeTriangulatedSolidHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.TriangulatedSolidOrShellProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L) {managedObj = null;} else {TakeTriangulatedSolidOrShell(nativeObj, ref managedObj);}
    }

    /// <summary>
    /// Forwards to ConvertSolidGeometryOptionsToNative.
    /// </summary>
    internal unsafe static void MarshalSolidGeometryOptionsToNative(ref Autodesk.Revit.Proxy.DB.SolidGeometryOptionsProxy managedObj, SolidGeometryOptions** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ConvertSolidGeometryOptionsToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Takes the same solid proxy as the GBRep marshaller, but targets a Geometry pointer slot
    /// through MarshalGeometryToNative.
    /// </summary>
    internal unsafe static void MarshalSolidToGeometryNative(ref Autodesk.Revit.Proxy.DB.SolidProxy managedObj, Geometry** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalGeometryToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Forwards to ConvertSolidCurveIntersectionOptionsToNative.
    /// </summary>
    internal unsafe static void MarshalSolidCurveIntersectionOptionsToNative(ref Autodesk.Revit.Proxy.DB.SolidCurveIntersectionOptionsProxy managedObj, SolidCurveIntersectionOptions** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ConvertSolidCurveIntersectionOptionsToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Owner-tagged: a zero first word in the BoundedSpaceHandle gives null; otherwise
    /// TakeBoundingBoxXYZ receives the handle.
    /// </summary>
    internal unsafe static void MarshalBoundingBoxXYZFromNative(BoundedSpaceHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.BoundingBoxXYZProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L) {managedObj = null;} else {TakeBoundingBoxXYZ(nativeObj, ref managedObj);}
    }

    /// <summary>
    /// Implicit-tag conversion: stores the integer value itself as the pointer, with no allocation
    /// or ownership change.
    /// </summary>
    internal unsafe static void MarshalIntPtrToNative(ref nint managedObj, void** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_implicit tag)
    {
        *nativeObj = (void*)managedObj;
    }

    /// <summary>
    /// Unlike its neighbours, receives the proxy by value rather than by ref, then forwards it to
    /// ConvertUVToNative.
    /// </summary>
    internal unsafe static void MarshalUVToNative(Autodesk.Revit.Proxy.DB.UVProxy managedObj, UVUtils.UV* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_uv tag)
    {
        ConvertUVToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Reads four bytes as an int and casts it to the outcome proxy enum without range checking.
    /// </summary>
    internal unsafe static void MarshalTessellatedShapeBuilderOutcomeFromNative(TessellatedShapeBuilderOutcome.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderOutcomeProxy managedObj, _api_proxytype_tag_enum tag)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderOutcomeProxy)(*(int*)(nativeObj));
    }

    /// <summary>
    /// Owner-tagged mesh overload. A zero holder word yields null. Unlike MarshalMeshFromNative, it
    /// calls no SetReadOnlyInternal after TakeMesh.
    /// </summary>
    internal unsafe static void MarshalMeshFromNativeOwner(NativeMeshHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.MeshProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L) {managedObj = null;} else {TakeMesh(nativeObj, ref managedObj);}
    }

    /// <summary>
    /// Reads four bytes as an int and casts it to the target proxy enum.
    /// </summary>
    internal unsafe static void MarshalTessellatedShapeBuilderTargetFromNative(TessellatedShapeBuilderTarget.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderTargetProxy managedObj, _api_proxytype_tag_enum tag)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderTargetProxy)(*(int*)(nativeObj));
    }

    /// <summary>
    /// Writes the target enum's underlying int into the four native bytes.
    /// </summary>
    internal unsafe static void MarshalTessellatedShapeBuilderTargetToNative(ref Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderTargetProxy managedObj, TessellatedShapeBuilderTarget.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum tag)
    {
        *(int*)(nativeObj) = (int)managedObj;
    }

    /// <summary>
    /// Reads four bytes as an int and casts it to the fallback proxy enum.
    /// </summary>
    internal unsafe static void MarshalTessellatedShapeBuilderFallbackFromNative(TessellatedShapeBuilderFallback.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderFallbackProxy managedObj, _api_proxytype_tag_enum tag)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderFallbackProxy)(*(int*)(nativeObj));
    }

    /// <summary>
    /// Writes the fallback enum's underlying int into the four native bytes.
    /// </summary>
    internal unsafe static void MarshalTessellatedShapeBuilderFallbackToNative(ref Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderFallbackProxy managedObj, TessellatedShapeBuilderFallback.Enum* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum tag)
    {
        *(int*)(nativeObj) = (int)managedObj;
    }

    /// <summary>
    /// Forwards to ConvertTessellatedFaceToNative.
    /// </summary>
    internal unsafe static void MarshalTessellatedFaceToNative(ref Autodesk.Revit.Proxy.DB.TessellatedFaceProxy managedObj, TessellatedFace** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ConvertTessellatedFaceToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Owner-tagged: a zero holder word yields null; otherwise TakeMeshFromGeometryOperationResult
    /// receives the holder.
    /// </summary>
    internal unsafe static void MarshalMeshFromGeometryOperationResultFromNative(NativeMeshResultHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.MeshFromGeometryOperationResultProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L) {managedObj = null;} else {TakeMeshFromGeometryOperationResult(nativeObj, ref managedObj);}
    }

    /// <summary>
    /// Owner-tagged: a zero holder word yields null; otherwise TakeTessellatedShapeBuilderResult
    /// receives the holder.
    /// </summary>
    internal unsafe static void MarshalTessellatedShapeBuilderResultFromNative(NativeTessellatedResultHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderResultProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L) {managedObj = null;} else {TakeTessellatedShapeBuilderResult(nativeObj, ref managedObj);}
    }

    /// <summary>
    /// Resolves to the three-argument, non-ref MarshalPointToNative overload, like the edge case.
    /// </summary>
    internal unsafe static void MarshalPointToNative(ref Autodesk.Revit.Proxy.DB.PointProxy managedObj, GPoint** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalPointToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Ignores both arguments and returns at once. It has the (count, buffer) signature shared by
    /// the other NoOpBufferCallback methods.
    /// </summary>
    internal unsafe static void NoOpBufferCallbackA(ulong count, void* buffer)
    {
    }

    /// <summary>
    /// Empty body; count and buffer are never read.
    /// </summary>
    internal unsafe static void NoOpBufferCallbackB(ulong count, void* buffer)
    {
    }

    /// <summary>
    /// Treats the first eight bytes of h as a base address and steps n eight-byte slots from it.
    /// For n = 3 the result is base + 24. n * 8L is computed as a long, so n is widened before
    /// multiplying.
    /// </summary>
    internal unsafe static NativePlaneHandle* GetArrayElementPointer(NativeHandleSlotU* h, int n)
    {
        NativePlaneHandle* result;
        result = (NativePlaneHandle*)(*(long*)h + n * 8L);
        return result;
    }

    /// <summary>
    /// Returns the pointer stored in the holder's first slot. Nothing is checked, so an empty
    /// holder returns null.
    /// </summary>
    internal unsafe static Outline* GetOutlinePointer(NativeOutlineHandle* h)
    {
        Outline* result;
        result = *(Outline**)h;
        return result;
    }

    /// <summary>
    /// Same slot read as GetOutlinePointer, typed as NurbsSurfaceData.
    /// </summary>
    internal unsafe static NurbsSurfaceData* GetNurbsSurfaceDataPointer(NativeNurbsDataHandle* h)
    {
        NurbsSurfaceData* result;
        result = *(NurbsSurfaceData**)h;
        return result;
    }

    /// <summary>
    /// Reads the target through GetLinkedProxy and casts it to the result type. The link itself is
    /// left unchanged.
    /// </summary>
    internal unsafe static MeshFromGeometryOperationResult* GetMeshFromGeometryOperationResult(MeshFromGeometryNativePointer* h)
    {
        MeshFromGeometryOperationResult* result;
        result = (MeshFromGeometryOperationResult*)GetLinkedProxy((ProxyLink*)h);
        return result;
    }

    /// <summary>
    /// A null ptr is stored as null without calling AsReferenceableClass. Otherwise the pointer is
    /// converted with AsReferenceableClass before SetLinkedProxy stores it. Returns h so calls can
    /// be chained.
    /// </summary>
    internal unsafe static MeshFromGeometryNativePointer* SetMeshFromGeometryOperationResult(MeshFromGeometryNativePointer* h, MeshFromGeometryOperationResult* ptr)
    {
        MeshFromGeometryNativePointer* result;
        ReferenceableClass* p;
        if (ptr != (void*)0) {p = AsReferenceableClass((ReferenceableClass*)ptr);} else {p = null;}
        SetLinkedProxy((ProxyLink*)h, p);
        result = h;
        return result;
    }

    /// <summary>
    /// Linked-proxy read, cast to TessellatedShapeBuilderResult.
    /// </summary>
    internal unsafe static TessellatedShapeBuilderResult* GetTessellatedShapeBuilderResult(TessellatedShapeBuilderResultNativePointer* h)
    {
        TessellatedShapeBuilderResult* result;
        result = (TessellatedShapeBuilderResult*)GetLinkedProxy((ProxyLink*)h);
        return result;
    }

    /// <summary>
    /// Same null-aware store as the other Set methods: null stays null, and other values go through
    /// AsReferenceableClass first. Returns h.
    /// </summary>
    internal unsafe static TessellatedShapeBuilderResultNativePointer* SetTessellatedShapeBuilderResult(TessellatedShapeBuilderResultNativePointer* h, TessellatedShapeBuilderResult* ptr)
    {
        TessellatedShapeBuilderResultNativePointer* result;
        ReferenceableClass* p;
        if (ptr != (void*)0) {p = AsReferenceableClass((ReferenceableClass*)ptr);} else {p = null;}
        SetLinkedProxy((ProxyLink*)h, p);
        result = h;
        return result;
    }

    /// <summary>
    /// Copies count four-byte elements, for example count 10 gives 40 bytes. memmove handles
    /// overlapping ranges. flag is never read.
    /// </summary>
    internal unsafe static void CopyFourByteElements(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool flag)
    {
        memmove(toObj, fromObj, (count * 4u));
    }

    /// <summary>
    /// Empty callback; both arguments are ignored.
    /// </summary>
    internal unsafe static void NoOpBufferCallbackC(ulong count, void* buffer)
    {
    }

    /// <summary>
    /// Empty callback; both arguments are ignored.
    /// </summary>
    internal unsafe static void NoOpBufferCallbackD(ulong count, void* buffer)
    {
    }

    /// <summary>
    /// Same arithmetic as GetArrayElementPointer: base address from h's first word plus n times 8,
    /// typed as a CurveLoopHandle slot.
    /// </summary>
    internal unsafe static CurveLoopHandle* GetCurveLoopElementPointer(NativeHandleSlotF* h, int n)
    {
        CurveLoopHandle* result;
        result = (CurveLoopHandle*)(*(long*)h + n * 8L);
        return result;
    }

    /// <summary>
    /// Linked-proxy read, cast to FaceAPIUtils.
    /// </summary>
    internal unsafe static FaceAPIUtils* GetFaceAPIUtils(FaceWeakPointer* h)
    {
        FaceAPIUtils* result;
        result = (FaceAPIUtils*)GetLinkedProxy((ProxyLink*)h);
        return result;
    }

    /// <summary>
    /// Null-aware store into the face link; returns h.
    /// </summary>
    internal unsafe static FaceWeakPointer* SetFaceAPIUtils(FaceWeakPointer* h, FaceAPIUtils* ptr)
    {
        FaceWeakPointer* result;
        ReferenceableClass* p;
        if (ptr != (void*)0) {p = AsReferenceableClass((ReferenceableClass*)ptr);} else {p = null;}
        SetLinkedProxy((ProxyLink*)h, p);
        result = h;
        return result;
    }

    /// <summary>
    /// Linked-proxy read, cast to ExtrusionAnalyzer.
    /// </summary>
    internal unsafe static ExtrusionAnalyzer* GetExtrusionAnalyzer(ExtrusionAnalyzerLink* h)
    {
        ExtrusionAnalyzer* result;
        result = (ExtrusionAnalyzer*)GetLinkedProxy((ProxyLink*)h);
        return result;
    }

    /// <summary>
    /// Null-aware store into the extrusion analyzer link; returns h.
    /// </summary>
    internal unsafe static ExtrusionAnalyzerLink* SetExtrusionAnalyzer(ExtrusionAnalyzerLink* h, ExtrusionAnalyzer* ptr)
    {
        ExtrusionAnalyzerLink* result;
        ReferenceableClass* p;
        if (ptr != (void*)0) {p = AsReferenceableClass((ReferenceableClass*)ptr);} else {p = null;}
        SetLinkedProxy((ProxyLink*)h, p);
        result = h;
        return result;
    }

    /// <summary>
    /// Linked-proxy read, cast to PolymeshTopology.
    /// </summary>
    internal unsafe static PolymeshTopology* GetPolymeshTopology(PolymeshWeakPointer* h)
    {
        PolymeshTopology* result;
        result = (PolymeshTopology*)GetLinkedProxy((ProxyLink*)h);
        return result;
    }

    /// <summary>
    /// Null-aware store into the polymesh link; returns h.
    /// </summary>
    internal unsafe static PolymeshWeakPointer* SetPolymeshTopology(PolymeshWeakPointer* h, PolymeshTopology* ptr)
    {
        PolymeshWeakPointer* result;
        ReferenceableClass* p;
        if (ptr != (void*)0) {p = AsReferenceableClass((ReferenceableClass*)ptr);} else {p = null;}
        SetLinkedProxy((ProxyLink*)h, p);
        result = h;
        return result;
    }

    /// <summary>
    /// Empty callback.
    /// </summary>
    internal unsafe static void NoOpBufferCallbackE(ulong count, void* buffer)
    {
    }

    /// <summary>
    /// Copies count 48-byte elements: count 3 moves 144 bytes. flag is unused.
    /// </summary>
    internal unsafe static void CopyFortyEightByteElements(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool flag)
    {
        memmove(toObj, fromObj, (count * 48u));
    }

    /// <summary>
    /// Empty callback.
    /// </summary>
    internal unsafe static void NoOpBufferCallbackF(ulong count, void* buffer)
    {
    }

    /// <summary>
    /// Linked-proxy read, cast to EdgeEndPoint.
    /// </summary>
    internal unsafe static EdgeEndPoint* GetEdgeEndPoint(EdgeEndPointLink* h)
    {
        EdgeEndPoint* result;
        result = (EdgeEndPoint*)GetLinkedProxy((ProxyLink*)h);
        return result;
    }

    /// <summary>
    /// Null-aware store into the edge end point link; returns h.
    /// </summary>
    internal unsafe static EdgeEndPointLink* SetEdgeEndPoint(EdgeEndPointLink* h, EdgeEndPoint* ptr)
    {
        EdgeEndPointLink* result;
        ReferenceableClass* p;
        if (ptr != (void*)0) {p = AsReferenceableClass((ReferenceableClass*)ptr);} else {p = null;}
        SetLinkedProxy((ProxyLink*)h, p);
        result = h;
        return result;
    }

    /// <summary>
    /// Linked-proxy read, cast to SolidCurveIntersection.
    /// </summary>
    internal unsafe static SolidCurveIntersection* GetSolidCurveIntersection(SolidCurveIntersectionLink* h)
    {
        SolidCurveIntersection* result;
        result = (SolidCurveIntersection*)GetLinkedProxy((ProxyLink*)h);
        return result;
    }

    /// <summary>
    /// Null-aware store into the intersection link; returns h.
    /// </summary>
    internal unsafe static SolidCurveIntersectionLink* SetSolidCurveIntersection(SolidCurveIntersectionLink* h, SolidCurveIntersection* ptr)
    {
        SolidCurveIntersectionLink* result;
        ReferenceableClass* p;
        if (ptr != (void*)0) {p = AsReferenceableClass((ReferenceableClass*)ptr);} else {p = null;}
        SetLinkedProxy((ProxyLink*)h, p);
        result = h;
        return result;
    }

    /// <summary>
    /// Linked-proxy read, cast to TriangulatedSolidOrShell.
    /// </summary>
    internal unsafe static TriangulatedSolidOrShell* GetTriangulatedSolidOrShell(TriangulatedSolidOrShellLink* h)
    {
        TriangulatedSolidOrShell* result;
        result = (TriangulatedSolidOrShell*)GetLinkedProxy((ProxyLink*)h);
        return result;
    }

    /// <summary>
    /// Null-aware store into the triangulated solid link; returns h.
    /// </summary>
    internal unsafe static TriangulatedSolidOrShellLink* SetTriangulatedSolidOrShell(TriangulatedSolidOrShellLink* h, TriangulatedSolidOrShell* ptr)
    {
        TriangulatedSolidOrShellLink* result;
        ReferenceableClass* p;
        if (ptr != (void*)0) {p = AsReferenceableClass((ReferenceableClass*)ptr);} else {p = null;}
        SetLinkedProxy((ProxyLink*)h, p);
        result = h;
        return result;
    }

    /// <summary>
    /// Linked-proxy read, cast to TriangulatedShellComponent.
    /// </summary>
    internal unsafe static TriangulatedShellComponent* GetTriangulatedShellComponent(TriangulatedShellComponentLink* h)
    {
        TriangulatedShellComponent* result;
        result = (TriangulatedShellComponent*)GetLinkedProxy((ProxyLink*)h);
        return result;
    }

    /// <summary>
    /// Null-aware store into the shell component link; returns h.
    /// </summary>
    internal unsafe static TriangulatedShellComponentLink* SetTriangulatedShellComponent(TriangulatedShellComponentLink* h, TriangulatedShellComponent* ptr)
    {
        TriangulatedShellComponentLink* result;
        ReferenceableClass* p;
        if (ptr != (void*)0) {p = AsReferenceableClass((ReferenceableClass*)ptr);} else {p = null;}
        SetLinkedProxy((ProxyLink*)h, p);
        result = h;
        return result;
    }

    /// <summary>
    /// Linked-proxy read, cast to TriangleInShellComponent.
    /// </summary>
    internal unsafe static TriangleInShellComponent* GetTriangleInShellComponent(TriangleInShellComponentLink* h)
    {
        TriangleInShellComponent* result;
        result = (TriangleInShellComponent*)GetLinkedProxy((ProxyLink*)h);
        return result;
    }

    /// <summary>
    /// Null-aware store into the triangle link; returns h.
    /// </summary>
    internal unsafe static TriangleInShellComponentLink* SetTriangleInShellComponent(TriangleInShellComponentLink* h, TriangleInShellComponent* ptr)
    {
        TriangleInShellComponentLink* result;
        ReferenceableClass* p;
        if (ptr != (void*)0) {p = AsReferenceableClass((ReferenceableClass*)ptr);} else {p = null;}
        SetLinkedProxy((ProxyLink*)h, p);
        result = h;
        return result;
    }

    /// <summary>
    /// Linked-proxy read, cast to BRepBuilderPersistentIds.
    /// </summary>
    internal unsafe static BRepBuilderPersistentIds* GetBRepBuilderPersistentIds(BRepBuilderPersistentIdsLink* h)
    {
        BRepBuilderPersistentIds* result;
        result = (BRepBuilderPersistentIds*)GetLinkedProxy((ProxyLink*)h);
        return result;
    }

    /// <summary>
    /// Null-aware store into the persistent ids link; returns h.
    /// </summary>
    internal unsafe static BRepBuilderPersistentIdsLink* SetBRepBuilderPersistentIds(BRepBuilderPersistentIdsLink* h, BRepBuilderPersistentIds* ptr)
    {
        BRepBuilderPersistentIdsLink* result;
        ReferenceableClass* p;
        if (ptr != (void*)0) {p = AsReferenceableClass((ReferenceableClass*)ptr);} else {p = null;}
        SetLinkedProxy((ProxyLink*)h, p);
        result = h;
        return result;
    }

    /// <summary>
    /// Copies count eight-byte elements with memmove: count 4 gives 32 bytes. flag is unused.
    /// </summary>
    internal unsafe static void CopyEightByteElements(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool flag)
    {
        memmove(toObj, fromObj, (count * 8u));
    }

    /// <summary>
    /// GCHandle.Alloc creates a normal handle that keeps the Type reachable until GCHandle.Free is
    /// called on it, and this method never frees it. The handle's IntPtr form goes into h's first
    /// pointer slot, and h is returned.
    /// </summary>
    internal unsafe static GCHandleHolder* AllocateTypeHandle(GCHandleHolder* h, System.Type t)
    {
        GCHandleHolder* result;
        IntPtr handle = GCHandle.ToIntPtr(GCHandle.Alloc(t));
        *(void**)h = handle.ToPointer();
        result = h;
        return result;
    }

    /// <summary>
    /// Body is identical to CopyEightByteElements: count times 8 bytes via memmove, with flag
    /// ignored.
    /// </summary>
    internal unsafe static void CopyEightByteElementsChecked(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool flag)
    {
        memmove(toObj, fromObj, (count * 8u));
    }

    /// <summary>
    /// Empty callback.
    /// </summary>
    internal unsafe static void NoOpBufferCallbackG(ulong count, void* buffer)
    {
    }

    /// <summary>
    /// Passes the same byte count, count times 8, as both the destination size and the source size
    /// to CopyMemoryChecked. For count 5, both are 40.
    /// </summary>
    internal unsafe static void CopyByteCountElements(void* toObj, void* fromObj, ulong count)
    {
        ulong byteCount = (count * 8u);
        CopyMemoryChecked(toObj, byteCount, fromObj, byteCount);
    }

    /// <summary>
    /// Empty callback.
    /// </summary>
    internal unsafe static void NoOpBufferCallbackH(ulong count, void* buffer)
    {
    }

    /// <summary>
    /// If the holder points at an EdgeEndPoint, DestroyEdgeEndPoint runs before DeleteNative frees
    /// its 32 bytes, so the contents are torn down while the memory is still valid. The slot is
    /// then zeroed, so a second call sees null and skips destruction. With flags 1 the 8-byte
    /// holder is freed as well; with flags 0 or 2 it is kept.
    /// </summary>
    internal unsafe static void* DisposeEdgeEndPointHolderHandle(EdgeEndPointHandle* h, uint flags)
    {
        void* result;
        EdgeEndPoint* obj;
        obj = *(EdgeEndPoint**)h;
        if (obj != (void*)0)
        {
            DestroyEdgeEndPoint(obj);
            DeleteNative(obj, 32ul);
        }
        *(long*)h = 0L;
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Same dispose order for Geometry: DisposeGeometry, then DeleteGeometry, then zero the slot.
    /// Bit 0 of flags decides whether the 8-byte holder is freed too.
    /// </summary>
    internal unsafe static void* DisposeGeometryHandle(GeometryHandle* h, uint flags)
    {
        void* result;
        Geometry* obj;
        obj = *(Geometry**)h;
        if (obj != (void*)0)
        {
            DisposeGeometry(obj);
            DeleteGeometry(obj);
        }
        *(long*)h = 0L;
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Same dispose order for a Plane: DisposePlane, then DeletePlane, then zero the slot, with
    /// optional freeing of the holder on flags bit 0.
    /// </summary>
    internal unsafe static void* DisposePlaneHandle(NativePlaneHandle* h, uint flags)
    {
        void* result;
        Plane* obj;
        obj = *(Plane**)h;
        if (obj != (void*)0)
        {
            DisposePlane(obj);
            DeletePlane(obj);
        }
        *(long*)h = 0L;
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the link rather than destroying a target. The 8-byte link itself is freed only when
    /// bit 0 of flags is set. The same shape repeats for the Release handle methods below.
    /// </summary>
    internal unsafe static void* ReleaseMeshFromGeometryOperationResultHandle(MeshFromGeometryNativePointer* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the result link, then frees its 8 bytes if flags has bit 0 set.
    /// </summary>
    internal unsafe static void* ReleaseTessellatedShapeBuilderResultHandle(TessellatedShapeBuilderResultNativePointer* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the tessellated face link, then frees its 8 bytes if flags has bit 0 set.
    /// </summary>
    internal unsafe static void* ReleaseTessellatedFaceHandle(TessellatedFaceNativePointer* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the triangulation link, then frees its 8 bytes if flags has bit 0 set.
    /// </summary>
    internal unsafe static void* ReleaseTriangulationInterfaceHandle(TriangulationInterfaceNativePointer* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Owning dispose for a CurveLoop: DisposeCurveLoop, then DeleteCurveLoop, then zero the slot,
    /// with optional freeing of the holder. Contrast ReleaseCurveLoopHandle, which only clears a
    /// link.
    /// </summary>
    internal unsafe static void* DisposeCurveLoopHandle(CurveLoopHandle* h, uint flags)
    {
        void* result;
        CurveLoop* obj;
        obj = *(CurveLoop**)h;
        if (obj != (void*)0)
        {
            DisposeCurveLoop(obj);
            DeleteCurveLoop(obj);
        }
        *(long*)h = 0L;
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the analyzer link, then frees its 8 bytes when flags bit 0 is set.
    /// </summary>
    internal unsafe static void* ReleaseExtrusionAnalyzerHandle(ExtrusionAnalyzerLink* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Link-only release for curve loops. Unlike DisposeCurveLoopHandle, it never deletes the loop.
    /// </summary>
    internal unsafe static void* ReleaseCurveLoopHandle(CurveLoopLink* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the edge end point link, then frees the link when flags bit 0 is set.
    /// </summary>
    internal unsafe static void* ReleaseEdgeEndPointHandle(EdgeEndPointLink* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the intersection link, then frees the link when flags bit 0 is set.
    /// </summary>
    internal unsafe static void* ReleaseSolidCurveIntersectionHandle(SolidCurveIntersectionLink* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the triangulated solid link, then frees the link when flags bit 0 is set.
    /// </summary>
    internal unsafe static void* ReleaseTriangulatedSolidOrShellHandle(TriangulatedSolidOrShellLink* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the shell component link, then frees the link when flags bit 0 is set.
    /// </summary>
    internal unsafe static void* ReleaseTriangulatedShellComponentHandle(TriangulatedShellComponentLink* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the triangle link, then frees the link when flags bit 0 is set.
    /// </summary>
    internal unsafe static void* ReleaseTriangleInShellComponentHandle(TriangleInShellComponentLink* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the tagged solid link, then frees the link when flags bit 0 is set.
    /// </summary>
    internal unsafe static void* ReleaseExternallyTaggedSolidHandle(ExternallyTaggedSolidLink* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the surface geometry link, then frees the link when flags bit 0 is set.
    /// </summary>
    internal unsafe static void* ReleaseBRepBuilderSurfaceGeometryHandle(BRepBuilderSurfaceGeometryLink* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the persistent ids link, then frees the link when flags bit 0 is set.
    /// </summary>
    internal unsafe static void* ReleaseBRepBuilderPersistentIdsHandle(BRepBuilderPersistentIdsLink* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the shape builder link, then frees the link when flags bit 0 is set.
    /// </summary>
    internal unsafe static void* ReleaseShapeBuilderHandle(ShapeBuilderLink* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the edge geometry link, then frees the link when flags bit 0 is set.
    /// </summary>
    internal unsafe static void* ReleaseBRepBuilderEdgeGeometryHandle(BRepBuilderEdgeGeometryLink* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears a NativeWeakTarget through the shared ProxyLink view, then frees it when flags bit 0
    /// is set.
    /// </summary>
    internal unsafe static void* ReleaseExternallyTaggedGeometryBaseHandle(NativeWeakTarget* h, uint flags)
    {
        void* result;
        ClearLinkedProxy((ProxyLink*)h);
        if ((flags & 1u) != 0u)
        {
            DeleteNative(h, 8ul);
        }
        result = h;
        return result;
    }

    /// <summary>
    /// Clears the link but never frees its storage; the caller keeps ownership of the 8 bytes. The
    /// same holds for each Release...Link method that follows.
    /// </summary>
    internal unsafe static void ReleaseMeshFromGeometryOperationResultLink(MeshFromGeometryNativePointer* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release; the link's memory stays allocated.
    /// </summary>
    internal unsafe static void ReleaseTessellatedShapeBuilderResultLink(TessellatedShapeBuilderResultNativePointer* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the tessellated face link.
    /// </summary>
    internal unsafe static void ReleaseTessellatedFaceLink(TessellatedFaceNativePointer* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the triangulation link.
    /// </summary>
    internal unsafe static void ReleaseTriangulationInterfaceLink(TriangulationInterfaceNativePointer* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the analyzer link.
    /// </summary>
    internal unsafe static void ReleaseExtrusionAnalyzerLink(ExtrusionAnalyzerLink* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the curve loop link.
    /// </summary>
    internal unsafe static void ReleaseCurveLoopLink(CurveLoopLink* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the edge end point link.
    /// </summary>
    internal unsafe static void ReleaseEdgeEndPointLink(EdgeEndPointLink* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the intersection link.
    /// </summary>
    internal unsafe static void ReleaseSolidCurveIntersectionLink(SolidCurveIntersectionLink* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the triangulated solid link.
    /// </summary>
    internal unsafe static void ReleaseTriangulatedSolidOrShellLink(TriangulatedSolidOrShellLink* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the shell component link.
    /// </summary>
    internal unsafe static void ReleaseTriangulatedShellComponentLink(TriangulatedShellComponentLink* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the triangle link.
    /// </summary>
    internal unsafe static void ReleaseTriangleInShellComponentLink(TriangleInShellComponentLink* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the tagged solid link.
    /// </summary>
    internal unsafe static void ReleaseExternallyTaggedSolidLink(ExternallyTaggedSolidLink* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the surface geometry link.
    /// </summary>
    internal unsafe static void ReleaseBRepBuilderSurfaceGeometryLink(BRepBuilderSurfaceGeometryLink* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the persistent ids link.
    /// </summary>
    internal unsafe static void ReleaseBRepBuilderPersistentIdsLink(BRepBuilderPersistentIdsLink* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the shape builder link.
    /// </summary>
    internal unsafe static void ReleaseShapeBuilderLink(ShapeBuilderLink* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for the edge geometry link.
    /// </summary>
    internal unsafe static void ReleaseBRepBuilderEdgeGeometryLink(BRepBuilderEdgeGeometryLink* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Clear-only release for a NativeWeakTarget viewed as a ProxyLink.
    /// </summary>
    internal unsafe static void ReleaseExternallyTaggedGeometryBaseLink(NativeWeakTarget* h)
    {
        ClearLinkedProxy((ProxyLink*)h);
    }

    /// <summary>
    /// Returns its argument unchanged, null included.
    /// </summary>
    internal unsafe static GNode* IdentityGNode(GNode* t)
    {
        GNode* result;
        result = t;
        return result;
    }

    /// <summary>
    /// Argument order matches the FromNative marshallers: native pointer first, then the managed
    /// reference by ref, handed to TakeBRepBuilderEdgeGeometry.
    /// </summary>
    internal unsafe static void MarshalBRepBuilderEdgeGeometryToNative(EdgeGeomHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.BRepBuilderEdgeGeometryProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeBRepBuilderEdgeGeometry(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Native-first order; the GBRep handle and the solid proxy go to TakeSolidFromGBRep.
    /// </summary>
    internal unsafe static void MarshalSolidHandleToNative(GBRepHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.SolidProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeSolidFromGBRep(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Native-first order into TakeExternallyTaggedBRep.
    /// </summary>
    internal unsafe static void MarshalExternallyTaggedBRepToNative(JumpCell* nativeObj, ref Autodesk.Revit.Proxy.DB.ExternallyTaggedBRepProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeExternallyTaggedBRep(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Native-first order into TakeBRepBuilderSurfaceGeometry.
    /// </summary>
    internal unsafe static void MarshalBRepBuilderSurfaceGeometryToNative(BRepSurfGeomHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.BRepBuilderSurfaceGeometryProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeBRepBuilderSurfaceGeometry(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Returns the pointer unchanged.
    /// </summary>
    internal unsafe static double* IdentityDoublePointer(double* t)
    {
        double* result;
        result = t;
        return result;
    }

    /// <summary>
    /// Returns the pointer unchanged.
    /// </summary>
    internal unsafe static XYZUtils.XYZ* IdentityXYZPointer(XYZUtils.XYZ* t)
    {
        XYZUtils.XYZ* result;
        result = t;
        return result;
    }

    /// <summary>
    /// Native-first order into TakeConicalSurface.
    /// </summary>
    internal unsafe static void MarshalConicalSurfaceToNative(ConeSurfHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.ConicalSurfaceProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeConicalSurface(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Native-first order into TakeCurveOverlapPoint.
    /// </summary>
    internal unsafe static void MarshalCurveOverlapPointToNative(CurveOverlapPoint* nativeObj, ref Autodesk.Revit.Proxy.DB.CurveOverlapPointProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeCurveOverlapPoint(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Returns the pointer unchanged.
    /// </summary>
    internal unsafe static GCurve* IdentityGCurve(GCurve* t)
    {
        GCurve* result;
        result = t;
        return result;
    }

    /// <summary>
    /// Native-first order into TakeCurveLoop, with no null test here.
    /// </summary>
    internal unsafe static void MarshalCurveLoopToNative(CurveLoopHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.CurveLoopProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeCurveLoop(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Native-first order into TakePlane.
    /// </summary>
    internal unsafe static void MarshalPlaneToNative(NativePlaneHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.PlaneProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakePlane(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Native-first order into TakeCylindricalSurface.
    /// </summary>
    internal unsafe static void MarshalCylindricalSurfaceToNative(CylSurfHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.CylindricalSurfaceProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeCylindricalSurface(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Same body as IdentityGNode: returns t as given.
    /// </summary>
    internal unsafe static GNode* IdentityGNodeAlt(GNode* t)
    {
        GNode* result;
        result = t;
        return result;
    }

    /// <summary>
    /// Native-first order into TakeExtrusionAnalyzer.
    /// </summary>
    internal unsafe static void MarshalExtrusionAnalyzerToNative(ExtrusionAnalyzerHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.ExtrusionAnalyzerProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeExtrusionAnalyzer(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Same take-then-mark pattern as the edge and mesh marshallers: TakeFace runs, and only a
    /// non-null proxy gets SetReadOnlyInternal(true).
    /// </summary>
    internal unsafe static void MarshalFaceToNative(GFace* nativeObj, ref Autodesk.Revit.Proxy.DB.FaceProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeFace(nativeObj, ref managedObj);
        if (managedObj != null)
        {
            managedObj.SetReadOnlyInternal(true);
        }
    }

    /// <summary>
    /// Reads four bytes as an int and casts it to the face alignment proxy enum with no validation.
    /// </summary>
    internal unsafe static void MarshalExtrusionAnalyzerFaceAlignmentFromNative(ExtrusionAnalyzerFaceAlignment.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.ExtrusionAnalyzerFaceAlignmentProxy managedObj, _api_proxytype_tag_enum tag)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.ExtrusionAnalyzerFaceAlignmentProxy)(*(int*)(nativeObj));
    }

    /// <summary>
    /// Native-first order into TakeTriOrQuadFacet.
    /// </summary>
    internal unsafe static void MarshalTriOrQuadFacetToNative(TriOrQuadFacet* nativeObj, ref Autodesk.Revit.Proxy.DB.TriOrQuadFacetProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeTriOrQuadFacet(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Native-first order into TakeHermiteSurface.
    /// </summary>
    internal unsafe static void MarshalHermiteSurfaceToNative(HermiteSurfHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.HermiteSurfaceProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeHermiteSurface(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Native-first order into TakeNurbsSurfaceData.
    /// </summary>
    internal unsafe static void MarshalNurbsSurfaceDataToNative(NativeNurbsDataHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.NurbsSurfaceDataProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeNurbsSurfaceData(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Native-first order into TakeSurface.
    /// </summary>
    internal unsafe static void MarshalSurfaceToNative(NativeEmptyHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.SurfaceProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        TakeSurface(nativeObj, ref managedObj);
    }
}
