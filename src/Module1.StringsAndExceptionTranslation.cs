/*
 * Translates native server and central-model exception objects into Err codes and passes each to
 * the shared ApplicationException teardown. It also supplies small pointer, allocator and
 * character-buffer helpers, and converts managed geometry proxies to native pointers. Each
 * Get...ErrorCode method ignores its argument and returns a fixed code, and each Destroy... method
 * reinterprets its pointer so one DestroyApplicationException path tears every kind down. The
 * buffer helpers all end in the same size split: zero bytes gives null, under 4096 bytes goes to
 * AllocateBytes, and 4096 or more goes to AllocateAlignedBytes. The ManagedToNative converters
 * share one null rule, and EnterCriticalBlock records the section that LeaveCriticalBlock must
 * later release.
 */
using Autodesk.Revit.Proxy.DB;
using APIUnmanagedBoxes;
using Autodesk.Revit.Proxy.Exceptions;

internal partial class Module1
{
    /// <summary>
    /// The pointer cast keeps the same address and hands it to the shared ApplicationException
    /// teardown. No member particular to this exception kind is released here; every Destroy method
    /// in this group follows the same pattern.
    /// </summary>
    internal static unsafe void DestroyRevitServerLowDiskSpaceException(RevitServerLowDiskSpaceNativeException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    /// <summary>
    /// The exception pointer is never dereferenced, so the result depends only on which method the
    /// caller picks. It holds even for a null pointer: the code comes from the exception's type,
    /// not its contents.
    /// </summary>
    internal static unsafe Err GetRevitServerUnauthorizedErrorCode(RevitServerUnauthorizedNativeException* exception)
    {
        return Err.RevitServerUnauthorized;
    }

    internal static unsafe void DestroyRevitServerUnauthorizedException(RevitServerUnauthorizedNativeException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe Err GetRevitServerUnauthenticatedErrorCode(RevitServerUnauthenticatedUserNativeException* exception)
    {
        return Err.RevitServerUnauthenticatedUser;
    }

    internal static unsafe void DestroyRevitServerUnauthenticatedException(RevitServerUnauthenticatedUserNativeException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe Err GetRevitServerCollaborationUnavailableErrorCode(RevitServerCollaborationNotAvailableNativeException* exception)
    {
        return Err.RevitServerCollaborationNotAvailable;
    }

    internal static unsafe void DestroyRevitServerCollaborationUnavailableException(RevitServerCollaborationNotAvailableNativeException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    /// <summary>
    /// This shares Err.ModelAlreadyExists with GetCentralModelAlreadyExistsErrorCode. A caller that
    /// sees this code cannot tell from the code alone which of the two exception kinds produced it.
    /// </summary>
    internal static unsafe Err GetRevitServerModelAlreadyExistsErrorCode(RevitServerModelAlreadyExistsNativeException* exception)
    {
        return Err.ModelAlreadyExists;
    }

    internal static unsafe void DestroyRevitServerModelAlreadyExistsException(RevitServerModelAlreadyExistsNativeException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe Err GetRevitServerModelNameErrorCode(RevitServerModelNameBreaksConventionNativeException* exception)
    {
        return Err.RevitServerModelNameBreaksConvention;
    }

    internal static unsafe void DestroyRevitServerModelNameException(RevitServerModelNameBreaksConventionNativeException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    /// <summary>
    /// This maps to the generic Err.Failure rather than a dedicated code, as
    /// GetServerModelCorruptedErrorCode also does. Callers that switch on Err therefore see both
    /// kinds as plain failure.
    /// </summary>
    internal static unsafe Err GetCentralModelErrorCode(CentralModelException* exception)
    {
        return Err.Failure;
    }

    internal static unsafe void DestroyCentralModelException(CentralModelException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe Err GetServerModelCorruptedErrorCode(ServerModelCorruptedException* exception)
    {
        return Err.Failure;
    }

    internal static unsafe void DestroyServerModelCorruptedException(ServerModelCorruptedException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe Err GetCentralFileCommunicationErrorCode(CentralFileCommunicationException* exception)
    {
        return Err.CentralFileCommunication;
    }

    internal static unsafe void DestroyCentralFileCommunicationException(CentralFileCommunicationException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe Err GetCentralModelAccessDeniedErrorCode(CentralModelAccessDeniedException* exception)
    {
        return Err.CentralModelAccessDenied;
    }

    internal static unsafe void DestroyCentralModelAccessDeniedException(CentralModelAccessDeniedException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe Err GetCentralModelContentionErrorCode(CentralModelContentionException* exception)
    {
        return Err.CentralModelContention;
    }

    /// <summary>
    /// The incompatible and version-archived central-model kinds below are destroyed through the
    /// same ApplicationException cast. No error-code method for them appears in this group.
    /// </summary>
    internal static unsafe void DestroyCentralModelIncompatibleRollbackException(CentralModelIncompatibleRollbackException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe void DestroyCentralModelIncompatibleException(CentralModelIncompatibleException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe void DestroyCentralModelIncompatibleRelinquishException(CentralModelIncompatibleRelinquishException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe void DestroyCentralModelVersionArchivedException(CentralModelVersionArchivedException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe void DestroyCentralModelVersionArchivedOnCheckoutElementsException(CentralModelVersionArchivedOnCheckoutElementsException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe void DestroyCentralModelVersionArchivedOnCheckoutWorksetsException(CentralModelVersionArchivedOnCheckoutWorksetsException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    /// <summary>
    /// As with the other getters, the request that raised the exception is not inspected. Every
    /// instance of this kind yields Err.CheckoutElementsRequestTooLarge.
    /// </summary>
    internal static unsafe Err GetCheckoutElementsRequestTooLargeErrorCode(CheckoutElementsRequestTooLargeException* exception)
    {
        return Err.CheckoutElementsRequestTooLarge;
    }

    internal static unsafe void DestroyCheckoutElementsRequestTooLargeException(CheckoutElementsRequestTooLargeException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe void DestroyCentralModelIncompatibleStcWithoutSaveException(CentralModelIncompatibleSTCWithoutSaveException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe Err GetCentralModelIncompatibleOverwrittenErrorCode(CentralModelIncompatibleOverwrittenException* exception)
    {
        return Err.CentralModelIncompatibleOverwritten;
    }

    internal static unsafe void DestroyCentralModelIncompatibleOverwrittenException(CentralModelIncompatibleOverwrittenException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe void DestroyCentralModelIncompatibleMergeException(CentralModelIncompatibleMergeException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe Err GetCentralModelIsOldVersionErrorCode(CentralModelIsOldVersionException* exception)
    {
        return Err.CentralModelIsOldVersion;
    }

    internal static unsafe void DestroyCentralModelIsOldVersionException(CentralModelIsOldVersionException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe Err GetCentralModelMissingErrorCode(CentralModelMissingException* exception)
    {
        return Err.CentralModelMissing;
    }

    internal static unsafe void DestroyCentralModelMissingException(CentralModelMissingException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe void DestroyOutdatedDirectlyOpenedCentralException(OutdatedDirectlyOpenedCentralException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe Err GetCentralModelHasNewVersionErrorCode(CentralModelHasNewVersionException* exception)
    {
        return Err.CentralModelHasNewVersion;
    }

    internal static unsafe void DestroyCentralModelHasNewVersionException(CentralModelHasNewVersionException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    /// <summary>
    /// This returns the same code as GetRevitServerModelAlreadyExistsErrorCode, so both
    /// already-exists exception kinds collapse to one Err value.
    /// </summary>
    internal static unsafe Err GetCentralModelAlreadyExistsErrorCode(CentralModelAlreadyExistsException* exception)
    {
        return Err.ModelAlreadyExists;
    }

    internal static unsafe void DestroyCentralModelAlreadyExistsException(CentralModelAlreadyExistsException* exception)
    {
        DestroyApplicationException((ApplicationException*)exception);
    }

    internal static unsafe ObjectSlot* AssignFrom(ObjectSlot* target, ObjectSlot* source)
    {
        return target;
    }

    /// <summary>
    /// The value is rounded up to the next multiple of nAlign by adding nAlign-1 and clearing the
    /// low bits with a mask. This only gives a multiple when nAlign is a power of two. Example:
    /// n=13, nAlign=8 gives 20 &amp; ~7 = 16, and n=16 gives 23 &amp; ~7 = 16. Values of n within
    /// nAlign-1 of int.MaxValue wrap in the add.
    /// </summary>
    internal static int AlignUp(int n, uint nAlign)
    {
        return (n + (int)nAlign - 1) & ~((int)nAlign - 1);
    }

    /// <summary>
    /// The two pointed-to values are compared, but a pointer is returned, not a copy. On a tie (5
    /// and 5) the &gt;= test picks left.
    /// </summary>
    internal static unsafe ulong* GreaterOf(ulong* left, ulong* right)
    {
        return *left >= *right ? left : right;
    }

    /// <summary>
    /// Ownership of the stored pointer moves from source to pointer, leaving source null. Whatever
    /// pointer held before is overwritten here without being released.
    /// </summary>
    internal static unsafe OwningPointer* MoveFromPointer(OwningPointer* pointer, PointerSource* source)
    {
        // The value is read first, the source is cleared, and only then is the target written.
        // With this order, passing the same address for both ends with the value still in place:
        // read X, write null, write X.
        OnDetachedField.OnDetachedFieldConcept* value = *(OnDetachedField.OnDetachedFieldConcept**)source;
        *(OnDetachedField.OnDetachedFieldConcept**)source = null;
        *(OnDetachedField.OnDetachedFieldConcept**)pointer = value;
        return pointer;
    }

    /// <summary>
    /// Only the first pointer-sized word is cleared; the second argument is not read.
    /// </summary>
    internal static unsafe PointerSource* InitNullPointer(PointerSource* pointer, void* unused)
    {
        *(void**)pointer = null;
        return pointer;
    }

    /// <summary>
    /// Disposal is left entirely to ReleaseAtlNode; nothing else happens here.
    /// </summary>
    internal static unsafe void DisposeAtlNode(AtlNode* node)
    {
        ReleaseAtlNode(node);
    }

    internal static unsafe ulong GetWordPairSize(SizedBlock* block)
    {
        return 16;
    }

    internal static unsafe ulong GetWordSize(SizedBlock* block)
    {
        return 8;
    }

    /// <summary>
    /// This tests the same first word that GetPointerValue reads. Neither call clears the slot,
    /// unlike TakePointer and MoveFromPointer.
    /// </summary>
    internal static unsafe bool HasPointerValue(OwningPointer* pointer)
    {
        return *(void**)pointer != null;
    }

    internal static unsafe OnDetachedField.OnDetachedFieldConcept* GetPointerValue(OwningPointer* pointer)
    {
        return *(OnDetachedField.OnDetachedFieldConcept**)pointer;
    }

    internal static unsafe void DestroyAllocatorHandle(AllocatorHandle* handle)
    {
    }

    internal static unsafe void DestroyValueHandle(ValueHandle* handle)
    {
    }

    internal static unsafe void DestroyTypedAllocator(TypedAllocator* allocator)
    {
    }

    internal static unsafe void DestroyValueAllocator(ValueAllocator* allocator)
    {
    }

    /// <summary>
    /// The comparison is written as right &gt;= left, so a tie (5 and 5) also returns left.
    /// LesserOf and GreaterOf therefore both prefer the left pointer on equal values.
    /// </summary>
    internal static unsafe ulong* LesserOf(ulong* left, ulong* right)
    {
        return *right >= *left ? left : right;
    }

    internal static unsafe PointerRef* PassThroughPointerRef(PointerRef* value)
    {
        return value;
    }

    /// <summary>
    /// Only *second is copied into the first word of pair; tag and first are not read. The tag type
    /// selects this overload over ConstructZeroPointerPair.
    /// </summary>
    internal static unsafe PointerPair* ConstructPointerPair(PointerPair* pair, std._One_then_variadic_args_t tag, PointerRef* first, OnDetachedField.OnDetachedFieldConcept** second)
    {
        *(OnDetachedField.OnDetachedFieldConcept**)pair = *second;
        return pair;
    }

    /// <summary>
    /// This is the overload chosen by the zero tag. It starts the pair with a null pointer instead
    /// of copying one in.
    /// </summary>
    internal static unsafe ZeroPointerPair* ConstructZeroPointerPair(ZeroPointerPair* pair, std._Zero_then_variadic_args_t tag)
    {
        *(void**)pair = null;
        return pair;
    }

    internal static unsafe AllocatorRef* PassThroughAtg(AllocatorRef* value)
    {
        return value;
    }

    internal static unsafe VoidAllocator* PassThroughVo(VoidAllocator* value)
    {
        return value;
    }

    /// <summary>
    /// This is a reinterpreting cast of the same address with no data conversion. It relies on
    /// PointerPair beginning with the pointer that PointerRange reads.
    /// </summary>
    internal static unsafe PointerRange* CastPointerPairToRange(PointerPair* pair)
    {
        return (PointerRange*)pair;
    }

    internal static unsafe PointerRef* CastZeroPointerPairToRef(ZeroPointerPair* pair)
    {
        return (PointerRef*)pair;
    }

    /// <summary>
    /// This works like MoveFromPointer but returns the pointer instead of storing it. Because the
    /// source is left null, a second call on the same source returns null.
    /// </summary>
    internal static unsafe OnDetachedField.OnDetachedFieldConcept* TakePointer(PointerSource* source)
    {
        OnDetachedField.OnDetachedFieldConcept* value = *(OnDetachedField.OnDetachedFieldConcept**)source;
        *(OnDetachedField.OnDetachedFieldConcept**)source = null;
        return value;
    }

    internal static unsafe PointerRef* CastPointerSourceToRef(PointerSource* source)
    {
        return (PointerRef*)source;
    }

    internal static unsafe void DestroyTypedAllocatorBxty(TypedAllocator._Bxty* buffer)
    {
    }

    internal static unsafe void DestroyValueAllocatorBxty(ValueAllocator._Bxty* buffer)
    {
    }

    internal static unsafe VoidAllocator* PassThroughVoWithAllocator(VoidAllocator* allocator, VoidAllocator* other)
    {
        return allocator;
    }

    internal static unsafe AllocatorRef* CastAnySlotToAtg(AnySlot* slot)
    {
        return (AllocatorRef*)slot;
    }

    internal static unsafe VoidAllocator* CastVoidSlotToVo(VoidSlot* slot)
    {
        return (VoidAllocator*)slot;
    }

    internal static unsafe VoidAllocator* ReinterpretVoidSlotAsVo(VoidSlot* slot)
    {
        return (VoidAllocator*)slot;
    }

    internal static unsafe AllocatorRef* AssignAtg(AllocatorRef* target, AllocatorRef* source)
    {
        return target;
    }

    internal static unsafe VoidAllocator* AssignVo(VoidAllocator* target, VoidAllocator* source)
    {
        return target;
    }

    internal static unsafe PointerRange* AssignRange(PointerRange* range, PointerRef* source)
    {
        return range;
    }

    internal static unsafe OnDetachedField.OnDetachedFieldConcept** PassThroughPointerSlot(OnDetachedField.OnDetachedFieldConcept** value)
    {
        return value;
    }

    internal static unsafe AllocatorRef* ForwardAtg(AllocatorRef* value)
    {
        return value;
    }

    /// <summary>
    /// This allocates one element more than *capacity and restores *capacity before returning, so
    /// the caller's count is unchanged. Example: capacity 10 requests 11 chars (22 bytes), and
    /// *capacity reads 10 again afterwards.
    /// </summary>
    internal static unsafe char* AllocateCharBuffer(AllocatorRef* allocator, ulong* capacity)
    {
        *capacity = *capacity + 1;
        ulong count = *capacity;
        // If AllocateCharStorage throws here, the restoring decrement is skipped and *capacity
        // stays one higher than the caller passed.
        char* buffer = AllocateCharStorage(allocator, count);
        *capacity = *capacity - 1;
        return buffer;
    }

    /// <summary>
    /// Only the pointer is copied, not the characters; afterwards both slots refer to the same
    /// buffer. AssignCharPointer does the same thing.
    /// </summary>
    internal static unsafe void CopyCharPointer(char** target, char** source)
    {
        *target = *source;
    }

    internal static unsafe char* PassThroughCharPtr(char* pointer)
    {
        return pointer;
    }

    internal static unsafe VoidAllocator* PassThroughVoValue(VoidAllocator* value)
    {
        return value;
    }

    /// <summary>
    /// This is the single-byte counterpart of AllocateCharBuffer: one extra element, with *capacity
    /// restored afterwards. Since an sbyte is one byte, a capacity of 4095 becomes a 4096-byte
    /// request and takes the aligned path.
    /// </summary>
    internal static unsafe sbyte* AllocateSbyteBuffer(VoidAllocator* allocator, ulong* capacity)
    {
        *capacity = *capacity + 1;
        ulong count = *capacity;
        sbyte* buffer = AllocateSbyteStorage(allocator, count);
        *capacity = *capacity - 1;
        return buffer;
    }

    internal static unsafe void CopySbytePointer(sbyte** target, sbyte** source)
    {
        *target = *source;
    }

    internal static unsafe sbyte* PassThroughSbytePtr(sbyte* pointer)
    {
        return pointer;
    }

    /// <summary>
    /// The old pointer is returned and the new one is stored in the same slot. newValue is passed
    /// by address and read once, then cast to the field's pointer type.
    /// </summary>
    internal static unsafe OnDetachedField.OnDetachedFieldConcept* ExchangePointer(OnDetachedField.OnDetachedFieldConcept** value, void** newValue)
    {
        OnDetachedField.OnDetachedFieldConcept* previous = *value;
        *value = (OnDetachedField.OnDetachedFieldConcept*)*newValue;
        return previous;
    }

    internal static unsafe TypedAllocator* PassThroughAtf(TypedAllocator* value)
    {
        return value;
    }

    internal static unsafe void AssignCharPointer(char** target, char** source)
    {
        *target = *source;
    }

    internal static unsafe ValueAllocator* PassThroughVm(ValueAllocator* value)
    {
        return value;
    }

    internal static unsafe void AssignSbytePointer(sbyte** target, sbyte** source)
    {
        *target = *source;
    }

    internal static unsafe AllocatorRef* CastAllocatorHandleToAtg(AllocatorHandle* handle)
    {
        return (AllocatorRef*)handle;
    }

    internal static unsafe void ReleaseTypedAllocatorBxty(TypedAllocator._Bxty* buffer)
    {
    }

    internal static unsafe void ReleaseTypedAllocator(TypedAllocator* allocator)
    {
    }

    internal static unsafe AllocatorRef* AssignAtgWithAllocator(AllocatorRef* target, AllocatorRef* allocator)
    {
        return target;
    }

    internal static unsafe VoidAllocator* CastValueHandleToVo(ValueHandle* handle)
    {
        return (VoidAllocator*)handle;
    }

    internal static unsafe VoidAllocator* ReinterpretValueHandleAsVo(ValueHandle* handle)
    {
        return (VoidAllocator*)handle;
    }

    internal static unsafe void ReleaseValueAllocatorBxty(ValueAllocator._Bxty* buffer)
    {
    }

    internal static unsafe void ReleaseValueAllocator(ValueAllocator* allocator)
    {
    }

    internal static unsafe AllocatorRef* ReinterpretAnySlotAsAtg(AnySlot* slot)
    {
        return (AllocatorRef*)slot;
    }

    internal static unsafe void AssignAnySlot(AnySlot* target, AnySlot* source)
    {
    }

    internal static unsafe ulong GetAnySlotMaxSize(AnySlot* slot)
    {
        return 9223372036854775806ul;
    }

    internal static unsafe void AssignVoidSlot(VoidSlot* target, VoidSlot* source)
    {
    }

    internal static unsafe ulong GetVoidSlotMaxSize(VoidSlot* slot)
    {
        return long.MaxValue;
    }

    internal static unsafe void CopySbyte(sbyte* left, sbyte* right)
    {
        *left = *right;
    }

    internal static unsafe void CopyChar(char* left, char* right)
    {
        *left = *right;
    }

    /// <summary>
    /// Unlike AllocateCharBuffer, no extra element is added: exactly *count chars are requested,
    /// and *count is left untouched.
    /// </summary>
    internal static unsafe char* AllocateCharArray(AllocatorRef* allocator, ulong* count)
    {
        return AllocateCharStorage(allocator, *count);
    }

    internal static unsafe char** PassThroughCharPtrRef(char** value)
    {
        return value;
    }

    internal static unsafe char** ForwardCharPtrRef(char** value)
    {
        return value;
    }

    /// <summary>
    /// This requests exactly *count bytes with no extra element, and *count is not modified.
    /// </summary>
    internal static unsafe sbyte* AllocateSbyteArray(VoidAllocator* allocator, ulong* count)
    {
        return AllocateSbyteStorage(allocator, *count);
    }

    internal static unsafe sbyte** PassThroughSbytePtrRef(sbyte** value)
    {
        return value;
    }

    internal static unsafe sbyte** ForwardSbytePtrRef(sbyte** value)
    {
        return value;
    }

    internal static unsafe char** ReturnCharPtrRef(char** value)
    {
        return value;
    }

    internal static unsafe sbyte** ReturnSbytePtrRef(sbyte** value)
    {
        return value;
    }

    internal static unsafe void DestroyCharPtrRef(char** value)
    {
    }

    internal static unsafe void DestroySbytePtrRef(sbyte** value)
    {
    }

    internal static unsafe AllocatorRef* ReinterpretAllocatorHandleAsAtg(AllocatorHandle* handle)
    {
        return (AllocatorRef*)handle;
    }

    internal static unsafe ulong GetAtgMaxSize(AllocatorRef* allocator)
    {
        return long.MaxValue;
    }

    internal static unsafe ulong GetVoMaxSize(VoidAllocator* allocator)
    {
        return ulong.MaxValue;
    }

    /// <summary>
    /// The allocator argument is not read. The storage size comes from count alone, doubled because
    /// each char is two bytes.
    /// </summary>
    internal static unsafe char* AllocateCharStorage(AllocatorRef* allocator, ulong count)
    {
        // The guard keeps count*2 from wrapping: long.MaxValue*2 is ulong.MaxValue-1, so every
        // count that passes has a representable byte size.
        if (count > long.MaxValue)
        {
            ThrowLengthError();
        }
        ulong bytes = count * 2;
        void* storage;
        // A zero count yields null without calling an allocator. Byte sizes of 4096 and up go to
        // the aligned allocator: 2048 chars (4096 bytes) take it, while 2047 chars (4094 bytes)
        // use AllocateBytes.
        if (bytes == 0)
        {
            storage = null;
        }
        else if (bytes >= 4096)
        {
            storage = AllocateAlignedBytes(bytes);
        }
        else
        {
            storage = AllocateBytes(bytes);
        }
        return (char*)storage;
    }

    /// <summary>
    /// The count is already a byte count, so there is no multiply and no length guard. The null,
    /// plain and aligned split uses the same 4096-byte threshold as AllocateCharStorage.
    /// </summary>
    internal static unsafe sbyte* AllocateSbyteStorage(VoidAllocator* allocator, ulong count)
    {
        void* storage;
        if (count == 0)
        {
            storage = null;
        }
        else if (count >= 4096)
        {
            storage = AllocateAlignedBytes(count);
        }
        else
        {
            storage = AllocateBytes(count);
        }
        return (sbyte*)storage;
    }

    /// <summary>
    /// This applies the same zero, under-4096 and 4096-or-more split to a raw byte count, with no
    /// element type and no allocator argument.
    /// </summary>
    internal static unsafe void* AllocateRawStorage(ulong bytes)
    {
        if (bytes == 0)
        {
            return null;
        }
        if (bytes >= 4096)
        {
            return AllocateAlignedBytes(bytes);
        }
        return AllocateBytes(bytes);
    }

    /// <summary>
    /// The same guard as AllocateCharStorage keeps the doubling inside ulong range. Example: 5
    /// gives 10.
    /// </summary>
    internal static ulong GetDoubledCount(ulong count)
    {
        if (count > long.MaxValue)
        {
            ThrowLengthError();
        }
        return count * 2;
    }

    internal static ulong PassThroughCount(ulong count)
    {
        return count;
    }

    /// <summary>
    /// There are three outcomes for a null proxy. With no convParam the method returns without
    /// writing *nativeObj, so the caller's previous value stays. With AllowNull it writes null.
    /// Otherwise it throws ArgumentNullExceptionProxy naming convParam.ArgName. A non-null proxy
    /// supplies its native pointer.
    /// </summary>
    internal static unsafe void ManagedToNativeExternalGeometryId(ExternalGeometryIdProxy managedObj, ExternalGeometryId** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam is null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
            {
                *nativeObj = null;
                return;
            }
            string functionName = "APIExternalGeometryIdProxyTypeConverter::ManagedToNative";
            // The FunctionIdProxy records the converter's name and location, so the exception
            // identifies this converter rather than the caller.
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIExternalGeometryIdProxyTypeConverter.h", 69, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsExternalGeometryId();
    }

    /// <summary>
    /// The proxy is built through the GNode converter, then marked read-only so it cannot be
    /// changed through this proxy. When the conversion leaves managedObj null, the read-only step
    /// is skipped.
    /// </summary>
    internal static unsafe void NativeToManagedGeometryObject(GNode* nativeObj, ref GeometryObjectProxy managedObj)
    {
        NativeToManagedGNode(nativeObj, ref managedObj);
        if (managedObj != null)
        {
            managedObj.SetReadOnlyInternal(true);
        }
    }

    /// <summary>
    /// The null rules are the same as in ManagedToNativeExternalGeometryId. This variant asks the
    /// proxy for its const GNode pointer, while ManagedToNativeGNode below asks for the non-const
    /// one.
    /// </summary>
    internal static unsafe void ManagedToNativeConstGNode(GeometryObjectProxy managedObj, GNode** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam is null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
            {
                *nativeObj = null;
                return;
            }
            string functionName = "APIGNodeProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGNodeProxyTypeConverter.h", 99, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsConstGNode();
    }

    /// <summary>
    /// This is the non-const counterpart of ManagedToNativeConstGNode, with the same null handling
    /// but using getNativeObjectAsGNode.
    /// </summary>
    internal static unsafe void ManagedToNativeGNode(GeometryObjectProxy managedObj, GNode** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam is null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
            {
                *nativeObj = null;
                return;
            }
            string functionName = "APIGNodeProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGNodeProxyTypeConverter.h", 120, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsGNode();
    }

    /// <summary>
    /// The first pointer-sized word is nulled and the same address is returned, so the call can be
    /// chained.
    /// </summary>
    internal static unsafe NativeBuffer* ResetBeo(NativeBuffer* buffer)
    {
        *(void**)buffer = null;
        return buffer;
    }

    /// <summary>
    /// Construction is refused unless the proxy will own the native object, so every
    /// AugmentationGeometryObjectProxy made here owns it. The BRepBuilder creators further down
    /// accept either flag.
    /// </summary>
    internal static unsafe object AugmentationGeometryObjectProxy_AugmentationGeometryObject_Creator(AugmentationGeometryObject* pNativeObj, bool owned)
    {
        if (!owned)
        {
            string message = "owned should be true for the Creator of class AugmentationGeometryObjectProxy, the class is not referenceable.";
            throw new InternalExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\gensrc\\APIAugmentationGeometryObjectProxyTypeConverter.cpp", 13, "AugmentationGeometryObjectProxy_AugmentationGeometryObject_Creator"), message);
        }
        return new AugmentationGeometryObjectProxy(pNativeObj, owned);
    }

    /// <summary>
    /// The box is treated as a GCHandleHolder and its handle is freed through FreeGCHandle.
    /// </summary>
    internal static unsafe void DestroyBep(UnmanagedBox* box)
    {
        FreeGCHandle((GCHandleHolder*)box);
    }

    /// <summary>
    /// The handle in other is copied into box by CopyGCHandle, and box is returned for chaining.
    /// </summary>
    internal static unsafe UnmanagedBox* CopyAssignBep(UnmanagedBox* box, UnmanagedBox* other)
    {
        CopyGCHandle((GCHandleHolder*)box, (GCHandleHolder*)other);
        return box;
    }

    /// <summary>
    /// This uses the shared null rule: return when convParam is null, write null under AllowNull,
    /// and throw otherwise.
    /// </summary>
    internal static unsafe void ManagedToNativeBRepBuilderEdgeGeometry(BRepBuilderEdgeGeometryProxy managedObj, BRepBuilderEdgeGeometry** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam is null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
            {
                *nativeObj = null;
                return;
            }
            string functionName = "APIBRepBuilderEdgeGeometryProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIBRepBuilderEdgeGeometryProxyTypeConverter.h", 79, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsBRepBuilderEdgeGeometry();
    }

    /// <summary>
    /// The null rules are shared with the other converters; a non-null curve proxy yields its const
    /// GCurve pointer.
    /// </summary>
    internal static unsafe void ManagedToNativeConstGCurve(CurveProxy managedObj, GCurve** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam is null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
            {
                *nativeObj = null;
                return;
            }
            string functionName = "APIGCurveProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGCurveProxyTypeConverter.h", 99, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsConstGCurve();
    }

    /// <summary>
    /// The section pointer is stored in the block before entering, so LeaveCriticalBlock releases
    /// exactly this section. Entry waits until the Win32 critical section is free. Every call must
    /// be matched by a LeaveCriticalBlock on the same thread.
    /// </summary>
    internal static unsafe DiscardedObjectsHospice.CriticalBlock* EnterCriticalBlock(DiscardedObjectsHospice.CriticalBlock* block, _RTL_CRITICAL_SECTION* cs)
    {
        *(_RTL_CRITICAL_SECTION**)block = cs;
        EnterCriticalSection(cs);
        return block;
    }

    /// <summary>
    /// The section to leave is read back from the first word of the block, so it must be the block
    /// that EnterCriticalBlock filled.
    /// </summary>
    internal static unsafe void LeaveCriticalBlock(DiscardedObjectsHospice.CriticalBlock* block)
    {
        LeaveCriticalSection(*(_RTL_CRITICAL_SECTION**)block);
    }

    internal static unsafe void ReleaseRawPointer(void* pointer)
    {
    }

    /// <summary>
    /// The first eight bytes of the wrapper are read as a long.
    /// </summary>
    internal static unsafe long GetInt64Value(Int64Wrapper* wrapper)
    {
        return *(long*)wrapper;
    }

    /// <summary>
    /// Unlike the AugmentationGeometryObjectProxy creator, this passes owned through unchecked, so
    /// a proxy may wrap a native object it does not own.
    /// </summary>
    internal static unsafe object BRepBuilderEdgeGeometryProxy_BRepBuilderEdgeGeometry_Creator(BRepBuilderEdgeGeometry* pNativeObj, bool owned)
    {
        return new BRepBuilderEdgeGeometryProxy(pNativeObj, owned);
    }

    internal static unsafe void ManagedToNativeBRepBuilderGeometryId(BRepBuilderGeometryIdProxy managedObj, BRepBuilderGeometryId** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam is null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
            {
                *nativeObj = null;
                return;
            }
            string functionName = "APIBRepBuilderGeometryIdProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIBRepBuilderGeometryIdProxyTypeConverter.h", 82, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsBRepBuilderGeometryId();
    }

    /// <summary>
    /// The members are always torn down. The 56-byte block itself is freed only when bit 0 of flags
    /// is set. Example: flags 1 runs teardown and then the free, while flags 0 runs teardown only.
    /// The returned pointer must not be dereferenced after a free.
    /// </summary>
    internal static unsafe void* DestroyBRepBuilderPersistentIds(BRepBuilderPersistentIds* ids, uint flags)
    {
        DestroyBRepBuilderPersistentIdsMembers(ids);
        if ((flags & 1u) != 0u)
        {
            FreeSizedMemory(ids, 56);
        }
        return ids;
    }

    internal static unsafe void ManagedToNativeBRepBuilderPersistentIds(BRepBuilderPersistentIdsProxy managedObj, BRepBuilderPersistentIds** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam is null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
            {
                *nativeObj = null;
                return;
            }
            string functionName = "APIBRepBuilderPersistentIdsProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIBRepBuilderPersistentIdsProxyTypeConverter.h", 75, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsBRepBuilderPersistentIds();
    }

    internal static unsafe void ManagedToNativeBRepBuilderSurfaceGeometry(BRepBuilderSurfaceGeometryProxy managedObj, BRepBuilderSurfaceGeometry** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam is null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
            {
                *nativeObj = null;
                return;
            }
            string functionName = "APIBRepBuilderSurfaceGeometryProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIBRepBuilderSurfaceGeometryProxyTypeConverter.h", 79, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsBRepBuilderSurfaceGeometry();
    }

    /// <summary>
    /// Bit 0 decides whether memory is freed at all, and bit 2 picks how. Example: flags 1 calls
    /// FreeRawMemory, flags 5 calls FreeSizedMemory(solid, 40), and flags 4 frees nothing after the
    /// member teardown.
    /// </summary>
    internal static unsafe void* DestroyExternallyTaggedSolid(ExternallyTaggedSolid* solid, uint flags)
    {
        DestroyExternallyTaggedSolidMembers(solid);
        if ((flags & 1u) != 0u)
        {
            if ((flags & 4u) == 0u)
            {
                FreeRawMemory(solid);
            }
            else
            {
                FreeSizedMemory(solid, 40);
            }
        }
        return solid;
    }

    /// <summary>
    /// The shared null rule applies; a non-null solid proxy yields its const GBRep pointer.
    /// </summary>
    internal static unsafe void ManagedToNativeConstGBRep(SolidProxy managedObj, GBRep** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam is null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
            {
                *nativeObj = null;
                return;
            }
            string functionName = "APIGBRepProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APIGBRepProxyTypeConverter.h", 99, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsConstGBRep();
    }

    /// <summary>
    /// The test uses is null, which skips any user-defined == operator on the proxy type. The three
    /// null outcomes are the same as in the == null converters.
    /// </summary>
    internal static unsafe void ManagedToNativePatternPlacer(PatternPlacerProxy managedObj, PatternPlacer** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj is null)
        {
            if (convParam is null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
            {
                *nativeObj = null;
                return;
            }
            string functionName = "APIPatternPlacerProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GraphicsAPI\\inc\\APIPatternPlacerProxyTypeConverter.h", 75, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsPatternPlacer();
    }

    /// <summary>
    /// The null rules are the same as the other converters; the native Surface pointer comes from
    /// the proxy.
    /// </summary>
    internal static unsafe void ManagedToNativeSurface(SurfaceProxy managedObj, Surface** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj == null)
        {
            if (convParam is null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
            {
                *nativeObj = null;
                return;
            }
            string functionName = "APISurfaceProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\GeomUtilAPI\\inc\\APISurfaceProxyTypeConverter.h", 72, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsSurface();
    }

    /// <summary>
    /// owned is passed through unchecked, as in the edge-geometry creator.
    /// </summary>
    internal static unsafe object BRepBuilderProxy_BRepBuilder_Creator(BRepBuilder* pNativeObj, bool owned)
    {
        return new BRepBuilderProxy(pNativeObj, owned);
    }

    /// <summary>
    /// The bounding-box proxy maps to a native Envelope. Like ManagedToNativePatternPlacer, it
    /// tests with is null, so no overloaded == on the proxy type takes part in the null check.
    /// </summary>
    internal static unsafe void ManagedToNativeEnvelope(BoundingBoxUVProxy managedObj, Envelope** nativeObj, ManagedProxyToNativeParameter convParam)
    {
        if (managedObj is null)
        {
            if (convParam is null)
            {
                return;
            }
            if (convParam.Option == ManagedProxyToNativeOption.AllowNull)
            {
                *nativeObj = null;
                return;
            }
            string functionName = "APIEnvelopeProxyTypeConverter::ManagedToNative";
            throw new ArgumentNullExceptionProxy(new FunctionIdProxy("F:\\Ship_4_0\\2027_px64\\Source\\Foundation\\UtilityAPI\\inc\\APIEnvelopeProxyTypeConverter.h", 75, functionName), convParam.ArgName, convParam.ToString());
        }
        *nativeObj = managedObj.getNativeObjectAsEnvelope();
    }
}
