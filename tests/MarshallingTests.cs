/*
 * Sends values, strings, ids, lists, maps and GC-handle slots through Module1's converters and
 * reads them back or inspects the native side. Native vectors are built by hand on NativeHeap as
 * three words (first, last, end of storage), and helpers turn their storage back into words. The
 * theories pick a converter or a family of slot operations by a string name, so one test body
 * checks many converters. Ownership is judged from NativeHeap.IsLive and NativeHost.DestroyCount
 * after the proxies are disposed.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.InteropServices;
using APIUnmanagedBoxes;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;
using Xunit;
using static Module1;

public unsafe class MarshallingTests
{
	/// <summary>
	/// Lets a null proxy cross as a null pointer.
	/// </summary>
	private static readonly ManagedProxyToNativeParameter AllowNull = new("arg", ManagedProxyToNativeOption.AllowNull);

	/// <summary>
	/// Has no option set, so a null proxy is refused with ArgumentNullExceptionProxy naming "arg".
	/// </summary>
	private static readonly ManagedProxyToNativeParameter NoNull = new("arg", (ManagedProxyToNativeOption)0);

	/// <summary>
	/// A native vector (first, last, end of storage) of count elements of size bytes, zeroed.
	/// </summary>
	private static long* Vector(int count, int size)
	{
		// The vector header is three 8-byte words; for example, count 3 and size 16 give 48 bytes
		// of storage, with last and end both at first + 48.
		long* v = (long*)NativeHeap.Allocate(24uL);
		byte* first = count == 0 ? null : (byte*)NativeHeap.Allocate((ulong)(count * size));
		v[0] = (long)first;
		v[1] = v[2] = (long)(first + count * size);
		return v;
	}

	private static void FreeVector(long* v)
	{
		NativeHeap.Free((void*)v[0], null);
		NativeHeap.Free(v, null);
	}

	private static long* Holders(params IntPtr[] objects)
	{
		long* v = Vector(objects.Length, 8);
		// Writes the given addresses into the element storage in order, one word each.
		objects.Select(o => (long)o).ToArray().CopyTo(new Span<long>((void*)v[0], objects.Length));
		return v;
	}

	private static XYZProxy[] Points(params double[] c)
	{
		// Groups the coordinates by threes, so six values give two points; any leftover values
		// past a full three are dropped by the integer division.
		return Enumerable.Range(0, c.Length / 3).Select(i => new XYZProxy(c[3 * i], c[3 * i + 1], c[3 * i + 2])).ToArray();
	}

	private static string Text(IEnumerable<XYZProxy> points)
	{
		// Gives a text form of the coordinates so that two point lists can be compared by value.
		return string.Join(" ", points.Select(p => (p.X, p.Y, p.Z)));
	}

	private static long[] Words(long* v)
	{
		// The element count is the byte span from first to last divided by 8; for example, nine
		// doubles span 72 bytes and give 9 words.
		return new Span<long>((void*)v[0], (int)(v[1] - v[0]) / 8).ToArray();
	}

	[Fact]
	public void ValuesGoToNativeAndBackUnchanged()
	{
		// Each value is written to native and read back into a separate variable, so equality
		// shows the round trip kept it.
		double d = 2.5, dNative, dBack = 0;
		WriteDoubleToNative(ref d, &dNative, null);
		ReadDoubleFromNative(&dNative, ref dBack);
		bool flag = true, flagBack = false;
		bool nativeFlag;
		WriteNativeBool(ref flag, &nativeFlag, null);
		ReadNativeBool(&nativeFlag, ref flagBack);
		int i = -123456, iNative, iBack = 0;
		MarshalIntToNative(ref i, &iNative, null);
		MarshalIntFromNative(&iNative, ref iBack);
		SolidCurveIntersectionModeProxy mode = SolidCurveIntersectionModeProxy.CurveSegmentsOutside, modeBack = 0;
		int modeNative;
		WriteSolidCurveIntersectionModeToNative(ref mode, (SolidCurveIntersectionMode.Enum*)&modeNative, null);
		ReadSolidCurveIntersectionModeFromNative((SolidCurveIntersectionMode.Enum*)&modeNative, ref modeBack);
		Assert.Equal((d, flag, i, mode), (dBack, flagBack, iBack, modeBack));

		// Non-ASCII characters check that the text crosses without loss.
		string text = "Bögen ∑ 7", textBack = null;
		long nativeText = 0;
		MarshalStringToNative(ref text, (AString*)&nativeText, null);
		MarshalStringFromNative((AString*)&nativeText, ref textBack);
		Assert.Equal(text, textBack);
		AssignString((ATL.CStringT*)&nativeText, string.Empty);

		// XYZs cross as the list converters' elements (see the xyz row); a UV has a converter of its own.
		UVProxy uv = new UVProxy(0.25, -7);
		// A UV crosses as two doubles, U first and then V.
		double* uvNative = stackalloc double[2];
		MarshalUVToNative(ref uv, (UVUtils.UV*)uvNative, null);
		Assert.Equal((uv.U, uv.V), (uvNative[0], uvNative[1]));

		// An id is wider than one byte: every byte of it must cross.
		long id = 0x0001_1175L, idBack = 0;
		ElementIdProxy idProxy = null;
		// The id is read from native into a proxy and then written back into a second slot, so
		// both directions of the conversion are covered.
		ConvertElementId((ElementId*)&id, ref idProxy);
		ConvertElementIdToNative(ref idProxy, (ElementId*)&idBack, null);
		Assert.Equal(id, idBack);
	}

	/// <summary>
	/// One converter from each part of Module1 that spells the null-allowing option its own way.
	/// </summary>
	private delegate void ToNative(bool withProxy, long* slot, ManagedProxyToNativeParameter convParam);

	/// <summary>
	/// Maps a theory name to its converter; every other name, including the plane row, falls to the
	/// plane converter, which takes its proxy by ref.
	/// </summary>
	private static ToNative NullPolicyConverter(string name, IntPtr p)
	{
		switch (name)
		{
			case "TreeNodesAndHolders AllowNull":
				return (with, slot, c) => MarshalTransform2DToNative(with ? new Transform2DProxy((TrfUV*)p) : null, (TrfUV**)slot, c);
			case "StringsAndExceptionTranslation AllowNull":
				return (with, slot, c) => ManagedToNativeEnvelope(with ? new BoundingBoxUVProxy((Envelope*)p) : null, (Envelope**)slot, c);
			case "CreatorsAndConverters EMPTY":
				return (with, slot, c) => MarshalFrameToNative(with ? new FrameProxy((Frame*)p) : null, (Frame**)slot, c);
			case "CreatorsAndDeletingDestructors YieldNull":
				return (with, slot, c) => ConvertOutlineToNative(with ? new OutlineProxy((Outline*)p) : null, (Outline**)slot, c);
			default:
				return (with, slot, c) =>
				{
					PlaneProxy plane = with ? new PlaneProxy((Plane*)p, false) : null;
					MarshalPlaneToNative(ref plane, (Plane**)slot, c);
				};
		}
	}

	[Theory]
	[InlineData("TreeNodesAndHolders AllowNull")]
	[InlineData("StringsAndExceptionTranslation AllowNull")]
	[InlineData("CreatorsAndConverters EMPTY")]
	[InlineData("CreatorsAndDeletingDestructors YieldNull")]
	[InlineData("TakesAndWraps plane")]
	public void NullProxyThrowsUnlessTheOptionAllowsNull(string converter)
	{
		// One object serves every converter; each one reads the same pointer as its own type, and
		// only the address is checked.
		IntPtr p = (IntPtr)NativeHost.Make<Plane>(216uL);
		ToNative write = NullPolicyConverter(converter, p);
		long slot = 0;
		write(true, &slot, NoNull);
		Assert.Equal((long)p, slot);
		// A null proxy with no parameter object leaves the slot untouched, so it still holds p.
		write(false, &slot, null);
		Assert.Equal((long)p, slot);
		write(false, &slot, AllowNull);
		Assert.Equal(0L, slot);
		// A heap slot holding p checks that a refused null leaves the existing value in place as
		// well as naming the parameter.
		long* kept = (long*)NativeHeap.Allocate(8uL);
		*kept = (long)p;
		ArgumentNullExceptionProxy e = Assert.Throws<ArgumentNullExceptionProxy>(() => write(false, kept, NoNull));
		Assert.Equal(("arg", (long)p), (e.ParamName, *kept));
		NativeHeap.Free(kept, null);
		NativeHost.Destroy((void*)p);
	}

	/// <summary>
	/// The take path: an empty holder gives null; otherwise the holder is emptied and the proxy owns
	/// the object, so disposing it frees the object.
	/// </summary>
	private delegate IDisposable Take(long* holder);

	[Theory]
	[InlineData("plane")]
	[InlineData("curve loop")]
	[InlineData("solid")]
	[InlineData("mesh")]
	public void TakeGivesAnOwningProxyAndEmptiesTheHolder(string kind)
	{
		IntPtr p;
		Take take;
		switch (kind)
		{
			case "plane":
				p = (IntPtr)NativeHost.Make<Plane>(216uL);
				// Each take reads the handle as a holder word and returns the proxy it made, or
				// null.
				take = h => { PlaneProxy r = null; MarshalPlaneFromNative((NativePlaneHandle*)h, ref r); return r; };
				break;
			case "curve loop":
				p = (IntPtr)NativeHost.Make<CurveLoop>(16uL);
				take = h => { CurveLoopProxy r = null; MarshalCurveLoopFromNative((CurveLoopHandle*)h, ref r); return r; };
				break;
			case "solid":
				p = (IntPtr)NativeHost.MakeNode(GNodeType.Geometry);
				take = h => { SolidProxy r = null; MarshalSolidFromNative((GeometryHandle*)h, ref r); return r; };
				break;
			default:
				p = (IntPtr)NativeHost.MakeNode(GNodeType.PolyMesh);
				take = h =>
				{
					MeshProxy r = null;
					MarshalMeshFromNativeChecked((NativeMeshHandle*)h, ref r);
					// The checked mesh path must not give back a read-only proxy.
					Assert.True(r == null || !r.IsReadOnly);
					return r;
				};
				break;
		}
		long holder = 0;
		// An empty holder gives null and makes no proxy.
		Assert.Null(take(&holder));
		holder = (long)p;
		IDisposable proxy = take(&holder);
		Assert.NotNull(proxy);
		// The holder is zeroed and the object is still live, so ownership has moved to the proxy;
		// Dispose then frees it.
		Assert.Equal(0L, holder);
		Assert.True(NativeHeap.IsLive(p));
		proxy.Dispose();
		Assert.False(NativeHeap.IsLive(p));
	}

	/// <summary>
	/// The borrowing wraps: a null pointer gives null; otherwise the proxy is marked read-only and
	/// leaves the object with the host when disposed.
	/// </summary>
	[Theory]
	[InlineData("Edge")]
	[InlineData("Face")]
	[InlineData("PolyMesh")]
	[InlineData("Line")]
	public void WrapBorrowsAndMarksReadOnly(string kind)
	{
		GNodeType type = Enum.Parse<GNodeType>(kind);
		// Line has no wrap of its own here and goes through the generic geometry object path.
		Func<IntPtr, GeometryObjectProxy> wrap = type switch
		{
			GNodeType.Edge => p => { EdgeProxy r = null; MarshalEdgeFromNative((GEdge*)p, ref r); return r; },
			GNodeType.Face => p => { FaceProxy r = null; MarshalFaceFromNative((GFace*)p, ref r); return r; },
			GNodeType.PolyMesh => p => { MeshProxy r = null; MarshalMeshFromNative((GPolyMesh*)p, ref r); return r; },
			_ => p => { GeometryObjectProxy r = null; MarshalGeometryObjectFromNative((GNode*)p, ref r); return r; },
		};
		Assert.Null(wrap(IntPtr.Zero));
		IntPtr node = (IntPtr)NativeHost.MakeNode(type);
		GeometryObjectProxy proxy = wrap(node);
		// A borrowed proxy is read-only and wraps the very node passed in.
		Assert.True(proxy.IsReadOnly);
		Assert.Equal(node, (IntPtr)proxy.getNativeObjectAsGNode());
		proxy.Dispose();
		Assert.True(NativeHeap.IsLive(node));
		// Disposing the borrowed proxy neither frees nor destroys the node, so the test destroys
		// it.
		Assert.Equal(0, NativeHost.DestroyCount((void*)node));
		NativeHost.Destroy((void*)node);
	}

	/// <summary>
	/// Each row sends a list to native and/or reads one back, as the converters are written.
	/// </summary>
	[Theory]
	[InlineData("xyz")]
	[InlineData("xyz lists")]
	[InlineData("doubles")]
	[InlineData("uvs")]
	[InlineData("curves")]
	[InlineData("curve loops")]
	[InlineData("planes")]
	[InlineData("geometry objects")]
	[InlineData("solids")]
	[InlineData("edge end points")]
	[InlineData("polymesh facets")]
	[InlineData("tri or quad facets")]
	[InlineData("build issues")]
	[InlineData("mesh issues")]
	[InlineData("curve overlap points")]
	[InlineData("face alignment map")]
	public void ListsCarryEveryElementInOrder(string list)
	{
		switch (list)
		{
			case "xyz":
			{
				IList<XYZProxy> points = Points(1, 2, 3, 4, 5, 6, 7, 8, 9);
				// The vector starts empty with 24-byte elements, and the converter fills its
				// storage; each point lands as three doubles in order, which Words reads back as
				// bits.
				long* v = Vector(0, 24);
				MarshalXyzListToNative(ref points, (TimerBlock8*)v, NoNull);
				Assert.Equal(new double[] { 1, 2, 3, 4, 5, 6, 7, 8, 9 }, Words(v).Select(BitConverter.Int64BitsToDouble));
				IList<XYZProxy> back = null;
				MarshalXyzListFromNative((TimerBlock8*)v, ref back);
				Assert.Equal(Text(points), Text(back));
				FreeVector(v);
				break;
			}
			case "xyz lists":
			{
				// The empty middle list checks that an empty inner list survives the round trip.
				IList<IList<XYZProxy>> lists = new IList<XYZProxy>[] { Points(1, 2, 3, 4, 5, 6), Points(), Points(7, 8, 9) };
				long* v = Vector(0, 24);
				MarshalXyzListListToNative(ref lists, (XyzListVector*)v, NoNull);
				IList<IList<XYZProxy>> back = null;
				MarshalXyzListListFromNative((XyzListVector*)v, ref back);
				Assert.Equal(lists.Select(Text), back.Select(Text));
				// Each inner vector is 24 bytes into the outer storage, and its first word is its
				// element storage, which FreeVector would not free.
				for (int i = 0; i < 3; i++)
				{
					NativeHeap.Free(*(void**)(v[0] + 24 * i), null);
				}
				FreeVector(v);
				break;
			}
			case "doubles":
			{
				// A large exponent checks that the doubles cross bit for bit.
				IList<double> values = new[] { 0.5, -1, 1e300 };
				long* v = Vector(0, 8);
				ConvertDoubleListToNative(ref values, (NativeDoubleListHandle*)v, NoNull);
				IList<double> back = null;
				MarshalDoubleListFromNative((NativeDoubleListHandle*)v, ref back);
				Assert.Equal(values, back);
				FreeVector(v);
				break;
			}
			case "uvs":
			{
				long* v = Vector(3, 16);
				// Element i holds (2i + 0.5, 2i + 1.5), so the three UVs are (0.5, 1.5), (2.5,
				// 3.5) and (4.5, 5.5).
				for (int i = 0; i < 6; i++)
				{
					((double*)v[0])[i] = i + 0.5;
				}
				IList<UVProxy> back = null;
				MarshalUVListFromNative((FlagBlock8*)v, ref back);
				Assert.Equal(new[] { (0.5, 1.5), (2.5, 3.5), (4.5, 5.5) }, back.Select(p => (p.U, p.V)));
				FreeVector(v);
				break;
			}
			case "curves":
				ToNativePointers(() => (IntPtr)NativeHost.MakeCurve(false), p => new CurveProxy((GCurve*)p, false), (l, v) => MarshalCurveListToNative(ref l, (NativeCurveListHandle*)v, NoNull));
				break;
			case "curve loops":
				ToNativePointers(() => (IntPtr)NativeHost.Make<CurveLoop>(16uL), p => new CurveLoopProxy((CurveLoop*)p, false), (l, v) => MarshalCurveLoopListToNative(ref l, (NativeCurveLoopListRefHandle*)v, NoNull));
				// Curve loops are checked both ways: borrowed proxies to a pointer vector, and an
				// owner array taken into owning proxies.
				FromOwnerArray(() => (IntPtr)NativeHost.Make<CurveLoop>(16uL), (long* v, ref IList<CurveLoopProxy> l) => MarshalCurveLoopListFromNative((NativeCurveLoopListHandle*)v, ref l), x => (IntPtr)x.getNativeObjectAsCurveLoop());
				break;
			case "planes":
				ToNativePointers(() => (IntPtr)NativeHost.Make<Plane>(216uL), p => new PlaneProxy((Plane*)p, false), (l, v) => MarshalPlaneListToNative(ref l, (NativeHandleSlotS*)v, NoNull));
				break;
			case "geometry objects":
				ToNativePointers(() => (IntPtr)NativeHost.MakeNode(GNodeType.Arc), p => new GeometryObjectProxy((GNode*)p, false), (l, v) => MarshalGeometryObjectListToNative(ref l, (OffsetBlock8*)v, NoNull));
				FromOwnerArray(() => (IntPtr)NativeHost.MakeNode(GNodeType.Line), (long* v, ref IList<GeometryObjectProxy> l) => MarshalGeometryObjectListFromNative((NativeGeometryObjectOwnerListHandle*)v, ref l), x => (IntPtr)x.getNativeObjectAsGNode());
				break;
			case "solids":
				FromOwnerArray(() => (IntPtr)NativeHost.MakeNode(GNodeType.Geometry), (long* v, ref IList<SolidProxy> l) => MarshalSolidListFromNative((NativeSolidListHandle*)v, ref l), x => (IntPtr)x.getNativeObjectAsGNode());
				break;
			case "edge end points":
				FromOwnerArray(() => (IntPtr)NativeHost.Make<EdgeEndPoint>(32uL), (long* v, ref IList<EdgeEndPointProxy> l) => MarshalEdgeEndPointListFromNative((HookWord*)v, ref l), x => (IntPtr)x.getNativeObjectAsEdgeEndPoint());
				break;
			case "polymesh facets":
			{
				// Each facet is three ints (12 bytes), so the values 0 through 5 give the facets
				// (0, 1, 2) and (3, 4, 5).
				long* v = Vector(2, 12);
				for (int i = 0; i < 6; i++)
				{
					((int*)v[0])[i] = i;
				}
				IList<PolymeshFacetProxy> back = null;
				MarshalPolymeshFacetListFromNative((NativePolymeshFacetListHandle*)v, ref back);
				Assert.Equal(new[] { (0, 1, 2), (3, 4, 5) }, back.Select(f => (f.V1, f.V2, f.V3)));
				FreeVector(v);
				break;
			}
			case "tri or quad facets":
				FromValueArray(48, (long* v, ref IList<TriOrQuadFacetProxy> l) => MarshalTriOrQuadFacetListFromNative((GeometryHandle2*)v, ref l), x => (IntPtr)x.getNativeObjectAsTriOrQuadFacet());
				break;
			case "build issues":
				FromValueArray(12, (long* v, ref IList<TessellatedBuildIssueProxy> l) => MarshalTessellatedBuildIssueListFromNative((NativeTessellatedIssueListHandle*)v, ref l), x => (IntPtr)x.getNativeObjectAsTessellatedBuildIssue());
				break;
			case "curve overlap points":
				FromValueArray(48, (long* v, ref IList<CurveOverlapPointProxy> l) => MarshalCurveOverlapPointListFromNative((CurveOverlapPointVector*)v, ref l), x => (IntPtr)x.getNativeObjectAsCurveOverlapPoint());
				break;
			case "mesh issues":
			{
				// The issues are 4-byte ints in zeroed storage, so leaving the middle one unset
				// gives 2, 0, 1.
				long* v = Vector(3, 4);
				((int*)v[0])[0] = 2;
				((int*)v[0])[2] = 1;
				IList<MeshFromGeometryOperationIssueProxy> back = null;
				MarshalMeshIssueListFromNative((NativeMeshIssueListHandle*)v, ref back);
				Assert.Equal(new[] { 2, 0, 1 }, back.Select(x => (int)x));
				FreeVector(v);
				break;
			}
			default:
				FaceAlignmentMap();
				break;
		}
	}

	/// <summary>
	/// A list of proxies over fresh objects goes to native as their pointers, in order; the
	/// proxies keep their objects.
	/// </summary>
	private static void ToNativePointers<T>(Func<IntPtr> make, Func<IntPtr, T> wrap, Action<IList<T>, IntPtr> toNative)
	{
		// Three fresh objects are wrapped as borrowed proxies before the list crosses.
		IntPtr[] objects = { make(), make(), make() };
		long* v = Vector(0, 8);
		toNative(objects.Select(wrap).ToList(), (IntPtr)v);
		Assert.Equal(objects.Select(o => (long)o), Words(v));
		// Writing the list to native takes no ownership, so every object is still live and
		// destroyed by the test.
		Assert.All(objects, o => Assert.True(NativeHeap.IsLive(o)));
		FreeVector(v);
		Array.ForEach(objects, o => NativeHost.Destroy((void*)o));
	}

	private delegate void Reader<T>(long* vector, ref IList<T> list);

	/// <summary>
	/// Owner arrays: each element is taken out of its holder, in order, into a proxy that owns it.
	/// </summary>
	private static void FromOwnerArray<T>(Func<IntPtr> make, Reader<T> read, Func<T, IntPtr> pointer) where T : IDisposable
	{
		IntPtr[] objects = { make(), make(), make() };
		long* v = Holders(objects);
		IList<T> back = null;
		read(v, ref back);
		// The proxies come back in holder order, each over the object its holder held.
		Assert.Equal(objects, back.Select(pointer));
		// Every holder word is zeroed once its object is taken.
		Assert.All(Words(v), w => Assert.Equal(0L, w));
		Array.ForEach(back.ToArray(), b => b.Dispose());
		// Disposing each proxy frees its object, so none is live afterwards.
		Assert.All(objects, o => Assert.False(NativeHeap.IsLive(o)));
		FreeVector(v);
	}

	/// <summary>
	/// Elements held by value: each proxy owns a copy, in order (told apart by their first word).
	/// </summary>
	private static void FromValueArray<T>(int size, Reader<T> read, Func<T, IntPtr> pointer) where T : IDisposable
	{
		long* v = Vector(3, size);
		for (int i = 0; i < 3; i++)
		{
			*(int*)(v[0] + i * size) = 10 + i;
		}
		IList<T> back = null;
		read(v, ref back);
		IntPtr[] copies = back.Select(pointer).ToArray();
		// Each proxy's native object starts with its source's tag, in order, so the copies are
		// distinct and ordered.
		Assert.Equal(new[] { 10, 11, 12 }, copies.Select(c => *(int*)c));
		Array.ForEach(back.ToArray(), b => b.Dispose());
		// Disposing frees the copies; the source storage stays in the vector, which FreeVector
		// frees.
		Assert.All(copies, c => Assert.False(NativeHeap.IsLive(c)));
		FreeVector(v);
	}

	/// <summary>
	/// A native std::map of four faces, shaped so the walk takes each successor branch:
	/// root R has children L and Rt, and Rt has a left child RL; in order L, R, RL, Rt.
	/// </summary>
	private static void FaceAlignmentMap()
	{
		// The head and every node are 48 bytes: left, parent and right in words 0 to 2, the face
		// pointer in word 4 and the alignment int in word 5.
		long* head = (long*)NativeHeap.Allocate(48uL);
		long*[] n = new long*[4];
		for (int i = 0; i < 4; i++)
		{
			n[i] = (long*)NativeHeap.Allocate(48uL);
		}
		long* l = n[0], r = n[1], rl = n[2], rt = n[3];
		void Node(long* node, long* left, long* parent, long* right, int alignment)
		{
			node[0] = (long)left;
			node[1] = (long)parent;
			node[2] = (long)right;
			node[4] = (long)NativeHost.MakeFace();
			*(int*)(node + 5) = alignment;
		}
		// The head is nil; its left, parent and right are the first node, the root and the last node.
		head[0] = (long)l;
		head[1] = (long)r;
		head[2] = (long)rt;
		((byte*)head)[25] = 1;
		// Children that point at the head stand for no child; the root's parent is the head.
		Node(r, l, head, rt, 2);
		Node(l, head, r, head, 1);
		Node(rt, rl, r, head, 0);
		Node(rl, head, rt, head, 2);
		long map = (long)head;
		IDictionary<FaceProxy, ExtrusionAnalyzerFaceAlignmentProxy> back = null;
		MarshalFaceAlignmentMapFromNative((CoreInterop.FaceAlignmentMapHandle*)&map, ref back);
		// The entries come out in order: from R the walk goes to the leftmost node under Rt (RL),
		// from RL it climbs to Rt, and from Rt it climbs past R to the head and stops.
		Assert.Equal(new[] { (l[4], 1), (r[4], 2), (rl[4], 2), (rt[4], 0) }, back.Select(e => ((long)e.Key.getNativeObjectAsGNode(), (int)e.Value)));
		foreach (long* node in n)
		{
			// The map's faces stay with the host after the read, so they are destroyed here along
			// with the hand-built nodes.
			NativeHost.Destroy((void*)node[4]);
			NativeHeap.Free(node, null);
		}
		NativeHeap.Free(head, null);
	}

	[Fact]
	public void UnmanagedBoxAndNativeBufferAssignCopyIntoTheirOwnStorage()
	{
		long source = 0, copy = 0;
		AllocManagedHandleBox((UnmanagedBox*)&source, typeof(string));
		// Assign gives the copy its own handle to the same target; assigning into null is only
		// called, to check it is tolerated.
		UnmanagedBox.Assign((UnmanagedBox*)&copy, (UnmanagedBox*)&source);
		UnmanagedBox.Assign(null, (UnmanagedBox*)&source);
		Assert.NotEqual(source, copy);
		UnmanagedBox.Release((UnmanagedBox*)&source);
		Assert.Equal(0L, source);
		// After the source is released and zeroed, the copy still reaches the type, so the two
		// boxes do not share a handle.
		Assert.Same(typeof(string), GCHandle.FromIntPtr((IntPtr)copy).Target);
		UnmanagedBox.Release((UnmanagedBox*)&copy);

		long* vector = Holders((IntPtr)1, (IntPtr)2, (IntPtr)3);
		long* target = Vector(0, 8);
		NativeBuffer.Assign((NativeBuffer*)target, (NativeBuffer*)vector);
		NativeBuffer.Assign(null, (NativeBuffer*)vector);
		// The target gets storage of its own holding the same three words.
		Assert.NotEqual(vector[0], target[0]);
		Assert.Equal(new long[] { 1, 2, 3 }, Words(target));
		FreeVector(vector);
		FreeVector(target);
	}

	/// <summary>
	/// A family of GC-handle slot operations; a family without a copy or a retarget leaves it null.
	/// </summary>
	private delegate void SlotOp(long* h, long* r);

	/// <summary>
	/// One family of slot operations: make a proxy, allocate a slot over it, copy it into a new
	/// handle, retarget it, free it and read it.
	/// </summary>
	private sealed record SlotFamily(Func<object> Make, Action<IntPtr, object> Allocate, SlotOp CopyToNewHandle, SlotOp Retarget, SlotOp Free, Func<IntPtr, object> Read);

	private static SlotFamily Family(string name)
	{
		switch (name)
		{
			case "curve array":
				return new SlotFamily(() => new CurveArrayProxy(null, false), (h, t) => AllocateSlotFromTarget((HandleSlot*)h, (CurveArrayProxy)t), (h, r) => CopyHandleSlotValue((HandleSlot*)h, (HandleSlot*)r), (h, r) => CopyHandleSlot((HandleSlot*)h, (HandleSlot*)r), (h, _) => FreeHandleSlot((HandleSlot*)h), h => GetSlotTarget((HandleSlot*)h));
			case "curve":
				return new SlotFamily(() => new CurveProxy(null, false), (h, t) => AllocateCurveSlot((CurveHandleSlot*)h, (CurveProxy)t), (h, r) => CopyCurveSlotValue((CurveHandleSlot*)h, (CurveHandleSlot*)r), (h, r) => CopyCurveSlot((CurveHandleSlot*)h, (CurveHandleSlot*)r), (h, _) => FreeCurveSlot((CurveHandleSlot*)h), h => GetCurveSlotTarget((CurveHandleSlot*)h));
			case "edge array":
				return new SlotFamily(() => new EdgeArrayProxy(null, false), (h, t) => AllocateEdgeArraySlot((EdgeArrayHandleSlot*)h, (EdgeArrayProxy)t), (h, r) => CopyEdgeArraySlotValue((EdgeArrayHandleSlot*)h, (EdgeArrayHandleSlot*)r), (h, r) => CopyEdgeArraySlot((EdgeArrayHandleSlot*)h, (EdgeArrayHandleSlot*)r), (h, _) => FreeEdgeArraySlot((EdgeArrayHandleSlot*)h), h => GetEdgeArraySlotTarget((EdgeArrayHandleSlot*)h));
			case "edge":
				return new SlotFamily(() => new EdgeProxy(null, false), (h, t) => AllocateGcHandleSlot((EdgeHandleSlot*)h, (EdgeProxy)t), (h, r) => CopyGcHandleSlot((EdgeHandleSlot*)h, (EdgeHandleSlot*)r), (h, r) => CopyEdgeSlot((EdgeHandleSlot*)h, (EdgeHandleSlot*)r), (h, _) => FreeEdgeSlot((EdgeHandleSlot*)h), h => GetProxyFromGcHandleSlot((EdgeHandleSlot*)h));
			case "intersection result":
				return new SlotFamily(() => new IntersectionResultProxy(), (h, t) => InitIntersectionResultHandle((NativeIntersectionResult*)h, (IntersectionResultProxy)t), (h, r) => CopyIntersectionResultHandle((NativeIntersectionResult*)h, (NativeIntersectionResult*)r), (h, r) => AssignIntersectionResultHandle((NativeIntersectionResult*)h, (NativeIntersectionResult*)r), (h, _) => FreeIntersectionResultHandle((NativeIntersectionResult*)h), h => WrapIntersectionResult((NativeIntersectionResult*)h));
			case "geometry element":
				return new SlotFamily(() => new GeometryElementProxy(null, false), (h, t) => InitGeometryElementHandleWithTarget((agu*)h, (GeometryElementProxy)t), null, (h, r) => AssignGeometryElementHandle((agu*)h, (agu*)r), (h, _) => FreeGeometryElementHandle((agu*)h), h => GetGeometryElementProxyFromHandle((agu*)h));
			default:
				return new SlotFamily(() => new OptionsProxy(null, false), (h, t) => InitOptionsHandle((UnmanagedOptionsBox*)h, (OptionsProxy)t), null, null, (h, _) => FreeOptionsHandle((UnmanagedOptionsBox*)h), h => GetOptionsProxyFromHandle((agv*)h));
		}
	}

	[Theory]
	[InlineData("curve array")]
	[InlineData("curve")]
	[InlineData("edge array")]
	[InlineData("edge")]
	[InlineData("intersection result")]
	[InlineData("geometry element")]
	[InlineData("options")]
	public void HandleSlotsAllocateCopyRetargetReadAndFree(string family)
	{
		SlotFamily f = Family(family);
		object a = f.Make(), b = f.Make();
		long first = 0, second = 0, other = 0;
		// Two slots over different proxies, so that a retarget has a target to switch to.
		f.Allocate((IntPtr)(&first), a);
		f.Allocate((IntPtr)(&other), b);
		Assert.Same(a, f.Read((IntPtr)(&first)));
		if (f.CopyToNewHandle != null)
		{
			// A copy puts a new handle in the empty slot that reaches the same proxy.
			f.CopyToNewHandle(&second, &first);
			Assert.NotEqual(first, second);
			Assert.Same(a, f.Read((IntPtr)(&second)));
		}
		if (f.Retarget != null)
		{
			// A retarget keeps the slot's handle value and changes only what it points at.
			long handle = first;
			f.Retarget(&first, &other);
			Assert.Equal(handle, first);
			Assert.Same(b, f.Read((IntPtr)(&first)));
		}
		// Freeing one slot zeroes it and leaves the other slot reading its own proxy: b if it was
		// retargeted, a otherwise.
		f.Free(&other, null);
		Assert.Equal(0L, other);
		Assert.Same(f.Retarget != null ? b : a, f.Read((IntPtr)(&first)));
		f.Free(&first, null);
		// Second is non-zero only when the family had a copy, and it must still reach a after
		// first is freed.
		if (second != 0)
		{
			Assert.Same(a, f.Read((IntPtr)(&second)));
			f.Free(&second, null);
		}
	}

	[Fact]
	public void ModuleLoadFailuresThrowWithTheirMessageAndInnerExceptions()
	{
		Exception primary = new InvalidOperationException("primary"), nested = new ArgumentException("nested");
		// Each load failure keeps its message; the nested form carries the fixed nested message,
		// the primary failure as its inner exception and the second one as NestedException.
		Assert.Equal("no load", Assert.Throws<CrtImplementationDetails.ModuleLoadException>(() => ThrowModuleLoadException("no load")).Message);
		CrtImplementationDetails.ModuleLoadException e = Assert.Throws<CrtImplementationDetails.ModuleLoadException>(() => ThrowModuleLoadException("no load", primary));
		Assert.Equal(("no load", primary), (e.Message, e.InnerException));
		CrtImplementationDetails.ModuleLoadExceptionHandlerException n = Assert.Throws<CrtImplementationDetails.ModuleLoadExceptionHandlerException>(() => ThrowNestedLoadFailure(primary, nested));
		Assert.Equal((CrtImplementationDetails.ModuleLoadException.Nested, primary, nested), (n.Message, n.InnerException, n.NestedException));
	}

	[Fact]
	public void ServerAndCentralModelErrorsReturnTheirCodes()
	{
		// Each error-code getter is called with null and returns its code; the central-model and
		// corrupted-server getters both give Failure.
		Assert.Equal(new[] { Err.GenericError, Err.CommunicationError, Err.LowDiskSpace, Err.Failure, Err.Failure, Err.CentralFileCommunication, Err.CentralModelAccessDenied, Err.CentralModelContention, Err.CheckoutElementsRequestTooLarge, Err.CentralModelIncompatibleOverwritten, Err.CentralModelIsOldVersion, Err.CentralModelMissing, Err.CentralModelHasNewVersion, Err.ModelAlreadyExists }, new[]
		{
			GetNativeErrorCode(null), GetCommunicationErrorCode(null), GetLowDiskSpaceErrorCode(null), GetCentralModelErrorCode(null), GetServerModelCorruptedErrorCode(null),
			GetCentralFileCommunicationErrorCode(null), GetCentralModelAccessDeniedErrorCode(null), GetCentralModelContentionErrorCode(null), GetCheckoutElementsRequestTooLargeErrorCode(null),
			GetCentralModelIncompatibleOverwrittenErrorCode(null), GetCentralModelIsOldVersionErrorCode(null), GetCentralModelMissingErrorCode(null), GetCentralModelHasNewVersionErrorCode(null),
			GetCentralModelAlreadyExistsErrorCode(null),
		});
	}
}
