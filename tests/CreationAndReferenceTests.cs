/*
 * Builds native nodes, builders, ids and options through NativeHost, wraps them in proxies through
 * the creators and constructors, then releases the proxies and reads NativeHeap and NativeHost to
 * see what was freed or destroyed. A free count of 1 means the proxy owned the object and released
 * it once, and 0 means it borrowed it. Each test destroys any object left with the host itself, so
 * the process-wide heap stays balanced for the next test.
 */
using System;
using System.Collections.Generic;
using System.Reflection;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;
using Xunit;

// Native nodes to proxies, builders, tagged geometry, triangulation interfaces, references and options.
public unsafe class CreationAndReferenceTests
{
	/// <summary>
	/// Counts the frees NativeHeap recorded for one address: 0 means the proxy left the object
	/// alone, and 1 means it released it exactly once.
	/// </summary>
	private static int Frees(void* p) => NativeHeap.FreesOf((IntPtr)p).Count;

	// Native node to proxy.

	[Fact]
	public void AVisitedNodeBecomesABorrowingProxyOfItsType()
	{
		GEdge* edge = NativeHost.MakeEdge(2.0);
		GeometryObjectProxy proxy = CoVisitorUtil.CreateGeometryObject((GNode*)edge);
		Assert.IsType<EdgeProxy>(proxy);
		proxy.Dispose();
		// CreateGeometryObject borrows the visited node, so disposing the proxy frees nothing and
		// the test must destroy the edge itself.
		Assert.Equal(0, Frees(edge));
		NativeHost.Destroy(edge);
	}

	// The node type crosses as int: the enum is internal to the library.
	public static TheoryData<int, Type> NodeTypes => new TheoryData<int, Type>
	{
		{ (int)GNodeType.Arc, typeof(ArcProxy) }, { (int)GNodeType.Edge, typeof(EdgeProxy) }, { (int)GNodeType.Face, typeof(FaceProxy) },
		{ (int)GNodeType.PlanarFace, typeof(PlanarFaceProxy) }, { (int)GNodeType.ConicalFace, typeof(ConicalFaceProxy) },
		{ (int)GNodeType.CylindricalFace, typeof(CylindricalFaceProxy) }, { (int)GNodeType.HermiteFace, typeof(HermiteFaceProxy) },
		{ (int)GNodeType.RevolvedFace, typeof(RevolvedFaceProxy) }, { (int)GNodeType.RuledFace, typeof(RuledFaceProxy) },
		{ (int)GNodeType.Curve, typeof(CurveProxy) }, { (int)GNodeType.BRep, typeof(SolidProxy) }, { (int)GNodeType.Geometry, typeof(SolidProxy) },
		{ (int)GNodeType.Instance, typeof(GeometryInstanceProxy) }, { (int)GNodeType.Rep, typeof(GeometryElementProxy) },
		{ (int)GNodeType.Ellipse, typeof(EllipseProxy) }, { (int)GNodeType.HermiteSpline, typeof(HermiteSplineProxy) },
		{ (int)GNodeType.Line, typeof(LineProxy) }, { (int)GNodeType.GNode, typeof(GeometryObjectProxy) },
		{ (int)GNodeType.NurbSpline, typeof(NurbSplineProxy) }, { (int)GNodeType.Point, typeof(PointProxy) },
		{ (int)GNodeType.PolyCurve, typeof(ProfileProxy) }, { (int)GNodeType.PolyLine, typeof(PolyLineProxy) },
		{ (int)GNodeType.PolyMesh, typeof(MeshProxy) }, { (int)GNodeType.CylindricalHelix, typeof(CylindricalHelixProxy) },
	};

	/// <summary>
	/// Each node type gets its own proxy class, owning the node or borrowing it as asked: an owned
	/// node is freed on release, a borrowed one stays with the host.
	/// </summary>
	[Theory]
	[MemberData(nameof(NodeTypes))]
	public void EachNodeTypeGetsItsProxyWithTheOwnershipAsked(int type, Type expected)
	{
		// Each pass makes a fresh node, because the owned pass frees its node and it cannot be
		// reused.
		foreach (bool owned in new[] { false, true })
		{
			GNode* node = NativeHost.MakeNode((GNodeType)type);
			GeometryObjectProxy proxy = CoVisitorUtil.dynamicConstruct(node, owned);
			Assert.Equal(expected, proxy.GetType());
			Assert.Equal(owned, proxy.getAutoDestruct());
			proxy.Dispose();
			Assert.Equal(owned ? 1 : 0, Frees(node));
			// A borrowed node survives the proxy, so it is destroyed here to keep the heap
			// balanced.
			if (!owned)
			{
				NativeHost.Destroy(node);
			}
		}
	}

