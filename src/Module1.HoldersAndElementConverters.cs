/*
 * Manages raw native object pointers held in 8-byte slots and converts values between managed
 * proxy objects and their native counterparts. Each handle kind is used in up to three ways:
 * Transfer reads the pointer and zeroes the slot so ownership moves to the caller, Peek reads it
 * and leaves ownership with the slot, and Release destroys and frees the object and then zeroes
 * the slot. Zeroing the slot after Transfer or Release means a later guarded Release on the same
 * slot finds null and frees nothing. The ToNative and FromNative methods form the other half:
 * value types and enums are copied or reinterpreted in place, reference types are forwarded to
 * marshalling helpers, and owner-tagged results become a null proxy when their slot is empty. A
 * few helpers also hold GCHandles in native slots, so managed objects stay reachable from native
 * memory until those handles are freed.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.PointClouds;

internal partial class Module1
{
    /// <summary>
    /// Passes the stored value to DeleteOutline as a raw long with no null test here, then clears
    /// the slot so later reads of this handle see zero.
    /// </summary>
    internal static unsafe void ReleaseOpaqueHandle(NativeOutlineHandle* h)
    {
        DeleteOutline(*(long*)h);
        *(long*)h = 0L;
    }

    /// <summary>
    /// Moves ownership out of the handle: the pointer is read, the slot is zeroed, and the caller
    /// becomes responsible for destroying the NurbsSurfaceData, because a later Release on this
    /// handle now finds null and does nothing.
    /// </summary>
    internal static unsafe NurbsSurfaceData* TransferNurbsSurfaceData(NativeNurbsDataHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (NurbsSurfaceData*)num;
    }

    /// <summary>
    /// Destroys the object in two steps, running DestructNurbsSurfaceData on its members first and
    /// then releasing its storage, and skips both when the slot is empty. The destructor must run
    /// first because it reads the object's memory. Clearing the slot afterwards makes a second call
    /// find null, so it frees nothing.
    /// </summary>
    internal static unsafe void ReleaseNurbsSurfaceData(NativeNurbsDataHandle* h)
    {
        NurbsSurfaceData* ptr = (NurbsSurfaceData*)(*(long*)h);
        if (ptr != null)
        {
            DestructNurbsSurfaceData(ptr);
            delete(ptr, 56uL);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Same ownership move as the other Transfer methods: after this call the handle no longer
    /// refers to the result, and the returned pointer must be destroyed by whoever receives it.
    /// </summary>
    internal static unsafe TessellatedShapeBuilderResult* TransferTessellatedResult(NativeTessellatedResultHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (TessellatedShapeBuilderResult*)num;
    }

    /// <summary>
    /// Reads the pointer but leaves it in the slot, so the handle still owns the result. The
    /// returned pointer must not be freed, and it is only valid until the handle is released.
    /// </summary>
    internal static unsafe TessellatedShapeBuilderResult* PeekTessellatedResult(NativeTessellatedResultHandle* h)
    {
        return (TessellatedShapeBuilderResult*)(*(long*)h);
    }

    /// <summary>
    /// Null-guarded teardown. The destructor runs before the storage is freed, and the slot is
    /// zeroed whether or not anything was freed, so repeated calls are harmless.
    /// </summary>
    internal static unsafe void ReleaseTessellatedResult(NativeTessellatedResultHandle* h)
    {
        TessellatedShapeBuilderResult* ptr = (TessellatedShapeBuilderResult*)(*(long*)h);
        if (ptr != null)
        {
            DestructTessellatedShapeBuilderResult(ptr);
            delete(ptr, 48uL);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Hands the mesh operation result to the caller and empties the slot, so
    /// ReleaseMeshFromGeometryResult on this handle afterwards becomes a no-op.
    /// </summary>
    internal static unsafe MeshFromGeometryOperationResult* TransferMeshFromGeometryResult(NativeMeshResultHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (MeshFromGeometryOperationResult*)num;
    }

    /// <summary>
    /// Borrowing read: ownership stays with the handle, and the pointer dangles once
    /// ReleaseMeshFromGeometryResult runs on it.
    /// </summary>
    internal static unsafe MeshFromGeometryOperationResult* PeekMeshFromGeometryResult(NativeMeshResultHandle* h)
    {
        return (MeshFromGeometryOperationResult*)(*(long*)h);
    }

    /// <summary>
    /// Runs DestructMeshFromGeometryOperationResult and then frees the storage only when the slot
    /// is non-zero. Zeroing afterwards keeps the handle in the empty state that the Transfer and
    /// Peek methods report as null.
    /// </summary>
    internal static unsafe void ReleaseMeshFromGeometryResult(NativeMeshResultHandle* h)
    {
        MeshFromGeometryOperationResult* ptr = (MeshFromGeometryOperationResult*)(*(long*)h);
        if (ptr != null)
        {
            DestructMeshFromGeometryOperationResult(ptr);
            delete(ptr, 40uL);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Detaches the HermiteSurf from the handle. From here on the caller must pair
    /// DestructHermiteSurf with FreeHermiteSurf, as the matching Release does.
    /// </summary>
    internal static unsafe HermiteSurf* TransferHermiteSurf(HermiteSurfHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (HermiteSurf*)num;
    }

    /// <summary>
    /// Non-owning read of the HermiteSurf pointer; the handle keeps ownership.
    /// </summary>
    internal static unsafe HermiteSurf* PeekHermiteSurf(HermiteSurfHandle* h)
    {
        return (HermiteSurf*)(*(long*)h);
    }

    /// <summary>
    /// Unlike the Release methods that use delete directly, this one frees through FreeHermiteSurf,
    /// always after DestructHermiteSurf, and only for a non-null pointer.
    /// </summary>
    internal static unsafe void ReleaseHermiteSurf(HermiteSurfHandle* h)
    {
        HermiteSurf* ptr = (HermiteSurf*)(*(long*)h);
        if (ptr != null)
        {
            DestructHermiteSurf(ptr);
            FreeHermiteSurf(ptr);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Takes the GPolyMesh out of the handle; the caller now owns it and can later dispose of it
    /// through ReleasePolyMeshWithFlags.
    /// </summary>
    internal static unsafe GPolyMesh* TransferPolyMesh(NativeMeshHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (GPolyMesh*)num;
    }

    /// <summary>
    /// Returns the mesh pointer while the handle keeps owning it.
    /// </summary>
    internal static unsafe GPolyMesh* PeekPolyMesh(NativeMeshHandle* h)
    {
        return (GPolyMesh*)(*(long*)h);
    }

    /// <summary>
    /// Teardown for a handle-owned mesh: destructor first, then FreePolyMesh, both skipped for an
    /// empty slot, and the slot is zeroed at the end.
    /// </summary>
    internal static unsafe void ReleasePolyMesh(NativeMeshHandle* h)
    {
        GPolyMesh* ptr = (GPolyMesh*)(*(long*)h);
        if (ptr != null)
        {
            DestructPolyMesh(ptr);
            FreePolyMesh(ptr);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Detaches the facet pointer and clears the slot, so ReleaseTriOrQuadFacet called afterwards
    /// passes zero to DeleteTriOrQuadFacet.
    /// </summary>
    internal static unsafe TriOrQuadFacet* TransferTriOrQuadFacet(TriFacetHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (TriOrQuadFacet*)num;
    }

    /// <summary>
    /// Gives the stored value to DeleteTriOrQuadFacet as a raw long with no null test here, then
    /// zeroes the slot.
    /// </summary>
    internal static unsafe void ReleaseTriOrQuadFacet(TriFacetHandle* h)
    {
        DeleteTriOrQuadFacet(*(long*)h);
        *(long*)h = 0L;
    }

    /// <summary>
    /// Transfers ownership of the ExtrusionAnalyzer to the caller and leaves the handle empty.
    /// </summary>
    internal static unsafe ExtrusionAnalyzer* TransferExtrusionAnalyzer(ExtrusionAnalyzerHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (ExtrusionAnalyzer*)num;
    }

    /// <summary>
    /// Borrowing read; the analyzer stays owned by the handle.
    /// </summary>
    internal static unsafe ExtrusionAnalyzer* PeekExtrusionAnalyzer(ExtrusionAnalyzerHandle* h)
    {
        return (ExtrusionAnalyzer*)(*(long*)h);
    }

    /// <summary>
    /// Guarded destructor-then-free sequence. Ownership ends here, and the zeroed slot makes any
    /// later Peek return null.
    /// </summary>
    internal static unsafe void ReleaseExtrusionAnalyzer(ExtrusionAnalyzerHandle* h)
    {
        ExtrusionAnalyzer* ptr = (ExtrusionAnalyzer*)(*(long*)h);
        if (ptr != null)
        {
            DestructExtrusionAnalyzer(ptr);
            delete(ptr, 376uL);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Moves the EdgeEndPoint pointer out and zeroes the slot.
    /// </summary>
    internal static unsafe EdgeEndPoint* TransferEdgeEndPoint(EdgeEndPointHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (EdgeEndPoint*)num;
    }

    /// <summary>
    /// Reads the EdgeEndPoint pointer without changing ownership.
    /// </summary>
    internal static unsafe EdgeEndPoint* PeekEdgeEndPoint(EdgeEndPointHandle* h)
    {
        return (EdgeEndPoint*)(*(long*)h);
    }

    /// <summary>
    /// Detaches the CylSurf from the handle, so the caller becomes responsible for DestructCylSurf
    /// followed by FreeCylSurf.
    /// </summary>
    internal static unsafe CylSurf* TransferCylSurf(CylSurfHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (CylSurf*)num;
    }

    /// <summary>
    /// Non-owning read of the cylinder surface pointer.
    /// </summary>
    internal static unsafe CylSurf* PeekCylSurf(CylSurfHandle* h)
    {
        return (CylSurf*)(*(long*)h);
    }

    /// <summary>
    /// Releases through DestructCylSurf then FreeCylSurf, in that order, only when the slot holds a
    /// pointer.
    /// </summary>
    internal static unsafe void ReleaseCylSurf(CylSurfHandle* h)
    {
        CylSurf* ptr = (CylSurf*)(*(long*)h);
        if (ptr != null)
        {
            DestructCylSurf(ptr);
            FreeCylSurf(ptr);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Moves the iterator pointer out and zeroes the slot.
    /// </summary>
    internal static unsafe CurveLoopCIter* TransferCurveLoopIterator(CurveLoopIterHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (CurveLoopCIter*)num;
    }

    /// <summary>
    /// Frees the iterator storage directly through delete, without a separate destructor call or a
    /// null test, unlike ReleaseCurveLoop. The slot is then cleared.
    /// </summary>
    internal static unsafe void ReleaseCurveLoopIterator(CurveLoopIterHandle* h)
    {
        delete((void*)(*(long*)h), 24uL);
        *(long*)h = 0L;
    }

    /// <summary>
    /// Detaches the Plane; afterwards ReleasePlane on this handle does nothing.
    /// </summary>
    internal static unsafe Plane* TransferPlane(NativePlaneHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (Plane*)num;
    }

    /// <summary>
    /// Borrowing read of the plane; the handle remains the owner.
    /// </summary>
    internal static unsafe Plane* PeekPlane(NativePlaneHandle* h)
    {
        return (Plane*)(*(long*)h);
    }

    /// <summary>
    /// Null-guarded DestructPlane then FreePlane; the slot is zeroed on every path.
    /// </summary>
    internal static unsafe void ReleasePlane(NativePlaneHandle* h)
    {
        Plane* ptr = (Plane*)(*(long*)h);
        if (ptr != null)
        {
            DestructPlane(ptr);
            FreePlane(ptr);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Stores p in the slot and returns the same handle so calls can be chained. The pointer
    /// already in the slot is overwritten, not released, and p becomes owned by the handle, so
    /// ReleasePlane would later destroy it.
    /// </summary>
    internal static unsafe NativePlaneHandle* AssignPlane(NativePlaneHandle* h, Plane* p)
    {
        *(long*)h = (long)p;
        return h;
    }

    /// <summary>
    /// Transfers the CurveLoop to the caller and empties the handle.
    /// </summary>
    internal static unsafe CurveLoop* TransferCurveLoop(CurveLoopHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (CurveLoop*)num;
    }

    /// <summary>
    /// Returns the loop pointer without giving up ownership.
    /// </summary>
    internal static unsafe CurveLoop* PeekCurveLoop(CurveLoopHandle* h)
    {
        return (CurveLoop*)(*(long*)h);
    }

    /// <summary>
    /// Destroys the CurveLoop with DestructCurveLoop and then FreeCurveLoop, only when the slot is
    /// non-null.
    /// </summary>
    internal static unsafe void ReleaseCurveLoop(CurveLoopHandle* h)
    {
        CurveLoop* ptr = (CurveLoop*)(*(long*)h);
        if (ptr != null)
        {
            DestructCurveLoop(ptr);
            FreeCurveLoop(ptr);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Moves the intersection result out of the handle, leaving the slot zeroed.
    /// </summary>
    internal static unsafe CurveIntersectResult* TransferCurveIntersectResult(CurveIntersectResultHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (CurveIntersectResult*)num;
    }

    /// <summary>
    /// Guarded teardown: the destructor runs before delete, and an empty slot skips both.
    /// </summary>
    internal static unsafe void ReleaseCurveIntersectResult(CurveIntersectResultHandle* h)
    {
        CurveIntersectResult* ptr = (CurveIntersectResult*)(*(long*)h);
        if (ptr != null)
        {
            DestructCurveIntersectResult(ptr);
            delete(ptr, 24uL);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Detaches the overlap point pointer and clears the slot.
    /// </summary>
    internal static unsafe CurveOverlapPoint* TransferCurveOverlapPoint(CurveOverlapPointHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (CurveOverlapPoint*)num;
    }

    /// <summary>
    /// Frees the overlap point with delete directly; there is no destructor call or null test in
    /// this method.
    /// </summary>
    internal static unsafe void ReleaseCurveOverlapPoint(CurveOverlapPointHandle* h)
    {
        delete((void*)(*(long*)h), 48uL);
        *(long*)h = 0L;
    }

    /// <summary>
    /// Hands the BoundedSpace to the caller and zeroes the slot.
    /// </summary>
    internal static unsafe BoundedSpace* TransferBoundedSpace(BoundedSpaceHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (BoundedSpace*)num;
    }

    /// <summary>
    /// Non-owning read of the BoundedSpace.
    /// </summary>
    internal static unsafe BoundedSpace* PeekBoundedSpace(BoundedSpaceHandle* h)
    {
        return (BoundedSpace*)(*(long*)h);
    }

    /// <summary>
    /// Forwards the raw stored value to DeleteBoundedSpace, then zeroes the slot.
    /// </summary>
    internal static unsafe void ReleaseBoundedSpace(BoundedSpaceHandle* h)
    {
        DeleteBoundedSpace(*(long*)h);
        *(long*)h = 0L;
    }

    /// <summary>
    /// Takes ownership of the triangulated solid or shell away from the handle.
    /// </summary>
    internal static unsafe TriangulatedSolidOrShell* TransferTriangulatedSolidOrShell(NativeTriangulatedSolidHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (TriangulatedSolidOrShell*)num;
    }

    /// <summary>
    /// Reads the triangulated solid pointer while leaving ownership in place.
    /// </summary>
    internal static unsafe TriangulatedSolidOrShell* PeekTriangulatedSolidOrShell(NativeTriangulatedSolidHandle* h)
    {
        return (TriangulatedSolidOrShell*)(*(long*)h);
    }

    /// <summary>
    /// Null-guarded destructor-then-delete sequence; the slot is always reset to zero.
    /// </summary>
    internal static unsafe void ReleaseTriangulatedSolidOrShell(NativeTriangulatedSolidHandle* h)
    {
        TriangulatedSolidOrShell* ptr = (TriangulatedSolidOrShell*)(*(long*)h);
        if (ptr != null)
        {
            DestructTriangulatedSolidOrShell(ptr);
            delete(ptr, 24uL);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Moves the solid/curve intersection result to the caller.
    /// </summary>
    internal static unsafe SolidCurveIntersection* TransferSolidCurveIntersection(NativeSolidCurveIntersectionHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (SolidCurveIntersection*)num;
    }

    /// <summary>
    /// Borrowing read of the intersection result.
    /// </summary>
    internal static unsafe SolidCurveIntersection* PeekSolidCurveIntersection(NativeSolidCurveIntersectionHandle* h)
    {
        return (SolidCurveIntersection*)(*(long*)h);
    }

    /// <summary>
    /// Destroys and frees the intersection result only if present, then clears the slot.
    /// </summary>
    internal static unsafe void ReleaseSolidCurveIntersection(NativeSolidCurveIntersectionHandle* h)
    {
        SolidCurveIntersection* ptr = (SolidCurveIntersection*)(*(long*)h);
        if (ptr != null)
        {
            DestructSolidCurveIntersection(ptr);
            delete(ptr, 40uL);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Detaches the enumerator pointer from its handle.
    /// </summary>
    internal static unsafe SolidCurveIntersectionEnumerator* TransferSolidCurveIntersectionEnumerator(SolidCurveEnumHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (SolidCurveIntersectionEnumerator*)num;
    }

    /// <summary>
    /// Deletes the enumerator storage directly, with no destructor call, then clears the slot.
    /// </summary>
    internal static unsafe void ReleaseSolidCurveIntersectionEnumerator(SolidCurveEnumHandle* h)
    {
        delete((void*)(*(long*)h), 16uL);
        *(long*)h = 0L;
    }

    /// <summary>
    /// Moves the CurveExtents pointer out and zeroes the slot.
    /// </summary>
    internal static unsafe CurveExtents* TransferCurveExtents(CurveExtentsHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (CurveExtents*)num;
    }

    /// <summary>
    /// Frees the extents with delete and no destructor call, then zeroes the slot.
    /// </summary>
    internal static unsafe void ReleaseCurveExtents(CurveExtentsHandle* h)
    {
        delete((void*)(*(long*)h), 16uL);
        *(long*)h = 0L;
    }

    /// <summary>
    /// Detaches the Frame pointer from the handle.
    /// </summary>
    internal static unsafe Frame* TransferFrame(FrameHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (Frame*)num;
    }

    /// <summary>
    /// Frees the Frame storage directly through delete, then resets the slot.
    /// </summary>
    internal static unsafe void ReleaseFrame(FrameHandle* h)
    {
        delete((void*)(*(long*)h), 96uL);
        *(long*)h = 0L;
    }

    /// <summary>
    /// Transfers the ConeSurf to the caller; pair it later with DestructConeSurf and FreeConeSurf,
    /// as ReleaseConeSurf does.
    /// </summary>
    internal static unsafe ConeSurf* TransferConeSurf(ConeSurfHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (ConeSurf*)num;
    }

    /// <summary>
    /// Non-owning read of the cone surface pointer.
    /// </summary>
    internal static unsafe ConeSurf* PeekConeSurf(ConeSurfHandle* h)
    {
        return (ConeSurf*)(*(long*)h);
    }

    /// <summary>
    /// Guarded DestructConeSurf followed by FreeConeSurf, then the slot is cleared.
    /// </summary>
    internal static unsafe void ReleaseConeSurf(ConeSurfHandle* h)
    {
        ConeSurf* ptr = (ConeSurf*)(*(long*)h);
        if (ptr != null)
        {
            DestructConeSurf(ptr);
            FreeConeSurf(ptr);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Moves the surface geometry pointer out of the handle, leaving it empty.
    /// </summary>
    internal static unsafe BRepBuilderSurfaceGeometry* TransferBRepBuilderSurfaceGeometry(BRepSurfGeomHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (BRepBuilderSurfaceGeometry*)num;
    }

    /// <summary>
    /// Reads the surface geometry pointer without clearing the slot.
    /// </summary>
    internal static unsafe BRepBuilderSurfaceGeometry* PeekBRepBuilderSurfaceGeometry(BRepSurfGeomHandle* h)
    {
        return (BRepBuilderSurfaceGeometry*)(*(long*)h);
    }

    /// <summary>
    /// Detaches the geometry id pointer and zeroes the slot.
    /// </summary>
    internal static unsafe BRepBuilderGeometryId* TransferBRepBuilderGeometryId(GeomIdHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (BRepBuilderGeometryId*)num;
    }

    /// <summary>
    /// Frees the id storage with delete directly and then clears the slot.
    /// </summary>
    internal static unsafe void ReleaseBRepBuilderGeometryId(GeomIdHandle* h)
    {
        delete((void*)(*(long*)h), 4uL);
        *(long*)h = 0L;
    }

    /// <summary>
    /// Writes p into the slot and returns the handle; any earlier pointer there is overwritten
    /// without being released.
    /// </summary>
    internal static unsafe GeomIdHandle* AssignBRepBuilderGeometryId(GeomIdHandle* h, BRepBuilderGeometryId* p)
    {
        *(long*)h = (long)p;
        return h;
    }

    /// <summary>
    /// Moves the ExternallyTaggedSolid out of the JumpCell slot, which then reads as empty.
    /// </summary>
    internal static unsafe ExternallyTaggedSolid* TransferExternallyTaggedSolid(JumpCell* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (ExternallyTaggedSolid*)num;
    }

    /// <summary>
    /// Borrowing read of the JumpCell slot.
    /// </summary>
    internal static unsafe ExternallyTaggedSolid* PeekExternallyTaggedSolid(JumpCell* h)
    {
        return (ExternallyTaggedSolid*)(*(long*)h);
    }

    /// <summary>
    /// Tears down a non-null ExternallyTaggedSolid with DestroyExternallyTaggedSolidMembers and
    /// then FreeExternallyTaggedSolid, then zeroes the slot.
    /// </summary>
    internal static unsafe void ReleaseExternallyTaggedSolid(JumpCell* h)
    {
        ExternallyTaggedSolid* ptr = (ExternallyTaggedSolid*)(*(long*)h);
        if (ptr != null)
        {
            DestroyExternallyTaggedSolidMembers(ptr);
            FreeExternallyTaggedSolid(ptr);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Transfers the GBRep pointer to the caller and empties the handle.
    /// </summary>
    internal static unsafe GBRep* TransferGBRep(GBRepHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (GBRep*)num;
    }

    /// <summary>
    /// Reads the GBRep pointer; the handle keeps it.
    /// </summary>
    internal static unsafe GBRep* PeekGBRep(GBRepHandle* h)
    {
        return (GBRep*)(*(long*)h);
    }

    /// <summary>
    /// Detaches the Geometry from the handle, so ReleaseGeometry on it afterwards frees nothing.
    /// </summary>
    internal static unsafe Geometry* TransferGeometry(GeometryHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (Geometry*)num;
    }

    /// <summary>
    /// Non-owning read of the Geometry pointer.
    /// </summary>
    internal static unsafe Geometry* PeekGeometry(GeometryHandle* h)
    {
        return (Geometry*)(*(long*)h);
    }

    /// <summary>
    /// For a non-null pointer, calls DisposeGeometry and then DeleteGeometry, in that order, and
    /// then zeroes the slot.
    /// </summary>
    internal static unsafe void ReleaseGeometry(GeometryHandle* h)
    {
        Geometry* ptr = (Geometry*)(*(long*)h);
        if (ptr != null)
        {
            DisposeGeometry(ptr);
            DeleteGeometry(ptr);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Moves the edge geometry pointer out and clears the slot.
    /// </summary>
    internal static unsafe BRepBuilderEdgeGeometry* TransferBRepBuilderEdgeGeometry(EdgeGeomHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (BRepBuilderEdgeGeometry*)num;
    }

    /// <summary>
    /// Borrowing read of the edge geometry pointer.
    /// </summary>
    internal static unsafe BRepBuilderEdgeGeometry* PeekBRepBuilderEdgeGeometry(EdgeGeomHandle* h)
    {
        return (BRepBuilderEdgeGeometry*)(*(long*)h);
    }

    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeGCHandle(GCHandleHolder* h)
    {
        // Reads the slot as an unsigned 64-bit value and widens it into the native-int form that
        // the GCHandle conversion accepts.
        nint r = new IntPtr((long)(*(ulong*)h));
        GCHandle r2 = (GCHandle)r;
        // Freeing the GCHandle drops the runtime's reference, so the target can be collected; the
        // slot is zeroed afterwards.
        r2.Free();
        *(long*)h = 0L;
    }

    /// <summary>
    /// Gives h its own GCHandle to the object that r's handle refers to, rather than sharing r's
    /// handle value. Both holders then keep the target alive independently, and each must be freed
    /// separately. Whatever h held before is overwritten.
    /// </summary>
    [SpecialName]
    internal static unsafe GCHandleHolder* CopyGCHandle(GCHandleHolder* h, GCHandleHolder* r)
    {
        // Rebuilds r's GCHandle from its stored bits so that its Target can be read; r itself is
        // not modified.
        nint r2 = new IntPtr((long)(*(ulong*)r));
        object num;
        IntPtr o;
        GCHandle r3 = (GCHandle)r2;
        object r4 = r3.Target;
        num = r4;
        // GCHandle.Alloc with no type argument creates a Normal handle, which keeps the target
        // reachable until Free is called.
        o = (IntPtr)GCHandle.Alloc(num);
        *(long*)h = (long)o.ToPointer();
        return h;
    }

    /// <summary>
    /// Zeroes the first 8 bytes of h before handing h and other to CopyConstructVector, then
    /// returns h.
    /// </summary>
    internal static unsafe NativeBuffer* AssignCopyCopyable(NativeBuffer* h, NativeBuffer* other)
    {
        *(long*)h = 0L;
        // Runs on the freshly cleared slot; other is passed unchanged.
        CopyConstructVector(h, other);
        return h;
    }

    /// <summary>
    /// Moves the GNode pointer out and zeroes the slot.
    /// </summary>
    internal static unsafe GNode* TransferGNode(GNodeHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (GNode*)num;
    }

    /// <summary>
    /// Reads the GNode pointer without taking ownership.
    /// </summary>
    internal static unsafe GNode* PeekGNode(GNodeHandle* h)
    {
        return (GNode*)(*(long*)h);
    }

    /// <summary>
    /// Detaches the ExternalGeometryId from the slot.
    /// </summary>
    internal static unsafe ExternalGeometryId* TransferExternalGeometryId(SlotHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (ExternalGeometryId*)num;
    }

    /// <summary>
    /// Null-guarded DestructExternalGeometryId followed by FreeExternalGeometryId; the slot is
    /// cleared on every path.
    /// </summary>
    internal static unsafe void ReleaseExternalGeometryId(SlotHandle* h)
    {
        ExternalGeometryId* ptr = (ExternalGeometryId*)(*(long*)h);
        if (ptr != null)
        {
            DestructExternalGeometryId(ptr);
            FreeExternalGeometryId(ptr);
        }

        *(long*)h = 0L;
    }

    /// <summary>
    /// Pins nothing in memory, but it does keep the Type object reachable: it allocates a Normal
    /// GCHandle for pObject, stores the handle's bits in the box, and returns the box. That handle
    /// stays alive until something frees it.
    /// </summary>
    internal static unsafe APIUnmanagedBoxes.UnmanagedBox* AllocManagedHandleBox(APIUnmanagedBoxes.UnmanagedBox* h, Type pObject)
    {
        nint num = (nint)GCHandle.Alloc(pObject);
        *(long*)h = (long)num.ToPointer();
        return h;
    }

    /// <summary>
    /// Clears the first 8 bytes of h and then copy-constructs from other through
    /// CopyConstructVector, returning h.
    /// </summary>
    internal static unsafe NativeDoubleListHandle* AssignCopyValueHandle(NativeDoubleListHandle* h, NativeDoubleListHandle* other)
    {
        *(long*)h = 0L;
        CopyConstructVector(h, other);
        return h;
    }

    /// <summary>
    /// Always runs DestructPolyMesh, then lets the flag bits choose how the memory is released.
    /// Flags 0 gives destruction only, with the memory left in place. Flags 1 frees through
    /// FreePolyMesh. Flags 5, which is bits 1 and 4, releases through delete instead. Flags 4 alone
    /// behaves like 0, because bit 1 gates both free paths.
    /// </summary>
    internal static unsafe void* ReleasePolyMeshWithFlags(GPolyMesh* h, uint flags)
    {
        DestructPolyMesh(h);
        // Bit 1 decides whether any memory is released at all; bit 4 only picks between the two
        // release routes.
        if ((flags & 1u) != 0)
            if ((flags & 4u) == 0)
                FreePolyMesh(h);
            else
                delete(h, 72uL);

        // h is returned on every path, including after its memory has been released.
        return h;
    }

    /// <summary>
    /// Same pattern as ReleasePolyMeshWithFlags: DisposeGeometry always runs. Flags 1 then calls
    /// DeleteGeometry, flags 5 uses delete, and flags 0 or 4 leave the memory allocated.
    /// </summary>
    internal static unsafe void* ReleaseGeometryWithFlags(Geometry* h, uint flags)
    {
        DisposeGeometry(h);
        if ((flags & 1u) != 0)
            if ((flags & 4u) == 0)
                DeleteGeometry(h);
            else
                delete(h, 88uL);

        return h;
    }

    /// <summary>
    /// Forwards to ManagedToNativeExternalGeometryId; the tag argument is not read here.
    /// </summary>
    internal static unsafe void ToNativeExternalGeometryId(ref ExternalGeometryIdProxy managedObj, ExternalGeometryId** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ManagedToNativeExternalGeometryId(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Forwards the proxy to ManagedToNativeConstGNode, which fills the GNode pointer.
    /// </summary>
    internal static unsafe void ToNativeGeometryObject(ref GeometryObjectProxy managedObj, GNode** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ManagedToNativeConstGNode(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Writes the managed enum's integer value into the native slot as an int. There is no range
    /// check, so any value the proxy holds is passed through unchanged.
    /// </summary>
    internal static unsafe void ToNativeExternallyTaggedUsage(ref ExternallyTaggedNonBRepUsageProxy managedObj,
        ExternallyTaggedGeometryObjectUsage.Enum* nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum tag)
    {
        *(int*)nativeObj = (int)managedObj;
    }

    /// <summary>
    /// Forwards to ManagedToNativeConstGCurve to fill the native curve pointer.
    /// </summary>
    internal static unsafe void ToNativeCurve(ref CurveProxy managedObj, GCurve** nativeObj, ManagedProxyToNativeParameter convParam,
        _api_proxytype_tag_refclass tag)
    {
        ManagedToNativeConstGCurve(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// An empty slot yields a null proxy without calling the helper. Otherwise the helper receives
    /// the handle itself, not the bare pointer.
    /// </summary>
    internal static unsafe void FromNativeBRepBuilderEdgeGeometry(EdgeGeomHandle* nativeObj, ref BRepBuilderEdgeGeometryProxy managedObj,
        _api_proxytype_tag_owner tag)
    {
        // Checks the raw slot value for zero.
        if (*(long*)nativeObj == 0L)
            managedObj = null;
        else
            TakeNonEmptyBRepBuilderEdgeGeometry(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Forwards the builder proxy to MarshalBRepBuilderToNative.
    /// </summary>
    internal static unsafe void ToNativeBRepBuilder(ref BRepBuilderProxy managedObj, BRepBuilder** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalBRepBuilderToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Forwards to ManagedToNativeBRepBuilderGeometryId.
    /// </summary>
    internal static unsafe void ToNativeBRepBuilderGeometryId(ref BRepBuilderGeometryIdProxy managedObj, BRepBuilderGeometryId** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ManagedToNativeBRepBuilderGeometryId(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Any non-zero byte becomes true. For example, a native byte of 2 gives true, and only 0 gives
    /// false.
    /// </summary>
    internal static unsafe void FromNativeBool(bool* nativeObj, ref bool managedObj, _api_proxytype_tag_implicit tag)
    {
        managedObj = (*(byte*)nativeObj != 0);
    }

    /// <summary>
    /// Wraps the given native id pointer through WrapNativeBRepBuilderGeometryId; there is no null
    /// handling in this method.
    /// </summary>
    internal static unsafe void FromNativeBRepBuilderGeometryId(BRepBuilderGeometryId* nativeObj, ref BRepBuilderGeometryIdProxy managedObj,
        _api_proxytype_tag_refclass tag)
    {
        WrapNativeBRepBuilderGeometryId(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Integer copy of the enum into native memory, with no validation of the value.
    /// </summary>
    internal static unsafe void ToNativeBRepType(ref BRepTypeProxy managedObj, BRepType.Enum* nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum tag)
    {
        *(int*)nativeObj = (int)managedObj;
    }

    /// <summary>
    /// Forwards to ManagedToNativeBRepBuilderSurfaceGeometry.
    /// </summary>
    internal static unsafe void ToNativeBRepBuilderSurfaceGeometry(ref BRepBuilderSurfaceGeometryProxy managedObj, BRepBuilderSurfaceGeometry** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ManagedToNativeBRepBuilderSurfaceGeometry(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Direct bool store with no conversion.
    /// </summary>
    internal static unsafe void ToNativeBool(ref bool managedObj, bool* nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_implicit tag)
    {
        *nativeObj = managedObj;
    }

    /// <summary>
    /// Unlike the other converters, the ElementId proxy is taken by value; the work is done by
    /// MarshalElementIdToNative.
    /// </summary>
    internal static unsafe void ToNativeElementId(ElementIdProxy managedObj, ElementId* nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_elementid tag)
    {
        MarshalElementIdToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Forwards to ManagedToNativeBRepBuilderEdgeGeometry.
    /// </summary>
    internal static unsafe void ToNativeBRepBuilderEdgeGeometry(ref BRepBuilderEdgeGeometryProxy managedObj, BRepBuilderEdgeGeometry** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ManagedToNativeBRepBuilderEdgeGeometry(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Reinterprets the native int as the proxy enum. A native value with no matching member still
    /// converts, as an undefined enum value.
    /// </summary>
    internal static unsafe void FromNativeBRepBuilderOutcome(BRepBuilderOutcome.Enum* nativeObj, ref BRepBuilderOutcomeProxy managedObj,
        _api_proxytype_tag_enum tag)
    {
        managedObj = (BRepBuilderOutcomeProxy)(*(int*)nativeObj);
    }

    /// <summary>
    /// A zero slot produces a null SolidProxy; otherwise TakeNonEmptySolid receives the handle.
    /// </summary>
    internal static unsafe void FromNativeSolid(GBRepHandle* nativeObj, ref SolidProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L)
            managedObj = null;
        else
            TakeNonEmptySolid(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Forwards to ManagedToNativeBRepBuilderPersistentIds.
    /// </summary>
    internal static unsafe void ToNativeBRepBuilderPersistentIds(ref BRepBuilderPersistentIdsProxy managedObj, BRepBuilderPersistentIds** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ManagedToNativeBRepBuilderPersistentIds(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Null-maps an empty JumpCell slot; otherwise the slot goes to
    /// TakeNonEmptyExternallyTaggedBRep.
    /// </summary>
    internal static unsafe void FromNativeExternallyTaggedBRep(JumpCell* nativeObj, ref ExternallyTaggedBRepProxy managedObj,
        _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L)
            managedObj = null;
        else
            TakeNonEmptyExternallyTaggedBRep(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Forwards the surface proxy to ManagedToNativeSurface.
    /// </summary>
    internal static unsafe void ToNativeSurface(ref SurfaceProxy managedObj, Surface** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ManagedToNativeSurface(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Forwards to ManagedToNativePatternPlacer.
    /// </summary>
    internal static unsafe void ToNativePatternPlacer(ref PatternPlacerProxy managedObj, PatternPlacer** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ManagedToNativePatternPlacer(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Converts the BoundingBoxUV proxy through ManagedToNativeEnvelope into an Envelope pointer.
    /// </summary>
    internal static unsafe void ToNativeBoundingBoxUV(ref BoundingBoxUVProxy managedObj, Envelope** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ManagedToNativeEnvelope(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// An empty slot yields a null proxy; otherwise the slot goes to
    /// TakeNonEmptyBRepBuilderSurfaceGeometry.
    /// </summary>
    internal static unsafe void FromNativeBRepBuilderSurfaceGeometry(BRepSurfGeomHandle* nativeObj, ref BRepBuilderSurfaceGeometryProxy managedObj,
        _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L)
            managedObj = null;
        else
            TakeNonEmptyBRepBuilderSurfaceGeometry(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Forwards to MarshalClosestPointsPairToNative.
    /// </summary>
    internal static unsafe void ToNativeClosestPointsPair(ref ClosestPointsPairBetweenTwoCurvesProxy managedObj,
        ClosestPointsPairBetweenTwoCurves** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalClosestPointsPairToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Plain copy of the native double.
    /// </summary>
    internal static unsafe void FromNativeDouble(double* nativeObj, ref double managedObj, _api_proxytype_tag_implicit tag)
    {
        managedObj = *nativeObj;
    }

    /// <summary>
    /// Plain store of the managed double into native memory.
    /// </summary>
    internal static unsafe void ToNativeDouble(ref double managedObj, double* nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_implicit tag)
    {
        *nativeObj = managedObj;
    }

    /// <summary>
    /// Forwards the frame proxy to MarshalFrameToNative.
    /// </summary>
    internal static unsafe void ToNativeFrame(ref FrameProxy managedObj, Frame** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalFrameToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Maps a zero slot to null; otherwise TakeConicalSurface receives the handle.
    /// </summary>
    internal static unsafe void FromNativeConicalSurface(ConeSurfHandle* nativeObj, ref ConicalSurfaceProxy managedObj,
        _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L)
            managedObj = null;
        else
            TakeConicalSurface(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Wraps the bare Frame pointer through WrapNativeFrame, with no null check in this method.
    /// </summary>
    internal static unsafe void FromNativeFrame(Frame* nativeObj, ref FrameProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        WrapNativeFrame(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Reinterprets the native int as the overlap point type proxy enum.
    /// </summary>
    internal static unsafe void FromNativeCurveOverlapPointType(CurveOverlapPointType* nativeObj,
        ref CurveOverlapPointTypeProxy managedObj, _api_proxytype_tag_enum tag)
    {
        managedObj = (CurveOverlapPointTypeProxy)(*(int*)nativeObj);
    }

    /// <summary>
    /// Reinterprets the native int as the set comparison proxy enum.
    /// </summary>
    internal static unsafe void FromNativeSetComparisonResult(SetComparisonResult* nativeObj, ref SetComparisonResultProxy managedObj,
        _api_proxytype_tag_enum tag)
    {
        managedObj = (SetComparisonResultProxy)(*(int*)nativeObj);
    }

    /// <summary>
    /// Writes the option enum's integer value into native memory.
    /// </summary>
    internal static unsafe void ToNativeCurveIntersectResultOption(ref CurveIntersectResultOptionProxy managedObj,
        CurveIntersectResultOption* nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_enum tag)
    {
        *(int*)nativeObj = (int)managedObj;
    }

    /// <summary>
    /// Wraps the native intersection result through WrapNativeCurveIntersectResult.
    /// </summary>
    internal static unsafe void FromNativeCurveIntersectResult(CurveIntersectResult* nativeObj, ref CurveIntersectResultProxy managedObj,
        _api_proxytype_tag_refclass tag)
    {
        WrapNativeCurveIntersectResult(nativeObj, ref managedObj);
    }

    /// <summary>
    /// An empty slot gives a null CurveLoopProxy; otherwise TakeCurveLoop receives the handle.
    /// </summary>
    internal static unsafe void FromNativeCurveLoop(CurveLoopHandle* nativeObj, ref CurveLoopProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L)
            managedObj = null;
        else
            TakeCurveLoop(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Null-maps an empty plane slot; otherwise TakePlane receives the handle.
    /// </summary>
    internal static unsafe void FromNativePlane(NativePlaneHandle* nativeObj, ref PlaneProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L)
            managedObj = null;
        else
            TakePlane(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Forwards the plane proxy to MarshalPlaneToNative.
    /// </summary>
    internal static unsafe void ToNativePlane(ref PlaneProxy managedObj, Plane** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalPlaneToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Forwards the loop proxy to MarshalCurveLoopToNative.
    /// </summary>
    internal static unsafe void ToNativeCurveLoop(ref CurveLoopProxy managedObj, CurveLoop** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalCurveLoopToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Forwards the transform proxy to MarshalTransformToNative, which fills a Trf pointer.
    /// </summary>
    internal static unsafe void ToNativeTransform(ref TransformProxy managedObj, Trf** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalTransformToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Wraps the iterator pointer through WrapNativeCurveLoopIterator.
    /// </summary>
    internal static unsafe void FromNativeCurveLoopIterator(CurveLoopCIter* nativeObj, ref CurveLoopIteratorProxy managedObj,
        _api_proxytype_tag_refclass tag)
    {
        WrapNativeCurveLoopIterator(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Zero slot to null; otherwise TakeCylindricalSurface receives the handle.
    /// </summary>
    internal static unsafe void FromNativeCylindricalSurface(CylSurfHandle* nativeObj, ref CylindricalSurfaceProxy managedObj,
        _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L)
            managedObj = null;
        else
            TakeCylindricalSurface(nativeObj, ref managedObj);
    }

    /// <summary>
    /// The string is passed by value to MarshalStringToNative together with the conversion
    /// parameter.
    /// </summary>
    internal static unsafe void ToNativeString(string managedObj, AString* nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_astring tag)
    {
        MarshalStringToNative(managedObj, nativeObj, convParam);
    }

    internal static unsafe void FromNativeString(AString* nativeObj, ref string managedObj, _api_proxytype_tag_astring tag)
    {
        // Builds a new managed string from the characters returned by GetStringChars, so the
        // result does not change if the native string changes later.
        managedObj = new string(GetStringChars(nativeObj));
    }

    internal static unsafe void FromNativeExternalGeometryId(ExternalGeometryId* nativeObj, ref ExternalGeometryIdProxy managedObj,
        _api_proxytype_tag_refclass tag)
    {
        // Wraps the native id through WrapNativeExternalGeometryId.
        WrapNativeExternalGeometryId(nativeObj, ref managedObj);
    }

    internal static unsafe void ToNativeGeometryObjectHandle(ref GeometryObjectProxy managedObj, GNode** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        // Uses ManagedToNativeGNode rather than the const variant used by ToNativeGeometryObject.
        ManagedToNativeGNode(managedObj, nativeObj, convParam);
    }

    internal static unsafe void ToNativeExternallyTaggedNonBRep(ref ExternallyTaggedNonBRepProxy managedObj,
        ExternallyTaggedGeometryObject** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        // Forwards to MarshalExternallyTaggedObjectToNative.
        MarshalExternallyTaggedObjectToNative(managedObj, nativeObj, convParam);
    }

    internal static unsafe void ToNativeAugmentationGeometryObject(ref AugmentationGeometryObjectProxy managedObj,
        AugmentationGeometryObject** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        // Forwards to MarshalAugmentationObjectToNative.
        MarshalAugmentationObjectToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Wraps the native node and then marks the proxy read-only. The null test covers the case
    /// where the wrapper produced no proxy.
    /// </summary>
    internal static unsafe void FromNativeGeometryObject(GNode* nativeObj, ref GeometryObjectProxy managedObj,
        _api_proxytype_tag_refclass tag)
    {
        WrapNativeGeometryObject(nativeObj, ref managedObj);
        // Read-only is set after wrapping, so the proxy exposes the native object without allowing
        // edits through it.
        if (managedObj != null) managedObj.SetReadOnlyInternal(true);
    }

    /// <summary>
    /// Marshals the solid through the const geometry path, MarshalConstGeometryToNative.
    /// </summary>
    internal static unsafe void ToNativeSolid(ref SolidProxy managedObj, Geometry** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalConstGeometryToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Zero slot to null; otherwise TakeExtrusionAnalyzer receives the handle.
    /// </summary>
    internal static unsafe void FromNativeExtrusionAnalyzer(ExtrusionAnalyzerHandle* nativeObj, ref ExtrusionAnalyzerProxy managedObj,
        _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L)
            managedObj = null;
        else
            TakeExtrusionAnalyzer(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Same wrap-then-mark-read-only sequence as FromNativeGeometryObject, here for faces.
    /// </summary>
    internal static unsafe void FromNativeFace(GFace* nativeObj, ref FaceProxy managedObj, _api_proxytype_tag_refclass tag)
    {
        WrapNativeFace(nativeObj, ref managedObj);
        if (managedObj != null) managedObj.SetReadOnlyInternal(true);
    }

    /// <summary>
    /// Forwards the face proxy to MarshalFaceToNative.
    /// </summary>
    internal static unsafe void ToNativeFace(ref FaceProxy managedObj, GFace** nativeObj, ManagedProxyToNativeParameter convParam,
        _api_proxytype_tag_refclass tag)
    {
        MarshalFaceToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Reinterprets the native int as the face intersection result proxy enum.
    /// </summary>
    internal static unsafe void FromNativeFaceIntersectionFaceResult(FaceIntersectionFaceResult.Enum* nativeObj, ref FaceIntersectionFaceResultProxy managedObj,
        _api_proxytype_tag_enum tag)
    {
        managedObj = (FaceIntersectionFaceResultProxy)(*(int*)nativeObj);
    }

    /// <summary>
    /// Forwards to MarshalTriangulatedSolidOrShellToNative.
    /// </summary>
    internal static unsafe void ToNativeTriangulatedSolidOrShell(ref TriangulatedSolidOrShellProxy managedObj,
        TriangulatedSolidOrShell** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalTriangulatedSolidOrShellToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Forwards to MarshalTriangulatedShellComponentToNative.
    /// </summary>
    internal static unsafe void ToNativeTriangulatedShellComponent(ref TriangulatedShellComponentProxy managedObj,
        TriangulatedShellComponent** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalTriangulatedShellComponentToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Forwards to MarshalTriangulationInterfaceToNative.
    /// </summary>
    internal static unsafe void ToNativeTriangulationInterface(ref TriangulationInterfaceProxy managedObj,
        TriangulationInterface** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        MarshalTriangulationInterfaceToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Null-maps an empty slot; otherwise TakeHermiteSurface receives the handle.
    /// </summary>
    internal static unsafe void FromNativeHermiteSurface(HermiteSurfHandle* nativeObj, ref HermiteSurfaceProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L)
            managedObj = null;
        else
            TakeHermiteSurface(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Forwards to ConvertNurbsSurfaceDataToNative.
    /// </summary>
    internal static unsafe void ToNativeNurbsSurfaceData(ref NurbsSurfaceDataProxy managedObj, NurbsSurfaceData** nativeObj,
        ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass tag)
    {
        ConvertNurbsSurfaceDataToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Zero slot to null; otherwise TakeNurbsSurfaceData receives the handle.
    /// </summary>
    internal static unsafe void FromNativeNurbsSurfaceData(NativeNurbsDataHandle* nativeObj, ref NurbsSurfaceDataProxy managedObj,
        _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L)
            managedObj = null;
        else
            TakeNurbsSurfaceData(nativeObj, ref managedObj);
    }

    /// <summary>
    /// The slot type here is NativeEmptyHandle; a zero value gives a null SurfaceProxy, and
    /// otherwise TakeSurface receives it.
    /// </summary>
    internal static unsafe void FromNativeSurface(NativeEmptyHandle* nativeObj, ref SurfaceProxy managedObj, _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L)
            managedObj = null;
        else
            TakeSurface(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Zero slot to null; otherwise TakePointCloudFilter receives the handle.
    /// </summary>
    internal static unsafe void FromNativePointCloudFilter(NativePointCloudFilterHandle* nativeObj, ref PointCloudFilterProxy managedObj,
        _api_proxytype_tag_owner tag)
    {
        if (*(long*)nativeObj == 0L)
            managedObj = null;
        else
            TakePointCloudFilter(nativeObj, ref managedObj);
    }
}
