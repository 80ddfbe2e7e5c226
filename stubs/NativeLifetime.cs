// Stand-in for the native kernel's destructors and class-specific frees. A destructor ends the
// object's life (the weak links to it read null, and the destroy is recorded) but leaves its
// memory; a class free gives the memory back with an unsized delete; a whole-object delete does
// both, freeing with the size the object was allocated with.

using System;

internal partial class Module1
{
	// Destructors.

	internal static unsafe void ljv(SurfParamSpaceCurve* p) => NativeObjects.Destroy(p);

	internal static unsafe void ljp(Pick* p) => NativeObjects.Destroy(p);

	internal static unsafe void lmx(APIGVisitor* p) => NativeObjects.Destroy(p);

	internal static unsafe void lpl(global::ApplicationException* p) => NativeObjects.Destroy(p);

	internal static unsafe void lpv(ForgeTypeId* p) => NativeObjects.Destroy(p);

	internal static unsafe void lpy(BRepBuilderPersistentIds* p) => NativeObjects.Destroy(p);

	internal static unsafe void lqa(ExternallyTaggedSolid* p) => NativeObjects.Destroy(p);

	internal static unsafe void lqb(ClosestPointsPairBetweenTwoCurves* p) => NativeObjects.Destroy(p);

	internal static unsafe void lrb(CurveIntersectResult* p) => NativeObjects.Destroy(p);

	internal static unsafe void lrg(Plane* p) => NativeObjects.Destroy(p);

	internal static unsafe void lri(ExternalGeometryId* p) => NativeObjects.Destroy(p);

	internal static unsafe void lrj(ExternallyTaggedGeometryObjects* p) => NativeObjects.Destroy(p);

	internal static unsafe void lrk(ExtrusionAnalyzer* p) => NativeObjects.Destroy(p);

	internal static unsafe void lrl(FaceAPIUtils* p) => NativeObjects.Destroy(p);

	internal static unsafe void lrp(HermiteSurf* p) => NativeObjects.Destroy(p);

	internal static unsafe void lsh(NurbsSurfaceData* p) => NativeObjects.Destroy(p);

	internal static unsafe void lsj(PolymeshTopology* p) => NativeObjects.Destroy(p);

	internal static unsafe void lsl(TriangleInShellComponent* p) => NativeObjects.Destroy(p);

	internal static unsafe void lsm(TriangulatedShellComponent* p) => NativeObjects.Destroy(p);

	internal static unsafe void lsn(TriangulatedSolidOrShell* p) => NativeObjects.Destroy(p);

	internal static unsafe void lso(SolidCurveIntersection* p) => NativeObjects.Destroy(p);

	internal static unsafe void lsp(EdgeEndPoint* p) => NativeObjects.Destroy(p);

	internal static unsafe void ltb(Geometry* p) => NativeObjects.Destroy(p);

	internal static unsafe void ltc(GPolyMesh* p) => NativeObjects.Destroy(p);

	internal static unsafe void lts(VertexPair* p) => NativeObjects.Destroy(p);

	internal static unsafe void lus(MeshFromGeometryOperationResult* p) => NativeObjects.Destroy(p);

	internal static unsafe void luw(TessellatedShapeBuilderResult* p) => NativeObjects.Destroy(p);

	internal static unsafe void lvb(TessellatedFace* p) => NativeObjects.Destroy(p);

	internal static unsafe void mck(CylSurf* p) => NativeObjects.Destroy(p);

	internal static unsafe void mdi(CurveLoop* p) => NativeObjects.Destroy(p);

	internal static unsafe void mdx(ConeSurf* p) => NativeObjects.Destroy(p);

	/// <summary>
	/// Destructor of the 40-byte native vector holder DeleteNativeVector deletes.
	/// </summary>
	internal static unsafe void icg(OpaqueBlock40_01* p) => NativeObjects.Destroy(p);

	internal static unsafe void ReleaseAtlNode(AtlNode* node) => NativeObjects.Destroy(node);

	// Class-specific frees (operator delete of the class): unsized.

	internal static unsafe void ljm(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void lli(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void lpo(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void lpx(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void lpz(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void lqc(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void lrd(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void lrf(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void lrh(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void lro(void* p) => NativeHeap.Free(p, null);

	internal static unsafe void lsr(void* p) => NativeHeap.Free(p, null);

	// Whole-object deletes (TriOrQuadFacet, Outline, BoundedSpace); a null pointer does nothing.

	internal static unsafe void lrm(void* p) => NativeObjects.Delete(p);

	internal static unsafe void lrm(long p) => NativeObjects.Delete((void*)p);

	internal static unsafe void lsi(long p) => NativeObjects.Delete((void*)p);

	internal static unsafe void lsk(long p) => NativeObjects.Delete((void*)p);

	// Virtual deleting destructors of the polymorphic bases whose proxies hold them: the object is
	// destroyed as its own type, and bit 0 of flags frees it with the size it was made with.

	private static unsafe void* DeleteVirtual(void* p, uint flags)
	{
		NativeObjects.Destroy(p);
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
