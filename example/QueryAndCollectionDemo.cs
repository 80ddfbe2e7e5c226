/*
 * Runs queries and collection walks over objects NativeHost makes: edge lengths, cone half angles,
 * the helical-curve check over arrays and an array of arrays, forward and reverse walks, and the
 * contents of an intersection and a geometry element. Walk drives any IEnumerator until MoveNext
 * returns false and formats each Current. Failure turns an ExceptionProxy into its type name and
 * message.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;

// Geometry queries, the helical-curve check, collections and enumerations over host-made objects.
internal static unsafe class QueryAndCollectionDemo
{
	internal static void Run()
	{
		using EdgeProxy edge = (EdgeProxy)Module1.EdgeProxy_GEdge_Creator(NativeHost.MakeEdge(2.5), true);
		using ConicalFaceProxy cone = new ConicalFaceProxy(NativeHost.MakeConicalFace(0.5), true);
		using ConicalFaceProxy flat = new ConicalFaceProxy(NativeHost.MakeFace(), true);
		Console.WriteLine("edge of length 2.5: ApproximateLength = " + edge.ApproximateLength);
		// The flat face lies on no cone, so its printed HalfAngle shows what the proxy answers
		// when the cone lookup gives null.
		Console.WriteLine("face on a cone of half angle 0.5: HalfAngle = " + cone.HalfAngle + "; face with no cone: HalfAngle = " + flat.HalfAngle);
		Console.WriteLine("end-point reference from a point / curve / other pick: " + PickRule.Accepts((ElemPickType)0) + " / " + PickRule.Accepts((ElemPickType)1) + " / " + PickRule.Accepts((ElemPickType)2));

		CurveArrayProxy lines = Curves(Curve(false), Curve(false));
		CurveArrayProxy withHelix = Curves(Curve(false), Curve(true));
		CurveArrArrayProxy both = new CurveArrArrayProxy(NativeHost.MakeCurveArrArray(lines, withHelix), true);
		// The check runs on the array without a helix, the array with one, and the array of arrays
		// that holds both.
		Console.WriteLine("no helical curves in [line, line]: " + GeomUtilAPIUtility.hasNoHelicalCurves(lines) + "; in [line, helix]: " + GeomUtilAPIUtility.hasNoHelicalCurves(withHelix) + "; in both arrays: " + GeomUtilAPIUtility.hasNoHelicalCurves(both));

		// The second argument is the read-only flag, so false leaves this array clearable for the
		// Clear call further down.
		EdgeArrayProxy edges = new EdgeArrayProxy(NativeHost.MakeEdgeArray(Edge(1), Edge(2), Edge(3)), false);
		Func<object, string> length = e => ((EdgeProxy)e).ApproximateLength.ToString();
		// Index 1 is the second element, length 2. Forward walk: begin, +8, +16, then end, so it
		// prints 1 2 3. Reverse walk: end, -8, -16, then begin, so it prints 3 2 1.
		Console.WriteLine("edge array of lengths 1 2 3: [1] = " + edges[1].ApproximateLength + "; forward " + Walk(edges.GetEnumerator(), length) + "; reverse " + Walk(edges.ReverseIterator(), length));
		// Index 3 is one past the last of three elements; Failure reports whatever ExceptionProxy
		// the indexer raises.
		Console.WriteLine("edge array [3]: " + Failure(() => _ = edges[3]));
		// This array is made read-only, so Clear goes to Failure as a method group.
		Console.WriteLine("Clear on a read-only edge array: " + Failure(new EdgeArrayProxy(NativeHost.MakeEdgeArray(Edge(4)), true).Clear));
		edges.Clear();
		// Size comes from the native begin and end words, (end - begin) / 8.
		Console.WriteLine("edge array after Clear: Size = " + edges.Size);

		IntersectionResultProxy[] results = { new IntersectionResultProxy(), new IntersectionResultProxy(), new IntersectionResultProxy() };
		IntersectionResultArrayProxy array = new IntersectionResultArrayProxy(NativeHost.MakeIntersectionResultArray(results), true);
		// Maps each yielded proxy back to its index in results by reference, so the output gives
		// the order the walk yields.
		Func<object, string> position = r => Array.IndexOf(results, r).ToString();
		Console.WriteLine("intersection results 0 1 2: forward " + Walk(array.GetEnumerator(), position) + ", reverse " + Walk(array.ReverseIterator(), position));

		SolidCurveIntersectionProxy intersection = null;
		SolidCurveIntersection* native = NativeHost.MakeSolidCurveIntersection(NativeHost.MakeCurve(false), NativeHost.MakeCurve(true));
		// Hands the native pointer over through its own address as the holder, as the take
		// functions expect.
		Module1.TakeSolidCurveIntersection((NativeSolidCurveIntersectionHandle*)&native, ref intersection);
		Console.WriteLine("solid-curve intersection with a line and a helix: " + Walk(new SolidCurveIntersectionProxyEnumerator(intersection), TypeName));
		intersection.Dispose();

		GeometryElementProxy element = new GeometryElementProxy((GRep*)NativeHost.MakeNode(GNodeType.Rep));
		element.addObject(Edge(5));
		// The curve proxy comes from dynamicConstruct, so its class follows the node type rather
		// than being fixed.
		element.addObject(Curve(true));
		Console.WriteLine("geometry element after adding an edge and a helix: " + Walk(element.GetEnumerator(), TypeName));
	}

	private static EdgeProxy Edge(double length) => (EdgeProxy)Module1.EdgeProxy_GEdge_Creator(NativeHost.MakeEdge(length), false);
	/// <summary>
	/// Passes owned as false, so the proxy never deletes its curve node.
	/// </summary>
	private static CurveProxy Curve(bool helical) => (CurveProxy)CoVisitorUtil.dynamicConstruct((GNode*)NativeHost.MakeCurve(helical), false);
	/// <summary>
	/// Built read-only, which is why these arrays are only queried.
	/// </summary>
	private static CurveArrayProxy Curves(params CurveProxy[] curves) => new CurveArrayProxy(NativeHost.MakeCurveArray(curves), true);
	private static string TypeName(object o) => o.GetType().Name;

	/// <summary>
	/// The enumerator is never disposed here; the iterator proxies free their native iterator in
	/// ReleaseUnmanagedResources, which their finalizer also reaches.
	/// </summary>
	private static string Walk(IEnumerator it, Func<object, string> show)
	{
		List<string> items = new List<string>();
		while (it.MoveNext())
		{
			items.Add(show(it.Current));
		}
		return string.Join(" ", items);
	}

	private static string Failure(Action action)
	{
		// Only ExceptionProxy and its subclasses are caught; any other exception propagates.
		try { action(); } catch (ExceptionProxy e) { return e.GetType().Name + ": " + e.Message; }
		return "no exception";
	}

	// The edge's pick-type rule is reachable from derived classes only.
	private sealed class PickRule : EdgeProxy
	{
		/// <summary>
		/// The private constructor is never called; the class only exists to reach the protected
		/// static check.
		/// </summary>
		private PickRule() : base((GEdge*)null) { }

		internal static bool Accepts(ElemPickType pickType) => isValidPickTypeForEndPointRef(pickType);
	}
}
