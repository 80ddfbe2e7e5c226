// Stand-in for the host's discarded-objects hospice. A proxy collected without Dispose must not
// destroy its native object on the finalizer thread; it hands the object to the hospice instead,
// and the host destroys and frees everything queued when it drains the hospice on its main
// thread. With no hospice, the host says whether in-place deletion is allowed.
using System;
using System.Collections.Generic;

internal static class DiscardedObjects
{
	private static readonly object s_lock = new object();

	// What GetHospiceHolder hands out: an 8-byte block whose first word holds the hospice.
	private static unsafe void* s_holder;

	private static unsafe DiscardedObjectsHospice* s_hospice;

	// Each hospice's queue of releases.
	private static readonly Dictionary<IntPtr, List<Action>> s_queues = new Dictionary<IntPtr, List<Action>>();

	// No hospice and in-place deletion allowed until the host says otherwise, so an object whose
	// proxy is collected is still destroyed and freed.
	private static bool s_inPlaceDeletionAllowed = true;

	internal static unsafe void* Holder
	{
		get
		{
			lock (s_lock)
			{
				return s_holder;
			}
		}
	}

	internal static bool InPlaceDeletionAllowed
	{
		get
		{
			lock (s_lock)
			{
				return s_inPlaceDeletionAllowed;
			}
		}
		set
		{
			lock (s_lock)
			{
				s_inPlaceDeletionAllowed = value;
			}
		}
	}

	internal static unsafe void Install()
	{
		lock (s_lock)
		{
			if (s_hospice == null)
			{
				s_hospice = (DiscardedObjectsHospice*)NativeHeap.Allocate(8uL);
				s_holder = NativeHeap.Allocate(8uL);
				*(DiscardedObjectsHospice**)s_holder = s_hospice;
				s_queues.Add((IntPtr)s_hospice, new List<Action>());
			}
		}
	}

	/// <summary>
	/// Drains what is still queued, then takes the hospice away.
	/// </summary>
	internal static unsafe void Remove()
	{
		Drain();
		lock (s_lock)
		{
			s_queues.Remove((IntPtr)s_hospice);
			NativeHeap.Free(s_holder, 8uL);
			NativeHeap.Free(s_hospice, 8uL);
			s_holder = null;
			s_hospice = null;
		}
	}

	/// <summary>
	/// Queues the release of one object with the hospice it was handed to.
	/// </summary>
	internal static unsafe void Queue(DiscardedObjectsHospice* hospice, Action release)
	{
		lock (s_lock)
		{
			s_queues[(IntPtr)hospice].Add(release);
		}
	}

	/// <summary>
	/// Destroys and frees every queued object, in the order queued, on the calling thread.
	/// </summary>
	internal static unsafe int Drain()
	{
		Action[] releases;
		lock (s_lock)
		{
			if (s_hospice == null)
			{
				return 0;
			}
			List<Action> queue = s_queues[(IntPtr)s_hospice];
			releases = queue.ToArray();
			queue.Clear();
		}
		foreach (Action release in releases)
		{
			release();
		}
		return releases.Length;
	}
}

internal partial class Module1
{
	/// <summary>
	/// The host's hospice holder, or null when the host has no hospice.
	/// </summary>
	internal static unsafe void* GetHospiceHolder()
	{
		return DiscardedObjects.Holder;
	}

	internal static unsafe DiscardedObjectsHospice* GetHospice(void* holder)
	{
		return *(DiscardedObjectsHospice**)holder;
	}

	/// <summary>
	/// Whether an object may be destroyed in place when there is no hospice.
	/// </summary>
	internal static bool IsInPlaceDeletionAllowed()
	{
		return DiscardedObjects.InPlaceDeletionAllowed;
	}

	// One per native type: queue the object; draining releases it the way its proxy's Dispose does.

