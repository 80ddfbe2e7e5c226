/// <summary>
/// The operations the weak pointer handles use on a native weak link: build it, read its target,
/// and unregister the link and free its 8-byte block.
/// </summary>
internal partial struct ProxyLink
{
	/// <summary>
	/// A new 8-byte link to target, or to nothing if target is null. The block is freed again if
	/// linking throws.
	/// </summary>
	internal static unsafe ProxyLink* newWeakPtr(ReferenceableClass* target)
	{
		ProxyLink* link = (ProxyLink*)Module1.@new(8uL);
		if (link == null)
			return null;
		bool linked = false;
		try
		{
			Module1.SetLinkedProxy(link, target != null ? Module1.AsReferenceableClass(target) : null);
			linked = true;
		}
		finally
		{
			if (!linked)
				Module1.delete(link, 8uL);
		}
		return link;
	}

	/// <summary>
	/// True while link reaches a live target. Never throws.
	/// </summary>
	internal static unsafe bool isLinked(ProxyLink* link)
	{
		return link != null && Module1.GetLinkedProxy(link) != null;
	}

	/// <summary>
	/// The link's target; the link is validated before it is read, and the target before it is
	/// returned.
	/// </summary>
	internal static unsafe void* getValidPtr(ProxyLink* link)
	{
		Module1.validateManagedInstance(link);
		void* target = Module1.GetLinkedProxy(link);
		Module1.validateNativeInstance(target);
		return target;
	}

	/// <summary>
	/// The link's current target, or null once the target has been destroyed.
	/// </summary>
	internal static unsafe void* getStrongPointer(ProxyLink* link)
	{
		return Module1.GetLinkedProxy(link);
	}

	internal static unsafe void deleteWeakPtr(FaceWeakPointer* weakPtr)
	{
		Module1.DeleteFaceProxyLink(weakPtr, 1u);
	}

	internal static unsafe void deleteWeakPtr(PolymeshWeakPointer* weakPtr)
	{
		Module1.DeletePolymeshProxyLink(weakPtr, 1u);
	}

	internal static unsafe void deleteWeakPtr(NativeWeakPointer* weakPtr)
	{
		Module1.DeleteProxyLinkSlot(weakPtr, 1u);
	}

	internal static unsafe void deleteWeakPtr(ProxyLink* weakPtr)
	{
		Module1.ClearLinkedProxy(weakPtr);
		Module1.delete(weakPtr, 8uL);
	}
}
