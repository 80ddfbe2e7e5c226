/*
 * Native-layout value slot whose static Assign receives target and source pointers; its body
 * performs no work.
 */
using System.Runtime.CompilerServices;

namespace std
{
    [NativeCppClass]
    internal struct NativeValueSlot
    {
        public static unsafe void Assign(NativeValueSlot* target, NativeValueSlot* source)
        {
        }
    }
}
