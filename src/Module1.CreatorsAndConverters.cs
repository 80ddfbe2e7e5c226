/*
 * Connects managed proxy objects to native geometry objects in both directions. The `*_Creator`
 * methods wrap a native pointer in a proxy together with an ownership flag, and some of them
 * reject non-owning wraps. The `Marshal*ToNative` methods write a proxy's native pointer into a
 * caller's slot, and the `Take*` and `Unmarshal*` methods turn native values back into proxies.
 * The `Destroy*` methods run a native destructor and then, depending on flag bits, release the
 * storage. The `Clear*` methods zero the leading pointer-sized field of a handle.
 */
using System;
using System.Runtime.ExceptionServices;
using System.Runtime.InteropServices;
using System.Security;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;

internal unsafe partial class Module1
{
    /// <summary>
    /// Wraps the pointer without any check; the owned flag goes straight to the proxy, so a
    /// non-owning wrap is allowed here.
    /// </summary>
    internal static unsafe object BRepBuilderSurfaceGeometryProxy_BRepBuilderSurfaceGeometry_Creator(BRepBuilderSurfaceGeometry* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new BRepBuilderSurfaceGeometryProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Always runs DestructClosestPointsPair first; only when bit 1 of A_0 is set is the storage
    /// also released through delete. For example, A_0 = 0 only destructs, while A_0 = 1 destructs
    /// and then deletes. The same pointer is returned in both cases.
    /// </summary>
    internal static unsafe void* DestroyClosestPointsPair(ClosestPointsPairBetweenTwoCurves* h, uint A_0)
    {
        DestructClosestPointsPair(h);
        // Release comes after destruction so the destructor never runs on freed memory.
        if ((A_0 & 1) != 0)
        {
            delete(h, 104UL);
        }

        return h;
    }

    /// <summary>
    /// Writes the native pointer behind managedObj into *nativeObj. A null proxy is handled
    /// according to convParam: if convParam is null, nothing is written; if its option is EMPTY,
    /// the slot gets zero; with any other option, an ArgumentNullExceptionProxy naming
    /// convParam.ArgName is thrown.
    /// </summary>
    internal static unsafe void MarshalClosestPointsPairToNative(ClosestPointsPairBetweenTwoCurvesProxy managedObj, ClosestPointsPairBetweenTwoCurves** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            // With no conversion parameter, the slot keeps whatever value it held before the call.
            if (convParam == null)
            {
                return;
            }

            // EMPTY is the one option under which a null proxy is accepted, and it is written out
            // as a zero pointer.
            if (convParam.Option == ManagedProxyToNativeOption.EMPTY)
            {
                *(nint*)nativeObj = 0;
                return;
            }

            // The text passed here identifies the converter in the exception's function id; the
            // argument name comes from convParam.
            string v = "APIClosestPointsPairBetweenTwoCurvesProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIClosestPointsPairBetweenTwoCurvesProxyTypeConverter.h", 85, v), convParam.ArgName, convParam.ToString());
        }

        *(nint*)nativeObj = (nint)managedObj.getNativeObjectAsClosestPointsPairBetweenTwoCurves();
    }

    /// <summary>
    /// Unlike the plain creators, this one throws InternalExceptionProxy when owned is false, so a
    /// proxy of this type always owns its native object.
    /// </summary>
    internal static unsafe object ClosestPointsPairBetweenTwoCurvesProxy_ClosestPointsPairBetweenTwoCurves_Creator(ClosestPointsPairBetweenTwoCurves* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        if (!owned)
        {
            string v = "owned should be true for the Creator of class ClosestPointsPairBetweenTwoCurvesProxy, the class is not referenceable.";
            throw new InternalExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIClosestPointsPairBetweenTwoCurvesProxyTypeConverter.cpp", 13, "ClosestPointsPairBetweenTwoCurvesProxy_ClosestPointsPairBetweenTwoCurves_Creator"), v);
        }

        // At this point owned is known to be true.
        return new ClosestPointsPairBetweenTwoCurvesProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Bit 1 of A_0 decides whether storage is released at all, and bit 4 picks the release path.
    /// A_0 = 1 calls FreeConeSurf, A_0 = 5 calls delete, and A_0 = 4 only destructs because bit 1
    /// is clear.
    /// </summary>
    internal static unsafe void* DestroyConeSurf(ConeSurf* h, uint A_0)
    {
        DestructConeSurf(h);
        if ((A_0 & 1) != 0)
        {
            // Bit 4 is only looked at after bit 1 has been found set.
            if ((A_0 & 4) == 0)
            {
                FreeConeSurf(h);
            }
            else
            {
                delete(h, 248UL);
            }
        }

        return h;
    }

    /// <summary>
    /// Follows the same null and EMPTY handling as the other ManagedToNative marshalers; a non-null
    /// proxy supplies its pointer through getNativeObjectAsFrame.
    /// </summary>
    internal static unsafe void MarshalFrameToNative(FrameProxy managedObj, Frame** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj is null)
        {
            if (convParam == null)
            {
                return;
            }

            if (convParam.Option == ManagedProxyToNativeOption.EMPTY)
            {
                *(nint*)nativeObj = 0;
                return;
            }

            string v = "APIFrameProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\UtilityAPI\\inc\\APIFrameProxyTypeConverter.h", 69, v), convParam.ArgName, convParam.ToString());
        }

        *(nint*)nativeObj = (nint)managedObj.getNativeObjectAsFrame();
    }

    /// <summary>
    /// Rejects owned = false in the same way as the other non-referenceable creators before it
    /// builds the proxy.
    /// </summary>
    internal static unsafe object ConicalSurfaceProxy_ConeSurf_Creator(ConeSurf* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        if (!owned)
        {
            string v = "owned should be true for the Creator of class ConicalSurfaceProxy, the class is not referenceable.";
            throw new InternalExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIConeSurfProxyTypeConverter.cpp", 13, "ConicalSurfaceProxy_ConeSurf_Creator"), v);
        }

        return new ConicalSurfaceProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Delegates entirely to ConvertCurveOverlapPoint and, unlike the face, edge and mesh
    /// unmarshalers, does not mark the result read-only.
    /// </summary>
    internal static unsafe void UnmarshalCurveOverlapPoint(CurveOverlapPoint* nativeObj, ref CurveOverlapPointProxy managedObj)
    {
        ConvertCurveOverlapPoint(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Has a single release path: when bit 1 is set, delete runs after
    /// DestructCurveIntersectResult; there is no Free branch.
    /// </summary>
    internal static unsafe void* DestroyCurveIntersectResult(CurveIntersectResult* h, uint A_0)
    {
        DestructCurveIntersectResult(h);
        if ((A_0 & 1) != 0)
        {
            delete(h, 24UL);
        }

        return h;
    }

    /// <summary>
    /// A null proxy follows the convParam rules described above; otherwise the slot receives
    /// getNativeObjectAsCurveLoop's pointer.
    /// </summary>
    internal static unsafe void MarshalCurveLoopToNative(CurveLoopProxy managedObj, CurveLoop** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }

            if (convParam.Option == ManagedProxyToNativeOption.EMPTY)
            {
                *(nint*)nativeObj = 0;
                return;
            }

            string v = "APICurveLoopProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APICurveLoopProxyTypeConverter.h", 79, v), convParam.ArgName, convParam.ToString());
        }

        *(nint*)nativeObj = (nint)managedObj.getNativeObjectAsCurveLoop();
    }

    /// <summary>
    /// Uses the same two-bit scheme as DestroyConeSurf: bit 1 enables release, and bit 4 chooses
    /// delete over FreePlane.
    /// </summary>
    internal static unsafe void* DestroyPlane(Plane* h, uint A_0)
    {
        DestructPlane(h);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) == 0)
            {
                FreePlane(h);
            }
            else
            {
                delete(h, 216UL);
            }
        }

        return h;
    }

    /// <summary>
    /// The native slot type here is Trf, and the pointer comes from getNativeObjectAsTrf.
    /// </summary>
    internal static unsafe void MarshalTransformToNative(TransformProxy managedObj, Trf** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj is null)
        {
            if (convParam == null)
            {
                return;
            }

            if (convParam.Option == ManagedProxyToNativeOption.EMPTY)
            {
                *(nint*)nativeObj = 0;
                return;
            }

            string v = "APITrfProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\UtilityAPI\\inc\\APITrfProxyTypeConverter.h", 69, v), convParam.ArgName, convParam.ToString());
        }

        *(nint*)nativeObj = (nint)managedObj.getNativeObjectAsTrf();
    }

    /// <summary>
    /// With bit 1 set, FreeCurveLoop runs unless bit 4 is also set, in which case delete runs
    /// instead.
    /// </summary>
    internal static unsafe void* DestroyCurveLoop(CurveLoop* h, uint A_0)
    {
        DestructCurveLoop(h);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) == 0)
            {
                FreeCurveLoop(h);
            }
            else
            {
                delete(h, 40UL);
            }
        }

        return h;
    }

    /// <summary>
    /// Overwrites the first pointer-sized field with zero and returns the same handle. Whatever
    /// pointer was stored there is neither destructed nor freed by this method.
    /// </summary>
    internal static unsafe NativeCurveListHandle* ClearNativeHandle(NativeCurveListHandle* h)
    {
        *(nint*)h = 0;
        return h;
    }

    /// <summary>
    /// Accepts either ownership value, so it can produce both owning and borrowing proxies.
    /// </summary>
    internal static unsafe object CurveLoopProxy_CurveLoop_Creator(CurveLoop* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new CurveLoopProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Same two-bit release scheme as the other surface destroyers, with FreeCylSurf on the default
    /// path.
    /// </summary>
    internal static unsafe void* DestroyCylSurf(CylSurf* h, uint A_0)
    {
        DestructCylSurf(h);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) == 0)
            {
                FreeCylSurf(h);
            }
            else
            {
                delete(h, 248UL);
            }
        }

        return h;
    }

    /// <summary>
    /// Throws when owned is false, so every CylindricalSurfaceProxy made here owns its native
    /// surface.
    /// </summary>
    internal static unsafe object CylindricalSurfaceProxy_CylSurf_Creator(CylSurf* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        if (!owned)
        {
            string v = "owned should be true for the Creator of class CylindricalSurfaceProxy, the class is not referenceable.";
            throw new InternalExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APICylSurfProxyTypeConverter.cpp", 13, "CylindricalSurfaceProxy_CylSurf_Creator"), v);
        }

        return new CylindricalSurfaceProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Moves the pointer held in the handle into a new owning proxy. An empty handle gives a null
    /// proxy and leaves the handle unchanged.
    /// </summary>
    internal static unsafe void TakeEdgeEndPoint(EdgeEndPointHandle* nativeObj, ref EdgeEndPointProxy managedObj)
    {
        if (*(nint*)nativeObj == 0)
        {
            managedObj = null;
        }
        else
        {
            // The pointer is read before the handle is cleared, because clearing first would lose
            // it.
            EdgeEndPoint* raw = *(EdgeEndPoint**)nativeObj;
            *(nint*)nativeObj = 0;
            // The handle is zeroed before this line, so afterwards only the proxy refers to the
            // object, and it is created with owned = true.
            managedObj = new EdgeEndPointProxy(raw, true);
        }
    }

    /// <summary>
    /// Same null and EMPTY handling as the other marshalers; a non-null proxy supplies
    /// getNativeObjectAsEdgeEndPoint.
    /// </summary>
    internal static unsafe void MarshalEdgeEndPointToNative(EdgeEndPointProxy managedObj, EdgeEndPoint** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }

            if (convParam.Option == ManagedProxyToNativeOption.EMPTY)
            {
                *(nint*)nativeObj = 0;
                return;
            }

            string v = "APIEdgeEndPointProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIEdgeEndPointProxyTypeConverter.h", 75, v), convParam.ArgName, convParam.ToString());
        }

        *(nint*)nativeObj = (nint)managedObj.getNativeObjectAsEdgeEndPoint();
    }

    /// <summary>
    /// Builds a new managed string from the characters that GetStringChars yields for the native
    /// string, replacing whatever managedObj referenced.
    /// </summary>
    internal static unsafe void ReadNativeString(AString* nativeObj, ref string managedObj)
    {
        managedObj = new string(GetStringChars(nativeObj));
    }

    /// <summary>
    /// Bit 1 enables release after DestructExternalGeometryId, and bit 4 selects delete instead of
    /// FreeExternalGeometryId.
    /// </summary>
    internal static unsafe void* DestroyExternalGeometryId(ExternalGeometryId* h, uint A_0)
    {
        DestructExternalGeometryId(h);
        if ((A_0 & 1) != 0)
        {
            if ((A_0 & 4) == 0)
            {
                FreeExternalGeometryId(h);
            }
            else
            {
                delete(h, 8UL);
            }
        }

        return h;
    }

    /// <summary>
    /// A non-checking creator that passes owned through unchanged.
    /// </summary>
    internal static unsafe object ExternallyTaggedGeometryObjectProxy_ExternallyTaggedGeometryBase_Creator(ExternallyTaggedGeometryBase* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new ExternallyTaggedGeometryObjectProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Only a delete path exists; FreeExternallyTaggedGeometryObjects is never called.
    /// </summary>
    internal static unsafe void* DestroyExternallyTaggedGeometryObjects(ExternallyTaggedGeometryObjects* h, uint A_0)
    {
        DestructExternallyTaggedGeometryObjects(h);
        if ((A_0 & 1) != 0)
        {
            delete(h, 8UL);
        }

        return h;
    }

    /// <summary>
    /// Requires owned = true; a borrowed native object raises InternalExceptionProxy before any
    /// proxy exists.
    /// </summary>
    internal static unsafe object ExternallyTaggedNonBRepProxy_ExternallyTaggedGeometryObject_Creator(ExternallyTaggedGeometryObject* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        if (!owned)
        {
            string v = "owned should be true for the Creator of class ExternallyTaggedNonBRepProxy, the class is not referenceable.";
            throw new InternalExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIExternallyTaggedGeometryObjectProxyTypeConverter.cpp", 13, "ExternallyTaggedNonBRepProxy_ExternallyTaggedGeometryObject_Creator"), v);
        }

        return new ExternallyTaggedNonBRepProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Zeroes only the leading pointer-sized field of the block and leaves any other bytes as they
    /// are.
    /// </summary>
    internal static unsafe OffsetBlock8* ClearExternallyTaggedHandle(OffsetBlock8* h)
    {
        *(nint*)h = 0;
        return h;
    }

    /// <summary>
    /// Passes owned through without validation, unlike the non-BRep externally tagged creator
    /// above.
    /// </summary>
    internal static unsafe object ExternallyTaggedBRepProxy_ExternallyTaggedSolid_Creator(ExternallyTaggedSolid* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new ExternallyTaggedBRepProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Same transfer as TakeEdgeEndPoint: a zero handle gives null, otherwise the handle is cleared
    /// and the proxy takes ownership.
    /// </summary>
    internal static unsafe void TakeExtrusionAnalyzer(ExtrusionAnalyzerHandle* nativeObj, ref ExtrusionAnalyzerProxy managedObj)
    {
        if (*(nint*)nativeObj == 0)
        {
            managedObj = null;
        }
        else
        {
            ExtrusionAnalyzer* raw = *(ExtrusionAnalyzer**)nativeObj;
            *(nint*)nativeObj = 0;
            managedObj = new ExtrusionAnalyzerProxy(raw, true);
        }
    }

    /// <summary>
    /// Takes a SolidProxy and fetches its pointer through the const accessor
    /// getNativeObjectAsConstGeometry.
    /// </summary>
    internal static unsafe void MarshalConstGeometryToNative(SolidProxy managedObj, Geometry** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }

            if (convParam.Option == ManagedProxyToNativeOption.EMPTY)
            {
                *(nint*)nativeObj = 0;
                return;
            }

            string v = "APIGeometryProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGeometryProxyTypeConverter.h", 99, v), convParam.ArgName, convParam.ToString());
        }

        *(nint*)nativeObj = (nint)managedObj.getNativeObjectAsConstGeometry();
    }

    /// <summary>
    /// Identical to the const variant except that it uses getNativeObjectAsGeometry and reports a
    /// different location on a null failure.
    /// </summary>
    internal static unsafe void MarshalGeometryToNative(SolidProxy managedObj, Geometry** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }

            if (convParam.Option == ManagedProxyToNativeOption.EMPTY)
            {
                *(nint*)nativeObj = 0;
                return;
            }

            string v = "APIGeometryProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGeometryProxyTypeConverter.h", 120, v), convParam.ArgName, convParam.ToString());
        }

        *(nint*)nativeObj = (nint)managedObj.getNativeObjectAsGeometry();
    }

    /// <summary>
    /// Converts through ConvertFace, then marks the face read-only; a null result is left null
    /// without that call.
    /// </summary>
    internal static unsafe void UnmarshalFace(GFace* nativeObj, ref FaceProxy managedObj)
    {
        ConvertFace(nativeObj, ref managedObj);
        if (managedObj != null)
        {
            managedObj.SetReadOnlyInternal(true);
        }
    }

    /// <summary>
    /// Uses the const accessor getNativeObjectAsConstGFace even though the slot type is a plain
    /// GFace pointer.
    /// </summary>
    internal static unsafe void MarshalFaceToNative(FaceProxy managedObj, GFace** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }

            if (convParam.Option == ManagedProxyToNativeOption.EMPTY)
            {
                *(nint*)nativeObj = 0;
                return;
            }

            string v = "APIGFaceProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGFaceProxyTypeConverter.h", 99, v), convParam.ArgName, convParam.ToString());
        }

        *(nint*)nativeObj = (nint)managedObj.getNativeObjectAsConstGFace();
    }

    /// <summary>
    /// A single release path: delete runs after destruction whenever bit 1 is set.
    /// </summary>
    internal static unsafe void* DestroyExtrusionAnalyzer(ExtrusionAnalyzer* h, uint A_0)
    {
        DestructExtrusionAnalyzer(h);
        if ((A_0 & 1) != 0)
        {
            delete(h, 376UL);
        }

        return h;
    }

    /// <summary>
    /// Same destruct-then-optionally-delete pattern, controlled by bit 1 of A_0.
    /// </summary>
    internal static unsafe void* DestroyFaceApiUtils(FaceAPIUtils* h, uint A_0)
    {
        DestructFaceApiUtils(h);
        if ((A_0 & 1) != 0)
        {
            delete(h, 16UL);
        }

        return h;
    }

    /// <summary>
    /// Clears the stored pointer without touching what it referenced, and returns the handle for
    /// chaining.
    /// </summary>
    internal static unsafe NativeReference* ClearNativeReference(NativeReference* h)
    {
        *(nint*)h = 0;
        return h;
    }

    /// <summary>
    /// Wraps the pointer directly with owned = false, so the proxy borrows the native component; a
    /// null pointer gives a null proxy.
    /// </summary>
    internal static unsafe void UnmarshalTriangulatedShellComponent(TriangulatedShellComponent* nativeObj, ref TriangulatedShellComponentProxy managedObj)
    {
        if (nativeObj == null)
        {
            managedObj = null;
        }
        else
        {
            managedObj = new TriangulatedShellComponentProxy(nativeObj, false);
        }
    }

    /// <summary>
    /// Null proxies follow the convParam rules; otherwise the slot receives
    /// getNativeObjectAsTriangulatedShellComponent.
    /// </summary>
    internal static unsafe void MarshalTriangulatedShellComponentToNative(TriangulatedShellComponentProxy managedObj, TriangulatedShellComponent** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }

            if (convParam.Option == ManagedProxyToNativeOption.EMPTY)
            {
                *(nint*)nativeObj = 0;
                return;
            }

            string v = "APITriangulatedShellComponentProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APITriangulatedShellComponentProxyTypeConverter.h", 75, v), convParam.ArgName, convParam.ToString());
        }

        *(nint*)nativeObj = (nint)managedObj.getNativeObjectAsTriangulatedShellComponent();
    }

    /// <summary>
    /// The handle gives up its pointer to an owning proxy and is zeroed; an already zero handle
    /// gives null.
    /// </summary>
    internal static unsafe void TakeTriangulatedSolidOrShell(NativeTriangulatedSolidHandle* nativeObj, ref TriangulatedSolidOrShellProxy managedObj)
    {
        if (*(nint*)nativeObj == 0)
        {
            managedObj = null;
        }
        else
        {
            TriangulatedSolidOrShell* raw = *(TriangulatedSolidOrShell**)nativeObj;
            *(nint*)nativeObj = 0;
            managedObj = new TriangulatedSolidOrShellProxy(raw, true);
        }
    }

    /// <summary>
    /// Same marshaling pattern, fetching the pointer through
    /// getNativeObjectAsTriangulatedSolidOrShell.
    /// </summary>
    internal static unsafe void MarshalTriangulatedSolidOrShellToNative(TriangulatedSolidOrShellProxy managedObj, TriangulatedSolidOrShell** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }

            if (convParam.Option == ManagedProxyToNativeOption.EMPTY)
            {
                *(nint*)nativeObj = 0;
                return;
            }

            string v = "APITriangulatedSolidOrShellProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APITriangulatedSolidOrShellProxyTypeConverter.h", 75, v), convParam.ArgName, convParam.ToString());
        }

        *(nint*)nativeObj = (nint)managedObj.getNativeObjectAsTriangulatedSolidOrShell();
    }

    /// <summary>
    /// Same marshaling pattern for the triangulation interface; EMPTY writes zero for a null proxy.
    /// </summary>
    internal static unsafe void MarshalTriangulationInterfaceToNative(TriangulationInterfaceProxy managedObj, TriangulationInterface** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }

            if (convParam.Option == ManagedProxyToNativeOption.EMPTY)
            {
                *(nint*)nativeObj = 0;
                return;
            }

            string v = "APITriangulationInterfaceProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APITriangulationInterfaceProxyTypeConverter.h", 79, v), convParam.ArgName, convParam.ToString());
        }

        *(nint*)nativeObj = (nint)managedObj.getNativeObjectAsTriangulationInterface();
    }

    /// <summary>
    /// Delegates to ConvertTriOrQuadFacet and adds no read-only marking.
    /// </summary>
    internal static unsafe void UnmarshalTriOrQuadFacet(TriOrQuadFacet* nativeObj, ref TriOrQuadFacetProxy managedObj)
    {
        ConvertTriOrQuadFacet(nativeObj, ref managedObj);
    }

    /// <summary>
    /// Zeroes the handle's first pointer-sized field and returns the handle.
    /// </summary>
    internal static unsafe GeometryHandle2* ClearGeometryHandle(GeometryHandle2* h)
    {
        *(nint*)h = 0;
        return h;
    }

    /// <summary>
    /// The geometry creators from here on pass the native pointer and owned flag straight to the
    /// proxy constructor, without validation.
    /// </summary>
    internal static unsafe object ArcProxy_GArc_Creator(GArc* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new ArcProxy(pNativeObj, owned);
    }

    internal static unsafe object SolidProxy_GBRep_Creator(GBRep* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new SolidProxy(pNativeObj, owned);
    }

    internal static unsafe object CurveProxy_GCurve_Creator(GCurve* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new CurveProxy(pNativeObj, owned);
    }

    internal static unsafe object CylindricalHelixProxy_GCylindricalHelix_Creator(GCylindricalHelix* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new CylindricalHelixProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Converts through ConvertEdge and then locks the non-null result as read-only, as the face
    /// and mesh unmarshalers do.
    /// </summary>
    internal static unsafe void UnmarshalEdge(GEdge* nativeObj, ref EdgeProxy managedObj)
    {
        ConvertEdge(nativeObj, ref managedObj);
        if (managedObj != null)
        {
            managedObj.SetReadOnlyInternal(true);
        }
    }

    /// <summary>
    /// Reads the pointer through getNativeObjectAsConstGEdge; a null proxy follows the usual
    /// convParam rules.
    /// </summary>
    internal static unsafe void MarshalEdgeToNative(EdgeProxy managedObj, GEdge** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }

            if (convParam.Option == ManagedProxyToNativeOption.EMPTY)
            {
                *(nint*)nativeObj = 0;
                return;
            }

            string v = "APIGEdgeProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGEdgeProxyTypeConverter.h", 99, v), convParam.ArgName, convParam.ToString());
        }

        *(nint*)nativeObj = (nint)managedObj.getNativeObjectAsConstGEdge();
    }

    /// <summary>
    /// Plain creator; the owned value decides whether the proxy holds or borrows the edge.
    /// </summary>
    internal static unsafe object EdgeProxy_GEdge_Creator(GEdge* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new EdgeProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Plain pass-through creator for ellipses.
    /// </summary>
    internal static unsafe object EllipseProxy_GEllipse_Creator(GEllipse* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new EllipseProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Plain pass-through creator for Hermite splines.
    /// </summary>
    internal static unsafe object HermiteSplineProxy_GHermiteSpline_Creator(GHermiteSpline* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new HermiteSplineProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Plain pass-through creator for geometry instances.
    /// </summary>
    internal static unsafe object GeometryInstanceProxy_GInstance_Creator(GInstance* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new GeometryInstanceProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Plain pass-through creator for lines.
    /// </summary>
    internal static unsafe object LineProxy_GLine_Creator(GLine* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new LineProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Plain pass-through creator over the GNode type.
    /// </summary>
    internal static unsafe object GeometryObjectProxy_GNode_Creator(GNode* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new GeometryObjectProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Plain pass-through creator for NURBS splines.
    /// </summary>
    internal static unsafe object NurbSplineProxy_GNurbSpline_Creator(GNurbSpline* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new NurbSplineProxy(pNativeObj, owned);
    }

    /// <summary>
    /// A null proxy with convParam EMPTY becomes a zero pointer; otherwise the pointer comes from
    /// getNativeObjectAsGPoint.
    /// </summary>
    internal static unsafe void MarshalPointToNative(PointProxy managedObj, GPoint** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam == null)
            {
                return;
            }

            if (convParam.Option == ManagedProxyToNativeOption.EMPTY)
            {
                *(nint*)nativeObj = 0;
                return;
            }

            string v = "APIGPointProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGPointProxyTypeConverter.h", 99, v), convParam.ArgName, convParam.ToString());
        }

        *(nint*)nativeObj = (nint)managedObj.getNativeObjectAsGPoint();
    }

    /// <summary>
    /// Plain pass-through creator for points.
    /// </summary>
    internal static unsafe object PointProxy_GPoint_Creator(GPoint* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new PointProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Wraps a GPolyCurve as a ProfileProxy without checking ownership.
    /// </summary>
    internal static unsafe object ProfileProxy_GPolyCurve_Creator(GPolyCurve* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new ProfileProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Plain pass-through creator for polylines.
    /// </summary>
    internal static unsafe object PolyLineProxy_GPolyLine_Creator(GPolyLine* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new PolyLineProxy(pNativeObj, owned);
    }

    /// <summary>
    /// Converts through ConvertMesh and marks a non-null mesh read-only; a null result stays null.
    /// </summary>
    internal static unsafe void UnmarshalMesh(GPolyMesh* nativeObj, ref MeshProxy managedObj)
    {
        ConvertMesh(nativeObj, ref managedObj);
        if (managedObj != null)
        {
            managedObj.SetReadOnlyInternal(true);
        }
    }

    /// <summary>
    /// Plain pass-through creator; the mesh proxy keeps whatever ownership the caller passed.
    /// </summary>
    internal static unsafe object MeshProxy_GPolyMesh_Creator(GPolyMesh* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
    {
        return new MeshProxy(pNativeObj, owned);
    }
}
