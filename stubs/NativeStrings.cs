// Stand-in for the native kernel's string class (AString): its first word points at a
// null-terminated UTF-16 buffer on the native heap, or is null for an empty string.
internal partial class Module1
{
	private static readonly unsafe char* s_emptyChars = (char*)NativeHeap.Allocate(2uL);

	internal static unsafe partial char* GetStringChars(AString* p0)
	{
		char* chars = *(char**)p0;
		return chars != null ? chars : s_emptyChars;
	}
}
