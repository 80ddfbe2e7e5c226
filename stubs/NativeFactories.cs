// Stand-in for the native kernel's factories behind the proxies' creating constructors. Each
// allocates the native object and keeps what it was made from (the B-rep type, the id text, the
// native objects behind the given proxies), so the caller can check it. The code never deletes
// these types with a size, so the sizes here are the stand-in's own except where NativeTypes.cs
// gives one.
using System;
using System.Collections.Generic;
using Autodesk.Revit.Proxy.DB;

internal partial class Module1
{
	internal static unsafe BRepBuilder* jqv(BRepTypeProxy geomType)
	{
		NativeObjects.Make("BRepBuilder", 16uL, out void* block).BRepType = geomType;
		return (BRepBuilder*)block;
	}

	/// <summary>
	/// A new wireframe builder.
	/// </summary>
	internal static unsafe ShapeBuilder* jzw()
	{
		NativeObjects.Make("WireframeBuilder", 16uL, out void* block);
		return (ShapeBuilder*)block;
	}

	internal static unsafe TessellatedShapeBuilder* jzf()
	{
		NativeObjects.Make("TessellatedShapeBuilder", 16uL, out void* block);
		return (TessellatedShapeBuilder*)block;
	}

	internal static unsafe ExternalGeometryId* jta(string externalGeometryId)
	{
		NativeObjects.Make("ExternalGeometryId", 8uL, out void* block).Text = externalGeometryId;
		return (ExternalGeometryId*)block;
	}

	/// <summary>
	/// An empty set of externally tagged geometry objects.
	/// </summary>
	internal static unsafe ExternallyTaggedGeometryObjects* jtg()
	{
		NativeObjects.Make("ExternallyTaggedGeometryObjects", 8uL, out void* block);
		return (ExternallyTaggedGeometryObjects*)block;
	}

	internal static unsafe AugmentationGeometryObject* jpi(ExternalGeometryIdProxy externalId, IList<GeometryObjectProxy> geometry)
	{
		IntPtr[] nodes = new IntPtr[geometry.Count];
		for (int i = 0; i < nodes.Length; i++)
		{
			nodes[i] = (IntPtr)NativeFactories.GeometryArgument(geometry[i]);
		}
		return (AugmentationGeometryObject*)NativeFactories.MakeTagged("AugmentationGeometryObject", externalId, nodes);
	}

	internal static unsafe AugmentationGeometryObject* jpi(ExternalGeometryIdProxy externalId, GeometryObjectProxy geometry)
	{
		return (AugmentationGeometryObject*)NativeFactories.MakeTagged("AugmentationGeometryObject", externalId, new IntPtr[] { (IntPtr)NativeFactories.GeometryArgument(geometry) });
	}

	internal static unsafe ExternallyTaggedGeometryObject* CreateExternallyTaggedNonBRep(ExternalGeometryIdProxy externalId, GeometryObjectProxy geometry)
	{
		return (ExternallyTaggedGeometryObject*)NativeFactories.MakeTagged("ExternallyTaggedGeometryObject", externalId, new IntPtr[] { (IntPtr)NativeFactories.GeometryArgument(geometry) });
	}

	/// <summary>
	/// A triangulation interface over the given proxy's triangulated solid or shell.
	/// </summary>
	internal static unsafe TriangulationInterfaceForTriangulatedSolidOrShell* juf(TriangulatedSolidOrShellProxy externalTriangulatedSolidOrShell)
	{
		TriangulatedSolidOrShell* source;
		MarshalTriangulatedSolidOrShellToNative(externalTriangulatedSolidOrShell, &source, new ManagedProxyToNativeParameter("externalTriangulatedSolidOrShell", 0));
		NativeObjects.Make("TriangulationInterfaceForTriangulatedSolidOrShell", 16uL, out void* block).Source = (IntPtr)source;
		return (TriangulationInterfaceForTriangulatedSolidOrShell*)block;
	}

	/// <summary>
	/// A triangulation interface over the given proxy's triangulated shell component.
	/// </summary>
	internal static unsafe TriangulationInterfaceForTriangulatedShellComponent* jug(TriangulatedShellComponentProxy externalTriangulatedShellComponent)
	{
		TriangulatedShellComponent* source;
		MarshalTriangulatedShellComponentToNative(externalTriangulatedShellComponent, &source, new ManagedProxyToNativeParameter("externalTriangulatedShellComponent", 0));
		NativeObjects.Make("TriangulationInterfaceForTriangulatedShellComponent", 16uL, out void* block).Source = (IntPtr)source;
		return (TriangulationInterfaceForTriangulatedShellComponent*)block;
	}
}

internal static class NativeFactories
{
	// The id and the geometry go through the module's own converters, which refuse a null proxy.

	internal static unsafe GNode* GeometryArgument(GeometryObjectProxy geometry)
	{
		GNode* node;
		Module1.ManagedToNativeConstGNode(geometry, &node, new ManagedProxyToNativeParameter("geometry", 0));
		return node;
	}

	internal static unsafe void* MakeTagged(string kind, ExternalGeometryIdProxy externalId, IntPtr[] geometry)
	{
		ExternalGeometryId* id;
		Module1.ManagedToNativeExternalGeometryId(externalId, &id, new ManagedProxyToNativeParameter("externalId", 0));
		NativeObject tagged = NativeObjects.Make(kind, 40uL, out void* block);
		tagged.Id = (IntPtr)id;
		tagged.Geometry = geometry;
		return block;
	}
}
