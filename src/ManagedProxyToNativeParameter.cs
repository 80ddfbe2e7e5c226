/// <summary>
/// Handed by the caller to each managed-to-native conversion: the name of the argument being
/// converted and whether a null proxy may be written as null.
/// </summary>
internal class ManagedProxyToNativeParameter
{
	internal ManagedProxyToNativeParameter(string argName, ManagedProxyToNativeOption option)
	{
		ArgName = argName;
		Option = option;
	}

	internal string ArgName { get; }

	internal ManagedProxyToNativeOption Option { get; }

	public override string ToString()
	{
		return "The argument \"" + ArgName + "\" may not be null.";
	}
}
