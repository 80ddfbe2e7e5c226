// Stand-in for the host application's part, for the example and the tests only: it makes the
// native objects the library is handed (owned objects of a given type, geometry nodes, native
// vectors of GC-handle slots, a solid–curve intersection), destroys an object the way the host
// does, runs the discarded-objects hospice, and reads back what the native side recorded.
using System;
using Autodesk.Revit.Proxy.DB;

internal static unsafe class NativeHost
{
	/// <summary>
	/// A zeroed native object of type T with the given size.
	/// </summary>
	internal static T* Make<T>(ulong size) where T : unmanaged
	{
		NativeObjects.Make(typeof(T).Name, size, out void* block);
		return (T*)block;
	}

	/// <summary>
	/// A geometry node of the given type.
	/// </summary>
	internal static GNode* MakeNode(GNodeType type)
	{
		NativeObjects.Make(NodeKind(type), type == GNodeType.PolyMesh ? 72uL : type == GNodeType.Geometry ? 88uL : 16uL, out void* block).NodeType = type;
		return (GNode*)block;
	}

	internal static GEdge* MakeEdge(double length)
	{
		GEdge* edge = (GEdge*)MakeNode(GNodeType.Edge);
		NativeObjects.Get(edge).Length = length;
		return edge;
	}

	/// <summary>
	/// A face whose surface is no cone.
	/// </summary>
	internal static GFace* MakeFace()
	{
		return (GFace*)MakeNode(GNodeType.Face);
	}

	/// <summary>
	/// A conical face lying on a cone of the given half angle.
	/// </summary>
	internal static GFace* MakeConicalFace(double halfAngle)
	{
		GFace* face = (GFace*)MakeNode(GNodeType.ConicalFace);
		NativeObjects.Make("ConeSurf", 248uL, out void* cone).HalfAngle = halfAngle;
		NativeObjects.Get(face).Cone = (IntPtr)cone;
		return face;
	}

	/// <summary>
	/// A helical curve (a cylindrical helix) or a non-helical one (a line).
	/// </summary>
	internal static GCurve* MakeCurve(bool helical)
	{
		return (GCurve*)MakeNode(helical ? GNodeType.CylindricalHelix : GNodeType.Line);
	}

	/// <summary>
	/// A solid–curve intersection whose segments are the given curves, which the host keeps.
	/// </summary>
	internal static SolidCurveIntersection* MakeSolidCurveIntersection(params GCurve*[] segments)
	{
		IntPtr[] curves = new IntPtr[segments.Length];
		for (int i = 0; i < segments.Length; i++)
		{
			curves[i] = (IntPtr)segments[i];
		}
		NativeObjects.Make("SolidCurveIntersection", 40uL, out void* block).Segments = curves;
		return (SolidCurveIntersection*)block;
	}

	// Native vectors of GC-handle slots, each slot holding a handle to the given proxy.

	internal static EdgeHandleVector* MakeEdgeArray(params EdgeProxy[] edges)
	{
		byte* first = MakeVector(edges.Length, out void* v);
		for (int i = 0; i < edges.Length; i++)
		{
			Module1.AllocateGcHandleSlot((EdgeHandleSlot*)(first + i * 8), edges[i]);
		}
		return (EdgeHandleVector*)v;
	}

	internal static CurveHandleVector* MakeCurveArray(params CurveProxy[] curves)
	{
		byte* first = MakeVector(curves.Length, out void* v);
		for (int i = 0; i < curves.Length; i++)
		{
			Module1.AllocateCurveSlot((CurveHandleSlot*)(first + i * 8), curves[i]);
		}
		return (CurveHandleVector*)v;
	}

	internal static CurveArrayHandleVector* MakeCurveArrArray(params CurveArrayProxy[] arrays)
	{
		byte* first = MakeVector(arrays.Length, out void* v);
		for (int i = 0; i < arrays.Length; i++)
		{
			Module1.AllocateSlotFromTarget((HandleSlot*)(first + i * 8), arrays[i]);
		}
		return (CurveArrayHandleVector*)v;
	}

