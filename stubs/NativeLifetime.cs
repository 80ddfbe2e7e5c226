// Stand-in for the native kernel's destructors and class-specific frees. A destructor ends the
// object's life (the weak links to it read null, and the destroy is recorded) but leaves its
// memory; a class free gives the memory back with an unsized delete; a whole-object delete does
// both, freeing with the size the object was allocated with.

using System;

internal partial class Module1
{
	// Destructors.

	internal static unsafe void DestructSurfParamSpaceCurve(SurfParamSpaceCurve* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructPick(Pick* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructVisitor(APIGVisitor* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestroyApplicationException(global::ApplicationException* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructForgeTypeId(ForgeTypeId* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestroyBRepBuilderPersistentIdsMembers(BRepBuilderPersistentIds* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestroyExternallyTaggedSolidMembers(ExternallyTaggedSolid* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructClosestPointsPair(ClosestPointsPairBetweenTwoCurves* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructCurveIntersectResult(CurveIntersectResult* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructPlane(Plane* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructExternalGeometryId(ExternalGeometryId* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructExternallyTaggedGeometryObjects(ExternallyTaggedGeometryObjects* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructExtrusionAnalyzer(ExtrusionAnalyzer* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructFaceApiUtils(FaceAPIUtils* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructHermiteSurf(HermiteSurf* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructNurbsSurfaceData(NurbsSurfaceData* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructPolymeshTopology(PolymeshTopology* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructTriangleInShellComponent(TriangleInShellComponent* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructTriangulatedShellComponent(TriangulatedShellComponent* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructTriangulatedSolidOrShell(TriangulatedSolidOrShell* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructSolidCurveIntersection(SolidCurveIntersection* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestroyEdgeEndPoint(EdgeEndPoint* p) => NativeObjects.Destroy(p);

	internal static unsafe void DisposeGeometry(Geometry* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructPolyMesh(GPolyMesh* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructVertexPair(VertexPair* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructMeshFromGeometryOperationResult(MeshFromGeometryOperationResult* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructTessellatedShapeBuilderResult(TessellatedShapeBuilderResult* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructTessellatedFace(TessellatedFace* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructCylSurf(CylSurf* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructCurveLoop(CurveLoop* p) => NativeObjects.Destroy(p);

	internal static unsafe void DestructConeSurf(ConeSurf* p) => NativeObjects.Destroy(p);

	/// <summary>
	/// Destructor of the 40-byte native vector holder DeleteNativeVector deletes.
	/// </summary>
	internal static unsafe void DestructNativeVector(OpaqueBlock40_01* p) => NativeObjects.Destroy(p);

	internal static unsafe void ReleaseAtlNode(AtlNode* node) => NativeObjects.Destroy(node);

	// Class-specific frees (operator delete of the class): unsized.

	internal static unsafe void FreePick(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void FreePolyMesh(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void FreeExternalGeometryId(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void DeleteGeometry(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void FreeExternallyTaggedSolid(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void FreeConeSurf(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void FreeCurveLoop(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void FreePlane(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void FreeCylSurf(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void FreeHermiteSurf(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void FreeVertexPair(void* p) => NativeHeap.Free(p, null);

	// Whole-object deletes (TriOrQuadFacet, Outline, BoundedSpace); a null pointer does nothing.

	internal static unsafe void DeleteTriOrQuadFacet(void* p) => NativeObjects.Delete(p);

	internal static unsafe void DeleteTriOrQuadFacet(long p) => NativeObjects.Delete((void*)p);

	internal static unsafe void DeleteOutline(long p) => NativeObjects.Delete((void*)p);

	internal static unsafe void DeleteBoundedSpace(long p) => NativeObjects.Delete((void*)p);

	// Virtual deleting destructors of the polymorphic bases whose proxies hold them: the object is
	// destroyed as its own type, and bit 0 of flags frees it with the size it was made with.

	private static unsafe void* DeleteVirtual(void* p, uint flags)
	{
		NativeObjects.Destroy(p);
		// The flags argument is tested only for bit 0, so every call destroys and frees one
		// object; MSVC's deleting destructors also read bit 1 as an array delete, which this stub
		// ignores.
		if ((flags & 1u) != 0u)
		{
			NativeHeap.Free(p, NativeHeap.SizeOf((IntPtr)p));
		}
		return p;
	}

	internal static unsafe void* DestroySurface(Surface* p, uint flags) => DeleteVirtual(p, flags);

	internal static unsafe void* DestroyShapeBuilder(ShapeBuilder* p, uint flags) => DeleteVirtual(p, flags);

	internal static unsafe void* DestroyTriangulationInterface(TriangulationInterface* p, uint flags) => DeleteVirtual(p, flags);

	internal static unsafe void* DestroyExternallyTaggedGeometryBase(ExternallyTaggedGeometryBase* p, uint flags) => DeleteVirtual(p, flags);

	internal static unsafe void* DestroyBRepBuilderEdgeGeometry(BRepBuilderEdgeGeometry* p, uint flags) => DeleteVirtual(p, flags);

	internal static unsafe void* DestroyBRepBuilderSurfaceGeometry(BRepBuilderSurfaceGeometry* p, uint flags) => DeleteVirtual(p, flags);
}