	/// <summary>
	/// CreateGeometryProxy owns what it wraps; a type it has no case for takes its nearest listed
	/// ancestor's proxy, and no type gives no proxy.
	/// </summary>
	[Fact]
	public void CreateGeometryProxyFallsBackToTheParentTypesProxy()
	{
		// Line and PolyMesh get their own proxy classes, while Edge and ConicalFace come back as
		// the base GeometryObjectProxy from this factory.
		var cases = new (GNodeType Type, Type Expected)[]
		{
			(GNodeType.Line, typeof(LineProxy)), (GNodeType.PolyMesh, typeof(MeshProxy)),
			(GNodeType.Edge, typeof(GeometryObjectProxy)), (GNodeType.ConicalFace, typeof(GeometryObjectProxy)),
		};
		foreach (var c in cases)
		{
			GNode* node = NativeHost.MakeNode(c.Type);
			GeometryObjectProxy proxy = Module1.CreateGeometryProxy(node, c.Type);
			Assert.Equal(c.Expected, proxy.GetType());
			Assert.True(proxy.getAutoDestruct());
			proxy.Dispose();
			// Every proxy here owns its node, so each Dispose gives exactly one free and no
			// Destroy call is needed.
			Assert.Equal(1, Frees(node));
		}
		// A None node gives null from both factories, so nothing takes the node and the test
		// destroys it.
		GNode* none = NativeHost.MakeNode(GNodeType.None);
		Assert.Null(Module1.CreateGeometryProxy(none, GNodeType.None));
		Assert.Null(CoVisitorUtil.CreateGeometryObject(none));
		NativeHost.Destroy(none);
	}

	/// <summary>
	/// The creators keep the ownership asked for (the face creator by the face's own type); those of
	/// classes that are not referenceable refuse a borrowed object.
	/// </summary>
	[Fact]
	public void CreatorsKeepTheOwnershipAskedAndRefuseBorrowedSurfaces()
	{
		foreach (bool owned in new[] { false, true })
		{
			// The face is made as a ConicalFace and passed as a plain GFace; getting a
			// ConicalFaceProxy back shows the creator picks the class from the node's own type.
			GFace* face = (GFace*)NativeHost.MakeNode(GNodeType.ConicalFace);
			var proxy = (GeometryObjectProxy)Module1.Face_GFace_CustomCreator(face, owned);
			Assert.IsType<ConicalFaceProxy>(proxy);
			Assert.Equal(owned, proxy.getAutoDestruct());
			proxy.Dispose();
			Assert.Equal(owned ? 1 : 0, Frees(face));
			if (!owned)
			{
				NativeHost.Destroy(face);
			}
		}
		// A Hermite surface asked for as borrowed is refused with InternalExceptionProxy, so no
		// proxy exists to release it and the test destroys it.
		HermiteSurf* surf = NativeHost.Make<HermiteSurf>(264uL);
		Assert.Throws<InternalExceptionProxy>(() => Module1.HermiteSurfaceProxy_HermiteSurf_Creator(surf, false));
		NativeHost.Destroy(surf);
	}

	// Builders.

	/// <summary>
	/// Each builder makes its own kind of native builder (the B-rep one for the type given) and
	/// owns it.
	/// </summary>
	[Fact]
	public void BuildersMakeAndOwnANativeBuilderThatDisposeReleases()
	{
		// Each builder is paired with the Kind its native object must report.
		var builders = new (ShapeBuilderProxy Proxy, string Kind)[]
		{
			(new BRepBuilderProxy(BRepTypeProxy.Solid), "BRepBuilder"),
			(new WireframeBuilderProxy(), "WireframeBuilder"),
			(new TessellatedShapeBuilderProxy(), "TessellatedShapeBuilder"),
		};
		// The B-rep builder's native object records the B-rep type passed to the proxy
		// constructor.
		Assert.Equal(BRepTypeProxy.Solid, NativeHost.ObjectAt(builders[0].Proxy.getNativeObjectAsShapeBuilder()).BRepType);
		foreach (var b in builders)
		{
			ShapeBuilder* native = b.Proxy.getNativeObjectAsShapeBuilder();
			Assert.Equal(b.Kind, NativeHost.ObjectAt(native).Kind);
			b.Proxy.Dispose();
			// Dispose destroys the native builder once and frees its block once, and the proxy
			// then reports itself invalid.
			Assert.Equal(1, NativeHost.DestroyCount(native));
			Assert.Equal(1, Frees(native));
			Assert.False(b.Proxy.IsValidObject);
		}
	}

	// Tagged geometry.