	internal static unsafe void DiscardBRepBuilderPersistentIds(DiscardedObjectsHospice* h, BRepBuilderPersistentIds* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestroyBRepBuilderPersistentIdsMembers((BRepBuilderPersistentIds*)o); delete((void*)o, 56uL); });
	}

	internal static unsafe void DiscardClosestPointsPair(DiscardedObjectsHospice* h, ClosestPointsPairBetweenTwoCurves* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructClosestPointsPair((ClosestPointsPairBetweenTwoCurves*)o); delete((void*)o, 104uL); });
	}

	internal static unsafe void DiscardCurveOverlapPoint(DiscardedObjectsHospice* h, CurveOverlapPoint* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => delete((void*)o, 48uL));
	}

	internal static unsafe void DiscardCurveIntersectResult(DiscardedObjectsHospice* h, CurveIntersectResult* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructCurveIntersectResult((CurveIntersectResult*)o); delete((void*)o, 24uL); });
	}

	internal static unsafe void DiscardCurveLoop(DiscardedObjectsHospice* h, CurveLoop* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructCurveLoop((CurveLoop*)o); FreeCurveLoop((void*)o); });
	}

	internal static unsafe void DiscardCurveLoopIterator(DiscardedObjectsHospice* h, CurveLoopCIter* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => delete((void*)o, 24uL));
	}

	internal static unsafe void DiscardExternalGeometryId(DiscardedObjectsHospice* h, ExternalGeometryId* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructExternalGeometryId((ExternalGeometryId*)o); FreeExternalGeometryId((void*)o); });
	}

	internal static unsafe void DiscardExternallyTaggedGeometryObjects(DiscardedObjectsHospice* h, ExternallyTaggedGeometryObjects* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructExternallyTaggedGeometryObjects((ExternallyTaggedGeometryObjects*)o); delete((void*)o, 8uL); });
	}

	internal static unsafe void DiscardExtrusionAnalyzer(DiscardedObjectsHospice* h, ExtrusionAnalyzer* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructExtrusionAnalyzer((ExtrusionAnalyzer*)o); delete((void*)o, 376uL); });
	}

	internal static unsafe void DiscardFaceApiUtils(DiscardedObjectsHospice* h, FaceAPIUtils* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructFaceApiUtils((FaceAPIUtils*)o); delete((void*)o, 16uL); });
	}

	internal static unsafe void DiscardTriOrQuadFacet(DiscardedObjectsHospice* h, TriOrQuadFacet* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => DeleteTriOrQuadFacet((void*)o));
	}

	internal static unsafe void DiscardPolymeshTopology(DiscardedObjectsHospice* h, PolymeshTopology* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructPolymeshTopology((PolymeshTopology*)o); delete((void*)o, 24uL); });
	}

	internal static unsafe void DiscardTriangleInShellComponent(DiscardedObjectsHospice* h, TriangleInShellComponent* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructTriangleInShellComponent((TriangleInShellComponent*)o); delete((void*)o, 32uL); });
	}

	internal static unsafe void DiscardTriangulatedShellComponent(DiscardedObjectsHospice* h, TriangulatedShellComponent* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructTriangulatedShellComponent((TriangulatedShellComponent*)o); delete((void*)o, 40uL); });
	}

	internal static unsafe void DiscardTriangulatedSolidOrShell(DiscardedObjectsHospice* h, TriangulatedSolidOrShell* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructTriangulatedSolidOrShell((TriangulatedSolidOrShell*)o); delete((void*)o, 24uL); });
	}

	internal static unsafe void DiscardCurveExtents(DiscardedObjectsHospice* h, CurveExtents* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => delete((void*)o, 16uL));
	}

	internal static unsafe void DiscardSolidCurveIntersection(DiscardedObjectsHospice* h, SolidCurveIntersection* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructSolidCurveIntersection((SolidCurveIntersection*)o); delete((void*)o, 40uL); });
	}

	internal static unsafe void DiscardSolidCurveIntersectionEnumerator(DiscardedObjectsHospice* h, SolidCurveIntersectionEnumerator* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => delete((void*)o, 16uL));
	}

	internal static unsafe void DiscardEdgeEndPoint(DiscardedObjectsHospice* h, EdgeEndPoint* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestroyEdgeEndPoint((EdgeEndPoint*)o); delete((void*)o, 32uL); });
	}

	internal static unsafe void DiscardSurfParamSpaceCurve(DiscardedObjectsHospice* h, SurfParamSpaceCurve* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructSurfParamSpaceCurve((SurfParamSpaceCurve*)o); delete((void*)o, 32uL); });
	}

	internal static unsafe void DiscardTessellatedBuildIssue(DiscardedObjectsHospice* h, TessellatedBuildIssue* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => delete((void*)o, 12uL));
	}

	internal static unsafe void DiscardTessellatedFace(DiscardedObjectsHospice* h, TessellatedFace* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructTessellatedFace((TessellatedFace*)o); delete((void*)o, 40uL); });
	}

	internal static unsafe void DiscardTessellatedShapeBuilderResult(DiscardedObjectsHospice* h, TessellatedShapeBuilderResult* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructTessellatedShapeBuilderResult((TessellatedShapeBuilderResult*)o); delete((void*)o, 48uL); });
	}

	internal static unsafe void DiscardMeshFromGeometryOperationResult(DiscardedObjectsHospice* h, MeshFromGeometryOperationResult* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => { DestructMeshFromGeometryOperationResult((MeshFromGeometryOperationResult*)o); delete((void*)o, 40uL); });
	}

	// The polymorphic bases: draining runs their virtual deleting destructor.

	internal static unsafe void DiscardSurface(DiscardedObjectsHospice* h, Surface* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => DestroySurface((Surface*)o, 1u));
	}

	internal static unsafe void DiscardShapeBuilder(DiscardedObjectsHospice* h, ShapeBuilder* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => DestroyShapeBuilder((ShapeBuilder*)o, 1u));
	}

	internal static unsafe void DiscardTriangulationInterface(DiscardedObjectsHospice* h, TriangulationInterface* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => DestroyTriangulationInterface((TriangulationInterface*)o, 1u));
	}

	internal static unsafe void DiscardExternallyTaggedGeometryBase(DiscardedObjectsHospice* h, ExternallyTaggedGeometryBase* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => DestroyExternallyTaggedGeometryBase((ExternallyTaggedGeometryBase*)o, 1u));
	}

	internal static unsafe void DiscardBRepBuilderEdgeGeometry(DiscardedObjectsHospice* h, BRepBuilderEdgeGeometry* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => DestroyBRepBuilderEdgeGeometry((BRepBuilderEdgeGeometry*)o, 1u));
	}

	internal static unsafe void DiscardBRepBuilderSurfaceGeometry(DiscardedObjectsHospice* h, BRepBuilderSurfaceGeometry* p)
	{
		IntPtr o = (IntPtr)p;
		DiscardedObjects.Queue(h, () => DestroyBRepBuilderSurfaceGeometry((BRepBuilderSurfaceGeometry*)o, 1u));
	}
}
