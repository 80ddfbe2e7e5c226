/*
 * Each type here is an opaque value type that the runtime treats as a native C++ type. Each one
 * sets its byte size through StructLayout and has only a private field at its start, so managed
 * code can hold, copy and pass it by value without reaching its members. Nested types only scope
 * their names inside the outer type. They add nothing to its size.
 */
using System;
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

/// <summary>
/// The declared Size sets how many bytes the struct takes. Here the 8-byte long fills all of it.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ADynamicLinkObject
{
    private long data;
}

[NativeCppClass]
internal struct API
{
    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [CLSCompliant(false)]
    [NativeCppClass]
    public struct IData
    {
        private long data;
    }
}

/// <summary>
/// The struct is 16 bytes but its field is 8, so the other 8 bytes are copied with the value but
/// have no name in managed code. Changing Size changes the layout that callers depend on.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct ClockSample
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 4)]
[NativeCppClass]
internal struct AutoCreasingVersion
{
    private int data;
}

/// <summary>
/// UnsafeValueType marks the struct for the runtime's buffer-overrun handling. Its 40 bytes hold
/// one 8-byte field plus 32 unnamed bytes.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
[UnsafeValueType]
internal struct CostAccumulator
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
[UnsafeValueType]
internal struct CostDataType
{
    private long data;
}

/// <summary>
/// A float is 4 bytes, so 12 of the 16 declared bytes are reachable only as raw memory.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
[UnsafeValueType]
internal struct D3DCOLORVALUE
{
    private float data;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
internal struct GContextNavisDrawInfo
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IErrorInfo
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct IRegistrar
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct ImageLODLoader
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 40)]
[NativeCppClass]
internal struct MainThreadInfo
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 48)]
[NativeCppClass]
internal struct MeasureSampleRate
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct OwnerReturnInterfaceBase
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct PoolAllocator
{
    private long data;

    [StructLayout(LayoutKind.Sequential, Size = 8)]
    [CLSCompliant(false)]
    [NativeCppClass]
    public struct info
    {
        private long data;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct QueuedFunctor
{
    private long data;
}

/// <summary>
/// The int covers 4 of the 24 bytes. The size comes from Size, not from the field type.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct SnapshotForCancel
{
    private int data;
}

[StructLayout(LayoutKind.Sequential, Size = 120)]
[NativeCppClass]
[UnsafeValueType]
internal struct Task
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 152)]
[NativeCppClass]
[UnsafeValueType]
internal struct TaskCreateImageLOD
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct ViewRedrawEvent
{
    private long data;

    [StructLayout(LayoutKind.Sequential, Size = 80)]
    [CLSCompliant(false)]
    [NativeCppClass]
    public struct accessedBy_getDispatcherStatic
    {
        private long data;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct VirtualMemorySample
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 72)]
[NativeCppClass]
[UnsafeValueType]
internal struct _PROCESS_MEMORY_COUNTERS
{
    private long data;
}

/// <summary>
/// Data_t is nested here, but it does not enlarge _bstr_t. The outer struct stays 8 bytes while
/// Data_t is 24.
/// </summary>
[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct _bstr_t
{
    private long data;

    [StructLayout(LayoutKind.Sequential, Size = 24)]
    [NativeCppClass]
    internal struct Data_t
    {
        private long data;
    }
}

[StructLayout(LayoutKind.Sequential, Size = 32)]
[NativeCppClass]
internal struct _com_error
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 24)]
[NativeCppClass]
internal struct _variant_t
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 64)]
[NativeCppClass]
internal struct accessedBy_getMainThreadInfo
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[NativeCppClass]
internal struct localeinfo_struct
{
    private long data;
}

[StructLayout(LayoutKind.Sequential, Size = 16)]
[UnsafeValueType]
[NativeCppClass]
internal struct tagDEC
{
    private long data;

    /// <summary>
    /// Explicit layout places each field by FieldOffset. The short at offset 0 fills the 2-byte
    /// size exactly.
    /// </summary>
    [StructLayout(LayoutKind.Explicit, Size = 2)]
    [NativeCppClass]
    internal struct aol
    {
        [FieldOffset(0)] 
        private short wReserved;
    }

    [StructLayout(LayoutKind.Explicit, Size = 8)]
    [NativeCppClass]
    internal struct aon
    {
        [FieldOffset(0)] 
        private long Lo64;
        /// <summary>
        /// aoo is 8 bytes, and its int field covers 4 of them. Declaring it inside aon leaves aon's
        /// own 8 bytes, filled by Lo64, unchanged.
        /// </summary>
        [StructLayout(LayoutKind.Sequential, Size = 8)]
        [NativeCppClass]
        internal struct aoo
        {
            private int data;
        }
    }
}

namespace crs
{
    /// <summary>
    /// Pool sits in the crs namespace and follows the same pattern, with 104 bytes held behind a
    /// single 8-byte field.
    /// </summary>
    [StructLayout(LayoutKind.Sequential, Size = 104)]
    [NativeCppClass]
    internal struct Pool
    {
        private long data;
    }
}