	[Fact]
	public void TaggedGeometryIsMadeOverTheGivenIdAndGeometry()
	{
		ExternalGeometryIdProxy id = new ExternalGeometryIdProxy("wall-7");
		ExternalGeometryId* nativeId = id.getNativeObjectAsExternalGeometryId();
		// The id's text is copied into the native id object.
		Assert.Equal("wall-7", NativeHost.ObjectAt(nativeId).Text);
		GNode* node = NativeHost.MakeNode(GNodeType.Line);
		GeometryObjectProxy line = CoVisitorUtil.CreateGeometryObject(node);
		ExternallyTaggedNonBRepProxy tagged = new ExternallyTaggedNonBRepProxy(id, line);
		NativeObject made = NativeHost.ObjectAt(tagged.getNativeObjectAsExternallyTaggedGeometryBase());
		// The tagged object points at the id's own native object and at the line's node, so
		// neither is copied.
		Assert.Equal((IntPtr)nativeId, made.Id);
		Assert.Equal(new[] { (IntPtr)node }, made.Geometry);
		// The tagged object is disposed before the id it refers to; only the id's native object is
		// counted, and the borrowed node is destroyed by the test.
		tagged.Dispose();
		id.Dispose();
		Assert.Equal(1, NativeHost.DestroyCount(nativeId));
		Assert.Equal(1, Frees(nativeId));
		NativeHost.Destroy(node);
	}

	/// <summary>
	/// An augmentation object is made over one geometry object or a list of them; the empty tagged
	/// set is a native set of its own that Dispose destroys and frees.
	/// </summary>
	[Fact]
	public void AugmentationTakesOneOrManyGeometryObjectsAndTheEmptySetIsOwned()
	{
		using ExternalGeometryIdProxy id = new ExternalGeometryIdProxy("roof");
		GNode* a = NativeHost.MakeNode(GNodeType.Point);
		GNode* b = NativeHost.MakeNode(GNodeType.Arc);
		GeometryObjectProxy pa = CoVisitorUtil.CreateGeometryObject(a), pb = CoVisitorUtil.CreateGeometryObject(b);
		// One id and one point proxy are shared by both augmentation objects, and the multi-object
		// form keeps the list order a then b.
		using (var one = new AugmentationGeometryObjectProxy(id, pa))
		using (var many = new AugmentationGeometryObjectProxy(id, new List<GeometryObjectProxy> { pa, pb }))
		{
			Assert.Equal(new[] { (IntPtr)a }, NativeHost.ObjectAt(one.getNativeObjectAsExternallyTaggedGeometryBase()).Geometry);
			Assert.Equal(new[] { (IntPtr)a, (IntPtr)b }, NativeHost.ObjectAt(many.getNativeObjectAsExternallyTaggedGeometryBase()).Geometry);
		}
		ExternallyTaggedNonBRepsProxy set = new ExternallyTaggedNonBRepsProxy();
		ExternallyTaggedGeometryObjects* native = set.getNativeObjectAsExternallyTaggedGeometryObjects();
		Assert.Equal("ExternallyTaggedGeometryObjects", NativeHost.ObjectAt(native).Kind);
		set.Dispose();
		Assert.Equal(1, NativeHost.DestroyCount(native));
		// The empty set's block is freed exactly once, with the 8-byte size recorded for it.
		Assert.Equal(new ulong?[] { 8uL }, NativeHeap.FreesOf((IntPtr)native));
		NativeHost.Destroy(a);
		NativeHost.Destroy(b);
	}

	/// <summary>
	/// Each constructor that wraps a native pointer rejects null with ArgumentNullExceptionProxy,
	/// and every one names the parameter "object".
	/// </summary>
	[Fact]
	public void ConstructorsGivenANullNativePointerThrowArgumentNull()
	{
		var constructors = new Action[]
		{
			() => new ExternalGeometryIdProxy((ExternalGeometryId*)null),
			() => new ExternallyTaggedNonBRepsProxy((ExternallyTaggedGeometryObjects*)null),
			() => new ExternallyTaggedNonBRepProxy((ExternallyTaggedGeometryObject*)null, true),
			() => new AugmentationGeometryObjectProxy((AugmentationGeometryObject*)null, false),
			() => new BRepBuilderProxy((BRepBuilder*)null, true),
			() => new TriangulationInterfaceForTriangulatedSolidOrShellProxy((TriangulationInterfaceForTriangulatedSolidOrShell*)null, false),
		};
		foreach (Action construct in constructors)
		{
			ArgumentNullExceptionProxy e = Assert.Throws<ArgumentNullExceptionProxy>(construct);
			Assert.Equal("object", e.ParamName);
		}
	}

	// Triangulation interfaces.

