// Stand-in for the native kernel's weak proxy links: an 8-byte link block whose first word holds
// the referenceable object it points at. The link is registered with its target, and destroying
// the target empties the link, so a borrowed proxy sees its object die.
using System;

internal partial class Module1
{
	/// <summary>
	/// Constructs the link in its block, pointing at target (which may be null).
	/// </summary>
	internal static unsafe void SetLinkedProxy(ProxyLink* link, ReferenceableClass* target)
	{
		NativeObjects.Link(link, target);
	}

	/// <summary>
	/// The link's target, or null once the target has been destroyed; a null link has none.
	/// </summary>
	internal static unsafe ReferenceableClass* GetLinkedProxy(ProxyLink* link)
	{
		return link != null ? *(ReferenceableClass**)link : null;
	}

	/// <summary>
	/// Destroys the link: it no longer points at or is registered with its target. Its block is
	/// freed by the caller.
	/// </summary>
	internal static unsafe void ClearLinkedProxy(ProxyLink* link)
	{
		NativeObjects.Unlink(link);
	}

	/// <summary>
	/// The referenceable base of an object; it sits at the object's own address.
	/// </summary>
	internal static unsafe ReferenceableClass* AsReferenceableClass(ReferenceableClass* obj)
	{
		return obj;
	}

	/// <summary>
	/// A weak link handed in must be null or a live link block.
	/// </summary>
	internal static unsafe void validateManagedInstance(void* instance)
	{
		if (instance != null && !NativeHeap.IsLive((IntPtr)instance))
		{
			throw new InvalidOperationException("Weak link 0x" + ((long)instance).ToString("X") + " is not live.");
		}
	}

	/// <summary>
	/// An object reached through a weak link must be null or live.
	/// </summary>
	internal static unsafe void validateNativeInstance(void* instance)
	{
		if (instance != null && !NativeHeap.IsLive((IntPtr)instance))
		{
			throw new InvalidOperationException("Native object 0x" + ((long)instance).ToString("X") + " is not live.");
		}
	}
}
