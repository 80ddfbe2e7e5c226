/*
 * Creates host-made native objects, wraps them in proxies, and after each release counts through
 * NativeHeap how many times each block was freed. An edge node and a conical face node go through
 * CoVisitorUtil. Builder proxies are created and disposed. Tagged geometry is built over an id and
 * the visited proxies, and a triangulation interface over a solid. References and options are then
 * made in owning and borrowing pairs over one native block each. Blocks no proxy released are
 * destroyed through NativeHost at the end, so visitedEdge and visitedFace are never disposed here.
 */
using System;
using System.Collections.Generic;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;

// Native nodes to proxies, builders, tagged geometry, triangulation interfaces, references and options.
internal static unsafe class CreationAndReferenceDemo
{
	/// <summary>
	/// FreesOf lists one entry per recorded free of the address, so the count is 0 while the block
	/// is live and 1 after a single release.
	/// </summary>
	private static int Frees(void* p) => NativeHeap.FreesOf((IntPtr)p).Count;

	internal static void Run()
	{
		Console.WriteLine("-- native nodes to proxies, builders, tagged geometry, references, options --");
		GEdge* edge = NativeHost.MakeEdge(3.0);
		GNode* face = NativeHost.MakeNode(GNodeType.ConicalFace);
		GeometryObjectProxy visitedEdge = CoVisitorUtil.CreateGeometryObject((GNode*)edge), visitedFace = CoVisitorUtil.CreateGeometryObject(face);
		// The ownership flag printed here matters for the end of Run, which destroys edge and face
		// directly.
		Console.WriteLine("visited edge node -> " + visitedEdge.GetType().Name + " (owns it: " + visitedEdge.getAutoDestruct() + "), conical face node -> " + visitedFace.GetType().Name);
		GNode* taken = NativeHost.MakeNode(GNodeType.Edge);
		// The node comes from the host, but nothing destroys taken at the end, so freeing it rests
		// on this proxy's ownership when it is disposed.
		GeometryObjectProxy fallback = Module1.CreateGeometryProxy(taken, GNodeType.Edge);
		Console.Write("CreateGeometryProxy on an edge node (no case of its own) -> " + fallback.GetType().Name + " (owns it: " + fallback.getAutoDestruct() + ")");
		fallback.Dispose();
		Console.WriteLine("; disposed: node freed " + Frees(taken) + " time(s)");

		BRepBuilderProxy brep = new BRepBuilderProxy(BRepTypeProxy.Solid);
		ShapeBuilder* builder = brep.getNativeObjectAsShapeBuilder();
		Console.Write("new BRepBuilderProxy(Solid) -> native " + NativeHost.ObjectAt(builder).Kind + " for " + NativeHost.ObjectAt(builder).BRepType);
		brep.Dispose();
		// Frees(builder) only counts heap records and never reads the builder after release.
		Console.WriteLine("; disposed: valid " + brep.IsValidObject + ", builder freed " + Frees(builder) + " time(s)");
		foreach (ShapeBuilderProxy other in new ShapeBuilderProxy[] { new WireframeBuilderProxy(), new TessellatedShapeBuilderProxy() })
		{
			Console.WriteLine("new " + other.GetType().Name + "() -> native " + NativeHost.ObjectAt(other.getNativeObjectAsShapeBuilder()).Kind);
			other.Dispose();
		}
		using ExternalGeometryIdProxy id = new ExternalGeometryIdProxy("wall-7");
		// The using declaration keeps id alive to the end of Run, so it outlives the tagged and
		// augmented objects that refer to it below.
		Console.WriteLine("new ExternalGeometryIdProxy(\"wall-7\") -> native id \"" + NativeHost.ObjectAt(id.getNativeObjectAsExternalGeometryId()).Text + "\"");
		using (ExternallyTaggedNonBRepProxy tagged = new ExternallyTaggedNonBRepProxy(id, visitedEdge))
		using (AugmentationGeometryObjectProxy augmented = new AugmentationGeometryObjectProxy(id, new List<GeometryObjectProxy> { visitedEdge, visitedFace }))
		using (ExternallyTaggedNonBRepsProxy set = new ExternallyTaggedNonBRepsProxy())
		{
			NativeObject t = NativeHost.ObjectAt(tagged.getNativeObjectAsExternallyTaggedGeometryBase());
			// Compares raw addresses to show whether the tagged object points at the same native
			// id and edge node the proxies wrap.
			Console.WriteLine("tagged non-B-rep: over the id " + (t.Id == (IntPtr)id.getNativeObjectAsExternalGeometryId()) + ", over the edge " + (t.Geometry[0] == (IntPtr)edge));
			Console.WriteLine("augmentation over a list: " + NativeHost.ObjectAt(augmented.getNativeObjectAsExternallyTaggedGeometryBase()).Geometry.Length + " geometry objects");
			Console.WriteLine("empty tagged set -> native " + NativeHost.ObjectAt(set.getNativeObjectAsExternallyTaggedGeometryObjects()).Kind);
		}
		try
		{
			// Only ArgumentNullExceptionProxy is caught, so any other exception from this
			// constructor escapes Run.
			new ExternallyTaggedNonBRepsProxy((ExternallyTaggedGeometryObjects*)null);
		}
		catch (ArgumentNullExceptionProxy e)
		{
			Console.WriteLine("a null native pointer -> ArgumentNullExceptionProxy for \"" + e.ParamName + "\"");
		}
		TriangulatedSolidOrShell* solid = NativeHost.Make<TriangulatedSolidOrShell>(24uL);
		using (TriangulatedSolidOrShellProxy solidProxy = new TriangulatedSolidOrShellProxy(solid, false))
		{
			// The interface is disposed inside the using block, so it is released while solidProxy
			// is still open.
			TriangulationInterfaceForTriangulatedSolidOrShellProxy triangulation = new TriangulationInterfaceForTriangulatedSolidOrShellProxy(solidProxy);
			TriangulationInterface* native = triangulation.getNativeObjectAsTriangulationInterface();
			Console.Write("new TriangulationInterfaceForTriangulatedSolidOrShellProxy(solid) -> over the solid " + (NativeHost.ObjectAt(native).Source == (IntPtr)solid));
			triangulation.Dispose();
			Console.WriteLine("; disposed: interface freed " + Frees(native) + " time(s)");
		}
		Pick* pick = NativeHost.Make<Pick>(48uL);
		// Both proxies wrap the same pick; only the second is built with the flag set, so the free
		// count shows which of them releases the block.
		ReferenceProxy borrowed = new ReferenceProxy(pick, false), owned = new ReferenceProxy(pick, true);
		Console.Write("pick writable: owned " + (owned.getPickForWrite() != null) + ", borrowed " + (borrowed.getPickForWrite() != null));
		// Marking the owning reference read-only changes what getPickForWrite answers without
		// changing who owns the pick.
		owned.SetReadOnlyInternal(true);
		Console.WriteLine(", owned but read-only " + (owned.getPickForWrite() != null));
		borrowed.Dispose();
		Console.WriteLine("borrowed reference released: pick freed " + Frees(pick) + " time(s)");
		owned.Dispose();
		// The repeated Dispose shows whether a second release frees the pick again; the count
		// printed next stays the one to read.
		owned.Dispose();
		Console.WriteLine("owned reference released twice: pick freed " + Frees(pick) + " time(s)");
		APIGVisitorOptions* mine = NativeHost.Make<APIGVisitorOptions>(144uL), hosts = NativeHost.Make<APIGVisitorOptions>(144uL);
		new OptionsProxy(mine, true).Dispose();
		new OptionsProxy(hosts, false).Dispose();
		// mine is not destroyed at the end, so its count shows the owning proxy's release, while
		// hosts stays live for the final loop.
		Console.WriteLine("options released: owned freed " + Frees(mine) + " time(s), borrowed freed " + Frees(hosts) + " time(s)");

		// Frees only the blocks Run kept for itself: the borrowed options, the solid and the two
		// visited nodes.
		foreach (IntPtr kept in new[] { (IntPtr)hosts, (IntPtr)solid, (IntPtr)edge, (IntPtr)face })
			NativeHost.Destroy((void*)kept);
	}
}
