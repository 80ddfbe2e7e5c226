/*
 * Keeps managed Revit proxy objects (curve arrays, curves, edge arrays and edges) reachable from
 * unmanaged memory by storing each one as a GCHandle value in an 8-byte slot. A native vector's
 * first word holds the address of a contiguous run of such slots, and iterators hold a single raw
 * slot address that is compared, copied or stepped in units of 8. A slot's lifetime runs in a
 * fixed order: an Allocate or AllocateNull helper creates the handle, Assign and Copy helpers read
 * or retarget it, and a Free helper releases it and zeroes the slot. Delete helpers free the
 * handle and then, when asked by a flag bit, also release the slot's memory. The four proxy
 * families repeat the same pattern, so a change to one usually needs the same change in the
 * others.
 */
using System;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using Microsoft.VisualBasic.CompilerServices;
using std;
using std70;

internal partial class Module1
{
    /// <summary>
    /// Does nothing, because this delete pairs with the PlacementNew below, whose storage belongs
    /// to the caller. The third parameter only selects this overload.
    /// </summary>
    internal static
    unsafe void delete(void* A_0, void* A_1, bg.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Ignores the size and tag and always returns _Where, so construction happens in memory the
    /// caller already owns. The caller must make sure _Where is large enough.
    /// </summary>
    internal static
    unsafe void* PlacementNew(ulong __unnamed000, void* _Where, bg.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Same no-op placement delete as above; only the third parameter's type differs, and that type
    /// picks the overload.
    /// </summary>
    internal static
    unsafe void delete(void* A_0, void* A_1, m.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Like every PlacementNew here, the result is _Where unchanged.
    /// </summary>
    internal static
    unsafe void* PlacementNew(ulong __unnamed000, void* _Where, m.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Zeroes the vector's first 8-byte word. The accessors below read that word as the address of
    /// element 0, so afterwards the vector's base address is zero. Returns h for chaining.
    /// </summary>
    internal static
    unsafe CurveArrayHandleVector* ClearPointerSlot(CurveArrayHandleVector* h)
    {
        *(long*)h = 0L;
        return h;
    }

    /// <summary>
    /// A box and a HandleSlot share one 8-byte layout holding a GCHandle value, which is what makes
    /// this cast valid. The handle is freed and the slot is left at zero.
    /// </summary>
    internal static
    unsafe void DestroyBoxedHandle(UnmanagedCurveArrayBox* h)
    {
        FreeHandleSlot((HandleSlot*)h);
    }

    /// <summary>
    /// Retargets the handle already stored in h to A_0's proxy instead of allocating a new one. h
    /// must therefore hold a live handle. Afterwards both slots reference the same proxy through
    /// two separate handles.
    /// </summary>
    internal static
    unsafe UnmanagedCurveArrayBox* AssignBoxedHandle(UnmanagedCurveArrayBox* h, UnmanagedCurveArrayBox* A_0)
    {
        Autodesk.Revit.Proxy.DB.CurveArrayProxy curveArrayProxy = GetSlotTarget((HandleSlot*)A_0);
        // Rebuilding the GCHandle from the stored IntPtr gives the same handle table entry, so
        // setting Target on this local struct is visible through h.
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Target = curveArrayProxy;
        return h;
    }

    /// <summary>
    /// Widens src to double and checks it against the Int32 range. Too large calls
    /// limit_cast_warning with true, too small with false, each passing szTarget, file and line,
    /// and then yields 0. For src = 5 the double is 5.0, both checks fail, and 5 is returned as is.
    /// </summary>
    internal static
    unsafe int CastToInt32Checked(int src, sbyte* szTarget, sbyte* file, int line)
    {
        double num = src;
        if (num > int.MaxValue)
        {
            limit_cast_warning(num, true, szTarget, file, line);
            return 0;
        }

        if (num < int.MinValue)
        {
            limit_cast_warning(num, false, szTarget, file, line);
            return 0;
        }

        return src;
    }

    /// <summary>
    /// Equality is decided only by the raw addresses stored in the two iterators, not by what the
    /// slots contain.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool IteratorEquals(HandleIterator* _Left, HandleIterator* _Right)
    {
        return *(long*)_Left == *(long*)_Right;
    }

    /// <summary>
    /// Negation of IteratorEquals, also by raw address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool IteratorNotEquals(HandleIterator* _Left, HandleIterator* _Right)
    {
        return *(long*)_Left != *(long*)_Right;
    }

    /// <summary>
    /// Returns the box's proxy typed as object. A box set up by ResetBoxedHandle gives null.
    /// </summary>
    internal static
    unsafe object GetBoxedTarget(UnmanagedCurveArrayBox* source)
    {
        return GetSlotTarget((HandleSlot*)source);
    }

    /// <summary>
    /// Slot-typed twin of AssignBoxedHandle. h keeps its own handle and only that handle's Target
    /// changes to r's proxy.
    /// </summary>
    internal static
    unsafe HandleSlot* CopyHandleSlot(HandleSlot* h, HandleSlot* r)
    {
        Autodesk.Revit.Proxy.DB.CurveArrayProxy curveArrayProxy = GetSlotTarget(r);
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Target = curveArrayProxy;
        return h;
    }

    /// <summary>
    /// Frees the handle and then zeroes the slot. Converting a zero IntPtr back to a GCHandle
    /// throws InvalidOperationException, so a freed slot must not be read or freed again until a
    /// new handle is allocated into it.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static
    unsafe void FreeHandleSlot(HandleSlot* h)
    {
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Free();
        *(long*)h = 0L;
    }

    /// <summary>
    /// Copies only the 8-byte position. No handle is touched, and both iterators then point at the
    /// same slot.
    /// </summary>
    internal static
    unsafe HandleIterator* AssignIterator(HandleIterator* h, HandleIterator* A_0)
    {
        *(long*)h = *(long*)A_0;
        return h;
    }

    /// <summary>
    /// Yields the slot one element before the stored address without moving the iterator. An
    /// iterator holding 0x2010 gives the box at 0x2008.
    /// </summary>
    internal static
    unsafe UnmanagedCurveArrayBox* GetIteratorNode(HandleIterator* h)
    {
        return (UnmanagedCurveArrayBox*)(*(long*)h - 8L);
    }

    /// <summary>
    /// Const iterators compare by raw address exactly like the non-const ones.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool ConstIteratorNotEquals(ConstHandleIterator* h, ConstHandleIterator* _Right)
    {
        return *(long*)h != *(long*)_Right;
    }

    /// <summary>
    /// Equal only when both const iterators hold the same address.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool ConstIteratorEquals(ConstHandleIterator* h, ConstHandleIterator* _Right)
    {
        return *(long*)h == *(long*)_Right;
    }

    /// <summary>
    /// Unlike GetIteratorNode, returns the stored address itself, with no 8-byte step back.
    /// </summary>
    internal static
    unsafe UnmanagedCurveArrayBox* GetConstIteratorNode(ConstHandleIterator* h)
    {
        return (UnmanagedCurveArrayBox*)(*(long*)h);
    }

    /// <summary>
    /// The element address is base + n * 8, computed in 64 bits because n is widened to long before
    /// the multiply. For base 0x1000 and n = 3 the result is 0x1018. There is no bounds check, and
    /// a negative n gives an address before the base.
    /// </summary>
    internal static
    unsafe UnmanagedCurveArrayBox* GetElementAt(CurveArrayHandleVector* h, int n)
    {
        return (UnmanagedCurveArrayBox*)(n * 8L + *(long*)h);
    }

    /// <summary>
    /// Copies the vector's base address into the iterator unchanged, positioning it at element 0.
    /// </summary>
    internal static
    unsafe HandleIterator* ReadBeginIterator(CurveArrayHandleVector* h, HandleIterator* n)
    {
        *(long*)n = *(long*)h;
        return n;
    }

    /// <summary>
    /// Same as ReadBeginIterator, except the base address passes through Unfancy before it is
    /// stored.
    /// </summary>
    internal static
    unsafe HandleIterator* ReadBeginHandle(CurveArrayHandleVector* h, HandleIterator* n)
    {
        *(long*)n = Unfancy(*(long*)h);
        return n;
    }

    /// <summary>
    /// Const version of ReadBeginHandle; the stored value also goes through Unfancy.
    /// </summary>
    internal static
    unsafe ConstHandleIterator* ReadBeginConstHandle(CurveArrayHandleVector* h, ConstHandleIterator* n)
    {
        *(long*)n = Unfancy(*(long*)h);
        return n;
    }

    /// <summary>
    /// Const version of ReadBeginIterator: a plain copy of the base address.
    /// </summary>
    internal static
    unsafe ConstHandleIterator* ReadBeginConstIterator(CurveArrayHandleVector* h, ConstHandleIterator* n)
    {
        *(long*)n = *(long*)h;
        return n;
    }

    /// <summary>
    /// Same plain address copy as AssignIterator.
    /// </summary>
    [SpecialName]
    internal static
    unsafe HandleIterator* AssignIteratorCopy(HandleIterator* h, HandleIterator* A_0)
    {
        *(long*)h = *(long*)A_0;
        return h;
    }

    /// <summary>
    /// Central reader for curve array slots: it rebuilds the GCHandle from the stored IntPtr and
    /// casts its Target to CurveArrayProxy. A null target gives null, and a target of another type
    /// throws InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static
    unsafe Autodesk.Revit.Proxy.DB.CurveArrayProxy GetSlotTarget(HandleSlot* h)
    {
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Autodesk.Revit.Proxy.DB.CurveArrayProxy)gcHandle.Target;
    }

    /// <summary>
    /// Reinterprets the same memory rather than copying it. Both iterator types are one 8-byte
    /// address, so a later change through either pointer is seen by the other.
    /// </summary>
    internal static
    unsafe ConstHandleIterator* ToConstIterator(HandleIterator* h)
    {
        return (ConstHandleIterator*)h;
    }

    /// <summary>
    /// Copies a const iterator's position into a non-const iterator, so both then address the same
    /// slot.
    /// </summary>
    internal static
    unsafe HandleIterator* AssignFromConstIterator(HandleIterator* h, ConstHandleIterator* _Right)
    {
        *(long*)h = *(long*)_Right;
        return h;
    }

    /// <summary>
    /// Steps one slot back in place by subtracting 8, so 0x1018 becomes 0x1010. Nothing checks
    /// against the start of the vector.
    /// </summary>
    internal static
    unsafe ConstHandleIterator* DecrementConstIterator(ConstHandleIterator* h)
    {
        *(long*)h = *(long*)h - 8L;
        return h;
    }

    /// <summary>
    /// Plain position copy between const iterators.
    /// </summary>
    [SpecialName]
    internal static
    unsafe ConstHandleIterator* AssignConstIterator(ConstHandleIterator* h, ConstHandleIterator* _Iter)
    {
        *(long*)h = *(long*)_Iter;
        return h;
    }

    /// <summary>
    /// Stores the box's own address as the iterator position, so the iterator then points at that
    /// slot.
    /// </summary>
    internal static
    unsafe ConstHandleIterator* AssignConstIteratorFromBoxed(ConstHandleIterator* h, UnmanagedCurveArrayBox* _Ptr)
    {
        *(long*)h = (long)_Ptr;
        return h;
    }

    /// <summary>
    /// Moves count slots of 8 bytes each, for example 32 bytes when count = 4. memmove allows the
    /// source and destination to overlap, so a shift within one vector is correct. The bool
    /// argument is not used.
    /// </summary>
    internal static
    unsafe void MoveMemoryBlock(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool __unnamed003)
    {
        memmove(toObj, fromObj, count * 8UL);
    }

    /// <summary>
    /// Returns the vector's base address, which is element 0.
    /// </summary>
    internal static
    unsafe UnmanagedCurveArrayBox* GetPointerVectorBase(CurveArrayHandleVector* h)
    {
        return (UnmanagedCurveArrayBox*)(*(long*)h);
    }

    /// <summary>
    /// Same lookup as GetSlotTarget, reached from the box type.
    /// </summary>
    internal static
    unsafe Autodesk.Revit.Proxy.DB.CurveArrayProxy GetBoxedTargetObject(UnmanagedCurveArrayBox* h)
    {
        return GetSlotTarget((HandleSlot*)h);
    }

    /// <summary>
    /// Allocates a new Normal GCHandle for pObject and stores it in the box, which keeps pObject
    /// alive until the slot is freed. Any handle already in h is overwritten, not freed, so h
    /// should be empty.
    /// </summary>
    internal static
    unsafe UnmanagedCurveArrayBox* AllocateBoxedTarget(UnmanagedCurveArrayBox* h, Autodesk.Revit.Proxy.DB.CurveArrayProxy pObject)
    {
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(pObject);
        *(long*)h = intPtr;
        return h;
    }

    /// <summary>
    /// The order matters: the handle is freed first, then, only when bit 0 of A_0 is set, the
    /// 8-byte box memory goes to delete. With A_0 = 0 the memory stays with the caller. h is
    /// returned in both cases.
    /// </summary>
    internal static
    unsafe void* DeleteBoxedHandle(UnmanagedCurveArrayBox* h, uint A_0)
    {
        FreeHandleSlot((HandleSlot*)h);
        if ((A_0 & 1) != 0)
            delete(h, 8UL);
        return h;
    }

    /// <summary>
    /// Copy-construction: CopyHandleSlotValue gives h a fresh handle to A_0's proxy, so the two
    /// boxes can later be freed independently.
    /// </summary>
    internal static
    unsafe UnmanagedCurveArrayBox* CopyBoxedHandle(UnmanagedCurveArrayBox* h, UnmanagedCurveArrayBox* A_0)
    {
        CopyHandleSlotValue((HandleSlot*)h, (HandleSlot*)A_0);
        return h;
    }

    /// <summary>
    /// Gives the box a valid handle with a null target, so later reads return null and the usual
    /// Free path still works.
    /// </summary>
    internal static
    unsafe UnmanagedCurveArrayBox* ResetBoxedHandle(UnmanagedCurveArrayBox* h)
    {
        AllocateNullSlot((HandleSlot*)h);
        return h;
    }

    /// <summary>
    /// Returns the argument unchanged.
    /// </summary>
    internal static
    unsafe ConstHandleIterator* ForwardConstIterator(ConstHandleIterator* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Returns the box pointer unchanged.
    /// </summary>
    internal static
    unsafe UnmanagedCurveArrayBox* ForwardBoxedHandle(UnmanagedCurveArrayBox* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Allocates a second handle to r's current target and writes it into h. Any previous value in
    /// h is not freed, so h is expected to hold no live handle yet.
    /// </summary>
    [SpecialName]
    internal static
    unsafe HandleSlot* CopyHandleSlotValue(HandleSlot* h, HandleSlot* r)
    {
        IntPtr pObject = new IntPtr(*(long*)r);
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((System.Runtime.InteropServices.GCHandle)pObject).Target);
        *(long*)h = intPtr;
        return h;
    }

    /// <summary>
    /// Same allocation as AllocateBoxedTarget, on the slot type.
    /// </summary>
    internal static
    unsafe HandleSlot* AllocateSlotFromTarget(HandleSlot* h, Autodesk.Revit.Proxy.DB.CurveArrayProxy t)
    {
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)h = intPtr;
        return h;
    }

    /// <summary>
    /// GCHandle.Alloc(null) is allowed and returns a usable handle, whose target can be set later
    /// by the Assign helpers.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static
    unsafe HandleSlot* AllocateNullSlot(HandleSlot* h)
    {
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)h = intPtr;
        return h;
    }

    /// <summary>
    /// Returns the stored address with no adjustment, as GetConstIteratorNode does.
    /// </summary>
    internal static
    unsafe UnmanagedCurveArrayBox* GetConstIteratorBase(ConstHandleIterator* h)
    {
        return (UnmanagedCurveArrayBox*)(*(long*)h);
    }

    /// <summary>
    /// Another typed route to GetSlotTarget for a box.
    /// </summary>
    internal static
    unsafe Autodesk.Revit.Proxy.DB.CurveArrayProxy GetBoxedTargetAsProxy(UnmanagedCurveArrayBox* h)
    {
        return GetSlotTarget((HandleSlot*)h);
    }

    /// <summary>
    /// Ignores _Size and returns _Where, like PlacementNew.
    /// </summary>
    internal static
    unsafe void* AllocateAt(ulong _Size, void* _Where)
    {
        return _Where;
    }

    /// <summary>
    /// No-op placement delete for this overload's tag type.
    /// </summary>
    internal static
    unsafe void delete(void* A_0, void* A_1, k.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Returns _Where unchanged.
    /// </summary>
    internal static
    unsafe void* PlacementNew(ulong __unnamed000, void* _Where, k.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Returns -2147483648, the same value as MinInt32Limit.
    /// </summary>
    internal static
    int MinInt32Value()
    {
        return int.MinValue;
    }

    /// <summary>
    /// Also -2147483648.
    /// </summary>
    internal static
    int MinInt32Limit()
    {
        return int.MinValue;
    }

    /// <summary>
    /// Returns 2147483647.
    /// </summary>
    internal static
    int MaxInt32Value()
    {
        return int.MaxValue;
    }

    /// <summary>
    /// Returns h unchanged.
    /// </summary>
    internal static
    unsafe std._Nontrivial_dummy_type* ReturnDummyType(std._Nontrivial_dummy_type* h)
    {
        return h;
    }

    /// <summary>
    /// Runs DestructNativeVector on the 40-byte block first, then frees the block through delete
    /// only when bit 0 of A_0 is set. Returns h either way.
    /// </summary>
    internal static
    unsafe void* DeleteNativeVector(OpaqueBlock40_01* h, uint A_0)
    {
        DestructNativeVector(h);
        if ((A_0 & 1) != 0)
            delete(h, 40UL);
        return h;
    }

    /// <summary>
    /// Curve family: the same vector layout as above, whose first word is the base address of
    /// 8-byte CurveProxy slots.
    /// </summary>
    internal static
    unsafe CurveHandleVector* ClearCurveVector(CurveHandleVector* h)
    {
        *(long*)h = 0L;
        return h;
    }

    /// <summary>
    /// Frees the curve handle and zeroes the slot through FreeCurveSlot.
    /// </summary>
    internal static
    unsafe void DestroyBoxedCurve(UnmanagedCurveBox* h)
    {
        FreeCurveSlot((CurveHandleSlot*)h);
    }

    /// <summary>
    /// Retargets h's existing handle to A_0's CurveProxy. No handle is allocated, so h must already
    /// hold one.
    /// </summary>
    internal static
    unsafe UnmanagedCurveBox* AssignBoxedCurve(UnmanagedCurveBox* h, UnmanagedCurveBox* A_0)
    {
        Autodesk.Revit.Proxy.DB.CurveProxy curveProxy = GetCurveSlotTarget((CurveHandleSlot*)A_0);
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Target = curveProxy;
        return h;
    }

    /// <summary>
    /// Compares curve iterators by raw address only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool CurveIteratorEquals(CurveHandleIterator* _Left, CurveHandleIterator* _Right)
    {
        return *(long*)_Left == *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool CurveIteratorNotEquals(CurveHandleIterator* _Left, CurveHandleIterator* _Right)
    {
        return *(long*)_Left != *(long*)_Right;
    }

    /// <summary>
    /// Returns the curve proxy typed as object, or null for a reset box.
    /// </summary>
    internal static
    unsafe object GetBoxedCurve(UnmanagedCurveBox* source)
    {
        return GetCurveSlotTarget((CurveHandleSlot*)source);
    }

    /// <summary>
    /// Changes only the Target of h's handle, keeping the handle itself.
    /// </summary>
    internal static
    unsafe CurveHandleSlot* CopyCurveSlot(CurveHandleSlot* h, CurveHandleSlot* r)
    {
        Autodesk.Revit.Proxy.DB.CurveProxy curveProxy = GetCurveSlotTarget(r);
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Target = curveProxy;
        return h;
    }

    /// <summary>
    /// Same free-then-zero rule as FreeHandleSlot: each allocated curve handle must be freed
    /// exactly once.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static
    unsafe void FreeCurveSlot(CurveHandleSlot* h)
    {
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Free();
        *(long*)h = 0L;
    }

    /// <summary>
    /// Plain 8-byte position copy.
    /// </summary>
    internal static
    unsafe CurveHandleIterator* AssignCurveIterator(CurveHandleIterator* h, CurveHandleIterator* A_0)
    {
        *(long*)h = *(long*)A_0;
        return h;
    }

    /// <summary>
    /// Yields the curve slot just before the iterator's address, for example 0x3008 for an iterator
    /// at 0x3010.
    /// </summary>
    internal static
    unsafe UnmanagedCurveBox* GetCurveIteratorNode(CurveHandleIterator* h)
    {
        return (UnmanagedCurveBox*)(*(long*)h - 8L);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool ConstCurveIteratorNotEquals(ConstCurveHandleIterator* h, ConstCurveHandleIterator* _Right)
    {
        return *(long*)h != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool ConstCurveIteratorEquals(ConstCurveHandleIterator* h, ConstCurveHandleIterator* _Right)
    {
        return *(long*)h == *(long*)_Right;
    }

    /// <summary>
    /// Returns the stored address without stepping back.
    /// </summary>
    internal static
    unsafe UnmanagedCurveBox* GetConstCurveIteratorNode(ConstCurveHandleIterator* h)
    {
        return (UnmanagedCurveBox*)(*(long*)h);
    }

    /// <summary>
    /// The address is base + n * 8 in 64-bit arithmetic, with no bounds check. n = 0 gives the base
    /// itself.
    /// </summary>
    internal static
    unsafe UnmanagedCurveBox* GetCurveAt(CurveHandleVector* h, int n)
    {
        return (UnmanagedCurveBox*)(n * 8L + *(long*)h);
    }

    internal static
    unsafe CurveHandleIterator* ReadBeginCurveIterator(CurveHandleVector* h, CurveHandleIterator* n)
    {
        *(long*)n = *(long*)h;
        return n;
    }

    /// <summary>
    /// The base address passes through Unfancy before being stored.
    /// </summary>
    internal static
    unsafe CurveHandleIterator* ReadBeginCurveHandle(CurveHandleVector* h, CurveHandleIterator* n)
    {
        *(long*)n = Unfancy(*(long*)h);
        return n;
    }

    internal static
    unsafe ConstCurveHandleIterator* ReadBeginConstCurveHandle(CurveHandleVector* h, ConstCurveHandleIterator* n)
    {
        *(long*)n = Unfancy(*(long*)h);
        return n;
    }

    internal static
    unsafe ConstCurveHandleIterator* ReadBeginConstCurveIterator(CurveHandleVector* h, ConstCurveHandleIterator* n)
    {
        *(long*)n = *(long*)h;
        return n;
    }

    [SpecialName]
    internal static
    unsafe CurveHandleIterator* AssignCurveIteratorCopy(CurveHandleIterator* h, CurveHandleIterator* A_0)
    {
        *(long*)h = *(long*)A_0;
        return h;
    }

    /// <summary>
    /// Reads a curve slot's handle and casts its Target to CurveProxy. A null target gives null,
    /// and a mismatched type throws InvalidCastException.
    /// </summary>
    [SecuritySafeCritical]
    internal static
    unsafe Autodesk.Revit.Proxy.DB.CurveProxy GetCurveSlotTarget(CurveHandleSlot* h)
    {
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Autodesk.Revit.Proxy.DB.CurveProxy)gcHandle.Target;
    }

    /// <summary>
    /// The same 8-byte memory is viewed as a const iterator, with no copy made.
    /// </summary>
    internal static
    unsafe ConstCurveHandleIterator* ToConstCurveIterator(CurveHandleIterator* h)
    {
        return (ConstCurveHandleIterator*)h;
    }

    internal static
    unsafe CurveHandleIterator* AssignFromConstCurveIterator(CurveHandleIterator* h, ConstCurveHandleIterator* _Right)
    {
        *(long*)h = *(long*)_Right;
        return h;
    }

    /// <summary>
    /// Moves one slot back in place with no lower-bound check.
    /// </summary>
    internal static
    unsafe ConstCurveHandleIterator* DecrementConstCurveIterator(ConstCurveHandleIterator* h)
    {
        *(long*)h = *(long*)h - 8L;
        return h;
    }

    [SpecialName]
    internal static
    unsafe ConstCurveHandleIterator* AssignConstCurveIterator(ConstCurveHandleIterator* h, ConstCurveHandleIterator* _Iter)
    {
        *(long*)h = *(long*)_Iter;
        return h;
    }

    /// <summary>
    /// Positions the iterator at the given box's address.
    /// </summary>
    internal static
    unsafe ConstCurveHandleIterator* AssignConstCurveFromBoxed(ConstCurveHandleIterator* h, UnmanagedCurveBox* _Ptr)
    {
        *(long*)h = (long)_Ptr;
        return h;
    }

    /// <summary>
    /// Byte count is count * 8, and overlapping ranges are handled by memmove.
    /// </summary>
    internal static
    unsafe void MoveCurveMemoryBlock(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool __unnamed003)
    {
        memmove(toObj, fromObj, count * 8UL);
    }

    internal static
    unsafe UnmanagedCurveBox* GetCurveVectorBase(CurveHandleVector* h)
    {
        return (UnmanagedCurveBox*)(*(long*)h);
    }

    internal static
    unsafe Autodesk.Revit.Proxy.DB.CurveProxy GetBoxedCurveProxy(UnmanagedCurveBox* h)
    {
        return GetCurveSlotTarget((CurveHandleSlot*)h);
    }

    /// <summary>
    /// Allocates a Normal handle that keeps the CurveProxy alive until freed. An existing handle in
    /// h is overwritten.
    /// </summary>
    internal static
    unsafe UnmanagedCurveBox* AllocateBoxedCurve(UnmanagedCurveBox* h, Autodesk.Revit.Proxy.DB.CurveProxy pObject)
    {
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(pObject);
        *(long*)h = intPtr;
        return h;
    }

    /// <summary>
    /// Frees the handle, then releases the 8-byte box only when bit 0 of A_0 is set.
    /// </summary>
    internal static
    unsafe void* DeleteBoxedCurve(UnmanagedCurveBox* h, uint A_0)
    {
        FreeCurveSlot((CurveHandleSlot*)h);
        if ((A_0 & 1) != 0)
            delete(h, 8UL);
        return h;
    }

    /// <summary>
    /// The copy gets its own handle to the same curve proxy.
    /// </summary>
    internal static
    unsafe UnmanagedCurveBox* CopyBoxedCurve(UnmanagedCurveBox* h, UnmanagedCurveBox* A_0)
    {
        CopyCurveSlotValue((CurveHandleSlot*)h, (CurveHandleSlot*)A_0);
        return h;
    }

    /// <summary>
    /// Leaves the box with a live handle whose target is null.
    /// </summary>
    internal static
    unsafe UnmanagedCurveBox* ResetBoxedCurve(UnmanagedCurveBox* h)
    {
        AllocateNullCurveSlot((CurveHandleSlot*)h);
        return h;
    }

    internal static
    unsafe ConstCurveHandleIterator* ForwardConstCurveIterator(ConstCurveHandleIterator* _Arg)
    {
        return _Arg;
    }

    internal static
    unsafe UnmanagedCurveBox* ForwardBoxedCurve(UnmanagedCurveBox* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Allocates a second handle to r's target and does not free what h held.
    /// </summary>
    [SpecialName]
    internal static
    unsafe CurveHandleSlot* CopyCurveSlotValue(CurveHandleSlot* h, CurveHandleSlot* r)
    {
        IntPtr pObject = new IntPtr(*(long*)r);
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((System.Runtime.InteropServices.GCHandle)pObject).Target);
        *(long*)h = intPtr;
        return h;
    }

    /// <summary>
    /// Stores a new handle for t in the slot.
    /// </summary>
    internal static
    unsafe CurveHandleSlot* AllocateCurveSlot(CurveHandleSlot* h, Autodesk.Revit.Proxy.DB.CurveProxy t)
    {
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)h = intPtr;
        return h;
    }

    /// <summary>
    /// A null-target handle is valid, so this slot can later be retargeted or freed normally.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static
    unsafe CurveHandleSlot* AllocateNullCurveSlot(CurveHandleSlot* h)
    {
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)h = intPtr;
        return h;
    }

    internal static
    unsafe UnmanagedCurveBox* GetConstCurveIteratorBase(ConstCurveHandleIterator* h)
    {
        return (UnmanagedCurveBox*)(*(long*)h);
    }

    /// <summary>
    /// Reads the box's curve proxy through GetCurveSlotTarget.
    /// </summary>
    internal static
    unsafe Autodesk.Revit.Proxy.DB.CurveProxy GetBoxedCurveAsProxy(UnmanagedCurveBox* h)
    {
        return GetCurveSlotTarget((CurveHandleSlot*)h);
    }

    /// <summary>
    /// No-op placement delete; the third parameter only picks the overload.
    /// </summary>
    internal static
    unsafe void delete(void* A_0, void* A_1, ax.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Always returns _Where.
    /// </summary>
    internal static
    unsafe void* PlacementNew(ulong __unnamed000, void* _Where, ax.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static
    unsafe void delete(void* A_0, void* A_1, ag.__clr_placement_new_t A_2)
    {
    }

    internal static
    unsafe void* PlacementNew(ulong __unnamed000, void* _Where, ag.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static
    unsafe void delete(void* A_0, void* A_1, am.__clr_placement_new_t A_2)
    {
    }

    internal static
    unsafe void* PlacementNew(ulong __unnamed000, void* _Where, am.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    internal static
    unsafe void delete(void* A_0, void* A_1, aw.__clr_placement_new_t A_2)
    {
    }

    internal static
    unsafe void* PlacementNew(ulong __unnamed000, void* _Where, aw.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Edge array family: zeroes the vector's base-address word, as the curve and curve array
    /// versions do.
    /// </summary>
    internal static
    unsafe EdgeArrayHandleVector* ClearEdgeArrayVector(EdgeArrayHandleVector* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal static
    unsafe void DestroyBoxedEdgeArray(UnmanagedEdgeArrayBox* h)
    {
        FreeEdgeArraySlot((EdgeArrayHandleSlot*)h);
    }

    /// <summary>
    /// Retargets h's live handle to A_0's EdgeArrayProxy without allocating.
    /// </summary>
    internal static
    unsafe UnmanagedEdgeArrayBox* AssignBoxedEdgeArray(UnmanagedEdgeArrayBox* h, UnmanagedEdgeArrayBox* A_0)
    {
        Autodesk.Revit.Proxy.DB.EdgeArrayProxy edgeArrayProxy = GetEdgeArraySlotTarget((EdgeArrayHandleSlot*)A_0);
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Target = edgeArrayProxy;
        return h;
    }

    /// <summary>
    /// Equality by stored address only.
    /// </summary>
    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool EdgeArrayIteratorEquals(EdgeArrayHandleIterator* _Left, EdgeArrayHandleIterator* _Right)
    {
        return *(long*)_Left == *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool EdgeArrayIteratorNotEquals(EdgeArrayHandleIterator* _Left, EdgeArrayHandleIterator* _Right)
    {
        return *(long*)_Left != *(long*)_Right;
    }

    /// <summary>
    /// Returns the edge array proxy as object, or null for a reset box.
    /// </summary>
    internal static
    unsafe object GetBoxedEdgeArray(UnmanagedEdgeArrayBox* source)
    {
        return GetEdgeArraySlotTarget((EdgeArrayHandleSlot*)source);
    }

    internal static
    unsafe EdgeArrayHandleSlot* CopyEdgeArraySlot(EdgeArrayHandleSlot* h, EdgeArrayHandleSlot* r)
    {
        Autodesk.Revit.Proxy.DB.EdgeArrayProxy edgeArrayProxy = GetEdgeArraySlotTarget(r);
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Target = edgeArrayProxy;
        return h;
    }

    /// <summary>
    /// Frees the handle and zeroes the slot. A second free or read of this slot would go through a
    /// zero handle value.
    /// </summary>
    [SecurityCritical]
    [DebuggerStepThrough]
    internal static
    unsafe void FreeEdgeArraySlot(EdgeArrayHandleSlot* h)
    {
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Free();
        *(long*)h = 0L;
    }

    internal static
    unsafe EdgeArrayHandleIterator* AssignEdgeArrayIterator(EdgeArrayHandleIterator* h, EdgeArrayHandleIterator* A_0)
    {
        *(long*)h = *(long*)A_0;
        return h;
    }

    /// <summary>
    /// Steps back one 8-byte slot for the result, leaving the iterator unchanged.
    /// </summary>
    internal static
    unsafe UnmanagedEdgeArrayBox* GetEdgeArrayIteratorNode(EdgeArrayHandleIterator* h)
    {
        return (UnmanagedEdgeArrayBox*)(*(long*)h - 8L);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool ConstEdgeArrayIteratorNotEquals(ConstEdgeArrayHandleIterator* h, ConstEdgeArrayHandleIterator* _Right)
    {
        return *(long*)h != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool ConstEdgeArrayIteratorEquals(ConstEdgeArrayHandleIterator* h, ConstEdgeArrayHandleIterator* _Right)
    {
        return *(long*)h == *(long*)_Right;
    }

    internal static
    unsafe UnmanagedEdgeArrayBox* GetConstEdgeArrayIteratorNode(ConstEdgeArrayHandleIterator* h)
    {
        return (UnmanagedEdgeArrayBox*)(*(long*)h);
    }

    /// <summary>
    /// Computes base + n * 8. For base 0x4000 and n = 2 the result is 0x4010.
    /// </summary>
    internal static
    unsafe UnmanagedEdgeArrayBox* GetEdgeArrayAt(EdgeArrayHandleVector* h, int n)
    {
        return (UnmanagedEdgeArrayBox*)(n * 8L + *(long*)h);
    }

    internal static
    unsafe EdgeArrayHandleIterator* ReadBeginEdgeArrayIterator(EdgeArrayHandleVector* h, EdgeArrayHandleIterator* n)
    {
        *(long*)n = *(long*)h;
        return n;
    }

    /// <summary>
    /// The base address is passed through Unfancy before it is stored.
    /// </summary>
    internal static
    unsafe EdgeArrayHandleIterator* ReadBeginEdgeArrayHandle(EdgeArrayHandleVector* h, EdgeArrayHandleIterator* n)
    {
        *(long*)n = Unfancy(*(long*)h);
        return n;
    }

    internal static
    unsafe ConstEdgeArrayHandleIterator* ReadBeginConstEdgeArrayHandle(EdgeArrayHandleVector* h, ConstEdgeArrayHandleIterator* n)
    {
        *(long*)n = Unfancy(*(long*)h);
        return n;
    }

    internal static
    unsafe ConstEdgeArrayHandleIterator* ReadBeginConstEdgeArrayIterator(EdgeArrayHandleVector* h, ConstEdgeArrayHandleIterator* n)
    {
        *(long*)n = *(long*)h;
        return n;
    }

    [SpecialName]
    internal static
    unsafe EdgeArrayHandleIterator* AssignEdgeArrayIteratorCopy(EdgeArrayHandleIterator* h, EdgeArrayHandleIterator* A_0)
    {
        *(long*)h = *(long*)A_0;
        return h;
    }

    /// <summary>
    /// Casts the handle's Target to EdgeArrayProxy. A null target gives null.
    /// </summary>
    [SecuritySafeCritical]
    internal static
    unsafe Autodesk.Revit.Proxy.DB.EdgeArrayProxy GetEdgeArraySlotTarget(EdgeArrayHandleSlot* h)
    {
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        return (Autodesk.Revit.Proxy.DB.EdgeArrayProxy)gcHandle.Target;
    }

    internal static
    unsafe ConstEdgeArrayHandleIterator* ToConstEdgeArrayIterator(EdgeArrayHandleIterator* h)
    {
        return (ConstEdgeArrayHandleIterator*)h;
    }

    internal static
    unsafe EdgeArrayHandleIterator* AssignFromConstEdgeArrayIterator(EdgeArrayHandleIterator* h, ConstEdgeArrayHandleIterator* _Right)
    {
        *(long*)h = *(long*)_Right;
        return h;
    }

    /// <summary>
    /// Subtracts 8 in place. Stepping before element 0 is not guarded.
    /// </summary>
    internal static
    unsafe ConstEdgeArrayHandleIterator* DecrementConstEdgeArrayIterator(ConstEdgeArrayHandleIterator* h)
    {
        *(long*)h = *(long*)h - 8L;
        return h;
    }

    [SpecialName]
    internal static
    unsafe ConstEdgeArrayHandleIterator* AssignConstEdgeArrayIterator(ConstEdgeArrayHandleIterator* h, ConstEdgeArrayHandleIterator* _Iter)
    {
        *(long*)h = *(long*)_Iter;
        return h;
    }

    internal static
    unsafe ConstEdgeArrayHandleIterator* AssignConstEdgeArrayFromBoxed(ConstEdgeArrayHandleIterator* h, UnmanagedEdgeArrayBox* _Ptr)
    {
        *(long*)h = (long)_Ptr;
        return h;
    }

    /// <summary>
    /// Moves count * 8 bytes with memmove, so overlapping ranges are correct.
    /// </summary>
    internal static
    unsafe void MoveEdgeArrayMemoryBlock(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool __unnamed003)
    {
        memmove(toObj, fromObj, count * 8UL);
    }

    internal static
    unsafe UnmanagedEdgeArrayBox* GetEdgeArrayVectorBase(EdgeArrayHandleVector* h)
    {
        return (UnmanagedEdgeArrayBox*)(*(long*)h);
    }

    internal static
    unsafe Autodesk.Revit.Proxy.DB.EdgeArrayProxy GetBoxedEdgeArrayProxy(UnmanagedEdgeArrayBox* h)
    {
        return GetEdgeArraySlotTarget((EdgeArrayHandleSlot*)h);
    }

    /// <summary>
    /// The new handle keeps the EdgeArrayProxy alive until FreeEdgeArraySlot runs.
    /// </summary>
    internal static
    unsafe UnmanagedEdgeArrayBox* AllocateBoxedEdgeArray(UnmanagedEdgeArrayBox* h, Autodesk.Revit.Proxy.DB.EdgeArrayProxy pObject)
    {
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(pObject);
        *(long*)h = intPtr;
        return h;
    }

    /// <summary>
    /// Handle first, then memory only when bit 0 of A_0 is set.
    /// </summary>
    internal static
    unsafe void* DeleteBoxedEdgeArray(UnmanagedEdgeArrayBox* h, uint A_0)
    {
        FreeEdgeArraySlot((EdgeArrayHandleSlot*)h);
        if ((A_0 & 1) != 0)
            delete(h, 8UL);
        return h;
    }

    internal static
    unsafe UnmanagedEdgeArrayBox* CopyBoxedEdgeArray(UnmanagedEdgeArrayBox* h, UnmanagedEdgeArrayBox* A_0)
    {
        CopyEdgeArraySlotValue((EdgeArrayHandleSlot*)h, (EdgeArrayHandleSlot*)A_0);
        return h;
    }

    internal static
    unsafe UnmanagedEdgeArrayBox* ResetBoxedEdgeArray(UnmanagedEdgeArrayBox* h)
    {
        AllocateNullEdgeArraySlot((EdgeArrayHandleSlot*)h);
        return h;
    }

    internal static
    unsafe ConstEdgeArrayHandleIterator* ForwardConstEdgeArrayIterator(ConstEdgeArrayHandleIterator* _Arg)
    {
        return _Arg;
    }

    internal static
    unsafe UnmanagedEdgeArrayBox* ForwardBoxedEdgeArray(UnmanagedEdgeArrayBox* _Arg)
    {
        return _Arg;
    }

    /// <summary>
    /// Duplicates r's target into a new handle in h, so both slots must be freed separately.
    /// </summary>
    [SpecialName]
    internal static
    unsafe EdgeArrayHandleSlot* CopyEdgeArraySlotValue(EdgeArrayHandleSlot* h, EdgeArrayHandleSlot* r)
    {
        IntPtr pObject = new IntPtr(*(long*)r);
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(((System.Runtime.InteropServices.GCHandle)pObject).Target);
        *(long*)h = intPtr;
        return h;
    }

    internal static
    unsafe EdgeArrayHandleSlot* AllocateEdgeArraySlot(EdgeArrayHandleSlot* h, Autodesk.Revit.Proxy.DB.EdgeArrayProxy t)
    {
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(t);
        *(long*)h = intPtr;
        return h;
    }

    /// <summary>
    /// Creates a handle with a null target that can be retargeted later.
    /// </summary>
    [DebuggerStepThrough]
    [SecuritySafeCritical]
    internal static
    unsafe EdgeArrayHandleSlot* AllocateNullEdgeArraySlot(EdgeArrayHandleSlot* h)
    {
        IntPtr intPtr = (IntPtr)System.Runtime.InteropServices.GCHandle.Alloc(null);
        *(long*)h = intPtr;
        return h;
    }

    internal static
    unsafe UnmanagedEdgeArrayBox* GetConstEdgeArrayIteratorBase(ConstEdgeArrayHandleIterator* h)
    {
        return (UnmanagedEdgeArrayBox*)(*(long*)h);
    }

    internal static
    unsafe Autodesk.Revit.Proxy.DB.EdgeArrayProxy GetBoxedEdgeArrayAsProxy(UnmanagedEdgeArrayBox* h)
    {
        return GetEdgeArraySlotTarget((EdgeArrayHandleSlot*)h);
    }

    /// <summary>
    /// No-op placement delete for this tag type.
    /// </summary>
    internal static
    unsafe void delete(void* A_0, void* A_1, bc.__clr_placement_new_t A_2)
    {
    }

    /// <summary>
    /// Returns _Where unchanged.
    /// </summary>
    internal static
    unsafe void* PlacementNew(ulong __unnamed000, void* _Where, bc.__clr_placement_new_t __unnamed002)
    {
        return _Where;
    }

    /// <summary>
    /// Edge family: clears the base-address word of an edge handle vector.
    /// </summary>
    internal static
    unsafe EdgeHandleVector* ClearEdgeVector(EdgeHandleVector* h)
    {
        *(long*)h = 0L;
        return h;
    }

    internal static
    unsafe void DestroyBoxedEdge(UnmanagedEdgeBox* h)
    {
        FreeEdgeSlot((EdgeHandleSlot*)h);
    }

    /// <summary>
    /// Retargets h's existing handle to A_0's EdgeProxy, read through GetProxyFromGcHandleSlot.
    /// </summary>
    internal static
    unsafe UnmanagedEdgeBox* AssignBoxedEdge(UnmanagedEdgeBox* h, UnmanagedEdgeBox* A_0)
    {
        Autodesk.Revit.Proxy.DB.EdgeProxy edgeProxy = GetProxyFromGcHandleSlot((EdgeHandleSlot*)A_0);
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Target = edgeProxy;
        return h;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool EdgeIteratorEquals(EdgeHandleIterator* _Left, EdgeHandleIterator* _Right)
    {
        return *(long*)_Left == *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool EdgeIteratorNotEquals(EdgeHandleIterator* _Left, EdgeHandleIterator* _Right)
    {
        return *(long*)_Left != *(long*)_Right;
    }

    /// <summary>
    /// Returns the edge proxy as object via GetProxyFromGcHandleSlot.
    /// </summary>
    internal static
    unsafe object GetBoxedEdge(UnmanagedEdgeBox* source)
    {
        return GetProxyFromGcHandleSlot((EdgeHandleSlot*)source);
    }

    /// <summary>
    /// Changes only the Target of h's handle to r's edge proxy.
    /// </summary>
    internal static
    unsafe EdgeHandleSlot* CopyEdgeSlot(EdgeHandleSlot* h, EdgeHandleSlot* r)
    {
        Autodesk.Revit.Proxy.DB.EdgeProxy edgeProxy = GetProxyFromGcHandleSlot(r);
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Target = edgeProxy;
        return h;
    }

    /// <summary>
    /// Frees the edge handle and zeroes the slot, once per allocated handle.
    /// </summary>
    [DebuggerStepThrough]
    [SecurityCritical]
    internal static
    unsafe void FreeEdgeSlot(EdgeHandleSlot* h)
    {
        IntPtr intPtr = new IntPtr(*(long*)h);
        System.Runtime.InteropServices.GCHandle gcHandle = (System.Runtime.InteropServices.GCHandle)intPtr;
        gcHandle.Free();
        *(long*)h = 0L;
    }

    internal static
    unsafe EdgeHandleIterator* AssignEdgeIterator(EdgeHandleIterator* h, EdgeHandleIterator* A_0)
    {
        *(long*)h = *(long*)A_0;
        return h;
    }

    /// <summary>
    /// Reads the edge slot one position before the iterator's address.
    /// </summary>
    internal static
    unsafe UnmanagedEdgeBox* GetEdgeIteratorNode(EdgeHandleIterator* h)
    {
        return (UnmanagedEdgeBox*)(*(long*)h - 8L);
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool ConstEdgeIteratorNotEquals(ConstEdgeHandleIterator* h, ConstEdgeHandleIterator* _Right)
    {
        return *(long*)h != *(long*)_Right;
    }

    [return: MarshalAs(UnmanagedType.U1)]
    internal static
    unsafe bool ConstEdgeIteratorEquals(ConstEdgeHandleIterator* h, ConstEdgeHandleIterator* _Right)
    {
        return *(long*)h == *(long*)_Right;
    }

    internal static
    unsafe UnmanagedEdgeBox* GetConstEdgeIteratorNode(ConstEdgeHandleIterator* h)
    {
        return (UnmanagedEdgeBox*)(*(long*)h);
    }

    /// <summary>
    /// Computes base + n * 8 in 64 bits, with no range check on n.
    /// </summary>
    internal static
    unsafe UnmanagedEdgeBox* GetEdgeAt(EdgeHandleVector* h, int n)
    {
        return (UnmanagedEdgeBox*)(n * 8L + *(long*)h);
    }

    internal static
    unsafe EdgeHandleIterator* ReadBeginEdgeIterator(EdgeHandleVector* h, EdgeHandleIterator* n)
    {
        *(long*)n = *(long*)h;
        return n;
    }

    /// <summary>
    /// The begin position is the base address after passing through Unfancy.
    /// </summary>
    internal static
    unsafe EdgeHandleIterator* ReadBeginEdgeHandle(EdgeHandleVector* h, EdgeHandleIterator* n)
    {
        *(long*)n = Unfancy(*(long*)h);
        return n;
    }

    internal static
    unsafe ConstEdgeHandleIterator* ReadBeginConstEdgeHandle(EdgeHandleVector* h, ConstEdgeHandleIterator* n)
    {
        *(long*)n = Unfancy(*(long*)h);
        return n;
    }

    /// <summary>
    /// A plain copy of the base address into a const edge iterator.
    /// </summary>
    internal static
    unsafe ConstEdgeHandleIterator* ReadBeginConstEdgeIterator(EdgeHandleVector* h, ConstEdgeHandleIterator* n)
    {
        *(long*)n = *(long*)h;
        return n;
    }
}
