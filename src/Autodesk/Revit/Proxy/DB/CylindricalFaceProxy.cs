/*
 * Wraps a native GFace as a cylindrical face proxy; both constructors only forward to FaceProxy,
 * one passing an ownership flag and one without it.
 */
using System.Runtime.CompilerServices;
using System.Runtime.InteropServices;
using std70;

namespace Autodesk.Revit.Proxy.DB
{
    //
    // Internal proxy class CylindricalFaceProxy
    //
    internal class CylindricalFaceProxy : FaceProxy
    {
        unsafe internal CylindricalFaceProxy(GFace* @object, [MarshalAs(UnmanagedType.U1)] bool owned) : base(@object, owned)
        {
        }

        unsafe internal CylindricalFaceProxy(GFace* @object) : base(@object)
        {
        }
    }
}
