/*
 * Checks how proxies release the native objects they wrap, against a test host that records each
 * destroy call and each heap free with its size. Owning proxies must destroy and free their object
 * exactly once on Dispose and then throw on access. Borrowing proxies free only their weak link,
 * and they become invalid once the host destroys the object. When a proxy is collected without
 * Dispose, the host's hospice and its in-place deletion setting decide whether the object is
 * released at collection, at DrainHospice, or never. The Family table drives one Dispose pass and
 * one abandon pass over each listed owning kind.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;
using Xunit;

public unsafe class OwnershipTests
{
	private static ExtrusionAnalyzerProxy TakeAnalyzer(ExtrusionAnalyzer* p)
	{
		ExtrusionAnalyzerProxy proxy = null;
		// The pointer sits in a local so that its address can serve as the handle. The take call
		// is expected to zero it, and the next assert checks that as the sign that ownership moved
		// to the proxy.
		long holder = (long)p;
		Module1.TakeExtrusionAnalyzer((ExtrusionAnalyzerHandle*)&holder, ref proxy);
		Assert.Equal(0L, holder);
		return proxy;
	}

	private static TriangulatedShellComponentProxy BorrowShell(TriangulatedShellComponent* p)
	{
		TriangulatedShellComponentProxy proxy = null;
		// Unmarshalling a raw pointer gives a proxy that, per the tests below, neither destroys
		// nor frees the object on Dispose.
		Module1.UnmarshalTriangulatedShellComponent(p, ref proxy);
		return proxy;
	}

	private static void AssertDisposedAccess(string type, Action access)
	{
		InvalidObjectExceptionProxy e = Assert.Throws<InvalidObjectExceptionProxy>(access);
		// The exact message is checked, built from the type name; the Families test uses each
		// family's Type in the same text.
		Assert.Equal("Cannot access disposed object of type " + type + ".", e.Message);
	}

	/// <summary>
	/// The weak link a borrowing proxy holds (its weak reference's only pointer field).
	/// </summary>
	private static IntPtr LinkOf(object proxy)
	{
		// Reads the private m_wpRefObject field, then returns the first pointer-typed instance
		// field of that object; it throws if there is none.
		object weak = proxy.GetType().GetField("m_wpRefObject", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(proxy);
		foreach (FieldInfo f in weak.GetType().GetFields(BindingFlags.Instance | BindingFlags.NonPublic))
		{
			if (f.FieldType.IsPointer)
			{
				return (IntPtr)Pointer.Unbox(f.GetValue(weak));
			}
		}
		throw new InvalidOperationException("no link field");
	}

	private static void CollectGarbage()
	{
		// Collecting, waiting for finalizers and collecting again lets finalizers run and then
		// reclaims whatever they released.
		GC.Collect();
		GC.WaitForPendingFinalizers();
		GC.Collect();
	}

	[Fact]
	public void OwnedObjectIsUsedThenDestroyedAndFreedOnceByDispose()
	{
		// The size given to Make is the size that the free record is compared with afterwards.
		ExtrusionAnalyzer* p = NativeHost.Make<ExtrusionAnalyzer>(376);
		ExtrusionAnalyzerProxy proxy = TakeAnalyzer(p);

		Assert.True(proxy.IsValidObject);
		Assert.True(proxy.getNativeObjectAsExtrusionAnalyzer() == p);

		proxy.Dispose();
		Assert.Equal(1, NativeHost.DestroyCount(p));
		// Dispose must run the destructor once and free the block once, with the same 376 it was
		// made with.
		Assert.Equal(new ulong?[] { 376 }, NativeHeap.FreesOf((IntPtr)p));
		Assert.False(proxy.IsValidObject);
		// After Dispose the accessor throws instead of handing back the freed pointer.
		AssertDisposedAccess("ExtrusionAnalyzer", () => proxy.getNativeObjectAsExtrusionAnalyzer());
	}

	[Fact]
	public void BorrowedObjectDiesWithTheHostAndDisposeReleasesOnlyTheLink()
	{
		TriangulatedShellComponent* kept = NativeHost.Make<TriangulatedShellComponent>(40);
		TriangulatedShellComponentProxy keptProxy = BorrowShell(kept);
		Assert.True(keptProxy.IsValidObject);
		Assert.True(keptProxy.getNativeObjectAsTriangulatedShellComponent() == kept);
		// The link is read before Dispose, because afterwards it can only be found in the free
		// record.
		IntPtr link = LinkOf(keptProxy);
		keptProxy.Dispose();
		// Disposing a borrowing proxy frees only its link, once with size 8. The host's object is
		// left with no destroy and no free, so the test destroys it itself.
		Assert.Equal(new ulong?[] { 8 }, NativeHeap.FreesOf(link));
		Assert.Equal(0, NativeHost.DestroyCount(kept));
		Assert.Empty(NativeHeap.FreesOf((IntPtr)kept));
		NativeHost.Destroy(kept);

		TriangulatedShellComponent* lost = NativeHost.Make<TriangulatedShellComponent>(40);
		TriangulatedShellComponentProxy lostProxy = BorrowShell(lost);
		// Here the host destroys the object while the proxy is still live; the proxy must then
		// report invalid and throw the disposed-object message.
		NativeHost.Destroy(lost);
		Assert.False(lostProxy.IsValidObject);
		AssertDisposedAccess("TriangulatedShellComponent", () => lostProxy.getNativeObjectAsTriangulatedShellComponent());
		lostProxy.Dispose();
		// The only free is the one from the host's destroy, so the later Dispose adds no second
		// free.
		Assert.Single(NativeHeap.FreesOf((IntPtr)lost));
	}

	[Fact]
	public void SecondDisposeDoesNothing()
	{
		ExtrusionAnalyzer* owned = NativeHost.Make<ExtrusionAnalyzer>(376);
		ExtrusionAnalyzerProxy ownedProxy = TakeAnalyzer(owned);
		TriangulatedShellComponent* borrowed = NativeHost.Make<TriangulatedShellComponent>(40);
		TriangulatedShellComponentProxy borrowedProxy = BorrowShell(borrowed);
		IntPtr link = LinkOf(borrowedProxy);

		// Each proxy is disposed twice; the single destroy and single frees asserted below show
		// that the second call changes nothing.
		ownedProxy.Dispose();
		ownedProxy.Dispose();
		borrowedProxy.Dispose();
		borrowedProxy.Dispose();

		Assert.Equal(1, NativeHost.DestroyCount(owned));
		Assert.Single(NativeHeap.FreesOf((IntPtr)owned));
		Assert.Single(NativeHeap.FreesOf(link));
		// The borrowed object still belongs to the host and must be destroyed by the test.
		NativeHost.Destroy(borrowed);
	}

	/// <summary>
	/// NoInlining keeps the proxy reference inside this frame, so once the call returns nothing in
	/// the test's frame can keep the proxy reachable for the collection.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static WeakReference AbandonAnalyzer(ExtrusionAnalyzer* p)
	{
		return new WeakReference(TakeAnalyzer(p));
	}

	/// <summary>
	/// Rows: a hospice with in-place deletion off defers the release to DrainHospice; no hospice
	/// with in-place deletion allowed releases at collection; with neither, the object is never
	/// released, and the test destroys it.
	/// </summary>
	[Theory]
	[InlineData(true, false, false, true)]
	[InlineData(false, true, true, true)]
	[InlineData(false, false, false, false)]
	public void CollectedOwnerGoesToTheHospiceOrIsDestroyedInPlaceOrIsLeftToTheHost(bool hospice, bool inPlaceAllowed, bool destroyedAtCollection, bool destroyedByLibrary)
	{
		// The global setting is saved and restored in finally, so later tests see the value they
		// started with.
		bool wasAllowed = NativeHost.InPlaceDeletionAllowed;
		if (hospice)
		{
			NativeHost.InstallHospice();
		}
		NativeHost.InPlaceDeletionAllowed = inPlaceAllowed;
		try
		{
			ExtrusionAnalyzer* p = NativeHost.Make<ExtrusionAnalyzer>(376);
			WeakReference proxy = AbandonAnalyzer(p);
			CollectGarbage();
			Assert.False(proxy.IsAlive);
			// Only the in-place row expects the destroy and the free to happen during the
			// collection itself.
			Assert.Equal(destroyedAtCollection ? 1 : 0, NativeHost.DestroyCount(p));
			Assert.Equal(destroyedAtCollection ? 1 : 0, NativeHeap.FreesOf((IntPtr)p).Count);

			// Draining runs in every row; in the rows without a hospice it must leave the counts
			// as they were.
			NativeHost.DrainHospice();
			if (destroyedByLibrary)
			{
				Assert.Equal(1, NativeHost.DestroyCount(p));
				// Whichever route released the object, there is exactly one free and it carries
				// the size 376.
				Assert.Equal(new ulong?[] { 376 }, NativeHeap.FreesOf((IntPtr)p));
			}
			else
			{
				Assert.Equal(0, NativeHost.DestroyCount(p));
				Assert.Empty(NativeHeap.FreesOf((IntPtr)p));
				NativeHost.Destroy(p);
			}
		}
		finally
		{
			NativeHost.InPlaceDeletionAllowed = wasAllowed;
			if (hospice)
			{
				NativeHost.RemoveHospice();
			}
		}
	}

	/// <summary>
	/// One owning proxy family: how its native object is made, wrapped as the program wraps it,
	/// and reached; the size it is deleted with (null for the class's own unsized free) and
	/// whether it has a destructor to run.
	/// </summary>
	private sealed class Family
	{
		/// <summary>
		/// Name expected in the disposed-object message. Several families share one, such as the
		/// three TriangulationInterface kinds, because each is reached through a common base
		/// accessor.
		/// </summary>
		internal string Type;
		/// <summary>
		/// The native type's name, used to label assertion messages and theory output.
		/// </summary>
		internal string Kind;
		internal Func<IntPtr> Make;
		internal Func<IntPtr, IDisposable> Wrap;
		internal Func<IDisposable, IntPtr> Access;
		internal ulong? FreedWith;
		/// <summary>
		/// 1 when disposing must run the destructor once, 0 for families whose destroy count must
		/// stay zero.
		/// </summary>
		internal int Destroys;

		public override string ToString() => Kind;
	}

	/// <summary>
	/// Turns typed delegates into IntPtr and IDisposable ones so that families with different
	/// native and proxy types fit in one list; Make allocates a fresh object of the given size on
	/// each call.
	/// </summary>
	private static Family MakeFamily<T, P>(string type, ulong size, Func<IntPtr, P> wrap, Func<P, IntPtr> access, ulong? freedWith, bool destroyed = true)
		where T : unmanaged where P : IDisposable
	{
		return new Family
		{
			Type = type,
			Kind = typeof(T).Name,
			Make = () => (IntPtr)NativeHost.Make<T>(size),
			Wrap = p => wrap(p),
			Access = x => access((P)x),
			FreedWith = freedWith,
			Destroys = destroyed ? 1 : 0,
		};
	}

	// Sizes not fixed by the code (the families deleted through a virtual deleting destructor, which
	// frees with the size the object was made with) are distinct so that a mixed-up free shows.
	private static List<Family> Families()
	{
		// Entries with a null size, CurveLoop and ExternalGeometryId, expect an unsized free.
		// Entries passing false expect no destructor call. Every creator call here passes true,
		// and the take calls hand over a holder local, as TakeAnalyzer does.
		return new List<Family>
		{
			MakeFamily<ExtrusionAnalyzer, ExtrusionAnalyzerProxy>("ExtrusionAnalyzer", 376, p => TakeAnalyzer((ExtrusionAnalyzer*)p), x => (IntPtr)x.getNativeObjectAsExtrusionAnalyzer(), 376),
			MakeFamily<CurveLoop, CurveLoopProxy>("CurveLoop", 56, p => (CurveLoopProxy)Module1.CurveLoopProxy_CurveLoop_Creator((CurveLoop*)p, true), x => (IntPtr)x.getNativeObjectAsCurveLoop(), null),
			MakeFamily<CurveLoopCIter, CurveLoopIteratorProxy>("CurveLoopCIter", 24, p => new CurveLoopIteratorProxy((CurveLoopCIter*)p), x => (IntPtr)x.getNativeObjectAsCurveLoopCIter(), 24, false),
			MakeFamily<SurfParamSpaceCurve, CurveUVProxy>("SurfParamSpaceCurve", 32, p => (CurveUVProxy)Module1.CurveUVProxy_SurfParamSpaceCurve_Creator((SurfParamSpaceCurve*)p, true), x => (IntPtr)x.getNativeObjectAsSurfParamSpaceCurve(), 32),
			MakeFamily<EdgeEndPoint, EdgeEndPointProxy>("EdgeEndPoint", 32, p =>
			{
				EdgeEndPointProxy x = null;
				// Same holder pattern as TakeAnalyzer, though here the zeroed holder is not
				// checked.
				long holder = (long)p;
				Module1.TakeEdgeEndPoint((EdgeEndPointHandle*)&holder, ref x);
				return x;
			}, x => (IntPtr)x.getNativeObjectAsEdgeEndPoint(), 32),
			MakeFamily<CurveOverlapPoint, CurveOverlapPointProxy>("CurveOverlapPoint", 48, p =>
			{
				CurveOverlapPointProxy x = null;
				// Unlike the unmarshal in BorrowShell, this family expects its proxy to free the
				// object once, with size 48 and no destructor call, on Dispose.
				Module1.UnmarshalCurveOverlapPoint((CurveOverlapPoint*)p, ref x);
				return x;
			}, x => (IntPtr)x.getNativeObjectAsCurveOverlapPoint(), 48, false),
			MakeFamily<CurveIntersectResult, CurveIntersectResultProxy>("CurveIntersectResult", 24, p => new CurveIntersectResultProxy((CurveIntersectResult*)p), x => (IntPtr)x.getNativeObjectAsCurveIntersectResult(), 24),
			MakeFamily<ClosestPointsPairBetweenTwoCurves, ClosestPointsPairBetweenTwoCurvesProxy>("ClosestPointsPairBetweenTwoCurves", 104, p => (ClosestPointsPairBetweenTwoCurvesProxy)Module1.ClosestPointsPairBetweenTwoCurvesProxy_ClosestPointsPairBetweenTwoCurves_Creator((ClosestPointsPairBetweenTwoCurves*)p, true), x => (IntPtr)x.getNativeObjectAsClosestPointsPairBetweenTwoCurves(), 104),
			MakeFamily<CurveExtents, CurveExtentsProxy>("CurveExtents", 16, p => new CurveExtentsProxy((CurveExtents*)p), x => (IntPtr)x.getNativeObjectAsCurveExtents(), 16, false),
			MakeFamily<FaceAPIUtils, FaceAPIUtilsProxy>("FaceAPIUtils", 16, p => new FaceAPIUtilsProxy((FaceAPIUtils*)p, true), x => (IntPtr)x.getNativeObjectAsFaceAPIUtils(), 16),
			MakeFamily<PolymeshTopology, PolymeshTopologyProxy>("PolymeshTopology", 24, p => new PolymeshTopologyProxy((PolymeshTopology*)p, true), x => (IntPtr)x.getNativeObjectAsPolymeshTopology(), 24),
			MakeFamily<TriOrQuadFacet, TriOrQuadFacetProxy>("TriOrQuadFacet", 48, p => new TriOrQuadFacetProxy((TriOrQuadFacet*)p), x => (IntPtr)x.getNativeObjectAsTriOrQuadFacet(), 48),
			MakeFamily<TessellatedBuildIssue, TessellatedBuildIssueProxy>("TessellatedBuildIssue", 12, p =>
			{
				TessellatedBuildIssueProxy x = null;
				// The pointer itself is passed here, not the address of a holder.
				Module1.TakeTessellatedBuildIssue((TessellatedBuildIssue*)p, ref x);
				return x;
			}, x => (IntPtr)x.getNativeObjectAsTessellatedBuildIssue(), 12, false),
			MakeFamily<TessellatedFace, TessellatedFaceProxy>("TessellatedFace", 40, p => (TessellatedFaceProxy)Module1.TessellatedFaceProxy_TessellatedFace_Creator((TessellatedFace*)p, true), x => (IntPtr)x.getNativeObjectAsTessellatedFace(), 40),
			MakeFamily<TessellatedShapeBuilderResult, TessellatedShapeBuilderResultProxy>("TessellatedShapeBuilderResult", 48, p =>
			{
				TessellatedShapeBuilderResultProxy x = null;
				long holder = (long)p;
				Module1.TakeTessellatedShapeBuilderResult((NativeTessellatedResultHandle*)&holder, ref x);
				return x;
			}, x => (IntPtr)x.getNativeObjectAsTessellatedShapeBuilderResult(), 48),
			MakeFamily<MeshFromGeometryOperationResult, MeshFromGeometryOperationResultProxy>("MeshFromGeometryOperationResult", 40, p =>
			{
				MeshFromGeometryOperationResultProxy x = null;
				long holder = (long)p;
				Module1.TakeMeshFromGeometryOperationResult((NativeMeshResultHandle*)&holder, ref x);
				return x;
			}, x => (IntPtr)x.getNativeObjectAsMeshFromGeometryOperationResult(), 40),
			MakeFamily<SolidCurveIntersection, SolidCurveIntersectionProxy>("SolidCurveIntersection", 40, p =>
			{
				SolidCurveIntersectionProxy x = null;
				long holder = (long)p;
				Module1.TakeSolidCurveIntersection((NativeSolidCurveIntersectionHandle*)&holder, ref x);
				return x;
			}, x => (IntPtr)x.getNativeObjectAsSolidCurveIntersection(), 40),
			MakeFamily<SolidCurveIntersectionEnumerator, SolidCurveIntersectionEnumeratorProxy>("SolidCurveIntersectionEnumerator", 16, p => new SolidCurveIntersectionEnumeratorProxy((SolidCurveIntersectionEnumerator*)p), x => (IntPtr)x.getNativeObjectAsSolidCurveIntersectionEnumerator(), 16, false),
			MakeFamily<TriangleInShellComponent, TriangleInShellComponentProxy>("TriangleInShellComponent", 32, p => new TriangleInShellComponentProxy((TriangleInShellComponent*)p, true), x => (IntPtr)x.getNativeObjectAsTriangleInShellComponent(), 32),
			MakeFamily<TriangulatedShellComponent, TriangulatedShellComponentProxy>("TriangulatedShellComponent", 40, p => new TriangulatedShellComponentProxy((TriangulatedShellComponent*)p, true), x => (IntPtr)x.getNativeObjectAsTriangulatedShellComponent(), 40),
			MakeFamily<TriangulatedSolidOrShell, TriangulatedSolidOrShellProxy>("TriangulatedSolidOrShell", 24, p =>
			{
				TriangulatedSolidOrShellProxy x = null;
				long holder = (long)p;
				Module1.TakeTriangulatedSolidOrShell((NativeTriangulatedSolidHandle*)&holder, ref x);
				return x;
			}, x => (IntPtr)x.getNativeObjectAsTriangulatedSolidOrShell(), 24),
			MakeFamily<TriangulationInterface, TriangulationInterfaceProxy>("TriangulationInterface", 64, p => (TriangulationInterfaceProxy)Module1.TriangulationInterfaceProxy_TriangulationInterface_Creator((TriangulationInterface*)p, true), x => (IntPtr)x.getNativeObjectAsTriangulationInterface(), 64),
			MakeFamily<TriangulationInterfaceForTriangulatedSolidOrShell, TriangulationInterfaceProxy>("TriangulationInterface", 72, p => (TriangulationInterfaceProxy)Module1.TriangulationInterfaceForTriangulatedSolidOrShellProxy_TriangulationInterfaceForTriangulatedSolidOrShell_Creator((TriangulationInterfaceForTriangulatedSolidOrShell*)p, true), x => (IntPtr)x.getNativeObjectAsTriangulationInterface(), 72),
			MakeFamily<TriangulationInterfaceForTriangulatedShellComponent, TriangulationInterfaceProxy>("TriangulationInterface", 80, p => (TriangulationInterfaceProxy)Module1.TriangulationInterfaceForTriangulatedShellComponentProxy_TriangulationInterfaceForTriangulatedShellComponent_Creator((TriangulationInterfaceForTriangulatedShellComponent*)p, true), x => (IntPtr)x.getNativeObjectAsTriangulationInterface(), 80),
			MakeFamily<ExternalGeometryId, ExternalGeometryIdProxy>("ExternalGeometryId", 8, p =>
			{
				ExternalGeometryIdProxy x = null;
				// Wrapping an id expects an unsized free and a destructor call.
				Module1.WrapNativeExternalGeometryId((ExternalGeometryId*)p, ref x);
				return x;
			}, x => (IntPtr)x.getNativeObjectAsExternalGeometryId(), null),
			MakeFamily<ExternallyTaggedGeometryObjects, ExternallyTaggedNonBRepsProxy>("ExternallyTaggedGeometryObjects", 8, p => new ExternallyTaggedNonBRepsProxy((ExternallyTaggedGeometryObjects*)p), x => (IntPtr)x.getNativeObjectAsExternallyTaggedGeometryObjects(), 8),
			MakeFamily<ExternallyTaggedGeometryBase, ExternallyTaggedGeometryObjectProxy>("ExternallyTaggedGeometryBase", 88, p => (ExternallyTaggedGeometryObjectProxy)Module1.ExternallyTaggedGeometryObjectProxy_ExternallyTaggedGeometryBase_Creator((ExternallyTaggedGeometryBase*)p, true), x => (IntPtr)x.getNativeObjectAsExternallyTaggedGeometryBase(), 88),
			MakeFamily<ExternallyTaggedGeometryObject, ExternallyTaggedGeometryObjectProxy>("ExternallyTaggedGeometryBase", 96, p => (ExternallyTaggedGeometryObjectProxy)Module1.ExternallyTaggedNonBRepProxy_ExternallyTaggedGeometryObject_Creator((ExternallyTaggedGeometryObject*)p, true), x => (IntPtr)x.getNativeObjectAsExternallyTaggedGeometryBase(), 96),
			MakeFamily<ExternallyTaggedSolid, ExternallyTaggedGeometryObjectProxy>("ExternallyTaggedGeometryBase", 40, p => (ExternallyTaggedGeometryObjectProxy)Module1.ExternallyTaggedBRepProxy_ExternallyTaggedSolid_Creator((ExternallyTaggedSolid*)p, true), x => (IntPtr)x.getNativeObjectAsExternallyTaggedGeometryBase(), 40),
			MakeFamily<AugmentationGeometryObject, ExternallyTaggedGeometryObjectProxy>("ExternallyTaggedGeometryBase", 104, p => (ExternallyTaggedGeometryObjectProxy)Module1.AugmentationGeometryObjectProxy_AugmentationGeometryObject_Creator((AugmentationGeometryObject*)p, true), x => (IntPtr)x.getNativeObjectAsExternallyTaggedGeometryBase(), 104),
			MakeFamily<BRepBuilderEdgeGeometry, BRepBuilderEdgeGeometryProxy>("BRepBuilderEdgeGeometry", 112, p => (BRepBuilderEdgeGeometryProxy)Module1.BRepBuilderEdgeGeometryProxy_BRepBuilderEdgeGeometry_Creator((BRepBuilderEdgeGeometry*)p, true), x => (IntPtr)x.getNativeObjectAsBRepBuilderEdgeGeometry(), 112),
			MakeFamily<BRepBuilderSurfaceGeometry, BRepBuilderSurfaceGeometryProxy>("BRepBuilderSurfaceGeometry", 120, p => (BRepBuilderSurfaceGeometryProxy)Module1.BRepBuilderSurfaceGeometryProxy_BRepBuilderSurfaceGeometry_Creator((BRepBuilderSurfaceGeometry*)p, true), x => (IntPtr)x.getNativeObjectAsBRepBuilderSurfaceGeometry(), 120),
			MakeFamily<BRepBuilderPersistentIds, BRepBuilderPersistentIdsProxy>("BRepBuilderPersistentIds", 56, p => new BRepBuilderPersistentIdsProxy((BRepBuilderPersistentIds*)p, true), x => (IntPtr)x.getNativeObjectAsBRepBuilderPersistentIds(), 56),
			MakeFamily<ShapeBuilder, ShapeBuilderProxy>("ShapeBuilder", 128, p => (ShapeBuilderProxy)Module1.ShapeBuilderProxy_ShapeBuilder_Creator((ShapeBuilder*)p, true), x => (IntPtr)x.getNativeObjectAsShapeBuilder(), 128),
			MakeFamily<BRepBuilder, ShapeBuilderProxy>("ShapeBuilder", 136, p => (ShapeBuilderProxy)Module1.BRepBuilderProxy_BRepBuilder_Creator((BRepBuilder*)p, true), x => (IntPtr)x.getNativeObjectAsShapeBuilder(), 136),
			MakeFamily<WireframeBuilder, ShapeBuilderProxy>("ShapeBuilder", 144, p => (ShapeBuilderProxy)Module1.WireframeBuilderProxy_WireframeBuilder_Creator((WireframeBuilder*)p, true), x => (IntPtr)x.getNativeObjectAsShapeBuilder(), 144),
			MakeFamily<TessellatedShapeBuilder, ShapeBuilderProxy>("ShapeBuilder", 152, p => (ShapeBuilderProxy)Module1.TessellatedShapeBuilderProxy_TessellatedShapeBuilder_Creator((TessellatedShapeBuilder*)p, true), x => (IntPtr)x.getNativeObjectAsShapeBuilder(), 152),
			MakeFamily<Plane, SurfaceProxy>("Surface", 216, p => (SurfaceProxy)Module1.PlaneProxy_Plane_Creator((Plane*)p, true), x => (IntPtr)x.getNativeObjectAsSurface(), 216),
			MakeFamily<ConeSurf, SurfaceProxy>("Surface", 248, p => (SurfaceProxy)Module1.ConicalSurfaceProxy_ConeSurf_Creator((ConeSurf*)p, true), x => (IntPtr)x.getNativeObjectAsSurface(), 248),
			MakeFamily<CylSurf, SurfaceProxy>("Surface", 248, p => (SurfaceProxy)Module1.CylindricalSurfaceProxy_CylSurf_Creator((CylSurf*)p, true), x => (IntPtr)x.getNativeObjectAsSurface(), 248),
			MakeFamily<OffsetSurf, SurfaceProxy>("Surface", 160, p => (SurfaceProxy)Module1.OffsetSurfaceProxy_OffsetSurf_Creator((OffsetSurf*)p, true), x => (IntPtr)x.getNativeObjectAsSurface(), 160),
			MakeFamily<SurfRev, SurfaceProxy>("Surface", 168, p => (SurfaceProxy)Module1.RevolvedSurfaceProxy_SurfRev_Creator((SurfRev*)p, true), x => (IntPtr)x.getNativeObjectAsSurface(), 168),
			MakeFamily<RuledSurf, SurfaceProxy>("Surface", 176, p => (SurfaceProxy)Module1.RuledSurfaceProxy_RuledSurf_Creator((RuledSurf*)p, true), x => (IntPtr)x.getNativeObjectAsSurface(), 176),
			MakeFamily<HermiteSurf, SurfaceProxy>("Surface", 264, p => (SurfaceProxy)Module1.HermiteSurfaceProxy_HermiteSurf_Creator((HermiteSurf*)p, true), x => (IntPtr)x.getNativeObjectAsSurface(), 264),
		};
	}

	[MethodImpl(MethodImplOptions.NoInlining)]
	private static IntPtr[] AbandonAll(List<Family> families)
	{
		// Each proxy is dropped as soon as Wrap returns, and NoInlining keeps any lingering
		// reference in this frame, so only the native pointers reach the caller.
		IntPtr[] objects = new IntPtr[families.Count];
		for (int i = 0; i < families.Count; i++)
		{
			objects[i] = families[i].Make();
			families[i].Wrap(objects[i]);
		}
		return objects;
	}

	private static void AssertReleased(Family family, IntPtr p, string route)
	{
		string where = family.Kind + " " + route;
		Assert.True(family.Destroys == NativeHost.DestroyCount((void*)p), where + ": destroys " + NativeHost.DestroyCount((void*)p));
		List<ulong?> frees = NativeHeap.FreesOf(p);
		// Exactly one free with exactly the family's size is required, so a double free or a free
		// with another family's size both fail here.
		Assert.True(frees.Count == 1 && frees[0] == family.FreedWith, where + ": frees [" + string.Join(", ", frees) + "]");
	}

	[Fact]
	public void EveryOwningFamilyDestroysAndFreesItsOwnObjectWithItsOwnSize()
	{
		List<Family> families = Families();
		foreach (Family family in families)
		{
			IntPtr p = family.Make();
			IDisposable proxy = family.Wrap(p);
			// The accessor must return the very pointer that was wrapped.
			Assert.True(family.Access(proxy) == p, family.Kind);
			proxy.Dispose();
			AssertReleased(family, p, "after Dispose");
			// The message uses Type, not Kind, so derived kinds report their shared base name.
			InvalidObjectExceptionProxy e = Assert.Throws<InvalidObjectExceptionProxy>(() => family.Access(proxy));
			Assert.Equal("Cannot access disposed object of type " + family.Type + ".", e.Message);
		}

		NativeHost.InstallHospice();
		try
		{
			// The proxies are abandoned while the hospice is installed, which is the first theory
			// row's route, applied to every family.
			IntPtr[] abandoned = AbandonAll(families);
			CollectGarbage();
			for (int i = 0; i < families.Count; i++)
			{
				// Collection alone must release nothing; the release waits for the drain.
				Assert.True(NativeHost.DestroyCount((void*)abandoned[i]) == 0 && NativeHeap.FreesOf(abandoned[i]).Count == 0, families[i].Kind + " released before the hospice was drained");
			}
			NativeHost.DrainHospice();
			for (int i = 0; i < families.Count; i++)
			{
				// After draining, each family shows the same destroy count and sized free that
				// Dispose produced.
				AssertReleased(families[i], abandoned[i], "from the hospice");
			}
		}
		finally
		{
			// Removed in finally, so a failed assertion does not leave the hospice installed for
			// other tests.
			NativeHost.RemoveHospice();
		}
	}
}
