/// <summary>
/// The operations the weak pointer handles use on a native weak link: read its target, and
/// unregister the link and free its 8-byte block.
/// </summary>
internal partial struct ProxyLink
{
	/// <summary>
	/// The link's current target, or null once the target has been destroyed.
	/// </summary>
	internal static unsafe void* getStrongPointer(ProxyLink* link)
	{
		return Module1.lju(link);
	}

	internal static unsafe void deleteWeakPtr(FaceWeakPointer* weakPtr)
	{
		Module1.DeleteProxyLinkF(weakPtr, 1u);
	}

	internal static unsafe void deleteWeakPtr(PolymeshWeakPointer* weakPtr)
	{
		Module1.DeleteProxyLinkG(weakPtr, 1u);
	}

	internal static unsafe void deleteWeakPtr(NativeWeakPointer* weakPtr)
	{
		Module1.DeleteProxyLinkSlot(weakPtr, 1u);
	}

	internal static unsafe void deleteWeakPtr(ProxyLink* weakPtr)
	{
		Module1.lks(weakPtr);
		Module1.delete(weakPtr, 8uL);
	}
}