	[Fact]
	public void TriangulationInterfacesAreOwnedAndMadeOverTheGivenProxysObject()
	{
		TriangulatedSolidOrShell* solid = NativeHost.Make<TriangulatedSolidOrShell>(24uL);
		TriangulatedShellComponent* shell = NativeHost.Make<TriangulatedShellComponent>(40uL);
		// Both sources are borrowed, so disposing these proxies leaves the solid and the shell for
		// the test to destroy.
		using var solidProxy = new TriangulatedSolidOrShellProxy(solid, false);
		using var shellProxy = new TriangulatedShellComponentProxy(shell, false);
		var interfaces = new (TriangulationInterfaceProxy Proxy, IntPtr Source)[]
		{
			(new TriangulationInterfaceForTriangulatedSolidOrShellProxy(solidProxy), (IntPtr)solid),
			(new TriangulationInterfaceForTriangulatedShellComponentProxy(shellProxy), (IntPtr)shell),
		};
		foreach (var i in interfaces)
		{
			TriangulationInterface* native = i.Proxy.getNativeObjectAsTriangulationInterface();
			// Each interface's native object records the address of the source object its proxy
			// wraps.
			Assert.Equal(i.Source, NativeHost.ObjectAt(native).Source);
			i.Proxy.Dispose();
			Assert.Equal(1, Frees(native));
		}
		NativeHost.Destroy(solid);
		NativeHost.Destroy(shell);
	}

	// References.

	private static void SetField<T>(ReferenceProxy reference, string name, T* value) where T : unmanaged
	{
		// The pick-related fields are private and pointer-typed, so reflection needs the pointer
		// boxed with Pointer.Box before SetValue accepts it.
		typeof(ReferenceProxy).GetField(name, BindingFlags.NonPublic | BindingFlags.Instance).SetValue(reference, Pointer.Box(value, typeof(T*)));
	}

	/// <summary>
	/// Writing needs both ownership and a writable reference.
	/// </summary>
	[Fact]
	public void APickIsWritableOnlyWhenOwnedAndNotReadOnly()
	{
		Pick* pick = NativeHost.Make<Pick>(48uL);
		// Of the four combinations of ownership and read-only, only owned and writable may hand
		// out the pick.
		foreach ((bool owned, bool readOnly) in new[] { (true, false), (false, false), (true, true), (false, true) })
		{
			ReferenceProxy reference = new ReferenceProxy(pick, owned);
			reference.SetReadOnlyInternal(readOnly);
			Assert.True(reference.getPickForWrite() == (owned && !readOnly ? pick : null));
			// Ownership is dropped before Dispose so that no pass frees the shared pick; it is
			// destroyed once after the loop.
			reference.setAutoDestruct(false);
			reference.Dispose();
		}
		NativeHost.Destroy(pick);
	}

	/// <summary>
	/// Release frees the document access and the transform whether or not the pick is owned, and a
	/// second release frees nothing again; a borrowed pick stays with the host.
	/// </summary>
	[Fact]
	public void ReleaseFreesDocAccessAndTransformOnceOwnedOrNot()
	{
		foreach (bool owned in new[] { false, true })
		{
			Pick* pick = NativeHost.Make<Pick>(48uL);
			ControlledDocAccess* cda = NativeHost.Make<ControlledDocAccess>(16uL);
			Trf* trf = NativeHost.Make<Trf>(96uL);
			ReferenceProxy reference = new ReferenceProxy(pick, owned);
			// The document access and transform are placed in the private fields so that release
			// has something of its own to free.
			SetField(reference, "m_pCDA", cda);
			SetField(reference, "m_pTrf", trf);
			reference.ReleaseUnmanagedResources();
			// The second release checks that nothing is freed twice: the counts below stay at 1.
			reference.ReleaseUnmanagedResources();
			Assert.Equal(1, Frees(cda));
			Assert.Equal(1, Frees(trf));
			Assert.Equal(owned ? 1 : 0, Frees(pick));
			if (!owned)
			{
				NativeHost.Destroy(pick);
			}
		}
	}

	// Options.

	[Fact]
	public void OwnedOptionsAreFreedOnceOnRelease()
	{
		APIGVisitorOptions* options = NativeHost.Make<APIGVisitorOptions>(144uL);
		OptionsProxy proxy = new OptionsProxy(options, true);
		proxy.Dispose();
		// A second Dispose must add no free, so the recorded frees hold exactly one entry with the
		// block's size.
		proxy.Dispose();
		Assert.Equal(new ulong?[] { 144uL }, NativeHeap.FreesOf((IntPtr)options));
	}

	[Fact]
	public void BorrowedOptionsAreLeftToTheHost()
	{
		APIGVisitorOptions* options = NativeHost.Make<APIGVisitorOptions>(144uL);
		OptionsProxy proxy = new OptionsProxy(options, false);
		proxy.Dispose();
		// A borrowed options block gets no free from the proxy and is destroyed by the test.
		Assert.Equal(0, Frees(options));
		NativeHost.Destroy(options);
	}
}
