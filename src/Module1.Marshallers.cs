/*
 * Converts values between managed Revit proxy objects and native geometry objects, one small shim
 * per type and direction. The ToNative shims take the proxy by ref and pass it to a by-value
 * overload or converter that fills a native slot. The FromNative shims read a native pointer or
 * handle and build a proxy. Handle-based readers turn a zero handle into a null proxy and
 * otherwise pass it to a Take routine. Enums are copied as 32-bit integers, lists go through array
 * helpers chosen by a tag type, and the handle helpers at the end read, clear or set a handle's
 * first 64-bit word.
 */
using System;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

internal partial class Module1
{
    /// <summary>
    /// Partial declaration of a two-argument native delete. FreeNativeTessellatedIssueHandle calls
    /// it with the pointer stored in a handle and a fixed second argument. PreserveSig keeps the
    /// signature exactly as declared.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    internal static unsafe partial void delete(void* p0, ulong p1);

    /// <summary>
    /// Returns a pointer to the characters of a native string object. MarshalStringFromNative
    /// copies them into a managed string at once, so the result does not keep pointing into the
    /// native buffer.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    internal static unsafe partial char* GetStringChars(AString* p0);

    /// <summary>
    /// One-argument overload of the native delete above; it has the same PreserveSig and security
    /// attributes.
    /// </summary>
    [SuppressUnmanagedCodeSecurity]
    [MethodImpl(MethodImplOptions.PreserveSig)]
    internal static unsafe partial void delete(void* p0);

    /// <summary>
    /// Fills the native XYZ container at nativeObj from a managed list. The list is taken by ref
    /// only to match the shape shared by every ToNative shim; ToNativeXyzArray does the work.
    /// </summary>
    internal static unsafe void MarshalXyzListToNative(ref IList<Autodesk.Revit.Proxy.DB.XYZProxy> managedObj, TimerBlock8* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        // The tag is zero-initialized and carries no data here. Only its type matters, because
        // overload resolution uses it to choose the plain-array form of the helper. Other shims
        // pass owner, owner-ref or map tags instead.
        _api_proxytype_tag_arr _ = default(_api_proxytype_tag_arr);
        Module1.ToNativeXyzArray(ref managedObj, nativeObj, convParam, _);
    }

