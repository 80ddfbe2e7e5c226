// Stand-in for the native kernel's geometry queries and run-time type information. Each query
// answers from the data the object was made with; the run-time classes form a small tree, and an
// object is of the class named by its native type or of any class above it.
using System;
using System.Collections.Generic;

internal partial class Module1
{
	/// <summary>
	/// The edge's length. The stand-in's length is exact, so the second argument, a tolerance the
	/// caller passes as 0, changes nothing.
	/// </summary>
	internal static unsafe double GetEdgeLength(GEdge* edge, long tolerance)
	{
		return NativeObjects.Get(edge).Length;
	}

	/// <summary>
	/// The cone's half angle.
	/// </summary>
	internal static unsafe double GetConeHalfAngle(ConeSurf* cone)
	{
		return NativeObjects.Get(cone).HalfAngle;
	}

	/// <summary>
	/// The cone the face lies on, or null when its surface is no cone.
	/// </summary>
	internal static unsafe ConeSurf* GetFaceCone(GFace* face)
	{
		return (ConeSurf*)NativeObjects.Get(face).Cone;
	}

	/// <summary>
	/// A curve is helical when it is a cylindrical helix.
	/// </summary>
	internal static unsafe bool isNonHelicalCurve(GCurve* curve)
	{
		return getGNodeType((GNode*)curve) != GNodeType.CylindricalHelix;
	}

	internal static unsafe GNodeType getGNodeType(GNode* node)
	{
		return NativeObjects.Get(node).NodeType;
	}

	/// <summary>
	/// The node type one level up: curve kinds are curves, face kinds are faces, the other kinds
	/// are plain geometry nodes, and the geometry node is the root.
	/// </summary>
	internal static GNodeType getParentGNodeType(GNodeType type)
	{
		switch (type)
		{
			case GNodeType.Arc:
			case GNodeType.Ellipse:
			case GNodeType.HermiteSpline:
			case GNodeType.Line:
			case GNodeType.NurbSpline:
			case GNodeType.PolyCurve:
			case GNodeType.PolyLine:
			case GNodeType.CylindricalHelix:
				return GNodeType.Curve;
			case GNodeType.PlanarFace:
			case GNodeType.ConicalFace:
			case GNodeType.CylindricalFace:
			case GNodeType.HermiteFace:
			case GNodeType.RevolvedFace:
			case GNodeType.RuledFace:
				return GNodeType.Face;
			case GNodeType.Edge:
			case GNodeType.Face:
			case GNodeType.Curve:
			case GNodeType.BRep:
			case GNodeType.Geometry:
			case GNodeType.Instance:
			case GNodeType.Rep:
			case GNodeType.Point:
			case GNodeType.PolyMesh:
				return GNodeType.GNode;
			default:
				return GNodeType.None;
		}
	}

	internal static unsafe int GetSolidCurveIntersectionSegmentCount(SolidCurveIntersection* intersection)
	{
		return NativeObjects.Get(intersection).Segments.Length;
	}

	/// <summary>
	/// The segment curve at index; the intersection keeps it, and the caller borrows it.
	/// </summary>
	internal static unsafe GCurve* GetSolidCurveIntersectionSegment(SolidCurveIntersection* intersection, int index)
	{
		return (GCurve*)NativeObjects.Get(intersection).Segments[index];
	}

	/// <summary>
	/// IsKindOf: true when the object's class is the given class or derives from it.
	/// </summary>
	internal static unsafe bool IsKindOf(AObject* obj, ARuntimeClass* runtimeClass)
	{
		for (ARuntimeClass* c = RuntimeClasses.Of(NativeObjects.Get(obj).Kind); c != null; c = GetBaseRuntimeClass(c))
		{
			if (c == runtimeClass)
			{
				return true;
			}
		}
		return false;
	}

	/// <summary>
	/// The Face class.
	/// </summary>
	internal static unsafe ARuntimeClass* GetFaceRuntimeClass()
	{
		return RuntimeClasses.Of("Face");
	}

	/// <summary>
	/// The Geometry class.
	/// </summary>
	internal static unsafe ARuntimeClass* GetGeometryRuntimeClass()
	{
		return RuntimeClasses.Of("Geometry");
	}

	/// <summary>
	/// The base class, or null at the root.
	/// </summary>
	internal static unsafe ARuntimeClass* GetBaseRuntimeClass(ARuntimeClass* runtimeClass)
	{
		return RuntimeClasses.BaseOf(runtimeClass);
	}

	/// <summary>
	/// A pick can be handed to the API user while it is a live object of the native side; the
	/// attach context (null for none) does not change that here.
	/// </summary>
	internal static unsafe bool IsPickValidForAPI(Pick* pick, AttachInfoProxy* attachInfo)
	{
		return pick != null && NativeHeap.IsLive((IntPtr)pick);
	}
}

/// <summary>
/// One native block per class, made on first use; every class derives from the root class AObject.
/// </summary>
internal static class RuntimeClasses
{
	private const string Root = "AObject";

	private static readonly object s_lock = new object();

	private static readonly Dictionary<string, IntPtr> s_classes = new Dictionary<string, IntPtr>();

	private static readonly Dictionary<IntPtr, string> s_names = new Dictionary<IntPtr, string>();

	internal static unsafe ARuntimeClass* Of(string name)
	{
		lock (s_lock)
		{
			if (!s_classes.TryGetValue(name, out IntPtr c))
			{
				c = (IntPtr)NativeHeap.Allocate(8uL);
				s_classes.Add(name, c);
				s_names.Add(c, name);
			}
			return (ARuntimeClass*)c;
		}
	}

	internal static unsafe ARuntimeClass* BaseOf(ARuntimeClass* runtimeClass)
	{
		string name;
		lock (s_lock)
		{
			name = s_names[(IntPtr)runtimeClass];
		}
		return name == Root ? null : Of(Root);
	}
}
