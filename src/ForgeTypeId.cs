/*
 * Eight-byte native-layout struct holding one long; Destroy hands a pointer to the native
 * destructor.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;

[StructLayout(LayoutKind.Sequential, Size = 8)]
[NativeCppClass]
internal struct ForgeTypeId
{
  private long m_value;

  public static unsafe void Destroy(ForgeTypeId* typeId)
  {
    Module1.DestructForgeTypeId(typeId);
  }
}
