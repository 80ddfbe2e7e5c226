/*
 * Checks proxy queries and collections against objects built by a native test host. It covers edge
 * length and cone half angle, the end-point pick-type rule, and helical-curve checks over curve
 * arrays and arrays of arrays. It also covers indexing, clearing and two-way iteration of three
 * collection kinds, walks intersection results and solid–curve segments, and checks how a geometry
 * element enumerates and keeps hold of added objects. The Collection class gives the three
 * collection kinds one shape, so each theory runs once per kind.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Reflection;
using System.Runtime.CompilerServices;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;
using Xunit;

public unsafe class QueryAndCollectionTests
{
	// Queries

	[Fact]
	public void EdgeLengthAndConeHalfAngleComeFromTheNativeObjects()
	{
		using EdgeProxy edge = (EdgeProxy)Module1.EdgeProxy_GEdge_Creator(NativeHost.MakeEdge(2.5), true);
		using ConicalFaceProxy face = new ConicalFaceProxy(NativeHost.MakeConicalFace(0.25), true);
		Assert.Equal(2.5, edge.ApproximateLength);
		Assert.Equal(0.25, face.HalfAngle);
	}

	[Fact]
	public void ConicalFaceWithoutAConeHasHalfAngleZero()
	{
		using ConicalFaceProxy face = new ConicalFaceProxy(NativeHost.MakeFace(), true);
		// A face made without a cone still yields a half angle of 0 instead of throwing.
		Assert.Equal(0.0, face.HalfAngle);
	}

	[Theory]
	[InlineData(0, true)]
	[InlineData(1, true)]
	[InlineData(2, false)]
	public void EdgeEndPointReferencesAcceptOnlyPointAndCurvePicks(int pickType, bool accepted)
	{
		// The int is cast to the enum; per the rows, values 0 and 1 are accepted and 2 is
		// rejected.
		Assert.Equal(accepted, PickRule.Accepts((ElemPickType)pickType));
	}

	// Helical-curve checks

	[Fact]
	public void ArraysHaveNoHelicalCurvesUntilAHelixIsInThem()
	{
		CurveArrayProxy lines = Curves(Line(), Line());
		CurveArrayProxy withHelix = Curves(Line(), Helix());
		Assert.True(GeomUtilAPIUtility.hasNoHelicalCurves(lines));
		Assert.False(GeomUtilAPIUtility.hasNoHelicalCurves(withHelix));
		Assert.True(GeomUtilAPIUtility.hasNoHelicalCurves(Arrays(lines, lines)));
		// An array of arrays is checked through each inner array, so a helix in any one of them
		// makes the result false.
		Assert.False(GeomUtilAPIUtility.hasNoHelicalCurves(Arrays(lines, withHelix)));
	}

	[Fact]
	public void NullsAndEmptiesHaveNoHelicalCurvesAndTheCheckStopsAtTheFirstHelix()
	{
		CurveArrayProxy empty = Curves();
		Assert.True(GeomUtilAPIUtility.hasNoHelicalCurves((CurveArrayProxy)null));
		Assert.True(GeomUtilAPIUtility.hasNoHelicalCurves((CurveArrArrayProxy)null));
		Assert.True(GeomUtilAPIUtility.hasNoHelicalCurves(empty));
		Assert.True(GeomUtilAPIUtility.hasNoHelicalCurves(Arrays()));
		// Null entries in either kind of array are skipped instead of throwing.
		Assert.True(GeomUtilAPIUtility.hasNoHelicalCurves(Curves(null, Line())));
		Assert.True(GeomUtilAPIUtility.hasNoHelicalCurves(Arrays(null, empty)));

		// A disposed curve has no native object left, so checking it throws; after a helix it is never reached.
		CurveProxy gone = Line();
		gone.Dispose();
		Assert.ThrowsAny<InvalidOperationException>(() => GeomUtilAPIUtility.hasNoHelicalCurves(Curves(gone)));
		Assert.False(GeomUtilAPIUtility.hasNoHelicalCurves(Curves(Helix(), gone)));
		Assert.False(GeomUtilAPIUtility.hasNoHelicalCurves(Arrays(Curves(Line(), Helix()), Curves(gone))));
	}

	// Edge and curve collections

	public static TheoryData<string> Kinds => new TheoryData<string> { "edges", "curve arrays", "edge arrays" };

	[Theory]
	[MemberData(nameof(Kinds))]
	public void CollectionsGiveTheirElementsByIndexBothWaysAndClearTheirNativeContainer(string kind)
	{
		// false makes the collection writable, so Clear succeeds.
		Collection c = Collection.Make(kind, false);
		Assert.Equal(3, c.Size());
		for (int i = 0; i < 3; i++)
		{
			// The indexer must hand back the very proxies that were put in, not new wrappers.
			Assert.Same(c.Items[i], c.At(i));
		}
		Assert.Equal(c.Items, Walk(c.Forward()));
		// Reverse runs from index 2 down to 0.
		Assert.Equal(new[] { c.Items[2], c.Items[1], c.Items[0] }, Walk(c.Reverse()));

		c.Clear();
		Assert.Equal(0, c.Size());
		// Clearing is also checked on the native side by reading the container's first two 64-bit
		// words, not only through Size.
		Assert.True(c.Vector[0] == c.Vector[1]);
	}

	[Theory]
	[MemberData(nameof(Kinds))]
	public void CollectionsRejectIndexesOutsideTheRangeAndClearWhenReadOnly(string kind)
	{
		Collection c = Collection.Make(kind, true);
		Assert.Throws<ArgumentExceptionProxy>(() => c.At(-1));
		// Both -1 and 3, one past the last index, throw ArgumentExceptionProxy.
		Assert.Throws<ArgumentExceptionProxy>(() => c.At(3));
		InvalidOperationExceptionProxy e = Assert.Throws<InvalidOperationExceptionProxy>(c.Clear);
		Assert.Equal("Collection is read-only", e.Message);
		// The refused Clear leaves all three elements in place.
		Assert.Equal(3, c.Size());
		Assert.Same(c.Items[2], c.At(2));
	}

	[Theory]
	[MemberData(nameof(Kinds))]
	public void IteratorsHaveNoCurrentBeforeMoveNextOrAfterResetAndFreeTheirNativeIteratorWhenDisposed(string kind)
	{
		Collection c = Collection.Make(kind, false);
		foreach (IEnumerator it in new[] { c.Forward(), c.Reverse() })
		{
			// Current throws before the first MoveNext and again after Reset.
			Assert.Throws<InvalidOperationExceptionProxy>(() => it.Current);
			Assert.True(it.MoveNext());
			Assert.NotNull(it.Current);
			it.Reset();
			Assert.Throws<InvalidOperationExceptionProxy>(() => it.Current);

			Assert.True(it.MoveNext());
			// The native iterator pointer is read by reflection before Dispose, so its free can be
			// looked up afterwards.
			IntPtr native = (IntPtr)Pointer.Unbox(it.GetType().GetField("m_pIterator", BindingFlags.Instance | BindingFlags.NonPublic).GetValue(it));
			((IDisposable)it).Dispose();
			// Disposing the enumerator frees the native iterator once, with size 8.
			Assert.Equal(new ulong?[] { 8 }, NativeHeap.FreesOf(native));
		}
	}

	// Intersection results

	[Fact]
	public void IntersectionResultsWalkForwardAndBackOnceEach()
	{
		IntersectionResultProxy[] results = { new IntersectionResultProxy(), new IntersectionResultProxy(), new IntersectionResultProxy() };
		IntersectionResultArrayProxy array = new IntersectionResultArrayProxy(NativeHost.MakeIntersectionResultArray(results), true);
		Assert.Equal(results, Walk(array.GetEnumerator()));
		// The reverse iterator yields the same proxies from the last to the first; an empty array
		// yields nothing either way.
		Assert.Equal(new[] { results[2], results[1], results[0] }, Walk(array.ReverseIterator()));

		IntersectionResultArrayProxy none = new IntersectionResultArrayProxy(NativeHost.MakeIntersectionResultArray(), true);
		Assert.Empty(Walk(none.GetEnumerator()));
		Assert.Empty(Walk(none.ReverseIterator()));
	}

	// Solid–curve intersection segments

	[Fact]
	public void IntersectionSegmentsAreWalkedInOrder()
	{
		GCurve* line = NativeHost.MakeCurve(false);
		GCurve* helix = NativeHost.MakeCurve(true);
		using SolidCurveIntersectionProxy intersection = Take(NativeHost.MakeSolidCurveIntersection(line, helix));
		List<IntPtr> segments = new List<IntPtr>();
		using SolidCurveIntersectionProxyEnumerator e = new SolidCurveIntersectionProxyEnumerator(intersection);
		while (e.MoveNext())
		{
			segments.Add((IntPtr)e.Current.getGCurve());
		}
		// Segments come back in the order the intersection was made with, line first and then
		// helix.
		Assert.Equal(new[] { (IntPtr)line, (IntPtr)helix }, segments);
	}

	[Fact]
	public void SegmentEnumeratorThrowsOutsideTheWalkAndWithoutAnIntersection()
	{
		using SolidCurveIntersectionProxy intersection = Take(NativeHost.MakeSolidCurveIntersection(NativeHost.MakeCurve(false)));
		using SolidCurveIntersectionProxyEnumerator e = new SolidCurveIntersectionProxyEnumerator(intersection);
		Assert.Equal("Iteration has not started. Use MoveNext() before accessing members.", Assert.Throws<InvalidOperationExceptionProxy>(() => e.Current).Message);
		Assert.True(e.MoveNext());
		// With one segment, the second MoveNext ends the walk, and Current then throws a different
		// message from the not-started one.
		Assert.False(e.MoveNext());
		Assert.Equal("There are no more curves in the iterator.", Assert.Throws<InvalidOperationExceptionProxy>(() => e.Current).Message);
		e.Reset();
		Assert.Throws<InvalidOperationExceptionProxy>(() => e.Current);

		// A null intersection is refused when the enumerator is constructed, not at the first
		// MoveNext.
		InternalExceptionProxy none = Assert.Throws<InternalExceptionProxy>(() => new SolidCurveIntersectionProxyEnumerator(null));
		Assert.Equal("Uninitialized intersection.", none.Message);
	}

	// Geometry element

	[Fact]
	public void GeometryElementEnumeratesItsObjectsInTheOrderAdded()
	{
		GeometryElementProxy element = new GeometryElementProxy((GRep*)NativeHost.MakeNode(GNodeType.Rep));
		GeometryObjectProxy[] children = { Line(), Edge(1.0), Helix() };
		foreach (GeometryObjectProxy child in children)
		{
			element.addObject(child);
		}
		// The element enumerates the same proxies, in the order they were added.
		Assert.Equal(children, element);
	}

	[Fact]
	public void AddedObjectKeepsItsElementAlive()
	{
		CurveProxy child = Line();
		WeakReference element = AddToNewElement(child);
		GC.Collect();
		GC.WaitForPendingFinalizers();
		GC.Collect();
		// The element survives the collection although the test holds it only weakly, so adding
		// the child must keep it reachable while the child is.
		Assert.True(element.IsAlive);
		// KeepAlive holds child reachable until after the assertion; without it the child could be
		// collected first, and the element with it.
		GC.KeepAlive(child);
	}

	/// <summary>
	/// NoInlining keeps the element local inside this frame, so only the weak reference leaves it.
	/// </summary>
	[MethodImpl(MethodImplOptions.NoInlining)]
	private static WeakReference AddToNewElement(GeometryObjectProxy child)
	{
		GeometryElementProxy element = new GeometryElementProxy((GRep*)NativeHost.MakeNode(GNodeType.Rep));
		element.addObject(child);
		return new WeakReference(element);
	}

	// Helpers: borrowed proxies over objects the host made, and the collections over them.

	private static EdgeProxy Edge(double length) => (EdgeProxy)Module1.EdgeProxy_GEdge_Creator(NativeHost.MakeEdge(length), false);

	private static CurveProxy Line() => (CurveProxy)Module1.LineProxy_GLine_Creator((GLine*)NativeHost.MakeCurve(false), false);

	private static CurveProxy Helix() => (CurveProxy)Module1.CylindricalHelixProxy_GCylindricalHelix_Creator((GCylindricalHelix*)NativeHost.MakeCurve(true), false);

	/// <summary>
	/// Both helpers pass true as the collection flag, which Collection.Make shows is the read-only
	/// flag for the same constructors.
	/// </summary>
	private static CurveArrayProxy Curves(params CurveProxy[] curves) => new CurveArrayProxy(NativeHost.MakeCurveArray(curves), true);

	private static CurveArrArrayProxy Arrays(params CurveArrayProxy[] arrays) => new CurveArrArrayProxy(NativeHost.MakeCurveArrArray(arrays), true);

	private static SolidCurveIntersectionProxy Take(SolidCurveIntersection* native)
	{
		SolidCurveIntersectionProxy proxy = null;
		// The address of the parameter itself is the handle, in place of the holder local that the
		// ownership tests use.
		Module1.TakeSolidCurveIntersection((NativeSolidCurveIntersectionHandle*)&native, ref proxy);
		return proxy;
	}

	/// <summary>
	/// Drains the enumerator from where it stands; it does not call Reset, so it must be given a
	/// fresh one.
	/// </summary>
	private static List<object> Walk(IEnumerator it)
	{
		List<object> items = new List<object>();
		while (it.MoveNext())
		{
			items.Add(it.Current);
		}
		return items;
	}

	/// <summary>
	/// One of the three collections with three elements, seen through the members the tests use.
	/// </summary>
	private sealed class Collection
	{
		/// <summary>
		/// The proxies put in, in index order, for the identity checks.
		/// </summary>
		internal object[] Items;
		/// <summary>
		/// The native container seen as 64-bit words, read directly by the clear test.
		/// </summary>
		internal long* Vector;
		internal Func<int> Size;
		internal Func<int, object> At;
		internal Action Clear;
		internal Func<IEnumerator> Forward;
		internal Func<IEnumerator> Reverse;

		/// <summary>
		/// Each kind builds three elements, wraps them in a native container and binds the proxy's
		/// members. Any kind other than the first two builds edge arrays.
		/// </summary>
		internal static Collection Make(string kind, bool readOnly)
		{
			switch (kind)
			{
				case "edges":
					EdgeProxy[] edges = { Edge(1.0), Edge(2.0), Edge(3.0) };
					EdgeHandleVector* d = NativeHost.MakeEdgeArray(edges);
					EdgeArrayProxy ea = new EdgeArrayProxy(d, readOnly);
					return new Collection { Items = edges, Vector = (long*)d, Size = () => ea.Size, At = i => ea[i], Clear = ea.Clear, Forward = ea.GetEnumerator, Reverse = ea.ReverseIterator };
				case "curve arrays":
					// The middle array is empty, so indexing and iteration are also checked over
					// an empty element.
					CurveArrayProxy[] arrays = { Curves(Line()), Curves(), Curves(Helix()) };
					CurveArrayHandleVector* a = NativeHost.MakeCurveArrArray(arrays);
					CurveArrArrayProxy caa = new CurveArrArrayProxy(a, readOnly);
					return new Collection { Items = arrays, Vector = (long*)a, Size = () => caa.Size, At = i => caa[i], Clear = caa.Clear, Forward = caa.GetEnumerator, Reverse = caa.ReverseIterator };
				default:
					EdgeArrayProxy[] edgeArrays = { Edges(), Edges(), Edges() };
					EdgeArrayHandleVector* c = NativeHost.MakeEdgeArrayArray(edgeArrays);
					EdgeArrayArrayProxy eaa = new EdgeArrayArrayProxy(c, readOnly);
					return new Collection { Items = edgeArrays, Vector = (long*)c, Size = () => eaa.Size, At = i => eaa[i], Clear = eaa.Clear, Forward = eaa.GetEnumerator, Reverse = eaa.ReverseIterator };
			}
		}

		/// <summary>
		/// A read-only array holding one edge.
		/// </summary>
		private static EdgeArrayProxy Edges() => new EdgeArrayProxy(NativeHost.MakeEdgeArray(Edge(1.0)), true);
	}

	/// <summary>
	/// Reaches the edge's pick-type rule, which only derived classes may call.
	/// </summary>
	private sealed class PickRule : EdgeProxy
	{
		/// <summary>
		/// Passes a null native pointer; the constructor is private, and only the static rule is
		/// used.
		/// </summary>
		private PickRule() : base((GEdge*)null)
		{
		}

		/// <summary>
		/// Exposes the protected static rule through this subclass.
		/// </summary>
		internal static bool Accepts(ElemPickType pickType) => isValidPickTypeForEndPointRef(pickType);
	}
}
