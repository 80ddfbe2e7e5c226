/*
 * Empty markers for native ATL classes, each tagged NativeCppClass so managed code can hold and
 * pass pointers to them without knowing their layout. One sits in a nested implementation-details
 * namespace.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

namespace ATL
{
	[NativeCppClass]
	internal struct CStringT
	{
	}

	[NativeCppClass]
	internal struct CAtlReleaseManagedClassFactories
	{
	}

	[NativeCppClass]
	internal struct CAtlStringMgr
	{
	}

	[NativeCppClass]
	internal struct CComBSTR
	{
	}

	[NativeCppClass]
	internal struct CComCriticalSection
	{
	}

	[NativeCppClass]
	internal struct CComVariant
	{
	}

	[NativeCppClass]
	internal struct CFileTimeSpan
	{
	}

	[NativeCppClass]
	internal struct CHandle
	{
	}

	[NativeCppClass]
	internal struct CNilStringData
	{
	}

	[NativeCppClass]
	internal struct IAtlStringMgr
	{
	}
}

namespace ATL.ATLImplementationDetails
{
	[NativeCppClass]
	internal struct CAtlStringMgrStaticInitializer
	{
	}
}
