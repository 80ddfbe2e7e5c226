/*
 * Supplies low-level helpers that let managed geometry-visitor code work with native memory.
 * Nearly every pointer argument is an 8-byte slot that holds either a raw address or a GCHandle
 * value. Proxy boxes follow one lifecycle: an init helper allocates a Normal GCHandle into the
 * slot, getters cast its Target, setters either retarget that handle or allocate a new one, and a
 * free helper releases it and zeroes the slot. Each box therefore needs one init before any read
 * or assignment, and one free at the end. Iterator helpers compare, copy and step stored addresses
 * by 8 or 24 bytes. CreateGeometryProxy picks a proxy class from a node type, and the remaining
 * methods wrap ATL, MFC, COM and Win32 calls or do nothing.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;

using Autodesk.Revit.Proxy.DB;

internal partial class Module1
{
    /// <summary>
    /// Copies count 24-byte elements with memmove, so overlapping source and destination ranges
    /// still come out correct. The trivial flag is not read. Example: count 4 moves 96 bytes.
    /// </summary>
    internal static unsafe void CopyRange24(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool trivial)
    {
        Module1.memmove(toObj, fromObj, count * 24uL);
    }

    /// <summary>
    /// Compares only the addresses stored in the two 8-byte slots, not the XYZ values they point
    /// at. EqualPointers is its exact negation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualPointers(std70.abs* h, std70.abs* _Right)
    {
        return *(IntPtr*)h != *(IntPtr*)_Right;
    }

    /// <summary>
    /// Moves the address held in h forward by 24 bytes in place, the same element stride that
    /// CopyRange24 and CopyBlock24 use. It returns h so steps can be chained. An address of 1000
    /// becomes 1024.
    /// </summary>
    internal static unsafe std70.abs* Advance24(std70.abs* h)
    {
        *(long*)h += 24L;
        return h;
    }

    /// <summary>
    /// Reads the stored address and reinterprets it as an XYZ pointer without any check; a zero
    /// slot yields null.
    /// </summary>
    internal static unsafe XYZUtils.XYZ* Dereference(std70.abs* h)
    {
        return (XYZUtils.XYZ*)*(IntPtr*)h;
    }

    /// <summary>
    /// Stores the value returned by Unfancy for the address held in h; the raw address is not copied as
    /// is.
    /// </summary>
    internal static unsafe std70.abs* AssignFromLookup(TimerBlock8* h, std70.abs* n)
    {
        *(long*)n = Module1.Unfancy(*(IntPtr*)h);
        return n;
    }

    /// <summary>
    /// Copies the raw 8-byte value unchanged, whereas AssignFromLookup passes it through Unfancy
    /// first.
    /// </summary>
    internal static unsafe std70.abs* AssignCopy(TimerBlock8* h, std70.abs* n)
    {
        *(long*)n = *(long*)h;
        return n;
    }

    /// <summary>
    /// True only when both slots hold the same address; the ternary yields 1 for equal and 0
    /// otherwise.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualPointers(std70.abs* h, std70.abs* _Right)
    {
        return (*(IntPtr*)h != *(IntPtr*)_Right ? 0 : 1) != 0;
    }

    /// <summary>
    /// Overwrites the slot with _Ptr and returns h. Whatever address was there before is dropped,
    /// not released.
    /// </summary>
    internal static unsafe std70.abs* SetPointer(std70.abs* h, XYZUtils.XYZ* _Ptr)
    {
        *(long*)h = (long)_Ptr;
        return h;
    }

    /// <summary>
    /// Release hook that receives a size and a pointer but frees nothing, so memory passed here
    /// stays with whoever allocated it.
    /// </summary>
    internal static unsafe void NoOpRelease(ulong _Size_in_bytes, void* _Ptr)
    {
    }

    /// <summary>
    /// Unlike CopyRange24, this uses memcpy_s, whose ranges must not overlap, and passes a
    /// destination capacity equal to the copy size. Example: count 2 gives size 48 for both
    /// arguments.
    /// </summary>
    internal static unsafe void CopyBlock24(void* toObj, void* fromObj, ulong count)
    {
        ulong size = 24uL * count;
        Module1.memcpy_s(toObj, size, fromObj, size);
    }

    /// <summary>
    /// Matching delete for the placement form below. It is empty because placement construction
    /// allocates nothing.
    /// </summary>
    internal static unsafe void delete(void* _Block, void* _Where, be.__clr_placement_new_t tag)
    {
    }

    /// <summary>
    /// Placement form: returns _Where unchanged and ignores _Size, so the object is built in
    /// storage the caller already owns. The same pair repeats below for each tag type; the tag only
    /// selects the overload.
    /// </summary>
    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, be.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* _Block, void* _Where, ah.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, ah.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Returns the object as Geometry only when IsKindOf accepts it against the runtime class from GetGeometryRuntimeClass;
    /// a null input or a failed check gives null.
    /// </summary>
    internal static unsafe Geometry* AsGeometry(AObject* pObject)
    {
        if (pObject != null)
        {
            ARuntimeClass* runtimeClass = Module1.GetGeometryRuntimeClass();
            if (Module1.IsKindOf(pObject, runtimeClass))
            {
                return (Geometry*)pObject;
            }
        }
        return null;
    }

    /// <summary>
    /// Returns the same runtime class that AsGeometry tests against, without needing an object.
    /// </summary>
    internal static unsafe ARuntimeClass* GetRuntimeClass()
    {
        return Module1.GetGeometryRuntimeClass();
    }

    /// <summary>
    /// Narrows the address to int. In an unchecked context only the low 32 bits survive: an address
    /// of 0x100000010 gives 16.
    /// </summary>
    internal static unsafe int PtrToInt(void* p)
    {
        return (int)(nint)p;
    }

    internal static unsafe void delete(void* _Block, void* _Where, ab.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, ab.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* _Block, void* _Where, bb.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, bb.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* _Block, void* _Where, at.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, at.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* _Block, void* _Where, ap.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, ap.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* _Block, void* _Where, ay.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, ay.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* _Block, void* _Where, ae.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, ae.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* _Block, void* _Where, ad.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, ad.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* _Block, void* _Where, d.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, d.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* _Block, void* _Where, ai.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, ai.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Visitor callback that does nothing with h.
    /// </summary>
    internal static unsafe void NoOpVisit(APICoVisitorBase* h)
    {
    }

    /// <summary>
    /// Chooses a proxy class by node type. The switch adds 1, so type -1 lands on case 0 and yields
    /// null. Listed types build their own proxy with the node cast to that class, always passing
    /// true as the second argument. Example: type 0 becomes 1 and gives ArcProxy; type 27 becomes
    /// 28 and gives the plain GeometryObjectProxy.
    /// </summary>
    internal static unsafe GeometryObjectProxy CreateGeometryProxy(GNode* pNode, GNodeType type)
    {
        switch ((uint)(type + 1))
        {
            case 0u:
                break;
            case 1u:
                return new ArcProxy((GArc*)pNode, true);
            case 10u:
                return new CurveProxy((GCurve*)pNode, true);
            case 15u:
                return new EllipseProxy((GEllipse*)pNode, true);
            case 22u:
                return new HermiteSplineProxy((GHermiteSpline*)pNode, true);
            case 25u:
                return new LineProxy((GLine*)pNode, true);
            case 28u:
                return new GeometryObjectProxy(pNode, true);
            case 29u:
                return new NurbSplineProxy((GNurbSpline*)pNode, true);
            case 30u:
                return new PointProxy((GPoint*)pNode, true);
            case 31u:
                return new ProfileProxy((GPolyCurve*)pNode, true);
            case 32u:
                return new PolyLineProxy((GPolyLine*)pNode, true);
            case 33u:
                return new MeshProxy((GPolyMesh*)pNode, true);
            case 45u:
                return new CylindricalHelixProxy((GCylindricalHelix*)pNode, true);
            default:
                // Any unlisted type recurses with the type from getParentGNodeType. pNode is
                // passed on unchanged; only the type used for the choice moves up.
                return CreateGeometryProxy(pNode, getParentGNodeType(type));
        }
        return null;
    }

    /// <summary>
    /// Returns its argument unchanged.
    /// </summary>
    internal static unsafe APICoVisitorBase* Identity(APICoVisitorBase* h)
    {
        return h;
    }

    /// <summary>
    /// Frees the GCHandle in the options box by viewing the box as the raw slot type that
    /// FreeOptionsHandleRaw works on. The box must hold a live handle, because a zero slot cannot
    /// be converted to a GCHandle.
    /// </summary>
    internal static unsafe void FreeOptionsHandle(APIUnmanagedBoxes.UnmanagedOptionsBox* h)
    {
        Module1.FreeOptionsHandleRaw((agv*)h);
    }

    /// <summary>
    /// Puts a fresh handle with a null target into the box, so later assignments can set its Target
    /// without allocating.
    /// </summary>
    internal static unsafe APIUnmanagedBoxes.UnmanagedGeometryElementBox* InitGeometryHandle(APIUnmanagedBoxes.UnmanagedGeometryElementBox* h)
    {
        Module1.InitNullGeometryElementHandle((agu*)h);
        return h;
    }

    /// <summary>
    /// Frees the box's handle and zeroes its slot through FreeGeometryElementHandle.
    /// </summary>
    internal static unsafe void FreeGeometryHandle(APIUnmanagedBoxes.UnmanagedGeometryElementBox* h)
    {
        Module1.FreeGeometryElementHandle((agu*)h);
    }

    /// <summary>
    /// Bit 0 of flags decides whether the 80-byte block is also freed; the teardown by DestructVisitor always
    /// runs first.
    /// </summary>
    internal static unsafe void* DestroyVisitor(APIGVisitor* h, uint flags)
    {
        Module1.DestructVisitor(h);
        if ((flags & 1u) != 0u)
        {
            Module1.delete(h, 80uL);
        }
        return h;
    }

    /// <summary>
    /// The target object is read from source's handle and stored into h's existing handle, so h
    /// must already hold a live handle, such as one from InitGeometryHandle. Both boxes keep
    /// handles of their own, so freeing one leaves the other usable.
    /// </summary>
    internal static unsafe APIUnmanagedBoxes.UnmanagedGeometryElementBox* SetGeometryHandleTarget(APIUnmanagedBoxes.UnmanagedGeometryElementBox* h, APIUnmanagedBoxes.UnmanagedGeometryElementBox* source)
    {
        GeometryElementProxy target = Module1.GetGeometryElementProxyFromHandle((agu*)source);
        IntPtr ptr = new(*(long*)h);
        GCHandle gcHandle = (GCHandle)ptr;
        gcHandle.Target = target;
        return h;
    }

    /// <summary>
    /// Takes ownership of the GRep address in holder. The address is read, then holder is zeroed so
    /// it no longer refers to the node, and then the address is wrapped in a new proxy built with
    /// true. The proxy is recorded on the visitor before it is returned.
    /// </summary>
    internal static unsafe GeometryElementProxy TakeGeometryElementProxy(CoVisitorProxy* h, wd* holder)
    {
        long pgnode = *(long*)holder;
        *(long*)holder = 0L;
        GeometryElementProxy result = new GeometryElementProxy((GRep*)pgnode, true);
        Module1.SetVisitorGeometryElement(h, result);
        return result;
    }

    /// <summary>
    /// Builds the proxy through CoVisitorUtil.dynamicConstruct with false, where
    /// TakeGeometryElementProxy uses true, and leaves rep's owner untouched. The cast throws
    /// InvalidCastException if a different proxy type comes back.
    /// </summary>
    internal static unsafe GeometryElementProxy AttachGeometryElementProxy(CoVisitorProxy* h, GRep* rep)
    {
        GeometryElementProxy result = (GeometryElementProxy)CoVisitorUtil.dynamicConstruct((GNode*)rep, false);
        Module1.SetVisitorGeometryElement(h, result);
        return result;
    }

    /// <summary>
    /// Same retargeting as SetGeometryHandleTarget, but on raw slots: h keeps its own handle and
    /// only that handle's Target changes to r's object.
    /// </summary>
    internal static unsafe agu* AssignGeometryElementHandle(agu* h, agu* r)
    {
        GeometryElementProxy target = Module1.GetGeometryElementProxyFromHandle(r);
        IntPtr ptr = new(*(long*)h);
        GCHandle gcHandle = (GCHandle)ptr;
        gcHandle.Target = target;
        return h;
    }

    /// <summary>
    /// Frees the handle and then zeroes the slot, so later reads see 0 rather than the freed handle
    /// value.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeGeometryElementHandle(agu* h)
    {
        IntPtr ptr = new(*(long*)h);
        GCHandle gcHandle = (GCHandle)ptr;
        gcHandle.Free();
        *(long*)h = 0L;
    }

    /// <summary>
    /// Allocates a Normal handle whose target is null. A Normal handle keeps any later target
    /// reachable until Free is called, so each init must be paired with one free.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe agu* InitNullGeometryElementHandle(agu* h)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null, GCHandleType.Normal);
        *(long*)h = ptr;
        return h;
    }

    internal static unsafe GeometryElementProxy GetGeometryElementProxy(APIUnmanagedBoxes.UnmanagedGeometryElementBox* h)
    {
        return Module1.GetGeometryElementProxyFromHandle((agu*)h);
    }

    /// <summary>
    /// Allocates a new Normal handle for pObject and overwrites the slot. A handle already stored
    /// there is not freed, so this fits a box that holds none.
    /// </summary>
    internal static unsafe APIUnmanagedBoxes.UnmanagedGeometryElementBox* InitGeometryElementHandle(APIUnmanagedBoxes.UnmanagedGeometryElementBox* h, GeometryElementProxy pObject)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(pObject, GCHandleType.Normal);
        *(long*)h = ptr;
        return h;
    }

    /// <summary>
    /// Same free-then-zero sequence as FreeGeometryElementHandle, applied to an options slot.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static unsafe void FreeOptionsHandleRaw(agv* h)
    {
        IntPtr ptr = new(*(long*)h);
        GCHandle gcHandle = (GCHandle)ptr;
        gcHandle.Free();
        *(long*)h = 0L;
    }

    internal static unsafe OptionsProxy GetOptionsProxy(APIUnmanagedBoxes.UnmanagedOptionsBox* h)
    {
        return Module1.GetOptionsProxyFromHandle((agv*)h);
    }

    /// <summary>
    /// Options counterpart of InitGeometryElementHandle. A Normal GCHandle does not pin pObject; it
    /// only keeps it reachable while the box holds the handle.
    /// </summary>
    internal static unsafe APIUnmanagedBoxes.UnmanagedOptionsBox* InitOptionsHandle(APIUnmanagedBoxes.UnmanagedOptionsBox* h, OptionsProxy pObject)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(pObject, GCHandleType.Normal);
        *(long*)h = ptr;
        return h;
    }

    /// <summary>
    /// Moves the GRep address out: reads it, zeroes h and returns it, so h no longer refers to the
    /// node and the caller takes it over. TakeGeometryElementProxy does the same read-and-clear
    /// inline.
    /// </summary>
    internal static unsafe GRep* TakeGRep(wd* h)
    {
        long gr = *(long*)h;
        *(long*)h = 0L;
        return (GRep*)gr;
    }

    /// <summary>
    /// Reinterprets the address stored in the slot as a Pick pointer.
    /// </summary>
    internal static unsafe Pick* GetPick(el* h)
    {
        return (Pick*)*(long*)h;
    }

    /// <summary>
    /// Casts the handle's Target to GeometryElementProxy. A null target, as left by
    /// InitNullGeometryElementHandle, comes back as null; a target of another type throws
    /// InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe GeometryElementProxy GetGeometryElementProxyFromHandle(agu* h)
    {
        IntPtr ptr = new(*(long*)h);
        GCHandle gcHandle = (GCHandle)ptr;
        return (GeometryElementProxy)gcHandle.Target;
    }

    /// <summary>
    /// Same as InitGeometryElementHandle, but on the raw slot type.
    /// </summary>
    internal static unsafe agu* InitGeometryElementHandleWithTarget(agu* h, GeometryElementProxy t)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(t, GCHandleType.Normal);
        *(long*)h = ptr;
        return h;
    }

    /// <summary>
    /// Options counterpart of GetGeometryElementProxyFromHandle, with the same null and cast
    /// behaviour.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe OptionsProxy GetOptionsProxyFromHandle(agv* h)
    {
        IntPtr ptr = new(*(long*)h);
        GCHandle gcHandle = (GCHandle)ptr;
        return (OptionsProxy)gcHandle.Target;
    }

    /// <summary>
    /// Allocates a new Normal handle to t and overwrites the slot. The geometry and intersection
    /// setters instead retarget the handle already there.
    /// </summary>
    internal static unsafe agv* SetOptionsHandleTarget(agv* h, OptionsProxy t)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(t, GCHandleType.Normal);
        *(long*)h = ptr;
        return h;
    }

    internal static unsafe void delete(void* _Block, void* _Where, l.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, l.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Zeroes the vector's first 8-byte field, which GetIntersectionPointer and OffsetPointer8 read
    /// as the base address.
    /// </summary>
    internal static unsafe IntersectionResultHandleVector* ClearIterator(IntersectionResultHandleVector* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal static unsafe void FreeIntersectionHandle(APIUnmanagedBoxes.UnmanagedIntersectionResultBox* h)
    {
        Module1.FreeIntersectionResultHandle((NativeIntersectionResult*)h);
    }

    /// <summary>
    /// Intersection version of SetGeometryHandleTarget: h's existing handle is retargeted to the
    /// object behind source's handle.
    /// </summary>
    internal static unsafe APIUnmanagedBoxes.UnmanagedIntersectionResultBox* SetIntersectionHandleTarget(APIUnmanagedBoxes.UnmanagedIntersectionResultBox* h, APIUnmanagedBoxes.UnmanagedIntersectionResultBox* source)
    {
        IntersectionResultProxy target = Module1.ReadIntersectionResultHandle((NativeIntersectionResult*)source);
        IntPtr ptr = new(*(long*)h);
        GCHandle gcHandle = (GCHandle)ptr;
        gcHandle.Target = target;
        return h;
    }

    /// <summary>
    /// Equal when both iterators hold the same address; NotEqualIterators is the negation.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualIterators(std.NativeReverseIterator* _Left, std.NativeReverseIterator* _Right)
    {
        return (*(IntPtr*)_Left != *(IntPtr*)_Right ? 0 : 1) != 0;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualIterators(std.NativeReverseIterator* _Left, std.NativeReverseIterator* _Right)
    {
        return *(IntPtr*)_Left != *(IntPtr*)_Right;
    }

    /// <summary>
    /// Returns the intersection proxy typed as object; a null target gives null.
    /// </summary>
    internal static unsafe object GetIntersectionResultObject(APIUnmanagedBoxes.UnmanagedIntersectionResultBox* source)
    {
        return Module1.ReadIntersectionResultHandle((NativeIntersectionResult*)source);
    }

    /// <summary>
    /// Raw-slot form of SetIntersectionHandleTarget: only the Target of h's handle changes.
    /// </summary>
    internal static unsafe NativeIntersectionResult* AssignIntersectionResultHandle(NativeIntersectionResult* h, NativeIntersectionResult* r)
    {
        IntersectionResultProxy target = Module1.ReadIntersectionResultHandle(r);
        IntPtr ptr = new(*(long*)h);
        GCHandle gcHandle = (GCHandle)ptr;
        gcHandle.Target = target;
        return h;
    }

    /// <summary>
    /// Frees and then zeroes, in the same order as the other free helpers.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static unsafe void FreeIntersectionResultHandle(NativeIntersectionResult* h)
    {
        IntPtr ptr = new(*(long*)h);
        GCHandle gcHandle = (GCHandle)ptr;
        gcHandle.Free();
        *(long*)h = 0L;
    }

    /// <summary>
    /// Copies the 8-byte address from source into h.
    /// </summary>
    internal static unsafe std.NativeReverseIterator* AssignIterator(std.NativeReverseIterator* h, std.NativeReverseIterator* source)
    {
        *(long*)h = *(long*)source;
        return h;
    }

    /// <summary>
    /// Yields the element just before the stored address without moving the iterator, as a reverse
    /// iterator reads the slot below its position. An address of 2000 gives 1992, one 8-byte handle
    /// slot back.
    /// </summary>
    internal static unsafe APIUnmanagedBoxes.UnmanagedIntersectionResultBox* DecrementPointer8(std.NativeReverseIterator* h)
    {
        return (APIUnmanagedBoxes.UnmanagedIntersectionResultBox*)(*(long*)h - 8L);
    }

    /// <summary>
    /// Compares the stored addresses, whatever the method name says about sizes.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool NotEqualSizes(std70.NativeForwardIterator* h, std70.NativeForwardIterator* _Right)
    {
        return *(IntPtr*)h != *(IntPtr*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool EqualSizes(std70.NativeForwardIterator* h, std70.NativeForwardIterator* _Right)
    {
        return (*(IntPtr*)h != *(IntPtr*)_Right ? 0 : 1) != 0;
    }

    /// <summary>
    /// Reads the stored address as an intersection box pointer.
    /// </summary>
    internal static unsafe APIUnmanagedBoxes.UnmanagedIntersectionResultBox* GetPointerValue(std70.NativeForwardIterator* h)
    {
        return (APIUnmanagedBoxes.UnmanagedIntersectionResultBox*)*(IntPtr*)h;
    }

    /// <summary>
    /// Indexes 8-byte slots from the vector's base address. n is widened to long before the
    /// multiply, so n 3 with base 1000 gives 1024, and a negative n gives slots below the base.
    /// </summary>
    internal static unsafe APIUnmanagedBoxes.UnmanagedIntersectionResultBox* OffsetPointer8(IntersectionResultHandleVector* h, int n)
    {
        return (APIUnmanagedBoxes.UnmanagedIntersectionResultBox*)(n * 8L + *(long*)h);
    }

    internal static unsafe std.NativeReverseIterator* AssignIteratorFromPointer(IntersectionResultHandleVector* h, std.NativeReverseIterator* n)
    {
        *(long*)n = *(long*)h;
        return n;
    }

    /// <summary>
    /// Like AssignIteratorFromPointer, but the base goes through Unfancy before it is stored.
    /// </summary>
    internal static unsafe std.NativeReverseIterator* AssignIteratorFromLookup(IntersectionResultHandleVector* h, std.NativeReverseIterator* n)
    {
        *(long*)n = Module1.Unfancy(*(IntPtr*)h);
        return n;
    }

    /// <summary>
    /// Forward-iterator counterpart of AssignIteratorFromLookup.
    /// </summary>
    internal static unsafe std70.NativeForwardIterator* AssignSizeFromLookup(IntersectionResultHandleVector* h, std70.NativeForwardIterator* n)
    {
        *(long*)n = Module1.Unfancy(*(IntPtr*)h);
        return n;
    }

    internal static unsafe std70.NativeForwardIterator* AssignSizeFromPointer(IntersectionResultHandleVector* h, std70.NativeForwardIterator* n)
    {
        *(long*)n = *(long*)h;
        return n;
    }

    [SpecialName]
    internal static unsafe std.NativeReverseIterator* AssignIteratorCopy(std.NativeReverseIterator* h, std.NativeReverseIterator* source)
    {
        *(long*)h = *(long*)source;
        return h;
    }

    /// <summary>
    /// Reads the intersection proxy from the slot's handle; a null target yields null.
    /// </summary>
    [SecuritySafeCritical]
    internal static unsafe IntersectionResultProxy ReadIntersectionResultHandle(NativeIntersectionResult* h)
    {
        IntPtr ptr = new(*(long*)h);
        GCHandle gcHandle = (GCHandle)ptr;
        return (IntersectionResultProxy)gcHandle.Target;
    }

    /// <summary>
    /// Reinterprets the same 8-byte slot as a forward iterator without copying, so writes through
    /// either pointer affect both.
    /// </summary>
    internal static unsafe std70.NativeForwardIterator* CastToSize(std.NativeReverseIterator* h)
    {
        return (std70.NativeForwardIterator*)h;
    }

    internal static unsafe std.NativeReverseIterator* AssignIteratorFromSize(std.NativeReverseIterator* h, std70.NativeForwardIterator* _Right)
    {
        *(long*)h = *(long*)_Right;
        return h;
    }

    /// <summary>
    /// Steps the stored address back one 8-byte slot in place: 1016 becomes 1008. Unlike
    /// DecrementPointer8, this changes the iterator.
    /// </summary>
    internal static unsafe std70.NativeForwardIterator* Decrement8(std70.NativeForwardIterator* h)
    {
        *(long*)h += -8L;
        return h;
    }

    [SpecialName]
    internal static unsafe std70.NativeForwardIterator* AssignSizeCopy(std70.NativeForwardIterator* h, std70.NativeForwardIterator* _Iter)
    {
        *(long*)h = *(long*)_Iter;
        return h;
    }

    /// <summary>
    /// Stores _Ptr as the iterator's address.
    /// </summary>
    internal static unsafe std70.NativeForwardIterator* AssignSizeFromIntersectionPointer(std70.NativeForwardIterator* h, APIUnmanagedBoxes.UnmanagedIntersectionResultBox* _Ptr)
    {
        *(long*)h = (long)_Ptr;
        return h;
    }

    /// <summary>
    /// 8-byte version of CopyRange24: count 5 moves 40 bytes with memmove, and trivial is ignored.
    /// </summary>
    internal static unsafe void CopyRange8(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool trivial)
    {
        Module1.memmove(toObj, fromObj, count * 8uL);
    }

    internal static unsafe APIUnmanagedBoxes.UnmanagedIntersectionResultBox* GetIntersectionPointer(IntersectionResultHandleVector* h)
    {
        return (APIUnmanagedBoxes.UnmanagedIntersectionResultBox*)*(IntPtr*)h;
    }

    internal static unsafe IntersectionResultProxy GetIntersectionResult(APIUnmanagedBoxes.UnmanagedIntersectionResultBox* h)
    {
        return Module1.ReadIntersectionResultHandle((NativeIntersectionResult*)h);
    }

    /// <summary>
    /// Allocates a Normal handle to pObject and overwrites whatever the box held.
    /// </summary>
    internal static unsafe APIUnmanagedBoxes.UnmanagedIntersectionResultBox* InitIntersectionHandle(APIUnmanagedBoxes.UnmanagedIntersectionResultBox* h, IntersectionResultProxy pObject)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(pObject, GCHandleType.Normal);
        *(long*)h = ptr;
        return h;
    }

    /// <summary>
    /// Frees the handle first, then releases the 8-byte box itself when bit 0 of flags is set.
    /// Example: flags 1 frees both, flags 0 only the handle. After a release the returned h is just
    /// an address and must not be read.
    /// </summary>
    internal static unsafe void* DestroyIntersectionHandle(APIUnmanagedBoxes.UnmanagedIntersectionResultBox* h, uint flags)
    {
        Module1.FreeIntersectionResultHandle((NativeIntersectionResult*)h);
        if ((flags & 1u) != 0u)
        {
            Module1.delete(h, 8uL);
        }
        return h;
    }

    /// <summary>
    /// Gives h a new handle of its own to the same object through CopyIntersectionResultHandle,
    /// rather than retargeting as SetIntersectionHandleTarget does.
    /// </summary>
    internal static unsafe APIUnmanagedBoxes.UnmanagedIntersectionResultBox* AssignIntersectionHandle(APIUnmanagedBoxes.UnmanagedIntersectionResultBox* h, APIUnmanagedBoxes.UnmanagedIntersectionResultBox* source)
    {
        Module1.CopyIntersectionResultHandle((NativeIntersectionResult*)h, (NativeIntersectionResult*)source);
        return h;
    }

    internal static unsafe APIUnmanagedBoxes.UnmanagedIntersectionResultBox* InitNullIntersectionHandle(APIUnmanagedBoxes.UnmanagedIntersectionResultBox* h)
    {
        Module1.InitNullIntersectionResultHandle((NativeIntersectionResult*)h);
        return h;
    }

    internal static unsafe std70.NativeForwardIterator* Identity(std70.NativeForwardIterator* _Arg)
    {
        return _Arg;
    }

    internal static unsafe APIUnmanagedBoxes.UnmanagedIntersectionResultBox* Identity(APIUnmanagedBoxes.UnmanagedIntersectionResultBox* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Allocates a second, independent Normal handle to r's target and writes it into h. Any value
    /// h held is overwritten without being freed, and h and r must each be freed later.
    /// </summary>
    [SpecialName]
    internal static unsafe NativeIntersectionResult* CopyIntersectionResultHandle(NativeIntersectionResult* h, NativeIntersectionResult* r)
    {
        IntPtr ptr = new(*(long*)r);
        GCHandle gcHandle = (GCHandle)ptr;
        IntPtr ptr2;
        ptr2 = (IntPtr)GCHandle.Alloc(gcHandle.Target, GCHandleType.Normal);
        *(long*)h = ptr2;
        return h;
    }

    internal static unsafe NativeIntersectionResult* InitIntersectionResultHandle(NativeIntersectionResult* h, IntersectionResultProxy t)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(t, GCHandleType.Normal);
        *(long*)h = ptr;
        return h;
    }

    /// <summary>
    /// Null-target counterpart of InitIntersectionResultHandle, ready for later retargeting.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static unsafe NativeIntersectionResult* InitNullIntersectionResultHandle(NativeIntersectionResult* h)
    {
        IntPtr ptr = (IntPtr)GCHandle.Alloc(null, GCHandleType.Normal);
        *(long*)h = ptr;
        return h;
    }

    internal static unsafe APIUnmanagedBoxes.UnmanagedIntersectionResultBox* GetIntersectionPointerFromSize(std70.NativeForwardIterator* h)
    {
        return (APIUnmanagedBoxes.UnmanagedIntersectionResultBox*)*(IntPtr*)h;
    }

    internal static unsafe IntersectionResultProxy GetIntersectionResultFromHandle(APIUnmanagedBoxes.UnmanagedIntersectionResultBox* h)
    {
        return Module1.ReadIntersectionResultHandle((NativeIntersectionResult*)h);
    }

    internal static unsafe void delete(void* _Block, void* _Where, z.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, z.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* _Block, void* _Where, f.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, f.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Forwards the format string and its three int arguments to FormatAString unchanged.
    /// </summary>
    internal static unsafe void FormatString(AString* h, char* fmt, int n, int o, int p)
    {
        Module1.FormatAString(h, fmt, n, o, p);
    }

    /// <summary>
    /// Builds a new ElementIdProxy from a copy of the native value and replaces whatever managedObj
    /// referred to. ConvertElementIdAlt and ConvertElementIdTagged do the same; the tag only
    /// selects the overload.
    /// </summary>
    internal static unsafe void ConvertElementId(ElementId* nativeObj, ref ElementIdProxy managedObj)
    {
        managedObj = new ElementIdProxy(*nativeObj);
    }

    internal static unsafe void ConvertElementIdAlt(ElementId* nativeObj, ref ElementIdProxy managedObj)
    {
        managedObj = new ElementIdProxy(*nativeObj);
    }

    /// <summary>
    /// True when the slot holds any nonzero value. GetSubPick reads that same value as a SubPick
    /// address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool HasValue(HashWord* h)
    {
        int n;
        if (0L == *(long*)h)
        {
            n = 0;
        }
        else
        {
            n = 1;
        }
        return (byte)n != 0;
    }

    internal static unsafe SubPick* GetSubPick(HashWord* h)
    {
        return (SubPick*)*(IntPtr*)h;
    }

    internal static unsafe void ConvertElementIdTagged(ElementId* nativeObj, ref ElementIdProxy managedObj, _api_proxytype_tag_elementid tag)
    {
        managedObj = new ElementIdProxy(*nativeObj);
    }

    internal static unsafe void delete(void* _Block, void* _Where, u.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, u.__clr_placement_new_t tag)
    {
        return _Where;
    }

    internal static unsafe void delete(void* _Block, void* _Where, c.__clr_placement_new_t tag)
    {
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, c.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Zeroes the string slot before AssignString fills it from the managed text.
    /// </summary>
    internal static unsafe AString* InitStringFromText(AString* h, string pString)
    {
        *(long*)h = 0L;
        Module1.AssignString((ATL.CStringT*)h, pString);
        return h;
    }

    /// <summary>
    /// Returns whatever AfxGetStringManager returns.
    /// </summary>
    internal static unsafe ATL.IAtlStringMgr* GetStringManager()
    {
        return AfxGetStringManager();
    }

    /// <summary>
    /// FreeMemory and AllocateMemory pair Module1.delete with Module1.@new, so memory from one goes
    /// back through the other.
    /// </summary>
    internal static unsafe void FreeMemory(void* p)
    {
        Module1.delete(p);
    }

    internal static unsafe void* AllocateMemory(ulong nSize)
    {
        return Module1.@new(nSize);
    }

    internal static unsafe void* PlacementNew(ulong _Size, void* _Where, au.__clr_placement_new_t tag)
    {
        return _Where;
    }

    /// <summary>
    /// Maps a Win32 error code to an HRESULT. Values that are zero or negative as int pass through
    /// unchanged; others keep their low 16 bits and get 0x80070000 ORed in. Example: 5 becomes
    /// 0x80070005, and 0 stays 0.
    /// </summary>
    internal static int HRESULT_FROM_WIN32(uint x)
    {
        uint num;
        if (unchecked((int)x) <= 0)
        {
            num = x;
        }
        else
        {
            num = (x & 65535u) | 2147942400u;
        }
        return unchecked((int)num);
    }

    /// <summary>
    /// Only the single code tested here is sent to AfxThrowMemoryException; every other code goes
    /// to AfxThrowOleException with hr unchanged.
    /// </summary>
    internal static void ThrowIfOutOfMemory(int hr)
    {
        if (hr == -2147024882)
        {
            AfxThrowMemoryException();
        }
        AfxThrowOleException(hr);
    }

    /// <summary>
    /// Does nothing with the critical section.
    /// </summary>
    internal static unsafe void NoOpLockInit(ATL.CComCriticalSection* h)
    {
    }

    /// <summary>
    /// A zero result from InitializeCriticalSectionEx means failure; the last error is then mapped to an HRESULT the same
    /// way as in HRESULT_FROM_WIN32. Success returns 0.
    /// </summary>
    internal static unsafe int InitializeCriticalSectionHandle(ATL.CComCriticalSection* h)
    {
        uint num;
        int result;
        result = 0;
        if (InitializeCriticalSectionEx((_RTL_CRITICAL_SECTION*)h, 0u, 0u) == 0)
        {
            // Example: a last error of 8 becomes 0x80070008.
            num = GetLastError();

            uint num2;
            if (unchecked((int)num) <= 0)
            {
                num2 = num;
            }
            else
            {
                num2 = (num & 65535u) | 2147942400u;
            }
            result = unchecked((int)num2);
        }
        return result;
    }

    /// <summary>
    /// Always reports 0, since DeleteCriticalSection returns nothing to check.
    /// </summary>
    internal static unsafe int DeleteCriticalSectionHandle(ATL.CComCriticalSection* h)
    {
        DeleteCriticalSection((_RTL_CRITICAL_SECTION*)h);
        return 0;
    }

    /// <summary>
    /// A null BSTR gives null without allocating anything. Otherwise the byte length is read first,
    /// and SysAllocStringByteLen copies exactly that many bytes into a new BSTR, which the caller
    /// owns and releases with SysFreeString.
    /// </summary>
    internal static unsafe char* CopyBstr(ATL.CComBSTR* h)
    {
        ulong num = (ulong)*(long*)h;
        if (num == 0uL)
        {
            return null;
        }
        uint num2 = Module1.SysStringByteLen(num);
        return Module1.SysAllocStringByteLen(*(IntPtr*)h, num2);
    }

    /// <summary>
    /// Only a null pointer counts as empty; a non-null BSTR of zero length returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsBstrEmpty(ATL.CComBSTR* h)
    {
        return (*(long*)h != 0L ? 0 : 1) != 0;
    }

    /// <summary>
    /// Returns VariantCopy's HRESULT unchanged, with the CComVariant viewed as the plain VARIANT it
    /// wraps.
    /// </summary>
    internal static unsafe int CopyVariant(ATL.CComVariant* h, tagVARIANT* pSrc)
    {
        return VariantCopy((tagVARIANT*)h, pSrc);
    }

    /// <summary>
    /// Stores pMgr's address in the first 8 bytes of the nil-data block.
    /// </summary>
    internal static unsafe void SetStringManager(ATL.CNilStringData* h, ATL.IAtlStringMgr* pMgr)
    {
        *(long*)h = (long)pMgr;
    }

    /// <summary>
    /// Copies the 8-byte span value from span into h.
    /// </summary>
    [SpecialName]
    internal static unsafe ATL.CFileTimeSpan* AssignTimeSpan(ATL.CFileTimeSpan* h, ATL.CFileTimeSpan* span)
    {
        *(long*)h = *(long*)span;
        return h;
    }

    /// <summary>
    /// Does nothing and reports 0.
    /// </summary>
    internal static int _AfxInitManaged()
    {
        return 0;
    }

    /// <summary>
    /// Copy assignment that leaves h as it was; dcSrc is not read.
    /// </summary>
    [SpecialName]
    internal static unsafe CDumpContext* CopyDumpContext(CDumpContext* h, CDumpContext* dcSrc)
    {
        return h;
    }

    /// <summary>
    /// Transfers the handle: source is read, then zeroed, then written into h. Because the read
    /// comes first, moving a handle onto itself still leaves it in place rather than zero. h's
    /// previous handle is overwritten, not closed.
    /// </summary>
    [SpecialName]
    internal static unsafe ATL.CHandle* MoveHandle(ATL.CHandle* h, ATL.CHandle* source)
    {
        void* handle = (void*)*(long*)source;
        *(long*)source = 0L;
        *(long*)h = (long)handle;
        return h;
    }

    /// <summary>
    /// Overwrites the stored handle without closing the old one.
    /// </summary>
    internal static unsafe void SetHandle(ATL.CHandle* h, void* handle)
    {
        *(long*)h = (long)handle;
    }

    /// <summary>
    /// Hands back the stored handle and clears the slot, so the CHandle no longer refers to it and
    /// the caller takes it over.
    /// </summary>
    internal static unsafe void* DetachHandle(ATL.CHandle* h)
    {
        long handle = *(long*)h;
        *(long*)h = 0L;
        return (void*)handle;
    }

    internal static unsafe ATL.CAtlReleaseManagedClassFactories* Identity(ATL.CAtlReleaseManagedClassFactories* h)
    {
        return h;
    }

    /// <summary>
    /// Registers DestructClassFactoryReleaser with _atexit_m so that it runs at module exit.
    /// </summary>
    internal static unsafe void RegisterAtExitCleanup()
    {
        _atexit_m(&DestructClassFactoryReleaser);
    }

    /// <summary>
    /// Pointer reinterpretation with no adjustment or check.
    /// </summary>
    internal static unsafe ATL.IAtlStringMgr* AsStringManager(ATL.CAtlStringMgr* h)
    {
        return (ATL.IAtlStringMgr*)h;
    }

    /// <summary>
    /// Runs InitializeStringManager and returns h; InitStringManagerStaticsNoArgs runs the same
    /// step without an object.
    /// </summary>
    internal static unsafe ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* InitStringManagerStatics(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* h)
    {
        Module1.InitializeStringManager();
        return h;
    }

    internal static unsafe void* GetInitializerPointer(ATL.ATLImplementationDetails.CAtlStringMgrStaticInitializer* h)
    {
        return h;
    }

    internal static unsafe void InitStringManagerStaticsNoArgs()
    {
        Module1.InitializeStringManager();
    }

    /// <summary>
    /// Forwards to __ExceptionPtrDestroy.
    /// </summary>
    internal static unsafe void DestroyExceptionPtr(std.exception_ptr* h)
    {
        Module1.__ExceptionPtrDestroy(h);
    }

    internal static unsafe void* AllocateBytes(ulong _Bytes)
    {
        return Module1.@new(_Bytes);
    }

    /// <summary>
    /// Empty move and swap hooks; nothing is transferred.
    /// </summary>
    internal static unsafe void NoOpContainerMove(std._Container_base0* h, std._Container_base0* other)
    {
    }

    internal static unsafe void NoOpContainerSwap(std._Container_base0* h, std._Fake_allocator* allocator)
    {
    }

    /// <summary>
    /// Copies only the first 8 bytes of _Right into h.
    /// </summary>
    internal static unsafe std._Iterator_base12* AssignIteratorBase(std._Iterator_base12* h, std._Iterator_base12* _Right)
    {
        *(long*)h = *(long*)_Right;
        return h;
    }

    /// <summary>
    /// other is ignored: the destination count is set to 0 rather than copied, so a copied object
    /// starts with no counted references. The private and thread-safe variants below follow the
    /// same rule.
    /// </summary>
    [SpecialName]
    internal static unsafe ReferenceCount* ResetReferenceCount(ReferenceCount* h, ReferenceCount* other)
    {
        *(int*)h = 0;
        return h;
    }

    [SpecialName]
    internal static unsafe PrivateReferenceCount* ResetPrivateReferenceCount(PrivateReferenceCount* h, PrivateReferenceCount* other)
    {
        *(int*)h = 0;
        return h;
    }

    /// <summary>
    /// Starts the count at 0.
    /// </summary>
    internal static unsafe ReferenceCount* InitReferenceCount(ReferenceCount* h)
    {
        *(int*)h = 0;
        return h;
    }

    [SpecialName]
    internal static unsafe ThreadSafeReferenceCount* ResetThreadSafeReferenceCount(ThreadSafeReferenceCount* h, ThreadSafeReferenceCount* other)
    {
        *(int*)h = 0;
        return h;
    }

    /// <summary>
    /// Starts the holder with a zero address.
    /// </summary>
    internal static unsafe ReferenceableClass.ProxyHolder* InitProxyHolder(ReferenceableClass.ProxyHolder* h)
    {
        *(long*)h = 0L;
        return h;
    }

    /// <summary>
    /// The tag is not read; only ptr's address is stored.
    /// </summary>
    internal static unsafe void SetProxyTarget(ProxyObject* h, cl tag, ReferenceableClass* ptr)
    {
        *(long*)h = (long)ptr;
    }

    internal static unsafe void NoOpFieldLocation(FieldLocation* h)
    {
    }

    /// <summary>
    /// Returns true regardless of h; IsFieldLocationFalse always returns false.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFieldLocationTrue(FieldLocation* h)
    {
        return true;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static unsafe bool IsFieldLocationFalse(FieldLocation* h)
    {
        return false;
    }

    /// <summary>
    /// Each error-code getter returns a fixed Err value for its exception type without reading h.
    /// </summary>
    internal static unsafe Err GetNativeErrorCode(RevitServerNativeException* h)
    {
        return Err.GenericError;
    }

    /// <summary>
    /// Hands h, viewed as an ApplicationException, to DestroyApplicationException. The
    /// communication and internal variants below do the same.
    /// </summary>
    internal static unsafe void ThrowNativeException(RevitServerNativeException* h)
    {
        Module1.DestroyApplicationException((ApplicationException*)h);
    }

    internal static unsafe Err GetCommunicationErrorCode(RevitServerCommunicationNativeException* h)
    {
        return Err.CommunicationError;
    }

    internal static unsafe void ThrowCommunicationException(RevitServerCommunicationNativeException* h)
    {
        Module1.DestroyApplicationException((ApplicationException*)h);
    }

    internal static unsafe void ThrowInternalException(RevitServerInternalNativeException* h)
    {
        Module1.DestroyApplicationException((ApplicationException*)h);
    }

    internal static unsafe Err GetLowDiskSpaceErrorCode(RevitServerLowDiskSpaceNativeException* h)
    {
        return Err.LowDiskSpace;
    }
}
