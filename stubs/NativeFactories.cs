// Stand-in for the native kernel's factories behind the proxies' creating constructors. Each
// allocates the native object and keeps what it was made from (the B-rep type, the id text, the
// native objects it is given), so the caller can check it. The code never deletes
// these types with a size, so the sizes here are the stand-in's own except where NativeTypes.cs
// gives one.
using System;
using Autodesk.Revit.Proxy.DB;

internal partial class Module1
{
	internal static unsafe BRepBuilder* ConstructBRepBuilder(BRepTypeProxy geomType)
	{
		NativeObjects.Make("BRepBuilder", 16uL, out void* block).BRepType = geomType;
		return (BRepBuilder*)block;
	}

	/// <summary>
	/// A new wireframe builder.
	/// </summary>
	internal static unsafe ShapeBuilder* ConstructWireframeBuilder()
	{
		NativeObjects.Make("WireframeBuilder", 16uL, out void* block);
		return (ShapeBuilder*)block;
	}

	internal static unsafe TessellatedShapeBuilder* ConstructTessellatedShapeBuilder()
	{
		NativeObjects.Make("TessellatedShapeBuilder", 16uL, out void* block);
		return (TessellatedShapeBuilder*)block;
	}

	/// <summary>
	/// An empty set of externally tagged geometry objects.
	/// </summary>
	internal static unsafe ExternallyTaggedGeometryObjects* ConstructExternallyTaggedGeometryObjects()
	{
		NativeObjects.Make("ExternallyTaggedGeometryObjects", 8uL, out void* block);
		return (ExternallyTaggedGeometryObjects*)block;
	}

	/// <summary>
	/// A native id over a copy of the text of the native string it is given.
	/// </summary>
	internal static unsafe ExternalGeometryId* ConstructExternalGeometryId(AString* text)
	{
		NativeObjects.Make("ExternalGeometryId", 8uL, out void* block).Text = new string(GetStringChars(text));
		return (ExternalGeometryId*)block;
	}

	internal static unsafe AugmentationGeometryObject* ConstructAugmentationGeometryObject(ExternalGeometryId* id, GNode** geometry, int count)
	{
		return (AugmentationGeometryObject*)NativeFactories.MakeTagged("AugmentationGeometryObject", id, geometry, count);
	}

	internal static unsafe ExternallyTaggedGeometryObject* ConstructExternallyTaggedGeometryObject(ExternalGeometryId* id, GNode* geometry)
	{
		return (ExternallyTaggedGeometryObject*)NativeFactories.MakeTagged("ExternallyTaggedGeometryObject", id, &geometry, 1);
	}

	internal static unsafe TriangulationInterfaceForTriangulatedSolidOrShell* ConstructTriangulationInterface(TriangulatedSolidOrShell* source)
	{
		NativeObjects.Make("TriangulationInterfaceForTriangulatedSolidOrShell", 16uL, out void* block).Source = (IntPtr)source;
		return (TriangulationInterfaceForTriangulatedSolidOrShell*)block;
	}

	internal static unsafe TriangulationInterfaceForTriangulatedShellComponent* ConstructTriangulationInterface(TriangulatedShellComponent* source)
	{
		NativeObjects.Make("TriangulationInterfaceForTriangulatedShellComponent", 16uL, out void* block).Source = (IntPtr)source;
		return (TriangulationInterfaceForTriangulatedShellComponent*)block;
	}
}

internal static class NativeFactories
{
	/// <summary>
	/// A tagged object made with the id over the given geometry nodes.
	/// </summary>
	internal static unsafe void* MakeTagged(string kind, ExternalGeometryId* id, GNode** geometry, int count)
	{
		IntPtr[] nodes = new IntPtr[count];
		for (int i = 0; i < count; i++)
		{
			nodes[i] = (IntPtr)geometry[i];
		}
		NativeObject tagged = NativeObjects.Make(kind, 40uL, out void* block);
		tagged.Id = (IntPtr)id;
		tagged.Geometry = nodes;
		return block;
	}
}
