/*
 * Moves geometry objects across the boundary between managed proxy classes and native pointers.
 * Creator methods wrap a native pointer in a new proxy, and some of them reject pointers they
 * would not own. Take methods read a pointer from a handle slot, zero the slot and hand the
 * pointer to a proxy. Convert…ToNative methods write a proxy's native pointer, zero or nothing
 * into an out slot, as the conversion parameter directs. Release methods run a destructor and then
 * free memory only when the flags ask. Throughout, a handle slot is read as one 64-bit word in
 * which zero means empty.
 */
using System.Collections.Generic;
using System.Runtime.InteropServices;

using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.DB.PointClouds;
using Autodesk.Revit.Proxy.Exceptions;

internal unsafe partial class Module1
{
    /// <summary>
    /// Passes owned through unchanged, so this creator accepts both owning and borrowing pointers,
    /// unlike the creators below that throw when owned is false.
    /// </summary>
    internal static object SolidProxy_Geometry_Creator(Geometry* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new Autodesk.Revit.Proxy.DB.SolidProxy(pNativeObj, owned);
    }

    /// <summary>
    /// The destructor runs on every call, whatever the flags, so flags only decide whether the
    /// storage is freed as well. With flags 0 the object is destroyed but its memory stays with the
    /// caller. Worked cases: flags 1 destructs and calls FreeHermiteSurf, flags 5 destructs and
    /// uses sized delete, and flags 4 alone only destructs, because bit 4 is read only inside the
    /// bit-1 branch.
    /// </summary>
    internal static void* ReleaseHermiteSurface(HermiteSurf* nativeObj, uint flags)
    {
        DestructHermiteSurf(nativeObj);
        // Bit 4 chooses how the memory is freed: clear goes through FreeHermiteSurf, set goes through sized
        // delete. The two paths must not be swapped.
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                FreeHermiteSurf(nativeObj);
            }
            else
            {
                delete(nativeObj, 264ul);
            }
        }
        // The same address comes back whether or not it was freed, so callers may compare it but
        // must not dereference it after a free.
        return nativeObj;
    }

    /// <summary>
    /// A proxy of a non-referenceable class must own its native object, so a borrowed pointer
    /// (owned false) is rejected with an internal exception before any proxy is built.
    /// </summary>
    internal static object HermiteSurfaceProxy_HermiteSurf_Creator(HermiteSurf* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        if (!owned)
        {
            throw new InternalExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIHermiteSurfProxyTypeConverter.cpp", 13, "HermiteSurfaceProxy_HermiteSurf_Creator"), "owned should be true for the Creator of class HermiteSurfaceProxy, the class is not referenceable.");
        }
        // Reached only with owned true, so the new proxy always takes ownership here.
        return new Autodesk.Revit.Proxy.DB.HermiteSurfaceProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Zeroes the first 64 bits of the slot, which is what the zero checks in the Take methods and
    /// IsNullHandle test, so the slot then reads as empty. Whatever pointer was stored is not freed
    /// here. The same address is returned so the call can be chained.
    /// </summary>
    internal static XyzListVector* ClearNativeHandle(XyzListVector* handle)
    {
        *((long*)handle) = 0;
        return handle;
    }

    /// <summary>
    /// An empty slot (zero) yields a null proxy. Otherwise the pointer is copied out, the slot is
    /// zeroed, and an owning proxy is built from the copy.
    /// </summary>
    internal static void TakeMeshFromGeometryOperationResult(NativeMeshResultHandle* nativeObj, ref MeshFromGeometryOperationResultProxy managedObj)
    {
        if (*((long*) nativeObj) == 0)
        {
            managedObj = null;
        }
        else
        {
            // The slot is cleared before the proxy is created, so after this call the proxy is the
            // only holder of the pointer and any later cleanup of the slot finds it empty rather
            // than reaching the object the proxy now owns.
            MeshFromGeometryOperationResult* tmpObj = (MeshFromGeometryOperationResult*) (*((long*) nativeObj));
            *((long*) nativeObj) = 0;
            managedObj = new MeshFromGeometryOperationResultProxy(tmpObj, true);
        }
    }

    /// <summary>
    /// Same empty-slot and zeroing steps as TakeMeshFromGeometryOperationResult, but the proxy
    /// constructor is given only the pointer and no owned flag, so ownership is decided by that
    /// constructor.
    /// </summary>
    internal static void TakeNurbsSurfaceData(NativeNurbsDataHandle* nativeObj, ref NurbsSurfaceDataProxy managedObj)
    {
        if (*((long*) nativeObj) == 0)
        {
            managedObj = null;
        }
        else
        {
            NurbsSurfaceData* tmpObj = (NurbsSurfaceData*) (*((long*) nativeObj));
            *((long*) nativeObj) = 0;
            managedObj = new NurbsSurfaceDataProxy(tmpObj);
        }
    }

    /// <summary>
    /// Null handling is three-way. With no convParam the method returns without writing, so
    /// *nativeObj keeps whatever it held before. With YieldNull it writes zero. Any other option
    /// throws. A non-null proxy has its native pointer stored in the slot, and the proxy itself is
    /// not cleared.
    /// </summary>
    internal static void ConvertNurbsSurfaceDataToNative(NurbsSurfaceDataProxy managedObj, NurbsSurfaceData** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.YieldNull)
            {
                *((long*)nativeObj) = 0;
            }
            else
            {
                // Thrown for every option other than YieldNull, and it carries convParam.ArgName
                // so the error names the argument that was null.
                throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APINurbsSurfaceDataProxyTypeConverter.h", 82, "APINurbsSurfaceDataProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *((long*) nativeObj) = (long)managedObj.getNativeObjectAsNurbsSurfaceData();
        }
    }

    /// <summary>
    /// Bit 1 of flags frees the memory after DestructNurbsSurfaceData runs. There is no bit-4 branch here, so deletion
    /// is always sized.
    /// </summary>
    internal static void* ReleaseNurbsSurfaceData(NurbsSurfaceData* nativeObj, uint flags)
    {
        // Flag bits other than 1, including 4, are ignored here, so flags 4 only destructs and
        // flags 5 behaves like flags 1.
        DestructNurbsSurfaceData(nativeObj);
        if ((flags & 1u) != 0u)
        {
            delete(nativeObj, 56ul);
        }
        return nativeObj;
    }

    /// <summary>
    /// Same rule as the other non-referenceable creators: owned false throws, so only owning
    /// proxies are created.
    /// </summary>
    internal static object OffsetSurfaceProxy_OffsetSurf_Creator(OffsetSurf* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        if (!owned)
        {
            throw new InternalExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIOffsetSurfProxyTypeConverter.cpp", 13, "OffsetSurfaceProxy_OffsetSurf_Creator"), "owned should be true for the Creator of class OffsetSurfaceProxy, the class is not referenceable.");
        }
        return new Autodesk.Revit.Proxy.DB.OffsetSurfaceProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Plane proxies follow the same owning-only rule; a borrowed Plane pointer never produces a
    /// proxy.
    /// </summary>
    internal static object PlaneProxy_Plane_Creator(Plane* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        if (!owned)
        {
            throw new InternalExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIPlaneProxyTypeConverter.cpp", 13, "PlaneProxy_Plane_Creator"), "owned should be true for the Creator of class PlaneProxy, the class is not referenceable.");
        }
        return new Autodesk.Revit.Proxy.DB.PlaneProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Same null rules as ConvertNurbsSurfaceDataToNative: no convParam leaves the slot unwritten,
    /// YieldNull writes zero, and any other option throws ArgumentNullExceptionProxy.
    /// </summary>
    internal static void ConvertOutlineToNative(OutlineProxy managedObj, Outline** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.YieldNull)
            {
                *((long*)nativeObj) = 0;
            }
            else
            {
                throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\UtilityAPI\\inc\\APIOutlineProxyTypeConverter.h", 69, "APIOutlineProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *((long*) nativeObj) = (long)managedObj.getNativeObjectAsOutline();
        }
    }

    /// <summary>
    /// Point cloud filters follow the same three-way null handling, and a non-null filter proxy has
    /// its native pointer written into the slot.
    /// </summary>
    internal static void ConvertPointCloudFilterToNative(PointCloudFilterProxy managedObj, PointCloudFilter** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.YieldNull)
            {
                *((long*)nativeObj) = 0;
            }
            else
            {
                throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\PointCloudAccessAPI\\inc\\APIPointCloudFilterProxyTypeConverter.h", 79, "APIPointCloudFilterProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *((long*) nativeObj) = (long)managedObj.getNativeObjectAsPointCloudFilter();
        }
    }

    /// <summary>
    /// Each of these ClearNativeHandle variants does the same thing for a different slot type: it
    /// zeroes the first 64 bits without freeing anything and returns the same address.
    /// </summary>
    internal static NativeHandleSlotS* ClearNativeHandleS(NativeHandleSlotS* handle)
    {
        *((long*)handle) = 0;
        return handle;
    }

    internal static NativeHandleSlotT* ClearNativeHandleT(NativeHandleSlotT* handle)
    {
        *((long*)handle) = 0;
        return handle;
    }

    internal static NativeHandleSlotU* ClearNativeHandleU(NativeHandleSlotU* handle)
    {
        *((long*)handle) = 0;
        return handle;
    }

    /// <summary>
    /// Delegates entirely to PolymeshFacetProxy.FromNative with the object pointer itself rather
    /// than a slot. There is no null check here, so what happens with a null pointer is decided
    /// there.
    /// </summary>
    internal static void TakePolymeshFacet(PolymeshFacet* nativeObj, ref PolymeshFacetProxy managedObj)
    {
        PolymeshFacetProxy.FromNative(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Bit 1 of flags frees the memory after DestructPolymeshTopology runs. The returned pointer is dangling when bit 1
    /// was set.
    /// </summary>
    internal static void* ReleasePolymeshTopology(PolymeshTopology* nativeObj, uint flags)
    {
        // Only bit 1 is tested, so any other flag bits leave the memory in place after
        // destruction.
        DestructPolymeshTopology(nativeObj);
        if ((flags & 1u) != 0u)
        {
            delete(nativeObj, 24ul);
        }
        return nativeObj;
    }

    /// <summary>
    /// Ruled surfaces are non-referenceable as well, so a borrowed pointer throws instead of
    /// producing a proxy.
    /// </summary>
    internal static object RuledSurfaceProxy_RuledSurf_Creator(RuledSurf* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        if (!owned)
        {
            throw new InternalExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIRuledSurfProxyTypeConverter.cpp", 13, "RuledSurfaceProxy_RuledSurf_Creator"), "owned should be true for the Creator of class RuledSurfaceProxy, the class is not referenceable.");
        }
        return new Autodesk.Revit.Proxy.DB.RuledSurfaceProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Passes owned through unchanged, so shape builder proxies may either own or borrow their
    /// native object.
    /// </summary>
    internal static object ShapeBuilderProxy_ShapeBuilder_Creator(ShapeBuilder* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new Autodesk.Revit.Proxy.DB.ShapeBuilderProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Same three-way null handling as the other ManagedToNative converters. Only a non-null
    /// options proxy writes a real pointer.
    /// </summary>
    internal static void ConvertSolidCurveIntersectionOptionsToNative(SolidCurveIntersectionOptionsProxy managedObj, SolidCurveIntersectionOptions** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.YieldNull)
            {
                *((long*)nativeObj) = 0;
            }
            else
            {
                throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APISolidCurveIntersectionOptionsProxyTypeConverter.h", 69, "APISolidCurveIntersectionOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *((long*)nativeObj) = (long)managedObj.getNativeObjectAsSolidCurveIntersectionOptions();
        }
    }

    /// <summary>
    /// Takes ownership the same way as TakeMeshFromGeometryOperationResult: empty slot gives null,
    /// otherwise the slot is zeroed and the proxy is built with owned true.
    /// </summary>
    internal static void TakeSolidCurveIntersection(NativeSolidCurveIntersectionHandle* nativeObj, ref SolidCurveIntersectionProxy managedObj)
    {
        if (*((long*) nativeObj) == 0)
        {
            managedObj = null;
        }
        else
        {
            SolidCurveIntersection* tmpObj = (SolidCurveIntersection*) (*((long*) nativeObj));
            *((long*) nativeObj) = 0;
            managedObj = new SolidCurveIntersectionProxy(tmpObj, true);
        }
    }

    /// <summary>
    /// A null proxy writes zero only under YieldNull. With a null convParam the slot is left
    /// untouched, so callers that pass no convParam must not rely on it being cleared.
    /// </summary>
    internal static void ConvertSolidGeometryOptionsToNative(SolidGeometryOptionsProxy managedObj, SolidGeometryOptions** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.YieldNull)
            {
                *((long*)nativeObj) = 0;
            }
            else
            {
                throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APISolidGeometryOptionsProxyTypeConverter.h", 82, "APISolidGeometryOptionsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *((long*)nativeObj) = (long)managedObj.getNativeObjectAsSolidGeometryOptions();
        }
    }

    /// <summary>
    /// Same converter shape. A thrown ArgumentNullExceptionProxy leaves the slot unwritten as well.
    /// </summary>
    internal static void ConvertSolidOrShellTessellationControlsToNative(SolidOrShellTessellationControlsProxy managedObj, SolidOrShellTessellationControls** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.YieldNull)
            {
                *((long*)nativeObj) = 0;
            }
            else
            {
                throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APISolidOrShellTessellationControlsProxyTypeConverter.h", 69, "APISolidOrShellTessellationControlsProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *((long*)nativeObj) = (long)managedObj.getNativeObjectAsSolidOrShellTessellationControls();
        }
    }

    /// <summary>
    /// Unlike the Take methods, this receives the object pointer itself, not a slot. A null pointer
    /// gives a null proxy. A non-null one is wrapped with owned false, so the proxy borrows and the
    /// native object stays the responsibility of its current holder.
    /// </summary>
    internal static void WrapTriangleInShellComponent(TriangleInShellComponent* nativeObj, ref TriangleInShellComponentProxy managedObj)
    {
        if (nativeObj == null)
        {
            managedObj = null;
        }
        else
        {
            managedObj = new TriangleInShellComponentProxy(nativeObj, false);
        }
    }

    /// <summary>
    /// Converts back in the other direction with the usual null rules: no convParam means no write,
    /// YieldNull writes zero, and anything else throws.
    /// </summary>
    internal static void ConvertTriangleInShellComponentToNative(TriangleInShellComponentProxy managedObj, TriangleInShellComponent** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.YieldNull)
            {
                *((long*)nativeObj) = 0;
            }
            else
            {
                throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APITriangleInShellComponentProxyTypeConverter.h", 75, "APITriangleInShellComponentProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *((long*) nativeObj) = (long)managedObj.getNativeObjectAsTriangleInShellComponent();
        }
    }

    /// <summary>
    /// Bit 1 of flags frees the memory after DestructTriangleInShellComponent runs. The returned pointer is dangling when bit 1
    /// was set.
    /// </summary>
    internal static void* ReleaseTriangleInShellComponent(TriangleInShellComponent* nativeObj, uint flags)
    {
        DestructTriangleInShellComponent(nativeObj);
        if ((flags & 1u) != 0u)
        {
            delete(nativeObj, 32ul);
        }
        return nativeObj;
    }

    /// <summary>
    /// Bit 1 of flags frees the memory after DestructTriangulatedShellComponent runs. The returned pointer is dangling when bit 1
    /// was set.
    /// </summary>
    internal static void* ReleaseTriangulatedShellComponent(TriangulatedShellComponent* nativeObj, uint flags)
    {
        DestructTriangulatedShellComponent(nativeObj);
        if ((flags & 1u) != 0u)
        {
            delete(nativeObj, 40ul);
        }
        return nativeObj;
    }

    /// <summary>
    /// Bit 1 of flags frees the memory after DestructTriangulatedSolidOrShell runs. The returned pointer is dangling when bit 1
    /// was set.
    /// </summary>
    internal static void* ReleaseTriangulatedSolidOrShell(TriangulatedSolidOrShell* nativeObj, uint flags)
    {
        DestructTriangulatedSolidOrShell(nativeObj);
        if ((flags & 1u) != 0u)
        {
            delete(nativeObj, 24ul);
        }
        return nativeObj;
    }

    /// <summary>
    /// Bit 1 of flags frees the memory after DestructSolidCurveIntersection runs. The returned pointer is dangling when bit 1
    /// was set.
    /// </summary>
    internal static void* ReleaseSolidCurveIntersection(SolidCurveIntersection* nativeObj, uint flags)
    {
        DestructSolidCurveIntersection(nativeObj);
        if ((flags & 1u) != 0u)
        {
            delete(nativeObj, 40ul);
        }
        return nativeObj;
    }

    /// <summary>
    /// Bit 1 of flags frees the memory after DestroyEdgeEndPoint runs. The returned pointer is dangling when bit 1
    /// was set.
    /// </summary>
    internal static void* ReleaseEdgeEndPoint(EdgeEndPoint* nativeObj, uint flags)
    {
        DestroyEdgeEndPoint(nativeObj);
        if ((flags & 1u) != 0u)
        {
            delete(nativeObj, 32ul);
        }
        return nativeObj;
    }

    /// <summary>
    /// Passes owned through, so unlike the other surface-related creators here it accepts borrowed
    /// pointers.
    /// </summary>
    internal static object CurveUVProxy_SurfParamSpaceCurve_Creator(SurfParamSpaceCurve* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new Autodesk.Revit.Proxy.DB.CurveUVProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Owning-only rule again: owned false throws an internal exception and no proxy is made.
    /// </summary>
    internal static object RevolvedSurfaceProxy_SurfRev_Creator(SurfRev* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        if (!owned)
        {
            throw new InternalExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APISurfRevProxyTypeConverter.cpp", 13, "RevolvedSurfaceProxy_SurfRev_Creator"), "owned should be true for the Creator of class RevolvedSurfaceProxy, the class is not referenceable.");
        }
        return new Autodesk.Revit.Proxy.DB.RevolvedSurfaceProxy(pNativeObj, owned);
    }

    /// <summary>
    /// The general surface proxy is non-referenceable too, so only owned pointers are accepted.
    /// </summary>
    internal static object SurfaceProxy_Surface_Creator(Surface* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        if (!owned)
        {
            throw new InternalExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APISurfaceProxyTypeConverter.cpp", 13, "SurfaceProxy_Surface_Creator"), "owned should be true for the Creator of class SurfaceProxy, the class is not referenceable.");
        }
        return new Autodesk.Revit.Proxy.DB.SurfaceProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Hands the object pointer, not a slot, to WrapOwnedTessellatedBuildIssue. No null check is
    /// made here, so the callee decides what a null pointer means.
    /// </summary>
    internal static void TakeTessellatedBuildIssue(TessellatedBuildIssue* nativeObj, ref TessellatedBuildIssueProxy managedObj)
    {
        WrapOwnedTessellatedBuildIssue(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Standard converter. For a non-null face proxy, the value written is whatever
    /// getNativeObjectAsTessellatedFace returns.
    /// </summary>
    internal static void ConvertTessellatedFaceToNative(TessellatedFaceProxy managedObj, TessellatedFace** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.YieldNull)
            {
                *((long*)nativeObj) = 0;
            }
            else
            {
                throw new Autodesk.Revit.Proxy.Exceptions.ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APITessellatedFaceProxyTypeConverter.h", 79, "APITessellatedFaceProxyTypeConverter::ManagedToNative"), convParam.ArgName, convParam.ToString());
            }
        }
        else
        {
            *((long*) nativeObj) = (long)managedObj.getNativeObjectAsTessellatedFace();
        }
    }

    /// <summary>
    /// Passes owned through, so tessellated face proxies may borrow their native object.
    /// </summary>
    internal static object TessellatedFaceProxy_TessellatedFace_Creator(TessellatedFace* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new Autodesk.Revit.Proxy.DB.TessellatedFaceProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Empty slot gives null. Otherwise the slot is zeroed and the result proxy is built with owned
    /// true, so it alone holds the pointer afterwards.
    /// </summary>
    internal static void TakeTessellatedShapeBuilderResult(NativeTessellatedResultHandle* nativeObj, ref TessellatedShapeBuilderResultProxy managedObj)
    {
        if (*((long*) nativeObj) == 0)
        {
            managedObj = null;
        }
        else
        {
            TessellatedShapeBuilderResult* tmpObj = (TessellatedShapeBuilderResult*) (*((long*) nativeObj));
            *((long*) nativeObj) = 0;
            managedObj = new TessellatedShapeBuilderResultProxy(tmpObj, true);
        }
    }

    /// <summary>
    /// Bit 1 of flags frees the memory after DestructTessellatedFace runs. The returned pointer is dangling when bit 1
    /// was set.
    /// </summary>
    internal static void* ReleaseTessellatedFace(TessellatedFace* nativeObj, uint flags)
    {
        DestructTessellatedFace(nativeObj);
        if ((flags & 1u) != 0u)
        {
            delete(nativeObj, 40ul);
        }
        return nativeObj;
    }

    /// <summary>
    /// Bit 1 of flags frees the memory after DestructTessellatedShapeBuilderResult runs. The returned pointer is dangling when bit 1
    /// was set.
    /// </summary>
    internal static void* ReleaseTessellatedShapeBuilderResult(TessellatedShapeBuilderResult* nativeObj, uint flags)
    {
        DestructTessellatedShapeBuilderResult(nativeObj);
        if ((flags & 1u) != 0u)
        {
            delete(nativeObj, 48ul);
        }
        return nativeObj;
    }

    /// <summary>
    /// Bit 1 of flags frees the memory after DestructMeshFromGeometryOperationResult runs. The returned pointer is dangling when bit 1
    /// was set.
    /// </summary>
    internal static void* ReleaseMeshFromGeometryOperationResult(MeshFromGeometryOperationResult* nativeObj, uint flags)
    {
        DestructMeshFromGeometryOperationResult(nativeObj);
        if ((flags & 1u) != 0u)
        {
            delete(nativeObj, 40ul);
        }
        return nativeObj;
    }

    /// <summary>
    /// Same zeroing as ClearNativeHandle, applied to a curve-loop-list reference slot.
    /// </summary>
    internal static NativeCurveLoopListRefHandle* ClearNativeHandleG(NativeCurveLoopListRefHandle* handle)
    {
        *((long*)handle) = 0;
        return handle;
    }

    internal static NativeCurveLoopListHandle* ClearNativeHandleH(NativeCurveLoopListHandle* handle)
    {
        *((long*)handle) = 0;
        return handle;
    }

    internal static NativeHandleSlotF* ClearNativeHandleI(NativeHandleSlotF* handle)
    {
        *((long*)handle) = 0;
        return handle;
    }

    /// <summary>
    /// The creators from here to the wireframe builder all pass owned through and never throw, so
    /// each accepts both owned and borrowed pointers.
    /// </summary>
    internal static object TessellatedShapeBuilderProxy_TessellatedShapeBuilder_Creator(TessellatedShapeBuilder* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderProxy(pNativeObj, owned);
    }

    internal static object TriangulationInterfaceForTriangulatedShellComponentProxy_TriangulationInterfaceForTriangulatedShellComponent_Creator(TriangulationInterfaceForTriangulatedShellComponent* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new Autodesk.Revit.Proxy.DB.TriangulationInterfaceForTriangulatedShellComponentProxy(pNativeObj, owned);
    }

    internal static object TriangulationInterfaceForTriangulatedSolidOrShellProxy_TriangulationInterfaceForTriangulatedSolidOrShell_Creator(TriangulationInterfaceForTriangulatedSolidOrShell* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new Autodesk.Revit.Proxy.DB.TriangulationInterfaceForTriangulatedSolidOrShellProxy(pNativeObj, owned);
    }

    internal static object TriangulationInterfaceProxy_TriangulationInterface_Creator(TriangulationInterface* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new Autodesk.Revit.Proxy.DB.TriangulationInterfaceProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Same flag rules as ReleaseHermiteSurface: bit 1 frees the memory, and bit 4 picks sized
    /// delete over FreeVertexPair.
    /// </summary>
    internal static void* ReleaseVertexPair(VertexPair* nativeObj, uint flags)
    {
        // Worked cases: flags 1 destructs and calls FreeVertexPair, flags 5 destructs and uses
        // sized delete, flags 4 or 0 only destructs and keeps the memory.
        DestructVertexPair(nativeObj);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                FreeVertexPair(nativeObj);
            }
            else
            {
                delete(nativeObj, 8ul);
            }
        }
        return nativeObj;
    }

    internal static object WireframeBuilderProxy_WireframeBuilder_Creator(WireframeBuilder* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new Autodesk.Revit.Proxy.DB.WireframeBuilderProxy(pNativeObj, owned);
    }

    /// <summary>
    /// True exactly when the first 64 bits of the handle are zero. pClosure is not read. The result
    /// is marshalled as a single byte, so native callers receive 1 or 0.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullHandle(GNodeHandle* x, void* pClosure)
    {
        return ((*((long*) x)) == 0);
    }

    /// <summary>
    /// The ref parameter is passed on by value, so this wrapper never reassigns managedObj; all
    /// null handling and writing happen in ManagedToNativeExternalGeometryId.
    /// </summary>
    internal static void ConvertExternalGeometryIdToNative(ref ExternalGeometryIdProxy managedObj, ExternalGeometryId** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        ManagedToNativeExternalGeometryId(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Geometry objects are converted through the const GNode path. This wrapper adds no checks of
    /// its own.
    /// </summary>
    internal static void ConvertGeometryObjectToNative(ref GeometryObjectProxy managedObj, GNode** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        ManagedToNativeConstGNode(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// A new _api_proxytype_tag_arr is created on every call and passed along with the list. The
    /// element conversion and null handling are done in ToNativeGeometryObjectArray.
    /// </summary>
    internal static void ConvertGeometryObjectListToNative(ref IList<GeometryObjectProxy> managedObj, NativeBuffer* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        _api_proxytype_tag_arr objTag = new _api_proxytype_tag_arr();
        ToNativeGeometryObjectArray(ref managedObj, nativeObj, convParam, objTag);
    }

    /// <summary>
    /// Copies the managed enum's integer value straight into a 32-bit native int, so both enums
    /// must use the same numbers for the same members. convParam is not used, and any integer value
    /// is copied unchanged.
    /// </summary>
    internal static void ConvertExternallyTaggedUsageToNative(ref ExternallyTaggedNonBRepUsageProxy managedObj, ExternallyTaggedGeometryObjectUsage.Enum* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        *((int*)nativeObj) = (int) managedObj;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullHandle(EdgeGeomHandle* x, void* pClosure)
    {
        return ((*((long*) x)) == 0);
    }

    /// <summary>
    /// Curves use the const GCurve conversion. As with the other wrappers, convParam is forwarded
    /// untouched.
    /// </summary>
    internal static void ConvertCurveToNative(ref CurveProxy managedObj, GCurve** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        ManagedToNativeConstGCurve(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// An empty slot yields null. Otherwise the conversion is handed to TakeNonEmptyBRepBuilderEdgeGeometry with the slot as it is.
    /// </summary>
    internal static void TakeBRepBuilderEdgeGeometry(EdgeGeomHandle* nativeObj, ref BRepBuilderEdgeGeometryProxy managedObj)
    {
        if (*((long*) nativeObj) == 0)
        {
            managedObj = null;
        }
        else
        {
            TakeNonEmptyBRepBuilderEdgeGeometry(nativeObj, ref managedObj);
        }
    }

    internal static void ConvertBRepBuilderToNative(ref BRepBuilderProxy managedObj, BRepBuilder** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        MarshalBRepBuilderToNative(managedObj, nativeObj, convParam);
    }

    internal static void ConvertBRepBuilderGeometryIdToNative(ref BRepBuilderGeometryIdProxy managedObj, BRepBuilderGeometryId** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        ManagedToNativeBRepBuilderGeometryId(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Reads one byte and treats any non-zero byte as true, so a stored 2 reads as true, not only a
    /// stored 1.
    /// </summary>
    internal static void ReadNativeBool(bool* nativeObj, ref bool managedObj)
    {
        managedObj = (*((byte*)nativeObj) != 0);
    }

    /// <summary>
    /// These IsNullHandle overloads differ only in handle type. Each tests the first 64-bit word
    /// for zero and ignores pClosure.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullHandle(BRepSurfGeomHandle* x, void* pClosure)
    {
        return ((*((long*) x)) == 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullHandle(JumpCell* x, void* pClosure)
    {
        return ((*((long*) x)) == 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullHandle(GBRepHandle* x, void* pClosure)
    {
        return ((*((long*) x)) == 0);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static bool IsNullHandle(NativeEmptyHandle* x, void* pClosure)
    {
        return ((*((long*) x)) == 0);
    }

    /// <summary>
    /// Wraps a BRepBuilderGeometryId pointer through WrapNativeBRepBuilderGeometryId. No null check
    /// is made at this level.
    /// </summary>
    internal static void WrapBRepBuilderGeometryId(BRepBuilderGeometryId* nativeObj, ref BRepBuilderGeometryIdProxy managedObj)
    {
        WrapNativeBRepBuilderGeometryId(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Same integer copy as ConvertExternallyTaggedUsageToNative: the managed enum's value is
    /// written as a 32-bit int, and convParam is ignored.
    /// </summary>
    internal static void ConvertBRepTypeToNative(ref BRepTypeProxy managedObj, BRepType.Enum* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        *((int*)nativeObj) = (int) managedObj;
    }

    internal static void ConvertBRepBuilderSurfaceGeometryToNative(ref BRepBuilderSurfaceGeometryProxy managedObj, BRepBuilderSurfaceGeometry** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        ManagedToNativeBRepBuilderSurfaceGeometry(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Writes the bool through the native pointer directly. convParam is not consulted, so no null
    /// or option rules apply here.
    /// </summary>
    internal static void WriteNativeBool(ref bool managedObj, bool* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        *nativeObj = managedObj;
    }

    /// <summary>
    /// ElementId is written into caller-provided storage (ElementId*, not a pointer slot), and the
    /// work is done by MarshalElementIdToNative.
    /// </summary>
    internal static void ConvertElementIdToNative(ref ElementIdProxy managedObj, ElementId* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        MarshalElementIdToNative(managedObj, nativeObj, convParam);
    }

    internal static void ConvertBRepBuilderEdgeGeometryToNative(ref BRepBuilderEdgeGeometryProxy managedObj, BRepBuilderEdgeGeometry** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        ManagedToNativeBRepBuilderEdgeGeometry(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Reads a 32-bit int and casts it to the managed enum. A value with no named member is carried
    /// over as that number rather than rejected.
    /// </summary>
    internal static void ReadBRepBuilderOutcome(BRepBuilderOutcome.Enum* nativeObj, ref BRepBuilderOutcomeProxy managedObj)
    {
        managedObj = (BRepBuilderOutcomeProxy)(*((int*)nativeObj));
    }

    /// <summary>
    /// An empty slot yields null. Otherwise the conversion is handed to TakeNonEmptySolid.
    /// </summary>
    internal static void TakeSolid(GBRepHandle* nativeObj, ref SolidProxy managedObj)
    {
        // The slot is passed on unchanged, so whether it is zeroed after the solid is taken is
        // left to TakeNonEmptySolid.
        if (*((long*) nativeObj) == 0)
        {
            managedObj = null;
        }
        else
        {
            TakeNonEmptySolid(nativeObj, ref managedObj);
        }
    }

    internal static void ConvertBRepBuilderPersistentIdsToNative(ref BRepBuilderPersistentIdsProxy managedObj, BRepBuilderPersistentIds** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        ManagedToNativeBRepBuilderPersistentIds(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// An empty slot yields null. Otherwise the conversion is handed to TakeNonEmptyExternallyTaggedBRep.
    /// </summary>
    internal static void TakeExternallyTaggedBRep(JumpCell* nativeObj, ref ExternallyTaggedBRepProxy managedObj)
    {
        // Like TakeSolid, this leaves clearing the slot, if any, to the callee and only decides
        // between null and hand-off.
        if (*((long*) nativeObj) == 0)
        {
            managedObj = null;
        }
        else
        {
            TakeNonEmptyExternallyTaggedBRep(nativeObj, ref managedObj);
        }
    }

    internal static void ConvertSurfaceToNative(ref SurfaceProxy managedObj, Surface** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        ManagedToNativeSurface(managedObj, nativeObj, convParam);
    }

    internal static void ConvertPatternPlacerToNative(ref PatternPlacerProxy managedObj, PatternPlacer** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        ManagedToNativePatternPlacer(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Converts a UV bounding box proxy to a native Envelope through ManagedToNativeEnvelope. The
    /// types differ in name only at this boundary.
    /// </summary>
    internal static void ConvertBoundingBoxUVToNative(ref BoundingBoxUVProxy managedObj, Envelope** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        ManagedToNativeEnvelope(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// An empty slot yields null. Otherwise the conversion is handed to TakeNonEmptyBRepBuilderSurfaceGeometry.
    /// </summary>
    internal static void TakeBRepBuilderSurfaceGeometry(BRepSurfGeomHandle* nativeObj, ref BRepBuilderSurfaceGeometryProxy managedObj)
    {
        // A non-zero slot goes to TakeNonEmptyBRepBuilderSurfaceGeometry unchanged. An empty one
        // gives null without calling it.
        if (*((long*) nativeObj) == 0)
        {
            managedObj = null;
        }
        else
        {
            TakeNonEmptyBRepBuilderSurfaceGeometry(nativeObj, ref managedObj);
        }
    }

    /// <summary>
    /// As with the geometry object list, a fresh tag value is built per call and the
    /// element-by-element work and null handling belong to ToNativeDoubleArray.
    /// </summary>
    internal static void ConvertDoubleListToNative(ref IList<double> managedObj, NativeDoubleListHandle* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        _api_proxytype_tag_arr objTag = new _api_proxytype_tag_arr();
        ToNativeDoubleArray(ref managedObj, nativeObj, convParam, objTag);
    }
}
