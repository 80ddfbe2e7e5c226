/*
 * Bridges managed proxy objects and native memory through 8-byte slots that hold either a GCHandle
 * value or a raw native pointer. Edge slots get a handle from AllocateHandleFromProxy or
 * AllocateGcHandleSlot, are read back through GetProxyFromGcHandleSlot, are duplicated by
 * CopyGcHandleSlot as a second handle to the same target, and give the handle up through
 * ReleaseHandleStorage. Owned native objects follow a Get/Release/Destroy pattern: Get only reads
 * the slot, Release hands the pointer to the caller and zeroes the slot, and Destroy frees the
 * object and zeroes the slot. Iterator helpers move a stored address by a fixed element stride,
 * and indexed getters add index times that stride to a slot's base address. The Marshal methods
 * forward to conversion routines, and the tagged overloads differ only in a tag argument used to
 * pick the overload.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using System.Security;
using APIUnmanagedBoxes;
using Autodesk.Revit.Proxy.DB;
using Autodesk.Revit.Proxy.Exceptions;
using CoordinateSystems;
using std;
using std70;
using UVUtils;
using XYZUtils;

internal partial class Module1
{
	/// <summary>
	/// Copies only the 8-byte word, so both slots end up holding the same value and no new GCHandle
	/// is made, unlike CopyGcHandleSlot.
	/// </summary>
	[SpecialName]
	internal unsafe static EdgeHandleIterator* AssignSlotFromSlot(EdgeHandleIterator* h, EdgeHandleIterator* A_0)
	{
		*(long*)h = *(long*)A_0;
		return h;
	}

	/// <summary>
	/// Reads the first 8 bytes of h as a GCHandle value. GCHandle.FromIntPtr throws on a zero
	/// value, so a zeroed slot cannot be read here. A handle created for null, as
	/// AllocateNullGcHandleSlot makes, gives null, and the cast throws if the target is not an
	/// EdgeProxy.
	/// </summary>
	[SecuritySafeCritical]
	internal unsafe static EdgeProxy GetProxyFromGcHandleSlot(EdgeHandleSlot* h)
	{
		IntPtr ptr = *(IntPtr*)h;
		GCHandle gcHandle = GCHandle.FromIntPtr(ptr);
		return (EdgeProxy)gcHandle.Target;
	}

	/// <summary>
	/// Only reinterprets the pointer, which relies on both iterator types holding one 8-byte
	/// address at offset 0.
	/// </summary>
	internal unsafe static ConstEdgeHandleIterator* ToIteratorPointer(EdgeHandleIterator* h)
	{
		return (ConstEdgeHandleIterator*)h;
	}

	/// <summary>
	/// Copies the stored address word, so h then points at the same element as _Right.
	/// </summary>
	internal unsafe static EdgeHandleIterator* AssignSlotFromIterator(EdgeHandleIterator* h, ConstEdgeHandleIterator* _Right)
	{
		*(long*)h = *(long*)_Right;
		return h;
	}

	/// <summary>
	/// Steps back one 8-byte element. An iterator holding address 1016 then holds 1008, and no
	/// check is made against the start of the sequence.
	/// </summary>
	internal unsafe static ConstEdgeHandleIterator* DecrementIterator(ConstEdgeHandleIterator* h)
	{
		*(long*)h = *(long*)h - 8L;
		return h;
	}

	[SpecialName]
	internal unsafe static ConstEdgeHandleIterator* AssignIterator(ConstEdgeHandleIterator* h, ConstEdgeHandleIterator* _Iter)
	{
		*(long*)h = *(long*)_Iter;
		return h;
	}

	/// <summary>
	/// Stores the address of the box itself, not the handle value inside it, so the iterator then
	/// points at that element.
	/// </summary>
	internal unsafe static ConstEdgeHandleIterator* AssignIteratorFromHandle(ConstEdgeHandleIterator* h, UnmanagedEdgeBox* _Ptr)
	{
		*(long*)h = (IntPtr)_Ptr;
		return h;
	}

	/// <summary>
	/// count is a number of 8-byte elements, so count 3 copies 24 bytes. The destination size given
	/// to Buffer.MemoryCopy equals the bytes copied, so that check never throws, and the bool
	/// argument is ignored.
	/// </summary>
	internal unsafe static void CopyMemoryBlock(void* toObj, void* fromObj, ulong count, [MarshalAs(UnmanagedType.U1)] bool __unnamed003)
	{
		Buffer.MemoryCopy(fromObj, toObj, count * 8UL, count * 8UL);
	}

	/// <summary>
	/// Treats the first word of the vector as the address of its first element box.
	/// </summary>
	internal unsafe static UnmanagedEdgeBox* ReadNativeValuePointer(EdgeHandleVector* h)
	{
		return (UnmanagedEdgeBox*)(*(long*)h);
	}

	/// <summary>
	/// A box and a handle slot share one layout, an 8-byte GCHandle value, so this is the same
	/// lookup as GetProxyFromGcHandleSlot.
	/// </summary>
	internal unsafe static EdgeProxy GetProxyFromHandle(UnmanagedEdgeBox* h)
	{
		return Module1.GetProxyFromGcHandleSlot((EdgeHandleSlot*)h);
	}

	/// <summary>
	/// GCHandle.Alloc with the default type keeps pObject reachable until the handle is freed. The
	/// slot stores the handle value, never the object address, so the handle has to be released
	/// later through ReleaseHandleStorage.
	/// </summary>
	internal unsafe static UnmanagedEdgeBox* AllocateHandleFromProxy(UnmanagedEdgeBox* h, EdgeProxy pObject)
	{
		GCHandle gcHandle = GCHandle.Alloc(pObject);
		IntPtr value = (IntPtr)gcHandle;
		*(long*)h = (long)value.ToPointer();
		return h;
	}

	/// <summary>
	/// Releases the handle in the slot first. Bit 0 of A_0 then decides whether the 8-byte box
	/// itself is freed: A_0 = 1 frees it, while A_0 = 0 releases only the handle and leaves the box
	/// memory in place.
	/// </summary>
	internal unsafe static void* ReleaseHandleStorage(UnmanagedEdgeBox* h, uint A_0)
	{
		Module1.FreeEdgeSlot((EdgeHandleSlot*)h);
		if ((1u & A_0) != 0u)
		{
			Module1.delete(h, 8UL);
		}
		return h;
	}

	/// <summary>
	/// Gives h its own handle to the same target, so h and A_0 each need their own release.
	/// </summary>
	internal unsafe static UnmanagedEdgeBox* CopyHandle(UnmanagedEdgeBox* h, UnmanagedEdgeBox* A_0)
	{
		Module1.CopyGcHandleSlot((EdgeHandleSlot*)h, (EdgeHandleSlot*)A_0);
		return h;
	}

	/// <summary>
	/// The slot gets a handle whose target is null instead of a zero word, so a later proxy lookup
	/// returns null instead of throwing.
	/// </summary>
	internal unsafe static UnmanagedEdgeBox* ResetHandle(UnmanagedEdgeBox* h)
	{
		Module1.AllocateNullGcHandleSlot((EdgeHandleSlot*)h);
		return h;
	}

	internal unsafe static ConstEdgeHandleIterator* IdentityIterator(ConstEdgeHandleIterator* _Arg)
	{
		return _Arg;
	}

	internal unsafe static UnmanagedEdgeBox* IdentityHandle(UnmanagedEdgeBox* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Reads the handle value stored in r and allocates a new handle to its target. r is left
	/// unchanged, and freeing one slot does not affect the other.
	/// </summary>
	[SpecialName]
	internal unsafe static EdgeHandleSlot* CopyGcHandleSlot(EdgeHandleSlot* h, EdgeHandleSlot* r)
	{
		IntPtr intPtr = new IntPtr(*(long*)r);
		IntPtr intPtr2 = (IntPtr)GCHandle.Alloc(((GCHandle)intPtr).Target);
		*(long*)h = (long)intPtr2.ToPointer();
		return h;
	}

	internal unsafe static EdgeHandleSlot* AllocateGcHandleSlot(EdgeHandleSlot* h, EdgeProxy t)
	{
		GCHandle gcHandle = GCHandle.Alloc(t);
		IntPtr value = (IntPtr)gcHandle;
		*(long*)h = (long)value.ToPointer();
		return h;
	}

	/// <summary>
	/// GCHandle.Alloc accepts null, so this yields a non-zero handle value whose Target is null.
	/// </summary>
	[SecuritySafeCritical]
	[DebuggerStepThrough]
	internal unsafe static EdgeHandleSlot* AllocateNullGcHandleSlot(EdgeHandleSlot* h)
	{
		GCHandle gcHandle = GCHandle.Alloc(default(EdgeProxy));
		IntPtr value = (IntPtr)gcHandle;
		*(long*)h = (long)value.ToPointer();
		return h;
	}

	/// <summary>
	/// Reads the box address held by the iterator, undoing AssignIteratorFromHandle.
	/// </summary>
	internal unsafe static UnmanagedEdgeBox* ReadHandleFromIterator(ConstEdgeHandleIterator* h)
	{
		return (UnmanagedEdgeBox*)(*(long*)h);
	}

	/// <summary>
	/// Same lookup as GetProxyFromHandle.
	/// </summary>
	internal unsafe static EdgeProxy GetProxyFromHandleSlot(UnmanagedEdgeBox* h)
	{
		return Module1.GetProxyFromGcHandleSlot((EdgeHandleSlot*)h);
	}

	/// <summary>
	/// Matches the placement form of new, which allocated nothing, so there is nothing to free. The
	/// tag parameter exists only to select this overload.
	/// </summary>
	internal unsafe static void delete(void* A_0, void* A_1, j.__clr_placement_new_t A_2)
	{
	}

	/// <summary>
	/// Allocates nothing and returns _Where unchanged. The size is ignored, so the caller must
	/// supply storage that is already large enough.
	/// </summary>
	internal unsafe static void* PlacementNew(ulong __unnamed000, void* _Where, j.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Writes only the first 4 bytes of h as an int.
	/// </summary>
	internal unsafe static EoaType* SetEoaType(EoaType* h, int type)
	{
		*(int*)h = type;
		return h;
	}

	internal unsafe static void MarshalTransform2DToNative(Transform2DProxy managedObj, TrfUV** nativeObj, ManagedProxyToNativeParameter convParam)
	{
		// There are four outcomes. A non-null proxy writes its native TrfUV pointer. A null proxy
		// with a null convParam leaves *nativeObj as it was. A null proxy with AllowNull writes
		// zero. Any other null proxy throws.
		if (managedObj != null)
		{
			*(long*)nativeObj = (long)managedObj.getNativeObjectAsTrfUV();
		}
		else if (convParam != null)
		{
			// Any option other than AllowNull rejects a null proxy, and the exception reports
			// convParam.ArgName.
			if (convParam.Option != ManagedProxyToNativeOption.AllowNull)
			{
				string text = "APITrfUVProxyTypeConverter::ManagedToNative";
				throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\UtilityAPI\\inc\\APITrfUVProxyTypeConverter.h", 82, text), convParam.ArgName, convParam.ToString());
			}
			*(long*)nativeObj = 0L;
		}
	}

	/// <summary>
	/// Empties the slot without destroying the Pick it held, so a Pick that is still owned must be
	/// passed to DestroyPick or taken by ReleasePick first.
	/// </summary>
	internal unsafe static PickSlot* ClearPickSlot(PickSlot* h)
	{
		*(long*)h = 0L;
		return h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsCurveSlotNull(NativeReference* x, void* __unnamed001)
	{
		return *(long*)x == 0L;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool IsCurveUVSlotNull(DeltaWord* x, void* __unnamed001)
	{
		return *(long*)x == 0L;
	}

	/// <summary>
	/// An empty native slot maps to null without calling TakeCurve, so TakeCurve only ever sees a non-zero
	/// curve here.
	/// </summary>
	internal unsafe static void MarshalCurveFromNative(NativeReference* nativeObj, ref CurveProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			Module1.TakeCurve(nativeObj, ref managedObj);
		}
	}

	/// <summary>
	/// Works like MarshalCurveFromNative, but for the UV curve slot: an empty slot gives null and
	/// TakeCurveUV is skipped.
	/// </summary>
	internal unsafe static void MarshalCurveUVFromNative(DeltaWord* nativeObj, ref CurveUVProxy managedObj)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			Module1.TakeCurveUV(nativeObj, ref managedObj);
		}
	}

	/// <summary>
	/// The ref is only there to match the expected signature. managedObj is read, never reassigned.
	/// </summary>
	internal unsafe static void MarshalTransform2DToNativeRef(ref Transform2DProxy managedObj, TrfUV** nativeObj, ManagedProxyToNativeParameter convParam)
	{
		Module1.MarshalTransform2DToNative(managedObj, nativeObj, convParam);
	}

	/// <summary>
	/// EdgePnt elements are 32 bytes apart, so n = 3 gives the base address plus 96. The index is
	/// not checked against any length.
	/// </summary>
	internal unsafe static EdgePnt* GetEdgePntAt(EdgePntSlot* h, int n)
	{
		return (EdgePnt*)(n * 32L + *(long*)h);
	}

	/// <summary>
	/// The caller takes ownership of the returned curve. Zeroing the slot means a later
	/// DestroySurfParamSpaceCurve on it finds null and frees nothing.
	/// </summary>
	internal unsafe static SurfParamSpaceCurve* ReleaseSurfParamSpaceCurve(DeltaWord* h)
	{
		SurfParamSpaceCurve* result = (SurfParamSpaceCurve*)(*(long*)h);
		*(long*)h = 0L;
		return result;
	}

	/// <summary>
	/// Reads without taking ownership; the slot keeps the pointer.
	/// </summary>
	internal unsafe static SurfParamSpaceCurve* GetSurfParamSpaceCurve(DeltaWord* h)
	{
		return (SurfParamSpaceCurve*)(*(long*)h);
	}

	/// <summary>
	/// The order is DestructSurfParamSpaceCurve on the object, then delete of its 32 bytes, then the slot is zeroed. A
	/// second call on the same slot therefore does nothing.
	/// </summary>
	internal unsafe static void DestroySurfParamSpaceCurve(DeltaWord* h)
	{
		SurfParamSpaceCurve* ptr = (SurfParamSpaceCurve*)(*(long*)h);
		if (ptr != null)
		{
			Module1.DestructSurfParamSpaceCurve(ptr);
			Module1.delete(ptr, 32UL);
		}
		*(long*)h = 0L;
	}

	/// <summary>
	/// The caller now owns the returned GCurve, and the slot reads as empty to IsCurveSlotNull.
	/// </summary>
	internal unsafe static GCurve* ReleaseGCurve(NativeReference* h)
	{
		GCurve* result = (GCurve*)(*(long*)h);
		*(long*)h = 0L;
		return result;
	}

	/// <summary>
	/// Reads without taking ownership; the slot keeps the pointer.
	/// </summary>
	internal unsafe static GCurve* GetGCurve(NativeReference* h)
	{
		return (GCurve*)(*(long*)h);
	}

	/// <summary>
	/// Gives true for any non-zero stored word, whether or not it is a valid Pick.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasPick(PickSlot* h)
	{
		return 0L != *(long*)h;
	}

	/// <summary>
	/// Returns the same value as GetPickPointer; neither one changes ownership.
	/// </summary>
	internal unsafe static Pick* GetPick(PickSlot* h)
	{
		return (Pick*)(*(long*)h);
	}

	internal unsafe static Pick* GetPickPointer(PickSlot* h)
	{
		return (Pick*)(*(long*)h);
	}

	/// <summary>
	/// Same pattern as for the curve: DestructPick then FreePick, and the zeroed slot makes repeated calls
	/// harmless.
	/// </summary>
	internal unsafe static void DestroyPick(PickSlot* h)
	{
		Pick* ptr = (Pick*)(*(long*)h);
		if (ptr != null)
		{
			Module1.DestructPick(ptr);
			Module1.FreePick(ptr);
		}
		*(long*)h = 0L;
	}

	/// <summary>
	/// Passes the stored word through UnfancyPointer, while GetElemPickPointer returns the raw
	/// word.
	/// </summary>
	internal unsafe static ElemPick* GetElemPick(ElemPickSlot* h)
	{
		return (ElemPick*)Module1.UnfancyPointer(*(long*)h);
	}

	/// <summary>
	/// ElemPick elements are 40 bytes apart, so i = 2 gives the base address plus 80. No bounds
	/// check is made.
	/// </summary>
	internal unsafe static ElemPick* GetElemPickAt(ElemPickSlot* h, int i)
	{
		return (ElemPick*)(i * 40L + *(long*)h);
	}

	/// <summary>
	/// Compares stored addresses only, so two iterators are equal only when they point at the same
	/// element.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualXyzIterator(XyzIterator* h, XyzIterator* _Right)
	{
		return *(long*)h != *(long*)_Right;
	}

	/// <summary>
	/// Moves forward 24 bytes, the same stride GetXyzAt uses. An iterator at 1000 moves to 1024.
	/// </summary>
	internal unsafe static XyzIterator* AdvanceXyzIterator(XyzIterator* h)
	{
		*(long*)h = *(long*)h + 24L;
		return h;
	}

	internal unsafe static XYZ* GetXyzPointer(XyzIterator* h)
	{
		return (XYZ*)(*(long*)h);
	}

	/// <summary>
	/// The Begin variants pass the stored pointer through Unfancy. The Copy variants take the stored
	/// word as it is.
	/// </summary>
	internal unsafe static XyzIterator* AssignXyzIteratorFromBegin(TimerBlock8* h, XyzIterator* t)
	{
		*(long*)t = Module1.Unfancy(*(long*)h);
		return t;
	}

	internal unsafe static XyzIterator* AssignXyzIteratorCopy(TimerBlock8* h, XyzIterator* t)
	{
		*(long*)t = *(long*)h;
		return t;
	}

	/// <summary>
	/// Like GetElemPick, the stored word goes through UnfancyPointer before it is used.
	/// </summary>
	internal unsafe static int* GetIntPointer(IntSlot* h)
	{
		return (int*)Module1.UnfancyPointer(*(long*)h);
	}

	/// <summary>
	/// Takes the object itself, not its slot, and makes no null check. The destructor always runs,
	/// and bit 0 of A_0 then frees its 32 bytes.
	/// </summary>
	internal unsafe static void* DeleteSurfParamSpaceCurve(SurfParamSpaceCurve* h, uint A_0)
	{
		Module1.DestructSurfParamSpaceCurve(h);
		if ((1u & A_0) != 0u)
		{
			Module1.delete(h, 32UL);
		}
		return h;
	}

	/// <summary>
	/// Bit 0 of A_0 decides whether memory is freed at all. Bit 2 (value 4) then chooses the
	/// 48-byte delete over FreePick. DestructPick always runs first.
	/// </summary>
	internal unsafe static void* DeletePick(Pick* h, uint A_0)
	{
		Module1.DestructPick(h);
		if ((1u & A_0) != 0u)
		{
			if ((A_0 & 4u) == 0u)
			{
				Module1.FreePick(h);
			}
			else
			{
				Module1.delete(h, 48UL);
			}
		}
		return h;
	}

	/// <summary>
	/// Behaves the same as MarshalCurveFromNative; the owner tag only selects this overload.
	/// </summary>
	internal unsafe static void MarshalCurveFromNativeOwned(NativeReference* nativeObj, ref CurveProxy managedObj, _api_proxytype_tag_owner __unnamed002)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			Module1.TakeCurve(nativeObj, ref managedObj);
		}
	}

	/// <summary>
	/// Behaves the same as MarshalCurveUVFromNative; the tag only selects this overload.
	/// </summary>
	internal unsafe static void MarshalCurveUVFromNativeOwned(DeltaWord* nativeObj, ref CurveUVProxy managedObj, _api_proxytype_tag_owner __unnamed002)
	{
		if (*(long*)nativeObj == 0L)
		{
			managedObj = null;
		}
		else
		{
			Module1.TakeCurveUV(nativeObj, ref managedObj);
		}
	}

	/// <summary>
	/// Same forwarding as MarshalTransform2DToNativeRef; the tag only selects the overload.
	/// </summary>
	internal unsafe static void MarshalTransform2DToNativeRefClass(ref Transform2DProxy managedObj, TrfUV** nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_refclass __unnamed003)
	{
		Module1.MarshalTransform2DToNative(managedObj, nativeObj, convParam);
	}

	/// <summary>
	/// Returns element 0, the same address GetEdgePntAt gives for n = 0.
	/// </summary>
	internal unsafe static EdgePnt* GetEdgePntPointer(EdgePntSlot* h)
	{
		return (EdgePnt*)(*(long*)h);
	}

	/// <summary>
	/// The caller takes ownership of the returned Pick, and HasPick reports false afterwards.
	/// </summary>
	internal unsafe static Pick* ReleasePick(PickSlot* h)
	{
		Pick* result = (Pick*)(*(long*)h);
		*(long*)h = 0L;
		return result;
	}

	internal unsafe static ElemPick* GetElemPickPointer(ElemPickSlot* h)
	{
		return (ElemPick*)(*(long*)h);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EqualXyzIterator(XyzIterator* h, XyzIterator* _Right)
	{
		return *(long*)h == *(long*)_Right;
	}

	/// <summary>
	/// Does the same as AssignXyzIteratorFromBegin.
	/// </summary>
	internal unsafe static XyzIterator* AssignXyzBegin(TimerBlock8* h, XyzIterator* t)
	{
		*(long*)t = Module1.Unfancy(*(long*)h);
		return t;
	}

	/// <summary>
	/// Does the same as AssignXyzIteratorCopy.
	/// </summary>
	internal unsafe static XyzIterator* AssignXyzCopy(TimerBlock8* h, XyzIterator* t)
	{
		*(long*)t = *(long*)h;
		return t;
	}

	/// <summary>
	/// Clears the linked proxy first. Bit 0 of A_0 then decides whether the 8-byte link storage
	/// itself is freed.
	/// </summary>
	internal unsafe static void* DeleteProxyLinkSlot(NativeWeakPointer* h, uint A_0)
	{
		Module1.ClearLinkedProxy((ProxyLink*)h);
		if ((1u & A_0) != 0u)
		{
			Module1.delete(h, 8UL);
		}
		return h;
	}

	/// <summary>
	/// Clears the link without freeing its 8-byte storage, unlike DeleteProxyLinkSlot with bit 0
	/// set.
	/// </summary>
	internal unsafe static void ReleaseProxyLinkSlot(NativeWeakPointer* h)
	{
		Module1.ClearLinkedProxy((ProxyLink*)h);
	}

	/// <summary>
	/// Unlike MarshalCurveFromNative, an empty slot is not mapped to null here; TakeCurve receives it as
	/// it is.
	/// </summary>
	internal unsafe static void MarshalCurveFromNativeRef(NativeReference* nativeObj, ref CurveProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
	{
		// A zero slot goes to TakeCurve as it is, so how it is handled depends on TakeCurve.
		Module1.TakeCurve(nativeObj, ref managedObj);
	}

	internal unsafe static void MarshalCurveUVFromNativeRef(DeltaWord* nativeObj, ref CurveUVProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
	{
		// Has no null shortcut, unlike MarshalCurveUVFromNative, so a zero slot reaches
		// TakeCurveUV.
		Module1.TakeCurveUV(nativeObj, ref managedObj);
	}

	internal unsafe static RdBlock* GetRdBlockPointer(RdSlot* h)
	{
		return (RdBlock*)(*(long*)h);
	}

	/// <summary>
	/// Stores the XYZ address so the iterator points at that element.
	/// </summary>
	internal unsafe static XyzIterator* AssignXyzPointer(XyzIterator* h, XYZ* _Ptr)
	{
		*(long*)h = (IntPtr)_Ptr;
		return h;
	}

	/// <summary>
	/// The allocator argument is not used; the block goes straight to FreeRdBlock.
	/// </summary>
	internal unsafe static void DeallocateRdBlock(RdAllocator* _Al, RdBlock* _Ptr)
	{
		Module1.FreeRdBlock(_Ptr);
	}

	/// <summary>
	/// Pairs with AllocateRdBlockArray. The count is not used, and the array goes to Deallocate,
	/// not FreeRdBlock.
	/// </summary>
	internal unsafe static void DeallocateRdBlockArray(RdAllocator* _Al, RdBlock* _Ptr, ulong _Count)
	{
		Module1.Deallocate(_Ptr);
	}

	/// <summary>
	/// Passes the count together with a 16-byte element size to AllocateArray.
	/// </summary>
	internal unsafe static RdBlock* AllocateRdBlockArray(RdAllocator* _Al, ulong _Count)
	{
		return (RdBlock*)Module1.AllocateArray(_Count, 16UL);
	}

	/// <summary>
	/// Reinterprets the slot address; no data is read.
	/// </summary>
	internal unsafe static RdAllocator* CastToRdAllocator(RdSlot* h)
	{
		return (RdAllocator*)h;
	}

	internal unsafe static RdBlock** CastToRdBlockPointerPointer(RdSlot* h)
	{
		return (RdBlock**)h;
	}

	/// <summary>
	/// Gives true for any non-zero first word.
	/// </summary>
	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool HasRdBlock(RdSlot* h)
	{
		return 0L != *(long*)h;
	}

	/// <summary>
	/// Reinterprets h as a ProxyLink and casts whatever GetLinkedProxy returns.
	/// </summary>
	internal unsafe static px* GetPxFromLink(oe* h)
	{
		return (px*)Module1.GetLinkedProxy((ProxyLink*)h);
	}

	internal unsafe static pz* GetPzFromLink(od* h)
	{
		return (pz*)Module1.GetLinkedProxy((ProxyLink*)h);
	}

	internal unsafe static void DeallocateSingleRdBlock(RdAllocator* h, RdBlock* p)
	{
		Module1.FreeRdBlock(p);
	}

	internal unsafe static ARuntimeClass** IdentityRuntimeClassPointer(ARuntimeClass** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Stores the address n itself, not the value *n points to. GetRuntimeClassFromTuple reads that
	/// same address back.
	/// </summary>
	internal unsafe static sh* AssignRuntimeClassPointer(sh* h, ARuntimeClass** n)
	{
		*(long*)h = (long)n;
		return h;
	}

	internal unsafe static NativeValueSlot* IdentitySi(NativeValueSlot* h)
	{
		return h;
	}

	internal unsafe static OpaqueBlock16_09* CastToSt(se* h)
	{
		return (OpaqueBlock16_09*)h;
	}

	internal unsafe static sk* CastToSk(se* h)
	{
		return (sk*)h;
	}

	internal unsafe static RdBlock** CastToRdBlockPointerPointerAlt(RdSlot* h)
	{
		return (RdBlock**)h;
	}

	/// <summary>
	/// The size argument is ignored, and the block is freed through Deallocate.
	/// </summary>
	internal unsafe static void DeallocateRawVoidBlock(RdAllocator* h, void* p, ulong __unnamed001)
	{
		Module1.Deallocate(p);
	}

	/// <summary>
	/// Identical to AllocateRdBlockArray: nObjects elements of 16 bytes each.
	/// </summary>
	internal unsafe static RdBlock* AllocateRdCount(RdAllocator* h, ulong nObjects)
	{
		return (RdBlock*)Module1.AllocateArray(nObjects, 16UL);
	}

	internal unsafe static ARuntimeClass** CastToRuntimeClassPointer(sw* _Val)
	{
		return (ARuntimeClass**)_Val;
	}

	internal unsafe static sg** IdentitySgPointerPointer(sg** _Arg)
	{
		return _Arg;
	}

	internal unsafe static bool* IdentityBoolPointer(bool* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sh* AssignRuntimeClassFromThis(sh* h, ARuntimeClass** _This_arg)
	{
		*(long*)h = (IntPtr)_This_arg;
		return h;
	}

	internal unsafe static sw* IdentitySw(sw* _Val)
	{
		return _Val;
	}

	internal unsafe static piecewise_construct_t* IdentityPiecewiseConstruct(piecewise_construct_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sh* IdentitySh(sh* _Arg)
	{
		return _Arg;
	}

	internal unsafe static NativeValueSlot* IdentitySiArg(NativeValueSlot* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Forwards every argument unchanged to ConstructMapPair.
	/// </summary>
	internal unsafe static void ConstructPairNode(sk* _Al, sw* _Ptr, piecewise_construct_t* A_2, sh* A_3, NativeValueSlot* A_4)
	{
		Module1.ConstructMapPair(_Al, _Ptr, A_2, A_3, A_4);
	}

	internal unsafe static void AssignSgPointer(sg** _Obj, sg** _MyItr)
	{
		*(long*)_Obj = *(long*)_MyItr;
	}

	internal unsafe static sg** IdentitySgPointer(sg** _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Swaps in the new word and returns the old one. A slot holding address A, given B, returns A
	/// and then holds B.
	/// </summary>
	internal unsafe static sg* ExchangeSgValue(sg** _Val, void** _New_val)
	{
		sg* result = (sg*)(*(long*)_Val);
		*(long*)_Val = *(long*)_New_val;
		return result;
	}

	internal unsafe static void DoNothingSg(sg** _Obj)
	{
	}

	/// <summary>
	/// Its body is empty, so nothing is destroyed or freed here.
	/// </summary>
	internal unsafe static void DestroyPairNode(sk* _Al, sw* _Ptr)
	{
	}

	internal unsafe static OpaqueBlock16_09* IdentitySt(OpaqueBlock16_09* _Val)
	{
		return _Val;
	}

	internal unsafe static sk* CastToSkFromSz(sz* _Al)
	{
		return (sk*)_Al;
	}

	internal unsafe static OpaqueBlock16_09* CastToStFromSe(se* h)
	{
		return (OpaqueBlock16_09*)h;
	}

	internal unsafe static ta* CastToTa(se* h)
	{
		return (ta*)h;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool LessThanRuntimeClass(ta* h, ARuntimeClass** _Left, ARuntimeClass** _Right)
	{
		return (ulong)(*(long*)_Left) < (ulong)(*(long*)_Right);
	}

	/// <summary>
	/// Stores _This_arg itself, the same as AssignRuntimeClassFromThis.
	/// </summary>
	internal unsafe static sh* ConstructFromExactArgs(sh* h, _Exact_args_t __unnamed000, ARuntimeClass** _This_arg)
	{
		*(long*)h = (IntPtr)_This_arg;
		return h;
	}

	internal unsafe static sg** IdentitySgValue(sg** _Val)
	{
		return _Val;
	}

	internal unsafe static sg** IdentitySgArg(sg** _Arg)
	{
		return _Arg;
	}

	internal unsafe static void DestroyNode(sk* h, sw* p)
	{
	}

	internal unsafe static OpaqueBlock16_09* IdentityStValue(OpaqueBlock16_09* _Val)
	{
		return _Val;
	}

	/// <summary>
	/// Returns _Left whenever *_Right &gt;= *_Left, which is the pointer to the smaller value, or
	/// _Left on a tie. With *_Left = 5 and *_Right = 3 the result is _Right.
	/// </summary>
	internal unsafe static uint* MaxUintPointer(uint* _Left, uint* _Right)
	{
		if (*_Right >= *_Left)
		{
			return _Left;
		}
		return _Right;
	}

	internal unsafe static ta* CastToTa2(tg* h)
	{
		return (ta*)h;
	}

	/// <summary>
	/// Forwards to GetTreeNodeMaxCount.
	/// </summary>
	internal unsafe static uint GetSkMaxSize(sk* _Al)
	{
		return Module1.GetTreeNodeMaxCount(_Al);
	}

	internal unsafe static sk* CastToSk2(se* h)
	{
		return (sk*)h;
	}

	internal unsafe static NativeValueSlot* IdentitySiExact(NativeValueSlot* h, _Exact_args_t A_0)
	{
		return h;
	}

	/// <summary>
	/// Stores the address _Arg itself, not the value it points to.
	/// </summary>
	internal unsafe static tj* AssignTjFromRuntimeClass(tj* h, ARuntimeClass** _Arg)
	{
		*(long*)h = (long)_Arg;
		return h;
	}

	internal unsafe static sk* CastToSk3(sz* h)
	{
		return (sk*)h;
	}

	/// <summary>
	/// h serves both as the argument to AllocateTreeHead and as the place its result is stored. The
	/// call runs before the write, so it sees the earlier contents of h.
	/// </summary>
	internal unsafe static void AssignSeFromSk(se* h)
	{
		*(long*)h = (long)Module1.AllocateTreeHead((sk*)h);
	}

	internal unsafe static ARuntimeClass** GetRuntimeClassFromTuple(sh* h)
	{
		return (ARuntimeClass**)(*(long*)h);
	}

	internal unsafe static ta* IdentityTa(ta* _Arg)
	{
		return _Arg;
	}

	internal unsafe static _Zero_then_variadic_args_t* IdentityZeroThenVariadic(_Zero_then_variadic_args_t* _Arg)
	{
		return _Arg;
	}

	internal unsafe static sh* IdentitySh2(sh* _Arg)
	{
		return _Arg;
	}

	/// <summary>
	/// Same exchange as ExchangeSgValue: the old word is returned and the new word is stored.
	/// </summary>
	internal unsafe static sg* ExchangeSgPointers(sg** _Val, sg** _New_val)
	{
		sg* ptr = (sg*)(*(long*)_Val);
		*(long*)_Val = *(long*)_New_val;
		return ptr;
	}

	internal unsafe static void AssignSgPointers(sg** _Obj, sg** _MyItr)
	{
		*(long*)_Obj = *(long*)_MyItr;
	}

	internal unsafe static sk* IdentitySk(sk* _Parent)
	{
		return _Parent;
	}

	internal unsafe static void ResetFakeProxyPtr(_Fake_proxy_ptr_impl* h)
	{
	}

	/// <summary>
	/// Ignores both arguments and returns h unchanged.
	/// </summary>
	internal unsafe static _Fake_proxy_ptr_impl* ConstructFakeProxyPtr(_Fake_proxy_ptr_impl* h, _Fake_allocator* A_0, _Container_base0* A_1)
	{
		return h;
	}

	internal static uint GetUintMaxValue()
	{
		return uint.MaxValue;
	}

	/// <summary>
	/// Copies nothing; h is returned as it was.
	/// </summary>
	[SpecialName]
	internal unsafe static NativeValueSlot* AssignSi(NativeValueSlot* h, NativeValueSlot* A_0)
	{
		return h;
	}

	internal static long GetLongMaxValue()
	{
		return long.MaxValue;
	}

	/// <summary>
	/// Forwards to GetBaseRuntimeClass.
	/// </summary>
	internal unsafe static ARuntimeClass* GetBaseClass(ARuntimeClass* pClass)
	{
		return Module1.GetBaseRuntimeClass(pClass);
	}

	internal unsafe static void DeallocateRawBlock(ulong A_0, void* A_1)
	{
	}

	internal unsafe static void DoNothingContainer(_Container_base0* this_0)
	{
	}

	internal unsafe static void delete(void* A_0, void* A_1, ac.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* PlacementNew(ulong __unnamed000, void* _Where, ac.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, y.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* PlacementNew(ulong __unnamed000, void* _Where, y.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Copies nothing; h keeps its own contents.
	/// </summary>
	[SpecialName]
	internal unsafe static CurveLoopOpenFlagSettingAccessor* AssignCurveLoopOpenFlag(CurveLoopOpenFlagSettingAccessor* h, CurveLoopOpenFlagSettingAccessor* A_0)
	{
		return h;
	}

	/// <summary>
	/// Zeroes the first word only and frees nothing.
	/// </summary>
	internal unsafe static wd* ClearWdPointer(wd* h)
	{
		*(long*)h = 0L;
		return h;
	}

	/// <summary>
	/// Moves ownership from o to h. The value is read before o is zeroed and written to h last, so
	/// calling it with the same slot for both keeps the pointer. Whatever h held before is
	/// overwritten without being freed.
	/// </summary>
	internal unsafe static NativeReference* MoveGCurve(NativeReference* h, NativeReference* o)
	{
		GCurve* result = (GCurve*)(*(long*)o);
		*(long*)o = 0L;
		*(long*)h = (long)result;
		return h;
	}

	internal unsafe static void delete(void* A_0, void* A_1, az.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* PlacementNew(ulong __unnamed000, void* _Where, az.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static GLodSlot* ClearXqPointer(GLodSlot* h)
	{
		*(long*)h = 0L;
		return h;
	}

	internal unsafe static FlagBlock8* ClearJuPointer(FlagBlock8* h)
	{
		*(long*)h = 0L;
		return h;
	}

	internal unsafe static NativeDoubleListHandle* ClearKdPointer(NativeDoubleListHandle* h)
	{
		*(long*)h = 0L;
		return h;
	}

	internal unsafe static TimerBlock8* ClearKaPointer(TimerBlock8* h)
	{
		*(long*)h = 0L;
		return h;
	}

	/// <summary>
	/// Casts to GNode and passes owned through unchanged to CoVisitorUtil.dynamicConstruct.
	/// </summary>
	internal unsafe static object Face_GFace_CustomCreator(GFace* pNativeObj, [MarshalAs(UnmanagedType.U1)] bool owned)
	{
		return CoVisitorUtil.dynamicConstruct((GNode*)pNativeObj, owned);
	}

	/// <summary>
	/// Has no null shortcut, unlike the curve marshallers; nativeObj goes straight to TakeSurface.
	/// </summary>
	internal unsafe static void MarshalSurfaceFromNative(Surface* nativeObj, ref SurfaceProxy managedObj)
	{
		Module1.TakeSurface(nativeObj, ref managedObj);
	}

	/// <summary>
	/// Returns the pointer to the smaller int, or _Left on a tie. With *_Left = 2 and *_Right = 7
	/// the result is _Left.
	/// </summary>
	internal unsafe static int* MinIntPointer(int* _Left, int* _Right)
	{
		if (*_Right >= *_Left)
		{
			return _Left;
		}
		return _Right;
	}

	/// <summary>
	/// Forwards to ConvertXYZToNative; managedObj is not reassigned.
	/// </summary>
	internal unsafe static void MarshalXyzToNativeRef(ref XYZProxy managedObj, XYZ* nativeObj, ManagedProxyToNativeParameter convParam)
	{
		Module1.ConvertXYZToNative(managedObj, nativeObj, convParam);
	}

	/// <summary>
	/// A null pObject returns null before IsKindOf is called. Any object not matching the class from GetFaceRuntimeClass
	/// also gives null.
	/// </summary>
	internal unsafe static Face* DynamicCastToFace(AObject* pObject)
	{
		Face* result;
		if (pObject != null && Module1.IsKindOf(pObject, Module1.GetFaceRuntimeClass()))
		{
			result = (Face*)pObject;
		}
		else
		{
			result = null;
		}
		return result;
	}

	internal unsafe static GLod* GetGLodPointer(GLodSlot* h)
	{
		return (GLod*)(*(long*)h);
	}

	/// <summary>
	/// Returns the same value as GetGLodPointer.
	/// </summary>
	internal unsafe static GLod* GetGLodPointerAlt(GLodSlot* h)
	{
		return (GLod*)(*(long*)h);
	}

	/// <summary>
	/// Passes the stored pointer to delete with a size of 4, then zeroes the slot so later reads
	/// give null.
	/// </summary>
	internal unsafe static void DestroyGLodPointer(GLodSlot* h)
	{
		Module1.delete((void*)(*(IntPtr*)h), 4UL);
		*(long*)h = 0L;
	}

	internal unsafe static GEdgeLoop* GetGEdgeLoop(jl* h)
	{
		return (GEdgeLoop*)(*(long*)h);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EqualJmIterator(JmIterator* h, JmIterator* _Right)
	{
		return *(long*)h == *(long*)_Right;
	}

	/// <summary>
	/// Moves forward 8 bytes, one stored pointer. GetJnPointer then gives the element address, and
	/// GetGFacePointer reads the GFace pointer held there.
	/// </summary>
	internal unsafe static JmIterator* AdvanceJmIterator(JmIterator* h)
	{
		*(long*)h = *(long*)h + 8L;
		return h;
	}

	internal unsafe static GFaceSlot* GetJnPointer(JmIterator* h)
	{
		return (GFaceSlot*)(*(long*)h);
	}

	internal unsafe static JmIterator* IdentityJmIterator(JmIterator* h)
	{
		return h;
	}

	internal unsafe static GFace* GetGFacePointer(GFaceSlot* h)
	{
		return (GFace*)(*(long*)h);
	}

	/// <summary>
	/// The caller takes ownership of the returned surface, and the slot is left zeroed.
	/// </summary>
	internal unsafe static Surface* ReleaseSurfacePointer(NativeEmptyHandle* h)
	{
		Surface* result = (Surface*)(*(long*)h);
		*(long*)h = 0L;
		return result;
	}

	internal unsafe static Surface* GetSurfacePointer(NativeEmptyHandle* h)
	{
		return (Surface*)(*(long*)h);
	}

	/// <summary>
	/// UV elements are 16 bytes apart, so n = 2 gives the base plus 32. No bounds check is made.
	/// </summary>
	internal unsafe static UV* GetUvAt(FlagBlock8* h, int n)
	{
		return (UV*)(n * 16L + *(long*)h);
	}

	/// <summary>
	/// XYZ elements are 24 bytes apart, matching AdvanceXyzIterator, so n = 2 gives the base plus
	/// 48.
	/// </summary>
	internal unsafe static XYZ* GetXyzAt(TimerBlock8* h, int n)
	{
		return (XYZ*)(n * 24L + *(long*)h);
	}

	/// <summary>
	/// double elements are 8 bytes apart, so n = 5 gives the base plus 40.
	/// </summary>
	internal unsafe static double* GetDoubleAt(NativeDoubleListHandle* h, int n)
	{
		return (double*)(n * 8L + *(long*)h);
	}

	internal unsafe static void MarshalSurfaceFromNativeRef(Surface* nativeObj, ref SurfaceProxy managedObj, _api_proxytype_tag_refclass __unnamed002)
	{
		Module1.TakeSurface(nativeObj, ref managedObj);
	}

	internal unsafe static void MarshalXyzToNativeTagged(XYZProxy managedObj, XYZ* nativeObj, ManagedProxyToNativeParameter convParam, _api_proxytype_tag_xyz __unnamed003)
	{
		Module1.ConvertXYZToNative(managedObj, nativeObj, convParam);
	}

	/// <summary>
	/// Returns the same runtime class that DynamicCastToFace checks against.
	/// </summary>
	internal unsafe static ARuntimeClass* GetRuntimeClassInstance()
	{
		return Module1.GetFaceRuntimeClass();
	}

	/// <summary>
	/// Returns the same value as GetJnPointer.
	/// </summary>
	internal unsafe static GFaceSlot* GetJnFromIterator(JmIterator* h)
	{
		return (GFaceSlot*)(*(long*)h);
	}

	internal unsafe static UV* GetUvPointer(FlagBlock8* h)
	{
		return (UV*)(*(long*)h);
	}

	internal unsafe static XYZ* GetXyzPointerAlt(TimerBlock8* h)
	{
		return (XYZ*)(*(long*)h);
	}

	internal unsafe static double* GetDoublePointer(NativeDoubleListHandle* h)
	{
		return (double*)(*(long*)h);
	}

	/// <summary>
	/// Same pattern as DeleteProxyLinkSlot: the link is cleared, then bit 0 of A_0 frees the 8-byte
	/// storage.
	/// </summary>
	internal unsafe static void* DeletePolymeshProxyLink(PolymeshWeakPointer* h, uint A_0)
	{
		Module1.ClearLinkedProxy((ProxyLink*)h);
		if ((1u & A_0) != 0u)
		{
			Module1.delete(h, 8UL);
		}
		return h;
	}

	/// <summary>
	/// Same pattern as DeleteProxyLinkSlot, applied to a face link.
	/// </summary>
	internal unsafe static void* DeleteFaceProxyLink(FaceWeakPointer* h, uint A_0)
	{
		Module1.ClearLinkedProxy((ProxyLink*)h);
		if ((1u & A_0) != 0u)
		{
			Module1.delete(h, 8UL);
		}
		return h;
	}

	/// <summary>
	/// Clears the link without freeing its storage.
	/// </summary>
	internal unsafe static void ReleasePolymeshProxyLink(PolymeshWeakPointer* h)
	{
		Module1.ClearLinkedProxy((ProxyLink*)h);
	}

	internal unsafe static void ReleaseFaceProxyLink(FaceWeakPointer* h)
	{
		Module1.ClearLinkedProxy((ProxyLink*)h);
	}

	internal unsafe static void DoNothingRawBlock(ulong A_0, void* A_1)
	{
	}

	internal unsafe static void DoNothingRawBlockAlt(ulong A_0, void* A_1)
	{
	}

	internal unsafe static void delete(void* A_0, void* A_1, ar.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* PlacementNew(ulong __unnamed000, void* _Where, ar.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Reinterprets the pointer only; nothing is copied.
	/// </summary>
	internal unsafe static XYZ* castToXYZ(a.hx* vec)
	{
		return (XYZ*)vec;
	}

	internal unsafe static void delete(void* A_0, void* A_1, g.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* PlacementNew(ulong __unnamed000, void* _Where, g.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, w.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* PlacementNew(ulong __unnamed000, void* _Where, w.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, aa.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* PlacementNew(ulong __unnamed000, void* _Where, aa.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	internal unsafe static void delete(void* A_0, void* A_1, ao.__clr_placement_new_t A_2)
	{
	}

	internal unsafe static void* PlacementNew(ulong __unnamed000, void* _Where, ao.__clr_placement_new_t __unnamed002)
	{
		return _Where;
	}

	/// <summary>
	/// Zeroes the first word and frees nothing it pointed to.
	/// </summary>
	internal unsafe static AboSlot* ClearAboPointer(AboSlot* h)
	{
		*(long*)h = 0L;
		return h;
	}

	/// <summary>
	/// Reads 4 bytes and casts them to the enum with no range check, so an int outside the defined
	/// values is still stored.
	/// </summary>
	internal unsafe static void MarshalDistributionOfNormals(DistributionOfNormals.Enum* nativeObj, ref DistributionOfNormalsProxy managedObj)
	{
		managedObj = (DistributionOfNormalsProxy)(*(int*)nativeObj);
	}

	internal unsafe static void MarshalIntFromNative(int* nativeObj, ref int managedObj)
	{
		managedObj = *nativeObj;
	}

	/// <summary>
	/// convParam is ignored, and the value is copied as it is.
	/// </summary>
	internal unsafe static void MarshalIntToNative(ref int managedObj, int* nativeObj, ManagedProxyToNativeParameter convParam)
	{
		*nativeObj = managedObj;
	}

	/// <summary>
	/// The default tag value carries no data; it only selects the array overload of FromNativeXyzArray.
	/// </summary>
	internal unsafe static void MarshalXyzListFromNative(TimerBlock8* nativeObj, ref IList<XYZProxy> managedObj)
	{
		_api_proxytype_tag_arr tag = default(_api_proxytype_tag_arr);
		Module1.FromNativeXyzArray(nativeObj, ref managedObj, tag);
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool NotEqualAbpIterator(AbpIterator* h, AbpIterator* _Right)
	{
		return *(long*)h != *(long*)_Right;
	}

	/// <summary>
	/// Moves forward 12 bytes per element, so an iterator at 1000 moves to 1012.
	/// </summary>
	internal unsafe static AbpIterator* AdvanceAbpIterator(AbpIterator* h)
	{
		*(long*)h = *(long*)h + 12L;
		return h;
	}

	internal unsafe static a.IvPointer* GetIvPointer(AbpIterator* h)
	{
		return (a.IvPointer*)(*(long*)h);
	}

	/// <summary>
	/// Passes the stored address through Unfancy, while AssignAbpIterator copies it as it is.
	/// </summary>
	internal unsafe static AbpIterator* AssignAbpIteratorFromBegin(AboSlot* h, AbpIterator* t)
	{
		*(long*)t = Module1.Unfancy(*(long*)h);
		return t;
	}

	internal unsafe static AbpIterator* AssignAbpIterator(AboSlot* h, AbpIterator* t)
	{
		*(long*)t = *(long*)h;
		return t;
	}

	/// <summary>
	/// Same conversion as MarshalDistributionOfNormals; the enum tag only selects the overload.
	/// </summary>
	internal unsafe static void MarshalDistributionOfNormalsTagged(DistributionOfNormals.Enum* nativeObj, ref DistributionOfNormalsProxy managedObj, _api_proxytype_tag_enum __unnamed002)
	{
		managedObj = (DistributionOfNormalsProxy)(*(int*)nativeObj);
	}

	internal unsafe static void MarshalIntFromNativeTagged(int* nativeObj, ref int managedObj, _api_proxytype_tag_implicit __unnamed002)
	{
		managedObj = *nativeObj;
	}

	/// <summary>
	/// Both the parameter object and the tag are ignored; only the int is written.
	/// </summary>
	internal unsafe static void MarshalIntToNativeTagged(ref int managedObj, int* nativeObj, ManagedProxyToNativeParameter __unnamed002, _api_proxytype_tag_implicit __unnamed003)
	{
		*nativeObj = managedObj;
	}

	[return: MarshalAs(UnmanagedType.U1)]
	internal unsafe static bool EqualAbpIterator(AbpIterator* h, AbpIterator* _Right)
	{
		return *(long*)h == *(long*)_Right;
	}

	/// <summary>
	/// Stores the element address so the iterator points at it; GetIvPointer returns it unchanged.
	/// </summary>
	internal unsafe static AbpIterator* AssignAbpFromIv(AbpIterator* h, a.IvPointer* _Ptr)
	{
		*(long*)h = (IntPtr)_Ptr;
		return h;
	}

	internal unsafe static void DoNothingRawBlockTwo(ulong count, void* buffer)
	{
	}
}
