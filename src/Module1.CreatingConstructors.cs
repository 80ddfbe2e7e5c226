using System.Collections.Generic;
using Autodesk.Revit.Proxy.DB;

internal partial class Module1
{
	// The creating constructors' module side: the arguments go through the module's own
	// converters, which refuse a null proxy, and the native constructor gets native pointers only.

	/// <summary>
	/// A native id made from the text; the temporary native string gives its buffer back after.
	/// </summary>
	internal static unsafe ExternalGeometryId* CreateExternalGeometryId(string externalGeometryId)
	{
		long text;
		InitStringFromText((AString*)&text, externalGeometryId);
		ExternalGeometryId* id = ConstructExternalGeometryId((AString*)&text);
		AssignString((ATL.CStringT*)&text, string.Empty);
		return id;
	}

	internal static unsafe AugmentationGeometryObject* CreateAugmentationGeometryObject(ExternalGeometryIdProxy externalId, IList<GeometryObjectProxy> geometry)
	{
		GNode*[] nodes = new GNode*[geometry.Count];
		for (int i = 0; i < nodes.Length; i++)
		{
			nodes[i] = GeometryArgument(geometry[i]);
		}
		fixed (GNode** first = nodes)
		{
			return ConstructAugmentationGeometryObject(ExternalIdArgument(externalId), first, nodes.Length);
		}
	}

	internal static unsafe AugmentationGeometryObject* CreateAugmentationGeometryObject(ExternalGeometryIdProxy externalId, GeometryObjectProxy geometry)
	{
		return CreateAugmentationGeometryObject(externalId, new GeometryObjectProxy[] { geometry });
	}

	internal static unsafe ExternallyTaggedGeometryObject* CreateExternallyTaggedNonBRep(ExternalGeometryIdProxy externalId, GeometryObjectProxy geometry)
	{
		GNode* node = GeometryArgument(geometry);
		return ConstructExternallyTaggedGeometryObject(ExternalIdArgument(externalId), node);
	}

	/// <summary>
	/// A triangulation interface over the given proxy's triangulated solid or shell.
	/// </summary>
	internal static unsafe TriangulationInterfaceForTriangulatedSolidOrShell* CreateTriangulationInterface(TriangulatedSolidOrShellProxy externalTriangulatedSolidOrShell)
	{
		TriangulatedSolidOrShell* source;
		MarshalTriangulatedSolidOrShellToNative(externalTriangulatedSolidOrShell, &source, new ManagedProxyToNativeParameter("externalTriangulatedSolidOrShell", 0));
		return ConstructTriangulationInterface(source);
	}

	/// <summary>
	/// A triangulation interface over the given proxy's triangulated shell component.
	/// </summary>
	internal static unsafe TriangulationInterfaceForTriangulatedShellComponent* CreateTriangulationInterface(TriangulatedShellComponentProxy externalTriangulatedShellComponent)
	{
		TriangulatedShellComponent* source;
		MarshalTriangulatedShellComponentToNative(externalTriangulatedShellComponent, &source, new ManagedProxyToNativeParameter("externalTriangulatedShellComponent", 0));
		return ConstructTriangulationInterface(source);
	}

	private static unsafe GNode* GeometryArgument(GeometryObjectProxy geometry)
	{
		GNode* node;
		ManagedToNativeConstGNode(geometry, &node, new ManagedProxyToNativeParameter("geometry", 0));
		return node;
	}

	private static unsafe ExternalGeometryId* ExternalIdArgument(ExternalGeometryIdProxy externalId)
	{
		ExternalGeometryId* id;
		ManagedToNativeExternalGeometryId(externalId, &id, new ManagedProxyToNativeParameter("externalId", 0));
		return id;
	}

	// Clears of the GC-handle vectors: each slot's handle is freed, then the vector is empty.

	/// <summary>
	/// Empties a vector of curve-array slots.
	/// </summary>
	internal static unsafe void ClearCurveArrayArray(CurveArrayHandleVector* v)
	{
		for (byte* slot = *(byte**)v; slot < ((byte**)v)[1]; slot += 8)
		{
			FreeHandleSlot((HandleSlot*)slot);
		}
		((byte**)v)[1] = *(byte**)v;
	}

	/// <summary>
	/// Empties a vector of edge slots.
	/// </summary>
	internal static unsafe void ClearEdgeArray(EdgeHandleVector* v)
	{
		for (byte* slot = *(byte**)v; slot < ((byte**)v)[1]; slot += 8)
		{
			FreeEdgeSlot((EdgeHandleSlot*)slot);
		}
		((byte**)v)[1] = *(byte**)v;
	}

	/// <summary>
	/// Empties a vector of edge-array slots.
	/// </summary>
	internal static unsafe void ClearEdgeArrayArray(EdgeArrayHandleVector* v)
	{
		for (byte* slot = *(byte**)v; slot < ((byte**)v)[1]; slot += 8)
		{
			FreeEdgeArraySlot((EdgeArrayHandleSlot*)slot);
		}
		((byte**)v)[1] = *(byte**)v;
	}
}
