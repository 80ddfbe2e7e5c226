/*
 * Presents a native Plane as a SurfaceProxy. The constructor casts it to Surface* and hands it,
 * with the owned flag, to the base class. No state is added here. ReleaseUnmanagedResources is
 * empty, and both Dispose paths run it and then, in finally, base.Dispose with the same flag,
 * which leaves any release of the surface to the base class.
 */
namespace Autodesk.Revit.Proxy.DB
{
    using System;
    using System.Runtime.CompilerServices;
    using System.Runtime.InteropServices;

    internal class PlaneProxy : SurfaceProxy
    {
        internal unsafe PlaneProxy(global::Plane* @object, [MarshalAs(UnmanagedType.U1)] bool owned) : base((global::Surface*) @object, owned)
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
                    // Runs even if DisposeNative throws.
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
                    base.Dispose(false);
                }
            }
        }
    }
}