    internal static unsafe void MarshalClosestPointsPairToNative(ref Autodesk.Revit.Proxy.DB.ClosestPointsPairBetweenTwoCurvesProxy managedObj, ClosestPointsPairBetweenTwoCurves** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        // managedObj is passed without ref, so C# binds this call to the by-value overload of the
        // same name. The ref overload would not apply, so this is not recursion; adding ref here
        // would make the method call itself forever.
        Module1.MarshalClosestPointsPairToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Copies one double out of native memory. nativeObj must point at a readable 8-byte slot,
    /// because the pointer is not tested for null.
    /// </summary>
    internal static unsafe void ReadDoubleFromNative(double* nativeObj, ref double managedObj)
    {
        managedObj = *nativeObj;
    }

    /// <summary>
    /// A double has the same layout on both sides, so it is stored directly with no conversion
    /// step.
    /// </summary>
    internal static unsafe void WriteDoubleToNative(ref double managedObj, double* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        *nativeObj = managedObj;
    }

    /// <summary>
    /// Reports whether a handle holds no native object by testing its first 64-bit word against
    /// zero. MarshalAs(U1) returns the bool as a single byte. Because Take routines zero that word,
    /// a handle that has already been taken also reports null.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(ConeSurfHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    /// <summary>
    /// Same by-value forwarding as MarshalClosestPointsPairToNative. Without ref, the call binds to
    /// the other overload, not to this method.
    /// </summary>
    internal static unsafe void MarshalFrameToNative(ref Autodesk.Revit.Proxy.DB.FrameProxy managedObj, Frame** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.MarshalFrameToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Builds a conical-surface proxy from a handle. A zero handle yields null without calling
    /// TakeConicalSurface, which only ever receives a non-empty handle.
    /// </summary>
    internal static unsafe void MarshalConicalSurfaceFromNative(ConeSurfHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.ConicalSurfaceProxy managedObj)
    {
        // This is the same zero-word test as IsNullHandle(ConeSurfHandle*), written inline.
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeConicalSurface(nativeObj, ref managedObj);
        }
    }

    /// <summary>
    /// No null test is made here: the raw Frame pointer goes straight to WrapNativeFrame.
    /// </summary>
    internal static unsafe void MarshalFrameFromNative(Frame* nativeObj, ref Autodesk.Revit.Proxy.DB.FrameProxy managedObj)
    {
        Module1.WrapNativeFrame(nativeObj, ref managedObj);
    }

    internal static unsafe void ReadCurveOverlapPointTypeFromNative(CurveOverlapPointType* nativeObj, ref Autodesk.Revit.Proxy.DB.CurveOverlapPointTypeProxy managedObj)
    {
        // The native value is read as an unsigned 32-bit word and then cast to int, so its bit
        // pattern is kept. In the default unchecked context, 0xFFFFFFFF becomes -1 instead of
        // raising an overflow.
        managedObj = (Autodesk.Revit.Proxy.DB.CurveOverlapPointTypeProxy)(int)(*(uint*)nativeObj);
    }

    internal static unsafe void ReadSetComparisonResultFromNative(SetComparisonResult* nativeObj, ref Autodesk.Revit.Proxy.DB.SetComparisonResultProxy managedObj)
    {
        // Uses the same uint-to-int reinterpretation as ReadCurveOverlapPointTypeFromNative, so
        // the proxy enum receives the raw 32-bit value unchanged.
        managedObj = (Autodesk.Revit.Proxy.DB.SetComparisonResultProxy)(int)(*(uint*)nativeObj);
    }

    /// <summary>
    /// Fills a managed list from a native curve-overlap vector through the array helper that the
    /// arr tag selects.
    /// </summary>
    internal static unsafe void MarshalCurveOverlapPointListFromNative(CurveOverlapPointVector* nativeObj, ref IList<Autodesk.Revit.Proxy.DB.CurveOverlapPointProxy> managedObj)
    {
        _api_proxytype_tag_arr _ = default(_api_proxytype_tag_arr);
        Module1.FromNativeCurveOverlapPointArray(nativeObj, ref managedObj, _);
    }

    internal static unsafe void WriteCurveIntersectResultOptionToNative(ref Autodesk.Revit.Proxy.DB.CurveIntersectResultOptionProxy managedObj, CurveIntersectResultOption* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        *(uint*)nativeObj = (uint)managedObj;
    }

    internal static unsafe void MarshalCurveIntersectResultFromNative(CurveIntersectResult* nativeObj, ref Autodesk.Revit.Proxy.DB.CurveIntersectResultProxy managedObj)
    {
        // Wraps the native result directly; there is no null-handle check as there is for the
        // handle-based readers.
        Module1.WrapNativeCurveIntersectResult(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Same zero-word test, applied to a curve-loop handle.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(CurveLoopHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    /// <summary>
    /// Same zero-word test, applied to a plane handle.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(NativePlaneHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    /// <summary>
    /// Converts a managed curve list into a native curve-list handle. Like MarshalXyzListToNative,
    /// it uses the plain-array tag.
    /// </summary>
    internal static unsafe void MarshalCurveListToNative(ref IList<Autodesk.Revit.Proxy.DB.CurveProxy> managedObj, NativeCurveListHandle* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        _api_proxytype_tag_arr _ = default(_api_proxytype_tag_arr);
        Module1.ToNativeCurveArray(ref managedObj, nativeObj, convParam, _);
    }

    /// <summary>
    /// A zero handle gives a null CurveLoopProxy. Otherwise TakeCurveLoop builds the proxy from the
    /// handle.
    /// </summary>
    internal static unsafe void MarshalCurveLoopFromNative(CurveLoopHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.CurveLoopProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeCurveLoop(nativeObj, ref managedObj);
        }
    }

    /// <summary>
    /// Same null-or-take pattern for planes. TakePlane is reached only when the handle is not zero.
    /// </summary>
    internal static unsafe void MarshalPlaneFromNative(NativePlaneHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.PlaneProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakePlane(nativeObj, ref managedObj);
        }
    }

    internal static unsafe void MarshalPlaneToNative(ref Autodesk.Revit.Proxy.DB.PlaneProxy managedObj, Plane** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        // Passing the proxy by value selects the converter overload, so this shim only adapts the
        // ref calling shape.
        Module1.MarshalPlaneToNative(managedObj, nativeObj, convParam);
    }

    internal static unsafe void MarshalCurveLoopToNative(ref Autodesk.Revit.Proxy.DB.CurveLoopProxy managedObj, CurveLoop** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        // Forwards to the by-value overload; the same ref/by-value binding rule as the other
        // forwarders applies.
        Module1.MarshalCurveLoopToNative(managedObj, nativeObj, convParam);
    }

    internal static unsafe void MarshalTransformToNative(ref Autodesk.Revit.Proxy.DB.TransformProxy managedObj, Trf** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        // Forwards to the by-value overload that writes a Trf pointer into nativeObj.
        Module1.MarshalTransformToNative(managedObj, nativeObj, convParam);
    }

    internal static unsafe void MarshalCurveLoopIteratorFromNative(CurveLoopCIter* nativeObj, ref Autodesk.Revit.Proxy.DB.CurveLoopIteratorProxy managedObj)
    {
        // Wraps a native curve-loop iterator directly; no zero-handle test is made first.
        Module1.WrapNativeCurveLoopIterator(nativeObj, ref managedObj);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(CylSurfHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    /// <summary>
    /// Null-or-take pattern for cylindrical surfaces. A zero handle leaves managedObj null.
    /// </summary>
    internal static unsafe void MarshalCylindricalSurfaceFromNative(CylSurfHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.CylindricalSurfaceProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeCylindricalSurface(nativeObj, ref managedObj);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(EdgeEndPointHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    internal static unsafe void MarshalStringToNative(ref string managedObj, AString* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        // Forwards to the by-value string overload, which fills the native AString.
        Module1.MarshalStringToNative(managedObj, nativeObj, convParam);
    }

    internal static unsafe void MarshalStringFromNative(AString* nativeObj, ref string managedObj)
    {
        // new string(char*) copies characters up to the first '\0'. The native string must
        // therefore be terminated, and the result is a separate managed copy.
        managedObj = new string(Module1.GetStringChars(nativeObj));
    }

    internal static unsafe void MarshalExternalGeometryIdFromNative(ExternalGeometryId* nativeObj, ref Autodesk.Revit.Proxy.DB.ExternalGeometryIdProxy managedObj)
    {
        Module1.WrapNativeExternalGeometryId(nativeObj, ref managedObj);
    }

    internal static unsafe void MarshalGeometryObjectToNative(ref Autodesk.Revit.Proxy.DB.GeometryObjectProxy managedObj, GNode** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        // Uses the generic GNode converter, so any GeometryObjectProxy goes through one entry
        // point whatever its concrete kind.
        Module1.ManagedToNativeGNode(managedObj, nativeObj, convParam);
    }

    internal static unsafe void MarshalExternallyTaggedObjectToNative(ref Autodesk.Revit.Proxy.DB.ExternallyTaggedNonBRepProxy managedObj, ExternallyTaggedGeometryObject** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.MarshalExternallyTaggedObjectToNative(managedObj, nativeObj, convParam);
    }

    internal static unsafe void MarshalAugmentationObjectToNative(ref Autodesk.Revit.Proxy.DB.AugmentationGeometryObjectProxy managedObj, AugmentationGeometryObject** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.MarshalAugmentationObjectToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Converts a managed geometry-object list for a native call, using the plain-array tag.
    /// Compare MarshalGeometryObjectListFromNative, which uses the owner-array tag.
    /// </summary>
    internal static unsafe void MarshalGeometryObjectListToNative(ref IList<Autodesk.Revit.Proxy.DB.GeometryObjectProxy> managedObj, OffsetBlock8* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        _api_proxytype_tag_arr _ = default(_api_proxytype_tag_arr);
        Module1.ToNativeGeometryObjectArray(ref managedObj, nativeObj, convParam, _);
    }

    /// <summary>
    /// Wraps a native geometry node and, when a wrapper was produced, marks it read-only. The
    /// ToNative direction never sets this flag.
    /// </summary>
    internal static unsafe void MarshalGeometryObjectFromNative(GNode* nativeObj, ref Autodesk.Revit.Proxy.DB.GeometryObjectProxy managedObj)
    {
        Module1.WrapNativeGeometryObject(nativeObj, ref managedObj);
        // WrapNativeGeometryObject can leave the proxy null, and the check keeps
        // SetReadOnlyInternal from being called on null.
        if (managedObj != null)
        {
            managedObj.SetReadOnlyInternal(true);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(ExtrusionAnalyzerHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(GeometryHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    /// <summary>
    /// One of three Solid-to-native shims. This one goes through MarshalConstGeometryToNative into
    /// a Geometry slot. MarshalSolidToGeometryNative uses the non-const converter, and
    /// MarshalSolidToGBRepNative targets a GBRep slot, so pick the shim that matches the native
    /// parameter.
    /// </summary>
    internal static unsafe void MarshalSolidToNative(ref Autodesk.Revit.Proxy.DB.SolidProxy managedObj, Geometry** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.MarshalConstGeometryToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Null-or-take pattern for extrusion analyzers. TakeExtrusionAnalyzer receives only non-zero
    /// handles.
    /// </summary>
    internal static unsafe void MarshalExtrusionAnalyzerFromNative(ExtrusionAnalyzerHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.ExtrusionAnalyzerProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeExtrusionAnalyzer(nativeObj, ref managedObj);
        }
    }

    internal static unsafe void MarshalFaceFromNative(GFace* nativeObj, ref Autodesk.Revit.Proxy.DB.FaceProxy managedObj)
    {
        Module1.WrapNativeFace(nativeObj, ref managedObj);
        // Same read-only marking as MarshalGeometryObjectFromNative, guarded the same way against
        // a null wrapper.
        if (managedObj != null) managedObj.SetReadOnlyInternal(true);
    }

    internal static unsafe void MarshalFaceAlignmentMapFromNative(CoreInterop.FaceAlignmentMapHandle* nativeObj, ref IDictionary<Autodesk.Revit.Proxy.DB.FaceProxy, Autodesk.Revit.Proxy.DB.ExtrusionAnalyzerFaceAlignmentProxy> managedObj)
    {
        // The map tag selects the dictionary overload, which yields face-to-alignment pairs
        // instead of a list.
        _api_proxytype_tag_map _ = default(_api_proxytype_tag_map);
        Module1.FromNativeFaceAlignmentMap(nativeObj, ref managedObj, _);
    }

    internal static unsafe void MarshalFaceToNative(ref Autodesk.Revit.Proxy.DB.FaceProxy managedObj, GFace** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.MarshalFaceToNative(managedObj, nativeObj, convParam);
    }

    internal static unsafe void ReadFaceIntersectionResultFromNative(FaceIntersectionFaceResult.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.FaceIntersectionFaceResultProxy managedObj)
    {
        // This enum is read directly as a signed int, not through the uint route used for the
        // curve enums; the stored bits are the same either way.
        managedObj = (Autodesk.Revit.Proxy.DB.FaceIntersectionFaceResultProxy)(*(int*)nativeObj);
    }

    internal static unsafe void MarshalCurveLoopListFromNative(NativeCurveLoopListHandle* nativeObj, ref IList<Autodesk.Revit.Proxy.DB.CurveLoopProxy> managedObj)
    {
        // The owner-array tag selects a different FromNativeCurveLoopArray overload from the
        // plain-array tag. Keep this tag if the call is changed.
        _api_proxytype_tag_ownerarr _ = default(_api_proxytype_tag_ownerarr);
        Module1.FromNativeCurveLoopArray(nativeObj, ref managedObj, _);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(NativeTriangulatedSolidHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    /// <summary>
    /// Forwards to MarshalTriangulatedSolidOrShellToNative with the proxy passed by value.
    /// </summary>
    internal static unsafe void MarshalTriangulatedSolidToNative(ref Autodesk.Revit.Proxy.DB.TriangulatedSolidOrShellProxy managedObj, TriangulatedSolidOrShell** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.MarshalTriangulatedSolidOrShellToNative(managedObj, nativeObj, convParam);
    }

    internal static unsafe void MarshalTriangulatedShellComponentToNative(ref Autodesk.Revit.Proxy.DB.TriangulatedShellComponentProxy managedObj, TriangulatedShellComponent** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.MarshalTriangulatedShellComponentToNative(managedObj, nativeObj, convParam);
    }

    internal static unsafe void MarshalTriangulationInterfaceToNative(ref Autodesk.Revit.Proxy.DB.TriangulationInterfaceProxy managedObj, TriangulationInterface** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.MarshalTriangulationInterfaceToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Reads the native facet container into a list of TriOrQuadFacetProxy through the plain-array
    /// overload.
    /// </summary>
    internal static unsafe void MarshalTriOrQuadFacetListFromNative(GeometryHandle2* nativeObj, ref IList<Autodesk.Revit.Proxy.DB.TriOrQuadFacetProxy> managedObj)
    {
        _api_proxytype_tag_arr _ = default(_api_proxytype_tag_arr);
        Module1.FromNativeTriOrQuadFacetArray(nativeObj, ref managedObj, _);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(NativeMeshHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(HermiteSurfHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    /// <summary>
    /// Null-or-take pattern for Hermite surfaces.
    /// </summary>
    internal static unsafe void MarshalHermiteSurfaceFromNative(HermiteSurfHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.HermiteSurfaceProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeHermiteSurface(nativeObj, ref managedObj);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(NativeMeshResultHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(NativeNurbsDataHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    internal static unsafe void MarshalNurbsSurfaceDataToNative(ref Autodesk.Revit.Proxy.DB.NurbsSurfaceDataProxy managedObj, NurbsSurfaceData** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        // Hands the proxy to ConvertNurbsSurfaceDataToNative, which fills the NurbsSurfaceData
        // slot.
        Module1.ConvertNurbsSurfaceDataToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// A zero handle yields null. Otherwise TakeNurbsSurfaceData builds the proxy from the handle.
    /// </summary>
    internal static unsafe void MarshalNurbsSurfaceDataFromNative(NativeNurbsDataHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.NurbsSurfaceDataProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeNurbsSurfaceData(nativeObj, ref managedObj);
        }
    }

    /// <summary>
    /// Fills an IList&lt;double&gt; from a native double container through the plain-array helper.
    /// </summary>
    internal static unsafe void MarshalDoubleListFromNative(NativeDoubleListHandle* nativeObj, ref IList<double> managedObj)
    {
        _api_proxytype_tag_arr _ = default(_api_proxytype_tag_arr);
        Module1.FromNativeDoubleArray(nativeObj, ref managedObj, _);
    }

    /// <summary>
    /// Takes a general surface from a NativeEmptyHandle. The zero test is the same one the typed
    /// handles use.
    /// </summary>
    internal static unsafe void MarshalSurfaceFromNative(NativeEmptyHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.SurfaceProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeSurface(nativeObj, ref managedObj);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(NativeOutlineHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(NativePointCloudFilterHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    /// <summary>
    /// Uses the owner-array-ref tag. That selects yet another ToNativePlaneArray overload, distinct
    /// from both the plain and the owner-array forms.
    /// </summary>
    internal static unsafe void MarshalPlaneListToNative(ref IList<Autodesk.Revit.Proxy.DB.PlaneProxy> managedObj, NativeHandleSlotS* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        _api_proxytype_tag_ownerarrref _ = default(_api_proxytype_tag_ownerarrref);
        Module1.ToNativePlaneArray(ref managedObj, nativeObj, convParam, _);
    }

    /// <summary>
    /// Null-or-take pattern for point-cloud filters; TakePointCloudFilter is not called for a zero
    /// handle.
    /// </summary>
    internal static unsafe void MarshalPointCloudFilterFromNative(NativePointCloudFilterHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.PointClouds.PointCloudFilterProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakePointCloudFilter(nativeObj, ref managedObj);
        }
    }

    internal static unsafe void MarshalPointCloudFilterToNative(ref Autodesk.Revit.Proxy.DB.PointClouds.PointCloudFilterProxy managedObj, PointCloudFilter** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.ConvertPointCloudFilterToNative(managedObj, nativeObj, convParam);
    }

    internal static unsafe void MarshalOutlineToNative(ref Autodesk.Revit.Proxy.DB.OutlineProxy managedObj, Outline** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.ConvertOutlineToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// A zero handle gives a null OutlineProxy. Otherwise TakeOutline builds the proxy.
    /// </summary>
    internal static unsafe void MarshalOutlineFromNative(NativeOutlineHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.OutlineProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeOutline(nativeObj, ref managedObj);
        }
    }

    internal static unsafe void MarshalPolymeshFacetFromNative(PolymeshFacet* nativeObj, ref Autodesk.Revit.Proxy.DB.PolymeshFacetProxy managedObj)
    {
        // Unlike the other readers, this one hands the pointer to a static FromNative on the proxy
        // type itself.
        Autodesk.Revit.Proxy.DB.PolymeshFacetProxy.FromNative(nativeObj, ref managedObj);
    }

    internal static unsafe void MarshalPolymeshFacetListFromNative(NativePolymeshFacetListHandle* nativeObj, ref IList<Autodesk.Revit.Proxy.DB.PolymeshFacetProxy> managedObj)
    {
        _api_proxytype_tag_arr _ = default(_api_proxytype_tag_arr);
        Module1.FromNativePolymeshFacetArray(nativeObj, ref managedObj, _);
    }

    internal static unsafe void MarshalUVListFromNative(FlagBlock8* nativeObj, ref IList<Autodesk.Revit.Proxy.DB.UVProxy> managedObj)
    {
        _api_proxytype_tag_arr _ = default(_api_proxytype_tag_arr);
        Module1.FromNativeUVArray(nativeObj, ref managedObj, _);
    }

    /// <summary>
    /// Wraps a native mesh and marks it read-only when a wrapper is produced, as the face and edge
    /// readers do.
    /// </summary>
    internal static unsafe void MarshalMeshFromNative(GPolyMesh* nativeObj, ref Autodesk.Revit.Proxy.DB.MeshProxy managedObj)
    {
        Module1.WrapNativeMesh(nativeObj, ref managedObj);
        if (managedObj != null)
        {
            managedObj.SetReadOnlyInternal(true);
        }
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(NativeSolidCurveIntersectionHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(BoundedSpaceHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    internal static unsafe void MarshalTriangleInShellToNative(ref Autodesk.Revit.Proxy.DB.TriangleInShellComponentProxy managedObj, TriangleInShellComponent** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.ConvertTriangleInShellComponentToNative(managedObj, nativeObj, convParam);
    }

    internal static unsafe void MarshalTriangleInShellFromNative(TriangleInShellComponent* nativeObj, ref Autodesk.Revit.Proxy.DB.TriangleInShellComponentProxy managedObj)
    {
        // This tests the raw pointer rather than the first word of a handle, because the argument
        // here is the object pointer itself.
        if (nativeObj == null)
        {
            managedObj = null;
        }
        else
        {
            // The proxy is built straight from the pointer, with false as the constructor's second
            // argument. No Take routine clears anything.
            managedObj = new Autodesk.Revit.Proxy.DB.TriangleInShellComponentProxy(nativeObj, false);
        }
    }

    internal static unsafe void MarshalTriangulatedShellComponentFromNative(TriangulatedShellComponent* nativeObj, ref Autodesk.Revit.Proxy.DB.TriangulatedShellComponentProxy managedObj)
    {
        // Same direct-pointer null test as MarshalTriangleInShellFromNative.
        if (nativeObj == null)
        {
            managedObj = null;
        }
        else
        {
            managedObj = new Autodesk.Revit.Proxy.DB.TriangulatedShellComponentProxy(nativeObj, false);
        }
    }

    internal static unsafe void ReadSolidCurveIntersectionModeFromNative(SolidCurveIntersectionMode.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.SolidCurveIntersectionModeProxy managedObj)
    {
        // Read as a signed 32-bit value; WriteSolidCurveIntersectionModeToNative writes back with
        // the matching int cast, so a round trip keeps the value.
        managedObj = (Autodesk.Revit.Proxy.DB.SolidCurveIntersectionModeProxy)(*(int*)nativeObj);
    }

    internal static unsafe void WriteSolidCurveIntersectionModeToNative(ref Autodesk.Revit.Proxy.DB.SolidCurveIntersectionModeProxy managedObj, SolidCurveIntersectionMode.Enum* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        *(int*)nativeObj = (int)managedObj;
    }

    internal static unsafe void MarshalCurveExtentsFromNative(CurveExtents* nativeObj, ref Autodesk.Revit.Proxy.DB.CurveExtentsProxy managedObj)
    {
        Module1.WrapNativeCurveExtents(nativeObj, ref managedObj);
    }

    internal static unsafe void MarshalSolidCurveIntersectionEnumeratorFromNative(SolidCurveIntersectionEnumerator* nativeObj, ref Autodesk.Revit.Proxy.DB.SolidCurveIntersectionEnumeratorProxy managedObj)
    {
        Module1.WrapNativeSolidCurveIntersectionEnumerator(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Null-or-take pattern for solid-curve intersections.
    /// </summary>
    internal static unsafe void MarshalSolidCurveIntersectionFromNative(NativeSolidCurveIntersectionHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.SolidCurveIntersectionProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeSolidCurveIntersection(nativeObj, ref managedObj);
        }
    }

    internal static unsafe void MarshalEdgeToNative(ref Autodesk.Revit.Proxy.DB.EdgeProxy managedObj, GEdge** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.MarshalEdgeToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Wraps a native edge and sets the read-only flag on any non-null result.
    /// </summary>
    internal static unsafe void MarshalEdgeFromNative(GEdge* nativeObj, ref Autodesk.Revit.Proxy.DB.EdgeProxy managedObj)
    {
        Module1.WrapNativeEdge(nativeObj, ref managedObj);
        if (managedObj != null)
        {
            managedObj.SetReadOnlyInternal(true);
        }
    }

    internal static unsafe void MarshalEdgeEndPointToNative(ref Autodesk.Revit.Proxy.DB.EdgeEndPointProxy managedObj, EdgeEndPoint** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.MarshalEdgeEndPointToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// A zero handle yields null; otherwise TakeSolid builds the SolidProxy.
    /// </summary>
    internal static unsafe void MarshalSolidFromNative(GeometryHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.SolidProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeSolid(nativeObj, ref managedObj);
        }
    }

    /// <summary>
    /// Reads a native solid list with the owner-array tag, which selects a different overload from
    /// the plain-array readers.
    /// </summary>
    internal static unsafe void MarshalSolidListFromNative(NativeSolidListHandle* nativeObj, ref IList<Autodesk.Revit.Proxy.DB.SolidProxy> managedObj)
    {
        _api_proxytype_tag_ownerarr _ = default(_api_proxytype_tag_ownerarr);
        Module1.FromNativeSolidArray(nativeObj, ref managedObj, _);
    }

    /// <summary>
    /// Targets a GBRep slot through ManagedToNativeConstGBRep rather than the Geometry converters
    /// used by the other Solid shims.
    /// </summary>
    internal static unsafe void MarshalSolidToGBRepNative(ref Autodesk.Revit.Proxy.DB.SolidProxy managedObj, GBRep** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.ManagedToNativeConstGBRep(managedObj, nativeObj, convParam);
    }

    internal static unsafe void MarshalTessellationControlsToNative(ref Autodesk.Revit.Proxy.DB.SolidOrShellTessellationControlsProxy managedObj, SolidOrShellTessellationControls** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.ConvertSolidOrShellTessellationControlsToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Null-or-take pattern for triangulated solids or shells.
    /// </summary>
    internal static unsafe void MarshalTriangulatedSolidFromNative(NativeTriangulatedSolidHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.TriangulatedSolidOrShellProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeTriangulatedSolidOrShell(nativeObj, ref managedObj);
        }
    }

    /// <summary>
    /// Reads native edge endpoints into a list through the owner-array overload.
    /// </summary>
    internal static unsafe void MarshalEdgeEndPointListFromNative(HookWord* nativeObj, ref IList<Autodesk.Revit.Proxy.DB.EdgeEndPointProxy> managedObj)
    {
        _api_proxytype_tag_ownerarr _ = default(_api_proxytype_tag_ownerarr);
        Module1.FromNativeEdgeEndPointArray(nativeObj, ref managedObj, _);
    }

    internal static unsafe void MarshalSolidGeometryOptionsToNative(ref Autodesk.Revit.Proxy.DB.SolidGeometryOptionsProxy managedObj, SolidGeometryOptions** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.ConvertSolidGeometryOptionsToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Uses the non-const MarshalGeometryToNative. Use MarshalSolidToNative when the native side
    /// expects the const conversion.
    /// </summary>
    internal static unsafe void MarshalSolidToGeometryNative(ref Autodesk.Revit.Proxy.DB.SolidProxy managedObj, Geometry** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.MarshalGeometryToNative(managedObj, nativeObj, convParam);
    }

    internal static unsafe void MarshalSolidCurveIntersectionOptionsToNative(ref Autodesk.Revit.Proxy.DB.SolidCurveIntersectionOptionsProxy managedObj, SolidCurveIntersectionOptions** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.ConvertSolidCurveIntersectionOptionsToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// A zero handle gives a null bounding box; otherwise TakeBoundingBox builds the proxy.
    /// </summary>
    internal static unsafe void MarshalBoundingBoxFromNative(BoundedSpaceHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.BoundingBoxXYZProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeBoundingBox(nativeObj, ref managedObj);
        }
    }

    internal static unsafe void WriteIntPtrToNative(ref IntPtr managedObj, void** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        *(long*)nativeObj = (long)(void*)managedObj;
    }

    internal static unsafe void MarshalUVToNative(ref Autodesk.Revit.Proxy.DB.UVProxy managedObj, UVUtils.UV* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.MarshalUVToNative(managedObj, nativeObj, convParam);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsNullHandle(NativeTessellatedResultHandle* x, void* __unnamed001)
    {
        return *(long*)x == 0L;
    }

    /// <summary>
    /// Converts a list of XYZ lists for a native call; the nested lists go through the plain-array
    /// overload.
    /// </summary>
    internal static unsafe void MarshalXyzListListToNative(ref IList<IList<Autodesk.Revit.Proxy.DB.XYZProxy>> managedObj, XyzListVector* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        _api_proxytype_tag_arr _ = default(_api_proxytype_tag_arr);
        Module1.ToNativeXyzListArray(ref managedObj, nativeObj, convParam, _);
    }

    /// <summary>
    /// The reverse of MarshalXyzListListToNative, filling nested managed lists from the same vector
    /// type.
    /// </summary>
    internal static unsafe void MarshalXyzListListFromNative(XyzListVector* nativeObj, ref IList<IList<Autodesk.Revit.Proxy.DB.XYZProxy>> managedObj)
    {
        _api_proxytype_tag_arr _ = default(_api_proxytype_tag_arr);
        Module1.FromNativeXyzListArray(nativeObj, ref managedObj, _);
    }

    internal static unsafe void ReadTessellatedOutcomeFromNative(TessellatedShapeBuilderOutcome.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderOutcomeProxy managedObj)
    {
        managedObj = (Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderOutcomeProxy)(*(int*)nativeObj);
    }

    /// <summary>
    /// The owner-array tag here contrasts with the plain-array tag in
    /// MarshalGeometryObjectListToNative.
    /// </summary>
    internal static unsafe void MarshalGeometryObjectListFromNative(NativeGeometryObjectOwnerListHandle* nativeObj, ref IList<Autodesk.Revit.Proxy.DB.GeometryObjectProxy> managedObj)
    {
        _api_proxytype_tag_ownerarr _ = default(_api_proxytype_tag_ownerarr);
        Module1.FromNativeGeometryObjectArray(nativeObj, ref managedObj, _);
    }

    internal static unsafe void MarshalTessellatedBuildIssueListFromNative(NativeTessellatedIssueListHandle* nativeObj, ref IList<Autodesk.Revit.Proxy.DB.TessellatedBuildIssueProxy> managedObj)
    {
        _api_proxytype_tag_arr _ = default(_api_proxytype_tag_arr);
        Module1.FromNativeTessellatedBuildIssueArray(nativeObj, ref managedObj, _);
    }

    /// <summary>
    /// Null-or-take pattern for meshes from a handle. It differs from MarshalMeshFromNative, which
    /// takes a raw GPolyMesh pointer and sets the read-only flag.
    /// </summary>
    internal static unsafe void MarshalMeshFromNativeChecked(NativeMeshHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.MeshProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeMesh(nativeObj, ref managedObj);
        }
    }

    internal static unsafe void MarshalMeshIssueListFromNative(NativeMeshIssueListHandle* nativeObj, ref IList<Autodesk.Revit.Proxy.DB.MeshFromGeometryOperationIssueProxy> managedObj)
    {
        _api_proxytype_tag_arr _ = default(_api_proxytype_tag_arr);
        Module1.FromNativeMeshIssueArray(nativeObj, ref managedObj, _);
    }

    internal static unsafe void ReadTessellatedTargetFromNative(TessellatedShapeBuilderTarget.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderTargetProxy managedObj)
    {
        // Signed 32-bit read; WriteTessellatedTargetToNative writes back with the matching int
        // cast.
        managedObj = (Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderTargetProxy)(*(int*)nativeObj);
    }

    internal static unsafe void WriteTessellatedTargetToNative(ref Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderTargetProxy managedObj, TessellatedShapeBuilderTarget.Enum* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        *(int*)nativeObj = (int)managedObj;
    }

    internal static unsafe void ReadTessellatedFallbackFromNative(TessellatedShapeBuilderFallback.Enum* nativeObj, ref Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderFallbackProxy managedObj)
    {
        // Signed 32-bit read; the matching writer follows below.
        managedObj = (Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderFallbackProxy)(*(int*)nativeObj);
    }

    internal static unsafe void WriteTessellatedFallbackToNative(ref Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderFallbackProxy managedObj, TessellatedShapeBuilderFallback.Enum* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        *(int*)nativeObj = (int)managedObj;
    }

    internal static unsafe void MarshalTessellatedFaceToNative(ref Autodesk.Revit.Proxy.DB.TessellatedFaceProxy managedObj, TessellatedFace** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.ConvertTessellatedFaceToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Uses the owner-array-ref tag, like MarshalPlaneListToNative.
    /// </summary>
    internal static unsafe void MarshalCurveLoopListToNative(ref IList<Autodesk.Revit.Proxy.DB.CurveLoopProxy> managedObj, NativeCurveLoopListRefHandle* nativeObj, ManagedProxyToNativeParameter convParam)
    {
        _api_proxytype_tag_ownerarrref _ = default(_api_proxytype_tag_ownerarrref);
        Module1.ToNativeCurveLoopArray(ref managedObj, nativeObj, convParam, _);
    }

    /// <summary>
    /// Null-or-take pattern for mesh-from-geometry results.
    /// </summary>
    internal static unsafe void MarshalMeshOperationResultFromNative(NativeMeshResultHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.MeshFromGeometryOperationResultProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeMeshFromGeometryOperationResult(nativeObj, ref managedObj);
        }
    }

    /// <summary>
    /// Null-or-take pattern for tessellated shape builder results.
    /// </summary>
    internal static unsafe void MarshalTessellatedResultFromNative(NativeTessellatedResultHandle* nativeObj, ref Autodesk.Revit.Proxy.DB.TessellatedShapeBuilderResultProxy managedObj)
    {
        if (*(long*)nativeObj == 0L)
        {
            managedObj = null;
        }
        else
        {
            Module1.TakeTessellatedShapeBuilderResult(nativeObj, ref managedObj);
        }
    }

    internal static unsafe void MarshalPointToNative(ref Autodesk.Revit.Proxy.DB.PointProxy managedObj, GPoint** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        Module1.MarshalPointToNative(managedObj, nativeObj, convParam);
    }

    /// <summary>
    /// Moves the pointer out of the handle: it reads the first word, then zeroes it. For a handle
    /// holding P, the first call returns P and leaves 0, and a second call returns null.
    /// </summary>
    internal static unsafe TessellatedBuildIssue* TakeTessellatedBuildIssueHandle(NativeTessellatedIssueHandle* h)
    {
        // The value is read before the handle is cleared; swapping these two steps would always
        // return null.
        long num = *(long*)h;
        *(long*)h = 0L;
        return (TessellatedBuildIssue*)num;
    }

    internal static unsafe void FreeNativeTessellatedIssueHandle(NativeTessellatedIssueHandle* h)
    {
        // Passes the stored pointer to delete and then zeroes the handle, so the handle no longer
        // holds that pointer. After a Take the handle is already zero, and that zero is what
        // delete receives.
        Module1.delete((void*)*(long*)h, 12UL);
        *(long*)h = 0L;
    }

    /// <summary>
    /// Overwrites whatever pointer the handle held, and nothing is passed to delete here. It
    /// returns h so the call can be used inline.
    /// </summary>
    internal static unsafe NativeTessellatedIssueHandle* SetNativeTessellatedIssueHandle(NativeTessellatedIssueHandle* h, TessellatedBuildIssue* p)
    {
        *(long*)h = (long)p;
        return h;
    }

    /// <summary>
    /// Moves the pointer out of the handle using the same read-then-zero order as
    /// TakeTessellatedBuildIssueHandle.
    /// </summary>
    internal static unsafe PointCloudFilter* TakePointCloudFilterHandle(NativePointCloudFilterHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (PointCloudFilter*)num;
    }

    /// <summary>
    /// Reads the pointer but leaves it in the handle. Later Take or IsNullHandle calls still see
    /// it, unlike after TakePointCloudFilterHandle.
    /// </summary>
    internal static unsafe PointCloudFilter* PeekPointCloudFilterHandle(NativePointCloudFilterHandle* h)
    {
        return (PointCloudFilter*)(*(long*)h);
    }

    /// <summary>
    /// Moves the pointer out of an outline handle with the same read-then-clear steps as the other
    /// Take helpers.
    /// </summary>
    internal static unsafe Outline* TakeOutlineHandle(NativeOutlineHandle* h)
    {
        long num = *(long*)h;
        *(long*)h = 0L;
        return (Outline*)num;
    }
}
