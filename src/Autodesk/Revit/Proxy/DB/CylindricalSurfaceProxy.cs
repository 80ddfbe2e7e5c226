/*
 * Presents a native CylSurf as a SurfaceProxy by casting it to Surface* and passing it, with the
 * owned flag, to the base class, which holds it. No native state is added here.
 * ReleaseUnmanagedResources is empty, and each Dispose path runs it and then, in finally, the base
 * Dispose with the same flag.
 */
namespace Autodesk.Revit.Proxy.DB
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    internal class CylindricalSurfaceProxy : SurfaceProxy
    {
        internal unsafe CylindricalSurfaceProxy(global::CylSurf* @object, [MarshalAs(UnmanagedType.U1)] bool owned) : base((global::Surface*) @object, owned)
        {
        }

        private void DisposeNative()
        {
            this.ReleaseUnmanagedResources(true);
            GC.SuppressFinalize(this);
        }

        private void FinalizeNative()
        {
            this.ReleaseUnmanagedResources(false);
        }

        internal virtual void ReleaseUnmanagedResources([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
        }

        protected override void Dispose([MarshalAs(UnmanagedType.U1)] bool disposing)
        {
            if (disposing)
            {
                try
                {
                    this.DisposeNative();
                }
                finally
                {
                    base.Dispose(true);
                }
            }
            else
            {
                try
                {
                    this.ReleaseUnmanagedResources(false);
                }
                finally
                {
                    // In finally, so the base release runs even if this class's release throws.
                    base.Dispose(false);
                }
            }
        }
    }
}
