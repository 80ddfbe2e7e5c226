// Stand-in for the Win32, ATL, MFC and C runtime calls the module makes: critical sections, the
// last error, VARIANT copies, the MFC exception throws, exception_ptr, the at-exit table and its
// ATL cleanup, the narrowing-cast warning, and the native start-up checks.
using System;
using System.Collections.Generic;
using System.Runtime.InteropServices;
using System.Threading;

internal static class NativeRuntime
{
	internal static readonly object Lock = new object();

	// Each initialised critical section's lock.
	internal static readonly Dictionary<IntPtr, object> Sections = new Dictionary<IntPtr, object>();

	// Functions registered with _atexit_m, run in reverse order at process exit.
	internal static readonly List<IntPtr> AtExit = new List<IntPtr>();

	// The module's static ATL object whose destructor DestructClassFactoryReleaser is.
	internal static readonly unsafe ATL.CAtlReleaseManagedClassFactories* ClassFactoryReleaser = (ATL.CAtlReleaseManagedClassFactories*)NativeHeap.Allocate(8uL);

	[ThreadStatic]
	internal static uint LastError;

	static NativeRuntime()
	{
		AppDomain.CurrentDomain.ProcessExit += RunAtExit;
	}

	internal static unsafe void RunAtExit(object sender, EventArgs e)
	{
		IntPtr[] functions;
		lock (Lock)
		{
			functions = AtExit.ToArray();
			AtExit.Clear();
		}
		for (int i = functions.Length - 1; i >= 0; i--)
		{
			((delegate*<void>)functions[i])();
		}
	}
}

internal partial class Module1
{
	/// <summary>
	/// InitializeCriticalSectionEx: nonzero on success.
	/// </summary>
	internal static unsafe int InitializeCriticalSectionEx(_RTL_CRITICAL_SECTION* cs, uint spinCount, uint flags)
	{
		lock (NativeRuntime.Lock)
		{
			NativeRuntime.Sections[(IntPtr)cs] = new object();
		}
		return 1;
	}

	internal static unsafe void EnterCriticalSection(_RTL_CRITICAL_SECTION* cs)
	{
		object section;
		lock (NativeRuntime.Lock)
		{
			section = NativeRuntime.Sections[(IntPtr)cs];
		}
		Monitor.Enter(section);
	}

	internal static unsafe void LeaveCriticalSection(_RTL_CRITICAL_SECTION* cs)
	{
		object section;
		lock (NativeRuntime.Lock)
		{
			section = NativeRuntime.Sections[(IntPtr)cs];
		}
		Monitor.Exit(section);
	}

	internal static unsafe void DeleteCriticalSection(_RTL_CRITICAL_SECTION* cs)
	{
		lock (NativeRuntime.Lock)
		{
			NativeRuntime.Sections.Remove((IntPtr)cs);
		}
	}

	/// <summary>
	/// The last error a stand-in call set on this thread; none of them fails, so it stays 0.
	/// </summary>
	internal static uint GetLastError()
	{
		return NativeRuntime.LastError;
	}

	/// <summary>
	/// Copies the 24-byte VARIANT; S_OK.
	/// </summary>
	internal static unsafe int VariantCopy(tagVARIANT* destination, tagVARIANT* source)
	{
		Buffer.MemoryCopy(source, destination, 24, 24);
		return 0;
	}

	internal static void AfxThrowMemoryException()
	{
		throw new OutOfMemoryException();
	}

	internal static void AfxThrowOleException(int hr)
	{
		throw new COMException("OLE error 0x" + hr.ToString("X8") + ".", hr);
	}

	/// <summary>
	/// Releases the exception_ptr's reference (object and control block) and leaves it empty.
	/// </summary>
	internal static unsafe void __ExceptionPtrDestroy(std.exception_ptr* p)
	{
		((IntPtr*)p)[0] = IntPtr.Zero;
		((IntPtr*)p)[1] = IntPtr.Zero;
	}

	/// <summary>
	/// Registers a function to run at process exit; 0 on success.
	/// </summary>
	internal static unsafe int _atexit_m(delegate*<void> function)
	{
		lock (NativeRuntime.Lock)
		{
			NativeRuntime.AtExit.Add((IntPtr)function);
		}
		return 0;
	}

	/// <summary>
	/// The at-exit destructor RegisterAtExitCleanup registers: ends the module's static ATL
	/// class-factory releaser.
	/// </summary>
	internal static unsafe void DestructClassFactoryReleaser()
	{
		NativeObjects.Destroy(NativeRuntime.ClassFactoryReleaser);
	}

	/// <summary>
	/// Reports a value that did not fit the narrowing cast's target type.
	/// </summary>
	internal static unsafe void limit_cast_warning(double value, bool aboveRange, sbyte* szTarget, sbyte* file, int line)
	{
		Console.Error.WriteLine(value.ToString(System.Globalization.CultureInfo.InvariantCulture) + " is " + (aboveRange ? "above" : "below") + " the range of " + new string(szTarget) + " (" + new string(file) + ":" + line + ")");
	}

	/// <summary>
	/// Whether per-process native initialisation is still to run; the stand-in has none.
	/// </summary>
	internal static bool IsPerProcessInitializationPending()
	{
		return false;
	}

	/// <summary>
	/// Whether native initialisation is still to run; the stand-in has none.
	/// </summary>
	internal static bool IsNativeInitializationPending()
	{
		return false;
	}
}