	internal static EdgeArrayHandleVector* MakeEdgeArrayArray(params EdgeArrayProxy[] arrays)
	{
		byte* first = MakeVector(arrays.Length, out void* v);
		for (int i = 0; i < arrays.Length; i++)
		{
			Module1.AllocateEdgeArraySlot((EdgeArrayHandleSlot*)(first + i * 8), arrays[i]);
		}
		return (EdgeArrayHandleVector*)v;
	}

	internal static IntersectionResultHandleVector* MakeIntersectionResultArray(params IntersectionResultProxy[] results)
	{
		byte* first = MakeVector(results.Length, out void* v);
		for (int i = 0; i < results.Length; i++)
		{
			Module1.InitIntersectionResultHandle((NativeIntersectionResult*)(first + i * 8), results[i]);
		}
		return (IntersectionResultHandleVector*)v;
	}

	/// <summary>
	/// The host destroys and frees an object it owns; proxies that borrowed it see it die.
	/// </summary>
	internal static void Destroy(void* p)
	{
		NativeObjects.Delete(p);
	}

	// The discarded-objects hospice.

	internal static void InstallHospice()
	{
		DiscardedObjects.Install();
	}

	/// <summary>
	/// Drains what is still queued, then removes the hospice.
	/// </summary>
	internal static void RemoveHospice()
	{
		DiscardedObjects.Remove();
	}

	/// <summary>
	/// Destroys and frees every object queued in the hospice; returns how many.
	/// </summary>
	internal static int DrainHospice()
	{
		return DiscardedObjects.Drain();
	}

	/// <summary>
	/// Whether an object may be destroyed in place when there is no hospice (initially true).
	/// </summary>
	internal static bool InPlaceDeletionAllowed
	{
		get => DiscardedObjects.InPlaceDeletionAllowed;
		set => DiscardedObjects.InPlaceDeletionAllowed = value;
	}

	// What the native side recorded. The frees of a block are NativeHeap.FreesOf.

	internal static int DestroyCount(void* p)
	{
		return NativeObjects.DestroyCount(p);
	}

	/// <summary>
	/// What the object at p was made as and from, or null if the native side made none there.
	/// </summary>
	internal static NativeObject ObjectAt(void* p)
	{
		return NativeObjects.Find(p);
	}

	/// <summary>
	/// A 24-byte vector (first, last, end of storage) with count 8-byte slots.
	/// </summary>
	private static byte* MakeVector(int count, out void* vector)
	{
		vector = NativeHeap.Allocate(24uL);
		byte* first = count == 0 ? null : (byte*)NativeHeap.Allocate((ulong)count * 8uL);
		((byte**)vector)[0] = first;
		((byte**)vector)[1] = first + count * 8;
		((byte**)vector)[2] = first + count * 8;
		return first;
	}

	private static string NodeKind(GNodeType type)
	{
		switch (type)
		{
			case GNodeType.Arc: return "GArc";
			case GNodeType.Edge: return "GEdge";
			case GNodeType.Face:
			case GNodeType.PlanarFace:
			case GNodeType.ConicalFace:
			case GNodeType.CylindricalFace:
			case GNodeType.HermiteFace:
			case GNodeType.RevolvedFace:
			case GNodeType.RuledFace: return "GFace";
			case GNodeType.Curve: return "GCurve";
			case GNodeType.BRep: return "GBRep";
			case GNodeType.Geometry: return "Geometry";
			case GNodeType.Instance: return "GInstance";
			case GNodeType.Rep: return "GRep";
			case GNodeType.Ellipse: return "GEllipse";
			case GNodeType.HermiteSpline: return "GHermiteSpline";
			case GNodeType.Line: return "GLine";
			case GNodeType.NurbSpline: return "GNurbSpline";
			case GNodeType.Point: return "GPoint";
			case GNodeType.PolyCurve: return "GPolyCurve";
			case GNodeType.PolyLine: return "GPolyLine";
			case GNodeType.PolyMesh: return "GPolyMesh";
			case GNodeType.CylindricalHelix: return "GCylindricalHelix";
			default: return "GNode";
		}
	}
}
